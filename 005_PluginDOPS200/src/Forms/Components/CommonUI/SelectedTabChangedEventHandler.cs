/*
 * Callback types for a tab change given by name and for a loaded tab's user control.
 */
using System;
using System.Windows.Forms;

namespace Plugin_DOPS_200.Forms.Components.CommonUI
{
    public delegate void SelectedTabChangedEventHandler(object sender, String name);

    public delegate void TabControlLoadedEventHandler(object sender, String name, UserControl crtl);
}
