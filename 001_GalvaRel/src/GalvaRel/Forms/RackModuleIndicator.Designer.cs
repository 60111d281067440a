namespace GalvaRel.Forms
{
    partial class RackModuleIndicator
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackModuleIndicator));
            this.labelModuleType = new System.Windows.Forms.TextBox();
            this.labelSerialNumber = new System.Windows.Forms.TextBox();
            this.labelOnlineText = new System.Windows.Forms.TextBox();
            this.labelComPortText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelModuleType
            // 
            resources.ApplyResources(this.labelModuleType, "labelModuleType");
            this.labelModuleType.Name = "labelModuleType";
            this.labelModuleType.ReadOnly = true;
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.ReadOnly = true;
            // 
            // labelOnlineText
            // 
            resources.ApplyResources(this.labelOnlineText, "labelOnlineText");
            this.labelOnlineText.Name = "labelOnlineText";
            this.labelOnlineText.ReadOnly = true;
            // 
            // labelComPortText
            // 
            resources.ApplyResources(this.labelComPortText, "labelComPortText");
            this.labelComPortText.Name = "labelComPortText";
            this.labelComPortText.ReadOnly = true;
            // 
            // RackModuleIndicator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.labelComPortText);
            this.Controls.Add(this.labelOnlineText);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.labelModuleType);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "RackModuleIndicator";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox labelModuleType;
        private System.Windows.Forms.TextBox labelSerialNumber;
        private System.Windows.Forms.TextBox labelOnlineText;
        private System.Windows.Forms.TextBox labelComPortText;
    }
}
