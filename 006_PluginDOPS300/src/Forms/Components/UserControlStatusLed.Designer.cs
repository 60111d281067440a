namespace Plugin_DOPS_300.Forms.Components {
    partial class UserControlStatusLed {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusLed));
            this.labelDescription = new System.Windows.Forms.Label();
            this.userControlLed = new Plugin_DOPS_300.Forms.Components.UserControlLed();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.AutoEllipsis = true;
            this.labelDescription.Name = "labelDescription";
            // 
            // userControlLed
            // 
            this.userControlLed._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlLed.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.userControlLed, "userControlLed");
            this.userControlLed.Name = "userControlLed";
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

        private System.Windows.Forms.Label labelDescription;
        private UserControlLed userControlLed;
    }
}
