/*
 * Defines a description attribute whose text comes from the ml string lookup.
 */
using System.ComponentModel;

namespace MultiLang
{
    public class ml_DescriptionAttribute : DescriptionAttribute
    {

        public ml_DescriptionAttribute(int StringID, string Text): base(ml.ml_string(StringID,Text))
        {
        }
    }
}
