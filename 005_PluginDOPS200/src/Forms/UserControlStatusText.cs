/*
 * Provides a small control that pairs a description label with a read-only text box for showing a
 * value. The value is set and read through _Value, and the label text through _Comment. Until
 * _Comment has been set, each language change resets the label to the localized default text;
 * after that, the caller's text is kept. The language subscription is made in the constructor and
 * removed when the control is disposed.
 */
namespace Plugin_DOPS_300.Forms
{
    #region using...

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion using...

    /// <summary>
    /// Displays a read only value with a description.
    /// </summary>
    public class UserControlStatusText : UserControl
    {
        #region Fields...

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Label labelDescription;
        /// <summary>
        /// Set to true by the first _Comment assignment and never cleared, so once a caller
        /// supplies a description, language changes no longer overwrite it.
        /// </summary>
        private bool commentSet;

        #endregion Fields...

        #region Properties...

        // ***********************************************************************
        /// <summary>
        /// set/get Value
        /// </summary>
        /// <param name="value">string value</param>
        /// <returns>actual value </returns>
        // ***********************************************************************
        public string _Value
        {
            // ReadOnly only blocks typing by the user, so code can still replace the text here at
            // any time.
            set
            {
                // A language change keeps a description set through _Comment.
                this.textBoxValue.Text = value;
            }
            get
            {
                return (this.textBoxValue.Text);
            }
        }

        // ***********************************************************************
        /// <summary>
        /// set/get _Comment
        /// </summary>
        /// <param name="value">string value</param>
        /// <returns>actual value </returns>
        // ***********************************************************************
        [System.ComponentModel.Localizable(true)]
        public string _Comment
        {
            set
            {
                // Any assignment, even an empty string, counts as a caller-supplied description
                // and sets commentSet.
                this.labelDescription.Text = value;
                this.commentSet = true;
            }
            get
            {
                return (this.labelDescription.Text);
            }
        }

        #endregion Properties...

        #region Construction...

        // ***********************************************************************
        /// <summary>
        /// <b>
        /// constructor <br />
        /// creates a control to display a status text
        /// </b>
        /// </summary>
        // ***********************************************************************
        public UserControlStatusText()
        {
            // The controls must exist before the LanguageChanged subscription, because
            // ml_UpdateControls writes to labelDescription.
            this.InitializeComponent();

            // ***********************************************************************
            // add the delegate of the Disposed event
            // ***********************************************************************
            this.Disposed += new EventHandler(this.UserControlStatusText_Disposed);

            // multi language
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(this.ml_UpdateControls);
        } // constructor
        #endregion Construction...

        #region Events...

        // ***********************************************************************
        /// <summary>
        /// To be run when the control is disposed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        /// <returns>void</returns>
        // ***********************************************************************
        public void UserControlStatusText_Disposed(object sender, EventArgs e)
        {
            // ***********************************************************************
            // remove the delegate of the language changed event
            // ***********************************************************************
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(this.ml_UpdateControls);
        } // UserControlStatusText_Disposed

        // ***********************************************************************
        /// <summary>
        /// Update all controls on ml language change
        /// </summary>
        /// <returns>void</returns>
        // ***********************************************************************
        protected virtual void ml_UpdateControls()
        {
            // Example: before any _Comment assignment, a language change sets the label to
            // ml_string(320, "Description"); after _Comment = "Voltage", later language changes
            // leave "Voltage" in place.
            if (!this.commentSet)
                this.labelDescription.Text = MultiLang.ml.ml_string(320, "Description");
        } // ml_UpdateControls
        #endregion Events...

        #region Dispose...

        /// <summary>
        /// The components container is disposed only on an explicit dispose; base.Dispose then
        /// raises Disposed, which runs the handler that unsubscribes from language changes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose...

        #region InitializeComponent...

        /// <summary>
        /// Layout and initial texts come from the resources; AutoEllipsis cuts a description that
        /// is too long and shows "..." instead of wrapping it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusText));
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxValue
            // 
            resources.ApplyResources(this.textBoxValue, "textBoxValue");
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.ReadOnly = true;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoEllipsis = true;
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // UserControlStatusText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxValue);
            this.Name = "UserControlStatusText";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion InitializeComponent...
    }
}
