/*
 * Declares a dialog type choice and a callback type that hands over a Data_3_0 record.
 */
using System;
using System.Xml.Serialization;
using Plugin_DOPS_200.DataTypes;

namespace Plugin_DOPS_200
{
    public enum ConfigDialogType
    {
        CT_STANDARD,
        CT_WITH_SAVE_VALUE,
    }

    public delegate void DataChangedDelegate(object sender, EventArgs e, Data_3_0 data);

}
