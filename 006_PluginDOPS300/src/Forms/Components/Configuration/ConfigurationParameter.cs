using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// A configuration row with a number (or text) input. An input that is no number of the input
    /// type or lies outside _MinValue.._MaxValue is marked and not reported as a change.
    /// </summary>
    public class ConfigurationParameter : ConfigurationValue
    {
        private readonly TextBox textBox;
        private InputType _inputType = InputType.Text;
        private double _minValue = double.MinValue;
        private double _maxValue = double.MaxValue;

        public ConfigurationParameter() : this(new TextBox())
        {
        }

        private ConfigurationParameter(TextBox textBox) : base(textBox)
        {
            this.textBox = textBox;
            textBox.TextAlign = HorizontalAlignment.Right;
            textBox.TextChanged += (s, e) =>
            {
                bool valid = IsValid;
                textBox.BackColor = valid ? SystemColors.Window : Color.LightPink;
                if (valid) OnValueChanged();
            };
        }

        public string _Value
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public InputType _InputType
        {
            get { return _inputType; }
            set { _inputType = value; }
        }

        public double _MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public double _MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// True when the input is a number of the input type within the limits (any text for Text).
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (_inputType == InputType.Text) return true;
                double value;
                if (!TryParse(textBox.Text, out value)) return false;
                if ((_inputType == InputType.Int || _inputType == InputType.UInt) && value != Math.Floor(value)) return false;
                if (_inputType == InputType.UInt && value < 0) return false;
                return value >= _minValue && value <= _maxValue;
            }
        }

        /// <summary>
        /// The input as a number. Throws FormatException when it is none.
        /// </summary>
        public double ValueAsDouble
        {
            get
            {
                double value;
                if (!TryParse(textBox.Text, out value)) throw new FormatException(_Comment.Trim() + ": " + textBox.Text);
                return value;
            }
        }

        private static bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        protected override string SaveValueText(object value)
        {
            if (value is string) return (string)value;
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        protected override bool SaveValueDiffers(object value)
        {
            double input;
            if (value is string || !TryParse(textBox.Text, out input)) return SaveValueText(value) != textBox.Text;
            return Math.Abs(Convert.ToDouble(value) - input) > 0.0005;
        }
    }
}
