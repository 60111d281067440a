/*
 * Holds one named value with its unit, group and an integer Fitting, and raises PropertyChanged
 * with the property's name whenever a setter receives a value different from the stored one, so
 * bound UI can refresh. Assigning an equal value stores nothing and raises nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Plugin_DOPS_300.DataTypes
{
    public class Obj : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // String inequality compares contents, so assigning equal text raises no event.
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        private object _value;
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Both sides are typed object, so this compares references: assigning a freshly
                // boxed number equal to the stored one still counts as a change and raises the
                // event.
                if (_value != value)
                {
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    NotifyPropertyChanged("Unit");
                }
            }
        }

        private string _group;
        public string Group
        {
            get { return _group; }
            set
            {
                if (_group != value)
                {
                    _group = value;
                    NotifyPropertyChanged("Group");
                }
            }
        }

        private int _fitting;
        public int Fitting
        {
            get { return _fitting; }
            set
            {
                if (_fitting != value)
                {
                    _fitting = value;
                    NotifyPropertyChanged("Fitting");
                }
            }
        }

        #endregion

        // This method raises the PropertyChanged event
        protected void NotifyPropertyChanged(String info)
        {
            // If something is listening for changes, call the method to raise the event with the given event arguments
            if (PropertyChanged != null)
            {
                // The string passed in must match the property name exactly, because binding
                // listeners pick out the property they care about by that name.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
