/*
 * Callback type with the usual sender and EventArgs pair.
 */
using System;
using System.Windows.Forms;

namespace Plugin_DOPS_200.Controller
{
    public delegate void NavigateConfigDelegate(object sender, EventArgs e);
}
