namespace JalsaLia.LanguageManagement
{
    /// <summary>
    /// Texts that must not change with the user's language (keys, file names).
    /// </summary>
    public static class Locale
    {
        /// <summary>
        /// The text in the standard language. Texts are written in it, and no other table is
        /// shipped, so this is the text itself.
        /// </summary>
        public static string GetStandardLanguage(string text)
        {
            return text;
        }
    }
}
