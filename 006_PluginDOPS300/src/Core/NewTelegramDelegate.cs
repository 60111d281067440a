using System;

using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Core
{
    /// <summary>
    /// Delegate for a new telegram is arrived
    /// </summary>
    /// <param name="sender">sender object of the telegram</param>
    /// <param name="e">event argument</param>
    /// <param name="data">module data</param>
    public delegate void NewTelegramDelegate(object sender, EventArgs e, Data_3_0 data);
}
