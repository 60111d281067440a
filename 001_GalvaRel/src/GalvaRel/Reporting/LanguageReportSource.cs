/*
 * Carries the translated captions for a configuration-differences report, one string property per
 * caption, and exposes them as a one-item list that a report can bind to. Every setter raises
 * PropertyChanged with its own name, even when the value is unchanged. LanguageData is the only
 * place the captions are filled, each from a numbered ml.ml_string entry with German text.
 */
using System;
using System.Collections.Generic;
using MultiLang;

namespace GalvaRel.Reporting
{
    public class LanguageReportSource : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the captions. All of them stay null until LanguageData sets them.
        /// </summary>
        private string _header;
        private string _subHeader;
        private string _userName;
        private string _createdOn;
        private string _description;
        private string _unit;
        private string _remarks;
        private string _date;
        private string _signature;
        private string _reportVersion;

        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                NotifyPropertyChanged("Header");
            }
        }

        public string SubHeader
        {
            get { return _subHeader; }
            set
            {
                _subHeader = value;
                NotifyPropertyChanged("SubHeader");
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                NotifyPropertyChanged("UserName");
            }
        }

        public string CreatedOn
        {
            get { return _createdOn; }
            set
            {
                _createdOn = value;
                NotifyPropertyChanged("CreatedOn");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                NotifyPropertyChanged("Unit");
            }
        }

        public string Remarks
        {
            get { return _remarks; }
            set
            {
                _remarks = value;
                NotifyPropertyChanged("Remarks");
            }
        }

        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
                NotifyPropertyChanged("Date");
            }
        }

        public string Signature
        {
            get { return _signature; }
            set
            {
                _signature = value;
                NotifyPropertyChanged("Signature");
            }
        }

        public string ReportVersion
        {
            get { return _reportVersion; }
            set
            {
                _reportVersion = value;
                NotifyPropertyChanged("ReportVersion");
            }
        }

        /// <summary>
        /// Standard Language Report source
        /// </summary>
        public static List<LanguageReportSource> LanguageData
        {
            // Each read builds a new list holding one new instance. Captions are therefore fetched
            // again on every access, and edits to a previously returned item are not seen by later
            // callers.
            get
            {
                List<LanguageReportSource> dataSource = new List<LanguageReportSource>();

                // The setters fire PropertyChanged here, but the new instance has no subscribers
                // yet, so nothing is notified.
                LanguageReportSource source = new LanguageReportSource();
                source.Header = ml.ml_string(260, "Konfigurations-Unterschiede");
                source.SubHeader = ml.ml_string(261, "Monitor Konfigurationen");
                source.UserName = ml.ml_string(132, "Benutzer");
                source.CreatedOn = ml.ml_string(262, "Erstellt am");
                source.Description = ml.ml_string(263, "Beschreibung");
                source.Unit = ml.ml_string(264, "Einheit");
                source.Remarks = ml.ml_string(265, "Bemerkungen");
                source.Date = ml.ml_string(266, "Datum");
                source.Signature = ml.ml_string(267, "Unterschrift");
                source.ReportVersion = ml.ml_string(268, "Report-Version");
                // The list always has exactly one element, so a report bound to it renders the
                // captions once.
                dataSource.Add(source);

                return dataSource;
            }
        }
        #region INotifyPropertyChanged Member
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected, so derived report sources can raise notifications for their own properties.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            // The event field is null when there are no subscribers, and this check avoids a
            // NullReferenceException in that case.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
