using System.Drawing;
using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Status line of the configuration view: an LED and a text (e.g. why the configuration is not
    /// valid).
    /// </summary>
    public class UserControlConfigError : UserControl
    {
        private readonly UserControlLed led = new UserControlLed();
        private readonly Label status = new Label();

        public UserControlConfigError()
        {
            led.Dock = DockStyle.Left;
            led._Value = Components.Led.INVISIBLE;
            status.Dock = DockStyle.Fill;
            status.TextAlign = ContentAlignment.MiddleLeft;
            status.AutoEllipsis = true;
            Controls.Add(status);
            Controls.Add(led);
            Size = new Size(400, 24);
        }

        public Label Status
        {
            get { return status; }
        }

        public UserControlLed Led
        {
            get { return led; }
        }
    }
}
