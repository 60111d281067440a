/*
 * Shows a fixed-size error dialog with the system error icon, a localized message, an Ok button
 * and a checkbox. Callers read the checkbox state through IsDontShowAgainCheck after the dialog
 * closes. The texts are set once in the constructor and set again on every language change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MLRuntime;
using MultiLang;

namespace GalvaRel.Forms
{
    public partial class FtdiDriverNotFoundDialog : Form
    {
        public FtdiDriverNotFoundDialog()
        {
            InitializeComponent();

            panel.BackgroundImage = SystemIcons.Error.ToBitmap();
            panel.BackgroundImageLayout = ImageLayout.Stretch;

            // Subscribes to the static language event so every later change resets the texts, then
            // fills them once for the current language.
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            ml_UpdateControls();
        }

        #region private functions

        private void okBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region public properties

        public bool IsDontShowAgainCheck
        {
            get { return dontShowAgainCB.Checked; }
        }

        #endregion

        #region multilang
        protected virtual void ml_UpdateControls()
        {
            okBtn.Text = ml.ml_string(123, "Ok");
            label1.Text = ml.ml_string(283, "USB driver not found. Please install FTDI USB driver if you want to use USB connections.");
            dontShowAgainCB.Text = ml.ml_string(284, "Don't show this message again");
            Text = ml.ml_string(285, "USB Driver Not Found");
        }
        #endregion


    }
}
