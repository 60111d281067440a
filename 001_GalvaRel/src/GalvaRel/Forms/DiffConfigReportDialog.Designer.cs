namespace GalvaRel.Forms
{
    partial class DiffConfigReportDialog
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiffConfigReportDialog));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.DiffReportObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.languageReportSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.instructionLbl = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.cloeBtn = new System.Windows.Forms.Button();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.DiffReportObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageReportSourceBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DiffReportObjectBindingSource
            // 
            this.DiffReportObjectBindingSource.DataMember = "DiffReportObject";
            // 
            // languageReportSourceBindingSource
            // 
            this.languageReportSourceBindingSource.DataSource = typeof(GalvaRel.Reporting.LanguageReportSource);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.instructionLbl);
            this.panel1.Controls.Add(this.nextBtn);
            this.panel1.Controls.Add(this.cloeBtn);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.Control;
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.CheckBoxes = true;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
            this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            // 
            // instructionLbl
            // 
            resources.ApplyResources(this.instructionLbl, "instructionLbl");
            this.instructionLbl.Name = "instructionLbl";
            // 
            // nextBtn
            // 
            resources.ApplyResources(this.nextBtn, "nextBtn");
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // cloeBtn
            // 
            resources.ApplyResources(this.cloeBtn, "cloeBtn");
            this.cloeBtn.Name = "cloeBtn";
            this.cloeBtn.UseVisualStyleBackColor = true;
            this.cloeBtn.Click += new System.EventHandler(this.cloeBtn_Click);
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            this.reportViewer1.DocumentMapWidth = 1;
            reportDataSource1.Name = "DiffReportData";
            reportDataSource1.Value = this.DiffReportObjectBindingSource;
            reportDataSource2.Name = "ReportLanguageData";
            reportDataSource2.Value = this.languageReportSourceBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "GalvaRel.Reporting.ConfigurationDiffReport.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
            this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // DiffConfigReportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "DiffConfigReportDialog";
            this.Load += new System.EventHandler(this.DiffConfigReportDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DiffReportObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageReportSourceBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource DiffReportObjectBindingSource;
        private System.Windows.Forms.BindingSource languageReportSourceBindingSource;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button cloeBtn;
        private System.Windows.Forms.Label instructionLbl;
        private System.Windows.Forms.ListView listView1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
