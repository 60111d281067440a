/*
 * Lets a tab page hold the controller that can show the alarm page.
 */
namespace Plugin_DOPS_200.Forms.Components
{
    public interface ITabControler
    {
        void showAlarmPage();
    }

    public interface ITabPage
    {
        ITabControler TabControler { get; set; }
    }
}
