/*
 * A dialog lists newly found modules with checkboxes and renders a configuration difference report
 * comparing two or three of them. On load it checks up to three modules that have configuration
 * report data and builds the report right away. After that, the Next button rebuilds it, and
 * ItemChecked keeps that button enabled only while two or three items are checked. The checked
 * modules are ordered by their number of report entries, merged by DiffReportFactory into the
 * report's data source, and their names fill three table-header parameters.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CS_BaseInterface.Reporting;
using JalsaLia.Interfaces;
using GalvaRel.Reporting;
using log4net;
using MLRuntime;
using Microsoft.Reporting.WinForms;

namespace GalvaRel.Forms
{
    public partial class DiffConfigReportDialog : Form
    {
        protected static readonly ILog Log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Constructors

        public DiffConfigReportDialog()
        {
            InitializeComponent();

            listView1.Items.Clear();
            // The null-coalescing fallback leaves the list empty when no new modules exist. Each
            // item's Tag holds the module instance that later handlers cast to IModule.
            foreach (var module in Configuration.ModuleManager.Instance.NewFoundModulesList ?? Enumerable.Empty<IModuleKey>())
            {
                var item = new ListViewItem(module.Name);
                item.Tag = Configuration.ModuleManager.Instance.getModule(module);
                listView1.Items.Add(item);
            }
            // The event is static, so the Disposed handler has to unsubscribe, or the runtime
            // would keep a reference to this dialog.
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            this.Disposed += new EventHandler(DiffConfigReportDialog_Disposed);
        }

        #endregion

        #region Dispose Pattern

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
       


        /// <summary>
        /// Skips modules whose Tag is null or whose report data is empty, and stops checking after
        /// three. If fewer than two items qualify, nextBtn_Click does nothing and the viewer stays
        /// empty.
        /// </summary>
        private void preSelection()
        {
            var i = 0;
            foreach (ListViewItem item in listView1.Items.Cast<ListViewItem>())
            {
                var modConf = ((IModule)item.Tag)?.GetConfigReportData();
                if (modConf != null && modConf.Any() && i < 3)
                {
                    item.Checked = true;
                    i++;
                }
            }

            nextBtn_Click(null, null);
        }
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {

            // ItemChecked fires after the state change, so the count is current. For example, 1
            // checked disables the button, 2 or 3 enable it, and 4 disables it.
            this.nextBtn.Enabled = !(listView1.CheckedItems.Count < 2) && !(listView1.CheckedItems.Count > 3);
        }

        private void listView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            if (listView1.CheckedItems.Count >= 2)
            {
                // Orders by entry count, descending. Counts 5, 12 and 8 become 12, 8, 5, so the
                // largest module supplies TableHeader1. The query is deferred, so each Count and
                // ElementAt call below runs GetConfigReportData again.
                var checkedModules =
                    listView1.CheckedItems.Cast<ListViewItem>().Select(x => (IModule) x.Tag).OrderByDescending(
                        x => x.GetConfigReportData().Count());

                try
                {
                    if (checkedModules != null)
                    {
                        var field = DiffReportFactory.CreateDiffReportData(
                            checkedModules.Select(x => x.GetConfigReportData()).
                                ToArray());
                        DiffReportObjectBindingSource.DataSource = field;
                        languageReportSourceBindingSource.DataSource = LanguageReportSource.LanguageData;
                        // A missing second or third module yields an empty string, so the report
                        // always receives all three header parameters.
                        ReportParameter res1 = new ReportParameter("TableHeader1");
                        res1.Values.Add((checkedModules.Count() > 0
                            ? checkedModules.ElementAt(0).Key.Name
                            : string.Empty));
                        ReportParameter res2 = new ReportParameter("TableHeader2");
                        res2.Values.Add(
                            (checkedModules.Count() > 1 ? checkedModules.ElementAt(1).Key.Name : string.Empty));
                        ReportParameter res3 = new ReportParameter("TableHeader3");
                        res3.Values.Add((checkedModules.Count() > 2
                            ? checkedModules.ElementAt(2).Key.Name
                            : string.Empty));
                        reportViewer1.LocalReport.SetParameters(res1);
                        reportViewer1.LocalReport.SetParameters(res2);
                        reportViewer1.LocalReport.SetParameters(res3);
                        reportViewer1.RefreshReport();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while building or rendering the report is only logged, not shown
                    // to the user.
                    Log.Error(ex, ex);
                }
            }
        }

        private void DiffConfigReportDialog_Load(object sender, EventArgs e)
        {
            preSelection();
        }

        private void cloeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Reapplies localized resources to the form and the panel's button and label. The list
        /// items and the report are not refreshed here.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiffConfigReportDialog));
            resources.ApplyResources(this, "$this");
            resources.ApplyResources(cloeBtn, "cloeBtn");
            resources.ApplyResources(this.instructionLbl, "instructionLbl");
            resources.ApplyResources(this.nextBtn, "nextBtn");
        }
        public void DiffConfigReportDialog_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }


    }
}
