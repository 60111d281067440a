/*
 * Wraps a WinForms CheckBox as a configuration row whose caption is the name of its current state.
 * A user toggle refreshes that caption and then raises the base's change notice, and setting
 * either state name refreshes the caption as well. The two save-value overrides read a stored
 * value as a boolean where they can, then name it or compare it with the box.
 */
using System;
using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// A configuration row with an on/off input. _ValidContent_0 and _ValidContent_1 name the two
    /// states (e.g. "Aus"/"Ein"); the box shows the name of its state.
    /// </summary>
    public class ConfigurationCheckBox : ConfigurationValue
    {
        private readonly CheckBox checkBox;
        private string _validContent0 = "";
        private string _validContent1 = "";

        /// <summary>
        /// The public constructor creates the CheckBox, so the private constructor can hand the
        /// same instance both to the base and to the field.
        /// </summary>
        public ConfigurationCheckBox() : this(new CheckBox())
        {
        }

        private ConfigurationCheckBox(CheckBox checkBox) : base(checkBox)
        {
            this.checkBox = checkBox;
            checkBox.CheckedChanged += (s, e) =>
            {
                // The caption is refreshed before OnValueChanged, so listeners already see the
                // text of the new state.
                ShowStateText();
                OnValueChanged();
            };
        }

        public bool _Value
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public string _ValidContent_0
        {
            get { return _validContent0; }
            set
            {
                // The caption is refreshed at once; while the box is checked, this name is only
                // stored until the next toggle.
                _validContent0 = value;
                ShowStateText();
            }
        }

        public string _ValidContent_1
        {
            get { return _validContent1; }
            set
            {
                _validContent1 = value;
                ShowStateText();
            }
        }

        private void ShowStateText()
        {
            checkBox.Text = checkBox.Checked ? _validContent1 : _validContent0;
        }

        /// <summary>
        /// A bool is taken as it is, and null or text gives no state. Any other value goes through
        /// Convert.ToInt32 and counts as on when it is nonzero; for example, (byte)0 gives false
        /// and 2 gives true.
        /// </summary>
        private static bool? AsBool(object value)
        {
            if (value is bool) return (bool)value;
            if (value == null || value is string) return null;
            return Convert.ToInt32(value) != 0;
        }

        protected override string SaveValueText(object value)
        {
            bool? state = AsBool(value);
            // A value with no state is shown as given, and null is shown as an empty string.
            if (state == null) return value as string ?? "";
            return state.Value ? _validContent1 : _validContent0;
        }

        protected override bool SaveValueDiffers(object value)
        {
            bool? state = AsBool(value);
            // A value with no state never counts as different from the box.
            return state != null && state.Value != checkBox.Checked;
        }
    }
}
