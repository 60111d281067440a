namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlModule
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlModule));
            this.userControlLazyLoadTab1 = new Plugin_DOPS_300.Forms.Components.CommonUI.UserControlLazyLoadTab();
            this.SuspendLayout();
            // 
            // userControlLazyLoadTab1
            // 
            resources.ApplyResources(this.userControlLazyLoadTab1, "userControlLazyLoadTab1");
            this.userControlLazyLoadTab1.Name = "userControlLazyLoadTab1";
            // 
            // UserControlModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlLazyLoadTab1);
            this.Name = "UserControlModule";
            this.ResumeLayout(false);
        }
    }
}
