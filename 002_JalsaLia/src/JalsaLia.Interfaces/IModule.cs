/*
 * The contract between the host and one module instance. It ties the module to its key and port
 * and carries its workflow step. It groups the calls that move a configuration between device,
 * file and program with those that give the host views, controls, menu items and report rows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CS_BaseInterface.Reporting;
using JalsaLia.Com;

namespace JalsaLia.Interfaces
{
    /// <summary>
    /// A module instance made by a plug-in (or the host's DummyModule for an empty slot).
    /// </summary>
    public interface IModule
    {
        IModuleKey Key { get; set; }
        IComModule Port { get; set; }
        WorkFlowState WorkFlow { get; set; }
        string ConfigFileName { get; set; }
        /// <summary>
        /// These two are write-only: the host can set them but cannot read them back through this
        /// interface.
        /// </summary>
        string ProjectName { set; }
        bool StopThreadRunning { set; }
        void Check();
        void Connect();
        void Disconnect();
        void ReceiveConfiguration();
        void SendConfiguration();
        void LoadConfiguration(string configFile = "");
        void SaveConfiguration();
        void ShowConfigView();
        void ShowStatusView();
        UserControl GetConfigControl();
        UserControl GetStatusControl();
        ToolStripMenuItem[] GetConfigMenuItem();
        IEnumerable<ConfigReportItem> GetConfigReportData();
    }
}
