using System.Globalization;
using System.Threading;

namespace MultiLang
{
    /// <summary>
    /// This assembly's text table. No translations are shipped, so each text is the default that
    /// the caller gives.
    /// </summary>
    internal static class ml
    {
        public static string ml_string(int id, string text)
        {
            return text;
        }

        public static void ml_UseCulture(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
