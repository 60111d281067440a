/*
 * Holds one entry for a selection list: an integer Value, Display text, and optional Help, Unit,
 * Para and Print data. The shorter constructors chain down to the six-argument one, filling
 * omitted text with empty strings and Para with 0. None of the property setters raises
 * PropertyChanged. A caller that changes an item must call OnPropertyChanged itself, and that call
 * reports only Display.
 */
namespace JalsaLia.UserControlAdditions
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class ComboBoxItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Value and Para keep their default of 0; the four strings start empty.
        /// </summary>
        public ComboBoxItem()
        {
            this.display = "";
            this.help = "";
            this.unit = "";
            this.print = "";
        }

        /// <summary>
        /// Chains through the four-argument overload, so Help becomes empty and Para 0, then on to
        /// the six-argument constructor.
        /// </summary>
        public ComboBoxItem(int value, string display) : this(value, display, "", 0)
        {
        }

        public ComboBoxItem(int value, string display, string help) : this(value, display, help, 0)
        {
        }

        /// <summary>
        /// Fills Unit and Print with empty strings, e.g. (3, "Off", "tip", 2) yields Value 3,
        /// Display "Off", Help "tip", Para 2.
        /// </summary>
        public ComboBoxItem(int value, string display, string help, int para) : this(value, display, help, "", para, "")
        {
        }

        /// <summary>
        /// The last argument, descr, is the text that Print returns.
        /// </summary>
        public ComboBoxItem(int value, string display, string help, string unit, int para, string descr)
        {
            this.display = display;
            this._value = value;
            this.help = help;
            this.para = para;
            this.unit = unit;
            this.print = descr;
        }

        public string Display
        {
            get
            {
                return this.display;
            }
            set
            {
                this.display = value;
            }
        }

        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public string Help
        {
            get
            {
                return this.help;
            }
            set
            {
                this.help = value;
            }
        }

        public int Para
        {
            get
            {
                return this.para;
            }
            set
            {
                this.para = value;
            }
        }

        public string Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                this.unit = value;
            }
        }

        public string Print
        {
            get
            {
                return this.print;
            }
            set
            {
                this.print = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Always sends "Display" as the property name, whichever property was changed; with no
        /// subscribers it does nothing.
        /// </summary>
        public void OnPropertyChanged()
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs("Display"));
            }
        }

        private string display = "";
        private string help = "";
        private string unit = "";
        private string print = "";
        private int _value;
        private int para;
    }
}
