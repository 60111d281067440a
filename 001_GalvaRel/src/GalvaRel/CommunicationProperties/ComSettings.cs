/*
 * Holds the settings for one serial communication channel: port name, protocol number, address
 * range, baud rate and flags for preference, enabling and ignoring. Only Protokoll, Enabled and
 * BaudRate raise PropertyChanged, and only on a real change, so bound views update.
 * KeepSerialConnection is left out of XML serialization and is read from the application settings
 * whenever an instance is constructed. The copy constructor and Clone differ in what they carry
 * over.
 */
using JalsaLia.Com;
using System;

namespace GalvaRel.CommunicationProperties
{
    [Serializable]
    public class ComSettings : IComSettings, System.ComponentModel.INotifyPropertyChanged, ICloneable
    {
        string _name;
        int _type;
        ushort _addressMin;
        /// <summary>
        /// The defaults give an address range of 0 to 255 and a baud rate of 38400, and the upper
        /// end is what AddressMin is checked against.
        /// </summary>
        ushort _addressMax = 255;
        bool _prefered = true;
        bool _enabled = true;
        bool _ignore = false;
        int _baudRate = 38400;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Shares _name with Name, so setting either one changes both.
        /// </summary>
        public string ComPortName
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        public int Protokoll
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    NotifyPropertyChanged("Protokoll");
                }
            }
        }

        /// <summary>
        /// Setting a new protocol through the enum also resets BaudRate to 38400, which raises a
        /// second notification for BaudRate when the rate was different. Setting Protokoll as an
        /// int leaves the rate alone. Both report the change under the name Protokoll.
        /// </summary>
        public ProtokollTypeEnum ProtokollEnum
        {
            get { return (ProtokollTypeEnum)_type; }
            set
            {
                if (_type != (int)value)
                {
                    _type = (int)value;
                    NotifyPropertyChanged("Protokoll");
                    BaudRate = 38400;
                }
            }
        }

        public ushort AddressMin
        {
            get { return _addressMin; }
            set
            {
                // A minimum above the current AddressMax throws, so after AddressMax = 5 a value
                // of 6 throws and 5 is accepted. When raising both ends, set AddressMax first.
                if (value < 0 || value > _addressMax)
                {
                    throw new Exception(MultiLang.ml.ml_string(210, "Wert nicht gültig!"));
                }
                else
                {
                    _addressMin = value;
                }
            }
        }

        public ushort AddressMax
        {
            get { return _addressMax; }
            set { _addressMax = value; }
        }

        public bool Prefered
        {
            get { return _prefered; }
            set { _prefered = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    NotifyPropertyChanged("Enabled");
                }
            }
        }

        public bool Ignore
        {
            get { return _ignore; }
            set
            { _ignore = value; }
        }

        /// <summary>
        /// Yes/no display text derived from Ignore: false gives entry 212 and true gives entry 211.
        /// </summary>
        public string ErrorOccured
        {
            get
            {
                if (_ignore == false)
                    return MultiLang.ml.ml_string(212, "Nein");
                else
                    return MultiLang.ml.ml_string(211, "Ja");
            }
        }

        public int BaudRate
        {
            get { return _baudRate; }
            set
            {
                if (_baudRate != value)
                {
                    _baudRate = value;
                    NotifyPropertyChanged("BaudRate");
                }
            }
        }

        bool _keepSerialConnection;

        public ComSettings()
        {
            _keepSerialConnection = GalvaRel.Properties.Settings.Default.KeepserialConnection;
        }

        /// <summary>
        /// Copies every serialized field from source, but takes KeepSerialConnection from the
        /// application settings rather than from source.
        /// </summary>
        public ComSettings(ComSettings source)
        {
            _name = source._name;
            _type = source._type;
            _addressMin = source._addressMin;
            _addressMax = source._addressMax;
            _prefered = source._prefered;
            _enabled = source._enabled;
            _ignore = source._ignore;
            _baudRate = source._baudRate;
            _keepSerialConnection = GalvaRel.Properties.Settings.Default.KeepserialConnection;
        }


        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }


        #endregion

        #region ICloneable Members

        /// <summary>
        /// Makes a shallow copy. Unlike the copy constructor, it keeps the source's
        /// KeepSerialConnection value, and the clone shares the source's PropertyChanged
        /// subscribers.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        [System.Xml.Serialization.XmlIgnore()]
        public bool KeepSerialConnection
        {
            get { return _keepSerialConnection; }
            set { _keepSerialConnection = value; }
        }
    }
}
