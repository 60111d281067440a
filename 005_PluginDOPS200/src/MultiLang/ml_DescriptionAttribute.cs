/*
 * Supplies a DescriptionAttribute whose text is whatever ml.ml_string returns for the given string
 * ID and text.
 */
using System.ComponentModel;

namespace MultiLang
{
    /// <summary>
    /// base for former DescriptionAttribute
    /// </summary>
    public class ml_DescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The description is computed once, when the attribute instance is constructed.
        /// </summary>
        public ml_DescriptionAttribute(int StringID, string Text)
            : base(MultiLang.ml.ml_string(StringID, Text))
        {
        }
    }
}
