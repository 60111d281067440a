/*
 * Holds one labelled entry for a configuration report: an internal property name, a display name,
 * a value of any type, a unit, a group and a second-level grouping number. Every setter stores the
 * value and raises PropertyChanged only when the value actually differs, so bound views refresh
 * once per real change.
 */
using System;
using JalsaLia.Interfaces;
using System.ComponentModel;

namespace CS_BaseInterface.Reporting
{
    public class ConfigReportItem : INotifyPropertyChanged
    {

        #region properties
        //Die Variablennamen in der Header-Datei
        private string _propName;
        public string PropName
        {
            get { return _propName; }
            set
            {
                // Plain string comparison, so reassigning an equal string, or null over null,
                // raises no notification.
                if (_propName != value)
                {
                    _propName = value;
                    NotifyPropertyChanged("PropName");
                }
            }
        }

        //kl- und groBschreibung frei waehlbar
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }
        //Wert: Object erlaubt verschiedene Klassen von Inhalt
        //der Ausgabe muss der Wert ggf.konvertiert werden
        private object _value;
        public object Value
        {
            get { return _value; }
            set
            {
                // Value is object, so != compares references: a boxed number equal to the current
                // one still counts as a change and raises Value.
                if (_value != value)
                {
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }

        //Einheit: um Ausgabe zu gliedern, wird in Anzeige vom PropertyName getrennt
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

        //Gruppierung für die Ausgabe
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
            //gedacht für gruppierten Report mehrerer Module
            //zweite Ebene
        private int _fitting;
        /// <summary>
        /// The default is 0, the int default, so an item that never had Fitting set reports 0.
        /// </summary>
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


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the property name as a plain string, so the strings in the setters must match the
        /// property names exactly for bindings to refresh.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
