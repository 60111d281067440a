using System.Windows.Forms;

namespace JalsaLia.UICommon
{
    /// <summary>
    /// Delagiert to inform obout loading new control as Main Control
    /// </summary>
    public delegate void ControlLoadedEventHandler(object sender, string name, Control crtl);
}
