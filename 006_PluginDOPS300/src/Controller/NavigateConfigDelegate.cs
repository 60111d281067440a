using System;

namespace Plugin_DOPS_300.Controller
{
    /// <summary>
    /// Public delegate for the navigation to the configuration
    /// </summary>
    public delegate void NavigateConfigDelegate(Object sender, EventArgs e);
}
