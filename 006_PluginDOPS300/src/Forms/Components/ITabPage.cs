/*
 * Gives a tab page a settable reference back to its tab controller.
 */
namespace Plugin_DOPS_300.Forms.Components
{
    public interface ITabPage
    {
        ITabControler TabControler { get; set; }
    }
}
