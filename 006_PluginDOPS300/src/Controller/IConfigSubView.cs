/*
 * Contract for one part of the configuration view: it takes and returns MMS6370ConfigData, accepts
 * save data and status data, and raises ValuesChanged.
 */
using System;

using JalsaLia;

using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Core;

namespace Plugin_DOPS_300.Controller
{
    public interface IConfigSubView
    {
        event EventHandler ValuesChanged;
        Module module { get; set; }

        Boolean UserRightsEnable { get; set; }

        bool setData(MMS6370ConfigData confData, bool bMonitorData = false);
        bool getData(MMS6370ConfigData confData);

        bool setSaveData(ConfigSaveData confSaveData);

        bool setData(MMS6370StatusData statusData);
    }
}
