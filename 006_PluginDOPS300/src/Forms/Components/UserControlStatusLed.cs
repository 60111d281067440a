using System;
using System.ComponentModel;
using System.Windows.Forms;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// UserControl to show a LED with description.
    /// </summary>
    [DefaultBindingProperty("_Value")]
    public partial class UserControlStatusLed : UserControl
    {
        /// <summary>
        /// Get or set the description and language specific text of the user control.
        /// </summary>
        [Localizable(true)]
        public string _Description
        {
            get
            {
                return this.labelDescription.Text;
            }
            set
            {
                this.labelDescription.Text = value;
            }
        }

        /// <summary>
        /// Get or set the value of the user control (shown as led symbol).
        /// </summary>
        public Led _Value
        {
            get
            {
                return this.userControlLed._Value;
            }
            set
            {
                // DefaultBindingProperty names this property, so simple data binding writes
                // through to the inner LED.
                this.userControlLed._Value = value;
            }
        }

        /// <summary>
        /// Constructor of the UserControlStatusLed class.
        /// </summary>
        public UserControlStatusLed() : base()
        {
            InitializeComponent();

            this.Disposed += UserControlStatusLed_Disposed;
            // The static LanguageChanged event keeps a reference to this control, so it stays
            // reachable until the handler is removed on dispose.
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
        }

        /// <summary>
        /// Remove LanguageChanged delegate when owning system has chanced (disposed).
        /// </summary>
        public void UserControlStatusLed_Disposed(object sender, EventArgs e)
        {
            // Without this removal, a language change after disposal would still run the handler
            // against the disposed label.
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        /// <summary>
        /// Update (language specific) label text.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            // Each language change replaces any text set through _Description with string 321,
            // falling back to "Description".
            labelDescription.Text = ml.ml_string(321, "Description");
        }
    }
}
