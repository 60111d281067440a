/*
 * Pairs a status controller with its view. The view is handed the controller through AddListener.
 * It receives status, configuration, device id, version, info and event data through write-only
 * properties, plus a header line that also carries a ModuleState.
 */
using System.Drawing;

using JalsaLia.Interfaces;

using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components;

namespace Plugin_DOPS_300.Controller
{
    public interface IStatusController
    {
        void FormLoads();
        void VisibilityChanged(bool bVisible);

        Module Module { get; }
    }

    public interface IStatusView
    {
        void AddListener(IStatusController controller);

        MMS6370StatusData StatusData { set; }
        MMS6370ConfigData ConfigData { set; }
        DeviceIdData DeviceIdData { set; }
        ExtVersionData ExtVersionData { set; }
        MMS6370InfoData InfoData { set; }
        MMS6370EventLog EventData { set; }
        bool ShowServiceReportText { get; set; }
        void setHeaderInfo(string info, Color color, Led state, ModuleState onlineState);
    }
}
