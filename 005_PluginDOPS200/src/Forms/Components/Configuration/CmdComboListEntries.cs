/*
 * Callback type for a combo box selection change.
 */
using System;
using System.Windows.Forms;

namespace Plugin_DOPS_200.Forms.Components.Configuration
{
    public delegate void ComboBoxSelectionChanged(Object sender, EventArgs e);
}
