/*
 * Declares the contract between a configuration controller and its view. The view is handed its
 * controller through AddListener. It exposes configuration, status and info data plus a write-only
 * MonitorData, and header and error lines that take text, a colour and an Led state.
 */
using System.Windows.Forms;
using System.Drawing;

using JalsaLia;
using log4net;

using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components;
using Plugin_DOPS_300.Forms.Components.CommonUI;

namespace Plugin_DOPS_300.Controller
{
    public interface IConfigController
    {
        void FormLoads();
        void OnNewConfigurationData(MMS6370ConfigData confData);

        void ConfigurationChanged();
        void SaveConfiguration();
        void LoadConfiguration();
        void SendConfiguration1();
        void SendConfiguration2();
        void ReceiveConfiguration();
        void SetTestParameter(int index, bool bActive);
        void GetTriggerLevel();

        Module module { get; }
    }
    public enum ConfigType { CT_STANDARD, CT_READONLY, CT_RED, CT_SAVE }

    public interface IConfigView
    {
        void AddListener(IConfigController controller);

        MMS6370ConfigData ConfigData { get; set; }
        /// <summary>
        /// Write-only, unlike ConfigData, so callers can push monitor values through this interface
        /// but cannot read them back.
        /// </summary>
        MMS6370ConfigData MonitorData { set; }
        MMS6370StatusData StatusData { get; set; }
        MMS6370InfoData InfoData { get; set; }
        void setHeaderInfo(string info, Color color, Led state);
        void setErrorInfo(string info, Color color, Led state);
    }

}
