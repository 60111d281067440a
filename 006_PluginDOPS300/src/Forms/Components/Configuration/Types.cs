using System;

using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// Type for the actual input type of the ConfigBox class
    /// </summary>
    public enum InputType { Int, UInt, Double, Text }

    /// <summary>
    /// Enum type for the parameters which belong to a config box indices
    /// is unused otherwise
    /// </summary>
    public enum PARA : byte { VALUE_1 = 1, VALUE_2, HYSTERESE = 4 }


    /// <summary>
    /// Delegate for the event, when ever the content of the combobox was changed
    /// </summary>
    /// <param name="sender">object who fires the event</param>
    /// <param name="e">event arguments</param>
    public delegate void ComboBoxSelectionChanged(object sender, EventArgs e);
}
