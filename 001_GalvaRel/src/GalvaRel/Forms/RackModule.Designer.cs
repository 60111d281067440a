namespace GalvaRel.Forms
{
    partial class RackModule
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackModule));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxRackTop = new System.Windows.Forms.PictureBox();
            this.pictureBoxRackButtom = new System.Windows.Forms.PictureBox();
            this.moduleKeyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelMonitor = new System.Windows.Forms.Panel();
            this.pictureBoxMonitor = new System.Windows.Forms.PictureBox();
            this.modLabel = new GalvaRel.Forms.RackModuleIndicator();
            this.rackModuleHeader = new GalvaRel.Forms.RackModuleHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRackTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRackButtom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleKeyBindingSource)).BeginInit();
            this.panelMonitor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMonitor)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Modul";
            // 
            // pictureBoxRackTop
            // 
            this.pictureBoxRackTop.Image = global::GalvaRel.Properties.Resources.rack_top;
            resources.ApplyResources(this.pictureBoxRackTop, "pictureBoxRackTop");
            this.pictureBoxRackTop.Name = "pictureBoxRackTop";
            this.pictureBoxRackTop.TabStop = false;
            // 
            // pictureBoxRackButtom
            // 
            this.pictureBoxRackButtom.Image = global::GalvaRel.Properties.Resources.rack_bottom;
            resources.ApplyResources(this.pictureBoxRackButtom, "pictureBoxRackButtom");
            this.pictureBoxRackButtom.Name = "pictureBoxRackButtom";
            this.pictureBoxRackButtom.TabStop = false;
            // 
            // moduleKeyBindingSource
            // 
            this.moduleKeyBindingSource.DataSource = typeof(JalsaLia.Modules.ModuleKey);
            // 
            // panelMonitor
            // 
            this.panelMonitor.Controls.Add(this.pictureBoxMonitor);
            resources.ApplyResources(this.panelMonitor, "panelMonitor");
            this.panelMonitor.Name = "panelMonitor";
            // 
            // pictureBoxMonitor
            // 
            resources.ApplyResources(this.pictureBoxMonitor, "pictureBoxMonitor");
            this.pictureBoxMonitor.Image = global::GalvaRel.Properties.Resources._Blindplatte;
            this.pictureBoxMonitor.Name = "pictureBoxMonitor";
            this.pictureBoxMonitor.TabStop = false;
            // 
            // modLabel
            // 
            this.modLabel._HighLight = false;
            this.modLabel._ModuleType = JalsaLia.M6Modules.Module_CPU;
            this.modLabel._ModuleTypeText = "";
            this.modLabel._Online = false;
            this.modLabel._PortName = "";
            this.modLabel._SerialNumber = "";
            this.modLabel.BackColor = System.Drawing.Color.Transparent;
            this.modLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.modLabel, "modLabel");
            this.modLabel.Name = "modLabel";
            // 
            // rackModuleHeader
            // 
            this.rackModuleHeader._ModuleType = JalsaLia.M6Modules.Module_CPU;
            this.rackModuleHeader._Position = 0;
            resources.ApplyResources(this.rackModuleHeader, "rackModuleHeader");
            this.rackModuleHeader.Name = "rackModuleHeader";
            // 
            // RackModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.modLabel);
            this.Controls.Add(this.rackModuleHeader);
            this.Controls.Add(this.panelMonitor);
            this.Controls.Add(this.pictureBoxRackTop);
            this.Controls.Add(this.pictureBoxRackButtom);
            this.Name = "RackModule";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRackTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRackButtom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleKeyBindingSource)).EndInit();
            this.panelMonitor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMonitor)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private RackModuleIndicator modLabel;
        private System.Windows.Forms.PictureBox pictureBoxRackButtom;
        private System.Windows.Forms.BindingSource moduleKeyBindingSource;
        private System.Windows.Forms.PictureBox pictureBoxRackTop;
        private RackModuleHeader rackModuleHeader;
        private System.Windows.Forms.Panel panelMonitor;
        private System.Windows.Forms.PictureBox pictureBoxMonitor;
    }
}
