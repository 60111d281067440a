/*
 * Returns true when the text contains a character that ISO-8859-15 cannot encode. The exception
 * fallback makes GetBytes throw on such a character. A null text throws ArgumentNullException,
 * which is not caught.
 */
using System;
using System.Text;

namespace Plugin_DOPS_200.Forms.Components.CommonUI
{
    public class CheckTextEncoding
    {
        public static bool checkText(String text)
        {
            Encoding encoding = Encoding.GetEncoding("iso-8859-15", new EncoderExceptionFallback(), new DecoderExceptionFallback());
            try
            {
                encoding.GetBytes(text);
                return false;
            }
            catch (EncoderFallbackException)
            {
                return true;
            }
        }
    }
}
