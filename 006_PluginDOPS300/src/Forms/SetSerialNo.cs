using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Forms.Components;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Dialog for a new serial number of a module (UserControlSetSerialNo). OK has put the number
    /// into the module's configData.SerialNo; the caller sends it.
    /// </summary>
    public class SetSerialNo : Form
    {
        private readonly UserControlSetSerialNo userControlSetSerialNo = new UserControlSetSerialNo();

        public SetSerialNo(Module module)
        {
            userControlSetSerialNo.Dock = DockStyle.Fill;
            userControlSetSerialNo.Module = module;
            Controls.Add(userControlSetSerialNo);
            ClientSize = userControlSetSerialNo.Size;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = ml.ml_string(955, "Seriennummer setzen");
        }
    }
}
