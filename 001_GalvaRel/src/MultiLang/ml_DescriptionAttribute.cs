/*
 * Description attribute whose text is resolved through ml.ml_string from the string ID and
 * fallback text.
 */
using System.Windows.Forms;

namespace MultiLang
{
    public class ml_DescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        public ml_DescriptionAttribute(int StringID, string Text)
            : base(ml.ml_string(StringID, Text))
        { 
        }
    }
}
