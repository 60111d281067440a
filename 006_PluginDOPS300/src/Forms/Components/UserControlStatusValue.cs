using System.Drawing;
using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// One measured value in a row: description, value and unit. Setting one of the _Value...
    /// properties shows that value with its format (two, one or no decimals); _Text shows a text
    /// as it is.
    /// </summary>
    public class UserControlStatusValue : UserControl
    {
        private readonly Label labelDescription = new Label();
        private readonly Label labelValue = new Label();
        private readonly Label labelUnit = new Label();

        private double _valueDouble;
        private double _valueDoubleEineNKS;
        private int _valueInt;
        private uint _valueUInt32;

        public UserControlStatusValue()
        {
            labelDescription.AutoEllipsis = true;
            labelDescription.Dock = DockStyle.Fill;
            labelDescription.TextAlign = ContentAlignment.MiddleLeft;

            labelValue.Dock = DockStyle.Right;
            labelValue.Width = 80;
            labelValue.TextAlign = ContentAlignment.MiddleRight;

            labelUnit.Dock = DockStyle.Right;
            labelUnit.Width = 50;
            labelUnit.TextAlign = ContentAlignment.MiddleLeft;

            Controls.Add(labelDescription);
            Controls.Add(labelValue);
            Controls.Add(labelUnit);
            Size = new Size(300, 20);
        }

        public string _Description
        {
            get { return labelDescription.Text; }
            set { labelDescription.Text = value; }
        }

        public string _Text
        {
            get { return labelValue.Text; }
            set { labelValue.Text = value; }
        }

        public string _Unit
        {
            get { return labelUnit.Text; }
            set { labelUnit.Text = value; }
        }

        public double _ValueDouble
        {
            get { return _valueDouble; }
            set
            {
                _valueDouble = value;
                _Text = value.ToString("0.00");
            }
        }

        /// <summary>
        /// The value with one decimal ("eine Nachkommastelle").
        /// </summary>
        public double _ValueDoubleEineNKS
        {
            get { return _valueDoubleEineNKS; }
            set
            {
                _valueDoubleEineNKS = value;
                _Text = value.ToString("0.0");
            }
        }

        public int _ValueInt
        {
            get { return _valueInt; }
            set
            {
                _valueInt = value;
                _Text = value.ToString();
            }
        }

        public uint _Value_UInt32
        {
            get { return _valueUInt32; }
            set
            {
                _valueUInt32 = value;
                _Text = value.ToString();
            }
        }
    }
}
