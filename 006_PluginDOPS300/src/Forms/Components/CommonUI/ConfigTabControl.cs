using System;

using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components.CommonUI
{
    /// <summary>
    /// Delegate for the TabControlLoaded event.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="name">tab name</param>
    /// <param name="crtl">usercontrol</param>
    public delegate void TabControlLoadedEventHandler(Object sender, string name, UserControl crtl);


    /// <summary>
    /// Delegate for the SelectedTabChanged event
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="name">name of the selected tab</param>
    public delegate void SelectedTabChangedEventHandler(Object sender, string name);
}
