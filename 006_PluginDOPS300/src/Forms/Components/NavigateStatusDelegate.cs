using System;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Public delegate for by clicking in the UI
    /// </summary>
    public delegate void NavigateStatusDelegate(Object sender, EventArgs e);
}
