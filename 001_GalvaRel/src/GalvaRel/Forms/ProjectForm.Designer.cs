namespace GalvaRel.Forms
{
    partial class ProjectForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
            GalvaRel.Configuration.Project project1 = new GalvaRel.Configuration.Project();
            JalsaLia.Inventory.RackType rackType1 = new JalsaLia.Inventory.RackType();
            this.mainView1 = new GalvaRel.Forms.MainView();
            this.SuspendLayout();
            // 
            // mainView1
            // 
            resources.ApplyResources(this.mainView1, "mainView1");
            this.mainView1.BackColor = System.Drawing.SystemColors.Window;
            project1.CanAddAnotherMonitor = true;
            project1.ProjectName = "Default";
            project1.ProjectPath = "";
            rackType1.FittingColumns = ((ushort)(6));
            rackType1.FittintRows = 1;
            rackType1.ProductName = "No-Rack";
            rackType1.SubType = ((byte)(0));
            rackType1.Type = default(JalsaLia.Inventory.M6Racks);
            project1.Rack = rackType1;
            this.mainView1.CurrProject = project1;
            this.mainView1.Name = "mainView1";
            this.mainView1.Selection = null;
            // 
            // ProjectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainView1);
            this.KeyPreview = true;
            this.Name = "ProjectForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectForm_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProjectForm_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectForm_KeyDown);
            this.ResumeLayout(false);

        }

        private MainView mainView1;
    }
}
