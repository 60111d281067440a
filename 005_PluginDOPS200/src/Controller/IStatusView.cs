/*
 * Contract for the status view. It registers an IStatusController and takes status, configuration,
 * device id, version and info data through write-only properties. It also takes header text with a
 * colour, an LED state and the module's online state.
 */
using System;
using System.Drawing;
using Plugin_DOPS_200.DataTypes;


using Plugin_DOPS_200.Forms.Components;
using JalsaLia.Interfaces;

namespace Plugin_DOPS_200.Controller
{
    public interface IStatusView
    {
        void AddListener(IStatusController controller);

        MMS6370StatusData StatusData { set; }
        MMS6370ConfigData ConfigData { set; }
        DeviceIdData DeviceIdData { set; }
        ExtVersionData ExtVersionData { set; }

        MMS6370InfoData InfoData { set; }

        Boolean ShowServiceReportText { get; set; }

        void setHeaderInfo(string info, Color color, Led state, ModuleState onlineState);
    }
}
