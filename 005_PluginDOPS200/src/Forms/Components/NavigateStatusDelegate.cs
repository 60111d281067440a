/*
 * Plain callback type taking a sender and EventArgs.
 */
using System;
using System.Windows.Forms;


namespace Plugin_DOPS_200.Forms.Components
{
    public delegate void NavigateStatusDelegate(object sender, EventArgs e);
}
