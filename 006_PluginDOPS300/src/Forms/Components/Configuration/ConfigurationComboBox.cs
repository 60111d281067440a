/*
 * Wraps a drop-down-only ComboBox as a configuration row that holds an integer selection, _Select,
 * which is matched against the Value of each ComboBoxItem of its data set. The filling flag marks
 * changes the code makes itself, so the selection handler only takes up choices made in the list
 * and then raises the change notice. Setting the data set or the selection reselects the matching
 * item and calls UpdateSaveValue.
 */
using System;
using System.Windows.Forms;
using JalsaLia.UserControlAdditions;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// A configuration row with a selection from a ComboBoxDataSet. _Select is the value of the
    /// selected entry.
    /// </summary>
    public class ConfigurationComboBox : ConfigurationValue
    {
        private readonly ComboBox comboBox;
        private ComboBoxDataSet _dataSource;
        private int _select;
        /// <summary>
        /// This is true while the code itself changes the items or the index, so the handler
        /// ignores the events those changes raise.
        /// </summary>
        private bool filling;

        public ConfigurationComboBox() : this(new ComboBox())
        {
        }

        private ConfigurationComboBox(ComboBox comboBox) : base(comboBox)
        {
            this.comboBox = comboBox;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DisplayMember = "Display";
            comboBox.SelectedIndexChanged += (s, e) =>
            {
                // A cleared selection gives a null item, and that leaves _select unchanged.
                if (filling || comboBox.SelectedItem == null) return;
                _select = ((ComboBoxItem)comboBox.SelectedItem).Value;
                OnValueChanged();
            };
        }

        public ComboBoxDataSet _DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                filling = true;
                comboBox.Items.Clear();
                if (value != null)
                {
                    // The items are copied into the list rather than bound, so items added to the
                    // data set later only appear once the data set is assigned again.
                    foreach (ComboBoxItem item in value.Items) comboBox.Items.Add(item);
                }
                filling = false;
                // The stored _select is kept across a new data set, and it is reselected if one of
                // the new items carries that value.
                ShowSelection();
                UpdateSaveValue();
            }
        }

        public int _Select
        {
            get { return _select; }
            set
            {
                _select = value;
                ShowSelection();
            }
        }

        private void ShowSelection()
        {
            filling = true;
            // The index is cleared first, so a value that no item has leaves nothing selected. The
            // loop does not stop at a match, so when several items share the value, the last one
            // is selected.
            comboBox.SelectedIndex = -1;
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (((ComboBoxItem)comboBox.Items[i]).Value == _select) comboBox.SelectedIndex = i;
            }
            filling = false;
            UpdateSaveValue();
        }

        protected override string SaveValueText(object value)
        {
            if (value is string) return (string)value;
            int number = Convert.ToInt32(value);
            // A number is shown as the Display of the data set's item for it, or as digits when no
            // data set is set; for example, 3 with no data set gives "3".
            return _dataSource != null ? _dataSource.getItem(number).Display : number.ToString();
        }

        protected override bool SaveValueDiffers(object value)
        {
            // Text never counts as different. Any other value is compared as an int, so 2 against
            // a _select of 1 differs.
            if (value is string) return false;
            return Convert.ToInt32(value) != _select;
        }
    }
}
