/*
 * Identifies a module software level by module type and firmware version alone, without a serial
 * number. Equals and the == and != operators treat two keys as equal when both fields match.
 * GetFWHashCode builds a hash from the same two fields, and changes to ModuleType are reported
 * through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using JalsaLia.Interfaces;
using JalsaLia.Modules;

namespace JalsaLia.Modules
{
    //Klasse, die einen Softwarestand eines Moduls ohne Seriennummer repräsentiert
    public class FirmwareKey : IFirmwareKey, INotifyPropertyChanged
    {
        #region private members
        private M6Modules _moduleTyp;
        private long _fwVersion;
        #endregion 

        #region properties
        public long FwVersion
        {
            get { return _fwVersion; }
            // The setter raises no notification, unlike ModuleType.
            set { _fwVersion = value; }
        }

        public M6Modules ModuleType
        { 
            get
            {
                return _moduleTyp;
            }
            set
            {
                if (_moduleTyp != value)
                {
                    _moduleTyp = value;
                    NotifyPropertyChanged("ModuleTyp");
                }
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Goes through the property setters, but no handler can be attached yet, so construction
        /// raises no events.
        /// </summary>
        public FirmwareKey(M6Modules typ, long fwVersion)
        {
            ModuleType = typ;
            FwVersion = fwVersion;
        }
        #endregion
        #region public
        //vergleichen auf ModulTyp und Firmwareversion
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            FirmwareKey key = obj as FirmwareKey;
            // The cast to object makes this a reference null check rather than a call back into
            // the overloaded == operator.
            if ((object)key == null)
            {
                return false;
            }
            return ((FwVersion == key.FwVersion) && (ModuleType == key.ModuleType));
        }

        public static bool operator ==(FirmwareKey a, FirmwareKey b)
        {
            // Also covers both sides being null, so null == null is true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // Casting to object avoids recursing into this same operator.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return ((a.FwVersion == b.FwVersion) && (a.ModuleType == b.ModuleType));
        }

        public static bool operator !=(FirmwareKey a, FirmwareKey b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Builds the hash from the text of both fields: type A with version 5 hashes the string
        /// "A.5", so keys that compare equal get the same value.
        /// </summary>
        public int GetFWHashCode()
        {
            String str = this.ModuleType + "." + this.FwVersion;
            return str.GetHashCode();
        }
#endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
