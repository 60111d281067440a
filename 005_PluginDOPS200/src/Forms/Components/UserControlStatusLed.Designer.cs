namespace Plugin_DOPS_200.Forms.Components
{
    partial class UserControlStatusLed
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusLed));
            this.userControlLed = new UserControlLed();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // userControlLed
            //
            this.userControlLed._Value = Led.GREY;
            this.userControlLed.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.userControlLed, "userControlLed");
            this.userControlLed.Name = "userControlLed";
            
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.AutoEllipsis = true;
            this.labelDescription.Name = "labelDescription";
            
            // 
            // UserControlStatusLed
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlLed);
            this.Controls.Add(this.labelDescription);
            this.Name = "UserControlStatusLed";
            this.ResumeLayout(false);
        }

        #endregion

        private UserControlLed userControlLed;
        private System.Windows.Forms.Label labelDescription;
    }
}
