/*
 * Marks fields with a VA value that is set in the constructor and exposed through a read-write
 * View property for code that reads the attribute.
 */
using System;

namespace Plugin_DOPS_200.DataTypes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ViewAttribute : System.Attribute
    {
        private VA view;

        public VA View
        {
            get
            {
                return view; 
            }
            set
            {
                view = value;
            }
        }
        public ViewAttribute(VA view)
        {
            this.view = view;
        }



    }
}
