/*
 * Contract for one part of the configuration view. It fills itself from configuration, save or
 * status data, writes its values back into an MMS6370ConfigData through getData, and raises
 * ValuesChanged.
 */
using System;

using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Core;

namespace Plugin_DOPS_200.Controller
{
    public interface IConfigSubView
    {
        event EventHandler ValuesChanged;

        bool setData(MMS6370ConfigData confData, bool bMonitorData = false);
        bool getData(MMS6370ConfigData confData);
        bool setSaveData(ConfigSaveData confSaveData);
        bool setData(MMS6370StatusData statusData);

        Module module { get; set;}
        bool UserRightsEnable { get; set;}
    }
}
