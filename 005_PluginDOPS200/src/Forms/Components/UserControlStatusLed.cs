/*
 * Shows a status LED beside a description label, passing _Value straight through to the inner LED
 * control and _Description to the label. The language-changed subscription made in the constructor
 * is removed when the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Plugin_DOPS_200.Forms.Components
{
    [DefaultBindingProperty("_Value")]
    public partial class UserControlStatusLed : UserControl
    {
        public UserControlStatusLed()
        {
            InitializeComponent();

            this.Disposed += new EventHandler(UserControlStatusLed_Disposed);

            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        public void UserControlStatusLed_Disposed(object sender, System.EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }


        [Localizable(true)]
        public string _Description
        {
            get { return this.labelDescription.Text; }
            set { this.labelDescription.Text = value; }
        }

        public Led _Value
        {
            get { return this.userControlLed._Value; }
            set { this.userControlLed._Value = value; }
        }

        protected virtual void ml_UpdateControls()
        {
            // Runs on every language change and overwrites any _Description a caller set with the
            // looked-up text.
            this.labelDescription.Text = global::MultiLang.ml.ml_string(321, "Description");
        }
    }
}
