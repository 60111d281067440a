using System.Drawing;

namespace GalvaRel.Properties
{
    /// <summary>
    /// The pictures of the rack and its modules. The drawings are not shipped: each is a blank
    /// placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap rack1 { get { return Blank(600, 260, Color.Silver); } }
        internal static Bitmap rack_top { get { return Blank(80, 20, Color.DarkGray); } }
        internal static Bitmap rack_bottom { get { return Blank(80, 20, Color.DarkGray); } }
        internal static Bitmap _Blindplatte { get { return Blank(80, 200, Color.Gainsboro); } }
        internal static Bitmap _6370_D_DP { get { return Blank(80, 200, Color.LightSteelBlue); } }

        private static Bitmap Blank(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }
    }
}
