/*
 * Lets a tab page ask its tab control to show the alarm page.
 */
namespace Plugin_DOPS_300.Forms.Components
{
    public interface ITabControler
    {
        void showAlarmPage();
    }
}
