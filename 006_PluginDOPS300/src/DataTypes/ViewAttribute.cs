/*
 * Marks a field with a VA value that callers can read back through View.
 */
using System;

namespace Plugin_DOPS_300.DataTypes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ViewAttribute : Attribute
    {
        private VA view;
        public VA View
        {
            get { return view; }
            set { view = value; }
        }

        public ViewAttribute(VA view)
        {
            this.view = view;
        }
    }

}
