namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlNewPassword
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlNewPassword));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.textBoxCurrPassword = new System.Windows.Forms.TextBox();
            this.labelCurrPassword = new System.Windows.Forms.Label();
            this.textBoxNewPassword = new System.Windows.Forms.TextBox();
            this.labelNewPassword = new System.Windows.Forms.Label();
            this.textBoxNewPassword2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // textBoxCurrPassword
            // 
            resources.ApplyResources(this.textBoxCurrPassword, "textBoxCurrPassword");
            this.textBoxCurrPassword.Name = "textBoxCurrPassword";
            this.textBoxCurrPassword.UseSystemPasswordChar = true;
            this.textBoxCurrPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCurrPassword_KeyUp);
            this.textBoxCurrPassword.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCurrPassword_Validating);
            // 
            // labelCurrPassword
            // 
            resources.ApplyResources(this.labelCurrPassword, "labelCurrPassword");
            this.labelCurrPassword.Name = "labelCurrPassword";
            // 
            // textBoxNewPassword
            // 
            resources.ApplyResources(this.textBoxNewPassword, "textBoxNewPassword");
            this.textBoxNewPassword.Name = "textBoxNewPassword";
            this.textBoxNewPassword.UseSystemPasswordChar = true;
            this.textBoxNewPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNewPassword_KeyUp);
            this.textBoxNewPassword.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNewPassword_Validating);
            // 
            // labelNewPassword
            // 
            resources.ApplyResources(this.labelNewPassword, "labelNewPassword");
            this.labelNewPassword.Name = "labelNewPassword";
            // 
            // textBoxNewPassword2
            // 
            resources.ApplyResources(this.textBoxNewPassword2, "textBoxNewPassword2");
            this.textBoxNewPassword2.Name = "textBoxNewPassword2";
            this.textBoxNewPassword2.UseSystemPasswordChar = true;
            this.textBoxNewPassword2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNewPassword_KeyUp);
            this.textBoxNewPassword2.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNewPassword_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ToolTipTitle = "Gültige Zeichen für das Kennwort:";
            // 
            // UserControlNewPassword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxNewPassword2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxNewPassword);
            this.Controls.Add(this.labelNewPassword);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxCurrPassword);
            this.Controls.Add(this.labelCurrPassword);
            this.Name = "UserControlNewPassword";
            this.VisibleChanged += new System.EventHandler(this.UserControlNewPassword_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.TextBox textBoxCurrPassword;
        private System.Windows.Forms.Label labelCurrPassword;
        private System.Windows.Forms.TextBox textBoxNewPassword;
        private System.Windows.Forms.Label labelNewPassword;
        private System.Windows.Forms.TextBox textBoxNewPassword2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
