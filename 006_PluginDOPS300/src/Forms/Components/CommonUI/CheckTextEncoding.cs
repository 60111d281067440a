using System.Text;

namespace Plugin_DOPS_300.Forms.Components.CommonUI
{
    /// <summary>
    /// basis PC does not allow chars which are not in iso-8859-15
    /// </summary>
    public class CheckTextEncoding
    {
        /// <summary>
        /// basis PC does not allow chars which are not in iso-8859-15
        /// </summary>
        /// <param name="text"></param>
        /// <returns>true if a char is not eligible</returns>
        public static bool checkText(string text)
        {
            // Exception fallbacks make any character outside ISO-8859-15 throw instead of being
            // replaced with '?', which is what lets the catch below detect it.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-15", new EncoderExceptionFallback(), new DecoderExceptionFallback());
            try
            {
                enc.GetBytes(text);
                return false;
            }
            catch (EncoderFallbackException)
            {
                // A character that cannot be encoded means the text is not eligible, so true here
                // means rejected.
                return true;
            }
        }
    }
}
