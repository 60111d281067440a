using System;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Turns the value of a property into the text the configuration report shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class CsConverterAttribute : Attribute
    {
        public abstract object convert(object obj);
    }
}
