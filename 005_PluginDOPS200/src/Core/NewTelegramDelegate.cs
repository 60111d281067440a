/*
 * Callback type that passes a Data_3_0 record along with a sender and arguments.
 */
using System;
using System.Windows.Forms;
using Plugin_DOPS_200.DataTypes;

namespace Plugin_DOPS_200.Core
{
    public delegate void NewTelegramDelegate(object sender, EventArgs e, Data_3_0 data);
}
