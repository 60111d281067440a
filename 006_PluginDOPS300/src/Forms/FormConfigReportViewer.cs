using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CS_BaseInterface.Reporting;
using Microsoft.Reporting.WinForms;
using MultiLang;
using Plugin_DOPS_300.Core;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Print view of a module's configuration: the report rows of GetConfigReportData in a report
    /// viewer (report definition ConfigReport.rdlc), headed by the monitor's serial number and name.
    /// </summary>
    public class FormConfigReportViewer : Form
    {
        private readonly ReportViewer reportViewer = new ReportViewer();

        public FormConfigReportViewer(Module module)
        {
            reportViewer.Dock = DockStyle.Fill;
            Controls.Add(reportViewer);
            ClientSize = new Size(800, 600);
            ShowInTaskbar = false;
            Text = ml.ml_string(952, "Konfiguration drucken") + " - " + module.Key.SerialNo;

            reportViewer.LocalReport.ReportEmbeddedResource = "Plugin_DOPS_300.Forms.ConfigReport.rdlc";
            reportViewer.LocalReport.SetParameters(new[]
            {
                new ReportParameter("SerialNo", module.Key.SerialNo),
                new ReportParameter("MonitorName", module.Key.Name ?? ""),
            });
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("ConfigReportItem", (module.GetConfigReportData() ?? new ConfigReportItem[0]).ToList()));
            Load += (s, e) => reportViewer.RefreshReport();
        }
    }
}
