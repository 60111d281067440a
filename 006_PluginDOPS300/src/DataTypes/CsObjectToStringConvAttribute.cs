/*
 * A property attribute that turns a Byte or int value into the Display text of the matching entry
 * in a ComboBoxDataSet.
 */
using System;
using JalsaLia.UserControlAdditions;

namespace Plugin_DOPS_300.DataTypes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CsObjectToStringConvAttribute : CsConverterAttribute
    {
        private ComboBoxDataSet dict;

        public CsObjectToStringConvAttribute(Type typeToCreate)
        {
            // typeToCreate needs a parameterless constructor and must be a ComboBoxDataSet;
            // otherwise CreateInstance or the cast throws.
            dict = (ComboBoxDataSet)Activator.CreateInstance(typeToCreate);
        }


        public override object convert(object obj)
        {
            if (obj is Byte)
            {
                return dict.getItem((Byte)obj).Display;
            }
            if (obj is int) {
                return dict.getItem((int)obj).Display;
            }

            // Any other value, null included, is looked up under int.MaxValue.
            return dict.getItem(int.MaxValue).Display;
        }
    }
}
