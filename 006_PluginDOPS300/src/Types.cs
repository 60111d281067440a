using System;

using JalsaLia.Interfaces;

using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300
{
    /// <summary>
    /// Egnum-type for the config dialog type
	/// </summary>
    public enum ConfigDialogType
    {
        /// <summary>
        /// standard dialog
        /// </summary>
        CT_STANDARD,

        /// <summary>
        /// dialog with a save value button
        /// </summary>
        CT_WITH_SAVE_VALUE
    }

    /// <summary>
    /// Delegate for a new telegram is arrived
    /// </summary>
    /// <param name="sender">sender object of the telegram</param>
    /// <param name="e">event argument</param>
    /// <param name="data">module date</param>
	public delegate void DataChangedDelegate(object sender, EventArgs e, Data_3_0 data);
}
