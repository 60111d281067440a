using System.Drawing;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Forms.Components;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Stage 2 of a configuration write: shows the configuration sent and the values the module
    /// saved (its answer to stage 1). Accepting sends stage 2 through the controller (Yes),
    /// rejecting closes with No.
    /// </summary>
    public class ConfigConfirmForm : Form
    {
        private readonly UserControlConfigurationValidate validate = new UserControlConfigurationValidate();
        private Module model;

        public ConfigConfirmForm()
        {
            validate.Dock = DockStyle.Fill;
            Controls.Add(validate);
            ClientSize = new Size(560, 640);
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = ml.ml_string(951, "Konfiguration bestätigen");
        }

        public void AddListener(IConfigController controller)
        {
            validate.AddListener(controller);
        }

        /// <summary>
        /// The module whose configuration (configData) and saved values (realData.SaveResult) are
        /// shown.
        /// </summary>
        public Module Model
        {
            get { return model; }
            set
            {
                model = value;
                if (model == null) return;
                Text = ml.ml_string(951, "Konfiguration bestätigen") + " - " + model.Key.SerialNo;
                validate.ConfigData = model.configData.ConfigGen;
                validate.SaveData = model.realData.SaveResult;
            }
        }
    }
}
