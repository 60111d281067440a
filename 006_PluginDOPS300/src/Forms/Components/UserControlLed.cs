using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// A round LED that shows a Led state: its colour, a "?" for QUESTION, a "!" for ERROR, and
    /// nothing for INVISIBLE.
    /// </summary>
    public class UserControlLed : UserControl
    {
        private Led _value = Led.GREY;

        public UserControlLed()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(16, 16);
        }

        public Led _Value
        {
            get { return _value; }
            set
            {
                if (_value == value) return;
                _value = value;
                Invalidate();
            }
        }

        private static Color LedColor(Led led)
        {
            switch (led)
            {
                case Led.YELLOW: return Color.Yellow;
                case Led.GREEN: return Color.LimeGreen;
                case Led.ORANGE: return Color.Orange;
                case Led.RED:
                case Led.ERROR: return Color.Red;
                case Led.BLUE: return Color.DodgerBlue;
                case Led.QUESTION: return Color.White;
                default: return Color.DarkGray;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_value == Led.INVISIBLE) return;

            int d = System.Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            if (d <= 0) return;
            Rectangle r = new Rectangle((ClientSize.Width - d) / 2, (ClientSize.Height - d) / 2, d, d);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush brush = new SolidBrush(LedColor(_value)))
            {
                e.Graphics.FillEllipse(brush, r);
            }
            e.Graphics.DrawEllipse(Pens.DimGray, r);

            string mark = _value == Led.QUESTION ? "?" : _value == Led.ERROR ? "!" : null;
            if (mark != null)
            {
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    e.Graphics.DrawString(mark, Font, _value == Led.ERROR ? Brushes.White : Brushes.Black, r, format);
                }
            }
        }
    }
}
