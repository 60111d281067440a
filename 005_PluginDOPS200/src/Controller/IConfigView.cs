using System.Drawing;

using Plugin_DOPS_200.Forms.Components;
using Plugin_DOPS_200.DataTypes;

namespace Plugin_DOPS_200.Controller
{
    /// <summary>
    /// The value decides whether the configuration view is editable and where point 2 data comes
    /// from.
    /// </summary>
    public enum ConfigType
    {
        /// <summary>
        /// keine Unterstützung
        /// </summary>
        CT_STANDARD,
        /// <summary>
        /// view alle editfeler grau,
        /// monitordata = statusdata is punkt 2 zwei
        /// configurationsdata punkt 1 ist einmal gelesen von dem monitor und wird nicht wieder hinein geladen.
        /// </summary>
        CT_READONLY,
        /// <summary>
        /// Punkt 1 configurationsdatei ruekset, eStatus Data ab Punkt 2 zwei = configstatusdaten
        /// </summary>
        CT_RED,
        /// <summary>
        /// Punkt 1 configurationsdatei ruekset, eStatus Data ab Punkt 2 zwei = configsavedaten
        /// </summary>
        CT_SAVE
    }


    public interface IConfigView
    {
        void AddListener(IConfigController controller);

        MMS6370ConfigData ConfigData { get; set;}
        /// <summary>
        /// Write-only, so the view takes the monitor's copy of the configuration but never hands it
        /// back.
        /// </summary>
        MMS6370ConfigData MonitorData { set; }
        MMS6370StatusData StatusData { get; set;}
        MMS6370InfoData InfoData { get; set;}

        /// <summary>
        /// The color and the Led state are applied together with the header text.
        /// </summary>
        void setHeaderInfo(string info, Color color, Led state);
        void setErrorInfo(string info, Color color, Led state);
    }
}
