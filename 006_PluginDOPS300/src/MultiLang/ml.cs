using System.Globalization;
using System.Threading;

namespace MultiLang
{
    /// <summary>
    /// The plug-in's text table. No translations are shipped, so each text is the default that
    /// the caller gives. LanguageChanged passes on the language runtime's broadcast.
    /// </summary>
    internal static class ml
    {
        public static event MLRuntime.MLRuntime.LanguageChangedDelegate LanguageChanged
        {
            add { MLRuntime.MLRuntime.LanguageChanged += value; }
            remove { MLRuntime.MLRuntime.LanguageChanged -= value; }
        }

        public static string ml_string(int pWhat, string text)
        {
            return text;
        }

        public static void ml_UseCulture(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
