/*
 * Extends the firmware key with a serial number, so one instance stands for one physical module.
 * It also carries connection, rack and naming data, plus runtime flags. Identity changes here:
 * Equals, ==, GetHashCode and ToString all use SerialNo and ModuleType and ignore the firmware
 * version. Setting SubType or Profibus looks the product up again in ProductList, which updates
 * Product. Members marked XmlIgnore hold runtime state and are not written by the XML serializer.
 * The public read-write members such as SerialNo, ComPortName, Address and RackFitting are
 * persisted.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using JalsaLia.Interfaces;
using JalsaLia.Modules;
using JalsaLia.PluginInterfaces;
using JalsaLia.Inventory;

namespace JalsaLia.Modules
{
    //Klasse, die ein Modul mit Seriennummer repräsentiert
    [Serializable()]
    public class ModuleKey : FirmwareKey, IModuleKey, INotifyPropertyChanged
    {
        #region private members
        private String _serialNo = "";
        private String _newSerialNo = "";
        private bool _selected;
        private bool _changed;
        private ModuleState _state;
        private bool _online;
        private string _comPortName = "";
        /// <summary>
        /// Starts as UNASIGNED (-1) until the module is placed in a rack.
        /// </summary>
        private int _rackFitting = UNASIGNED;
        private bool _profibus;
        private byte _subType;
        private ProductType _product;
        private string kks_rdsName = "";
        private string _name = "";
        private bool _canConnect;
        private bool _canDisconnect;
        private bool _canReceive;
        private bool _canSend;
        private String _serializeFileName = "";
        #endregion

        #region properties
        [XmlIgnore]
        public bool Selected
        {
            get { return _selected; }
            // Notifies on every assignment, even when the value is unchanged.
            set { _selected = value; NotifyPropertyChanged("Selected"); }
        }

        [XmlIgnore]
        public bool Changed
        {
            get { return _changed; }
            set
            {
                if (_changed != value)
                {
                    _changed = value;
                    NotifyPropertyChanged("Changed");
                }                    
            }
        }

        [XmlIgnore]
        public bool Online
        {
            get { return _online; }
            set
            {
                if (_online != value)
                {
                    _online = value;
                    NotifyPropertyChanged("Online");
                }
            }
        }

        [XmlIgnore]
        public ModuleState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    NotifyPropertyChanged("State");
                }
            }
        }

        public string ComPortName
        {
            get { return _comPortName; }
            set
            {
                if (_comPortName != value)
                {
                    _comPortName = value;
                    NotifyPropertyChanged("ComPortName");
                }
            }
        }

        public String SerialNo
        {
            get { return _serialNo; }
            set
            {
                // No equality check here, and the hash and equality depend on this value, so
                // changing it on a key already stored in a hashed collection leaves that entry
                // unreachable.
                _serialNo = value;
                NotifyPropertyChanged("SerialNo");
            }
        }

        [XmlIgnore]
        public String NewSerialNo
        {
            get { return _newSerialNo; }
            set
            {
                // Stores a pending replacement serial without notifying, and the key's identity
                // stays the same; ChangeKey fills this.
                _newSerialNo = value;
            }
        }

        public int Address
        {
            get;
            set;
        }

        [XmlIgnore]
        public ProductType Product
        {
            get { return _product; }
            set 
            { 
                if (_product != value)
                {
                    _product = value;
                    NotifyPropertyChanged("Product");
                }
                
            }
        }

        public bool Profibus
        {
            get 
            {
                return _profibus; 
            }
            set 
            {
                if (_profibus != value)
                {
                    _profibus = value;
                    // Assigning through Product, not the field, raises Product only if the lookup
                    // returns a different product. No Profibus notification is raised.
                    Product = ProductList.GetProduct(ModuleType, _subType, _profibus);
                }
            }
        }

        public int RackFitting
        {
            get { return _rackFitting; }
            set
            {
                if (_rackFitting != value)
                {
                    _rackFitting = value;
                    NotifyPropertyChanged("RackFitting");
                }
            }
        }

        public string KKS_RDS_Name
        {
            get { return kks_rdsName; }
            set 
            {
                if (kks_rdsName != value)
                {
                    kks_rdsName = value;
                    NotifyPropertyChanged("KKS_RDS_Name");
                }
            }
        }

        public byte SubType
        {
            get 
            {
                return _subType; 
            }
            set 
            {
                if (_subType != value)
                {
                    _subType = value;
                    // Uses the current _profibus, so the product reflects both inputs whichever is
                    // set last.
                    Product = ProductList.GetProduct(ModuleType, _subType, _profibus);
                }
            }
        }

        public string Name
        {
            get
            {
                // Three cases. With _name "Pump" and serial "12 (Service Report)" the result is
                // "<product> - Pump (Service Report)". With the same name and serial "12" it is
                // "<product> - Pump". With an empty name it is "<product> - S/N:12".
                if(_name.Length > 0)
                    if (_serialNo.EndsWith("(Service Report)"))
                        return _product.ProductName + " - " + _name + " (Service Report)";
                    else
                        return _product.ProductName + " - " + _name;
                else
                    return _product.ProductName + " - S/N:" + _serialNo;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }


        [XmlIgnore]
        public bool CanConnect
        {
            get { return _canConnect; }
            set
            {
                if (_canConnect != value)
                {
                    _canConnect = value;
                    NotifyPropertyChanged("CanConnect");
                }
            }
        }

        [XmlIgnore]
        public bool CanDisconnect
        {
            get { return _canDisconnect; }
            set
            {
                if (_canDisconnect != value)
                {
                    _canDisconnect = value;
                    NotifyPropertyChanged("CanDisconnect");
                }
            }
        }

        [XmlIgnore]
        public bool CanReceive
        {
            get { return _canReceive; }
            set
            {
                if (_canReceive != value)
                {
                    _canReceive = value;
                    NotifyPropertyChanged("CanReceive");
                }
            }
        }

        [XmlIgnore]
        public bool CanSend
        {
            get { return _canSend; }
            set
            {
                if (_canSend != value)
                {
                    _canSend = value;
                    NotifyPropertyChanged("CanSend");
                }
            }
        }


        /// <summary>
        /// Stored without notification.
        /// </summary>
        public string SerializeFileName
        {
            get { return _serializeFileName; }
            set { _serializeFileName = value; }
        }

        [XmlIgnore]
        public IModule Module { get; set; }
        
        [XmlIgnore]
        public IPlugin Plugin{ get; set; }

        #endregion

        #region ctor

        //defaultkonstruktor
        public ModuleKey()
            : base(M6Modules.M6_UNDEF, 0)
        {}

        public ModuleKey(String serial, M6Modules typ)
            : this(serial, typ, 0)
        {}

        //richtiger Konstruktor für die Funktionalität
        public ModuleKey(String serial, M6Modules typ, long fwVersion, int address = 0)
            : base(typ, fwVersion)
        {
            // _rackFitting already defaults to UNASIGNED, so this setter finds no change and
            // raises nothing.
            RackFitting = UNASIGNED;
            SerialNo = serial.TrimEnd(null);
            Address = address;
            _product = ProductList.GetProduct(typ, _subType, _profibus);
        }
        #endregion


        #region public
        //vergleichen auf ModulTyp und Seriennummer
        public override bool Equals(object obj)
        {
            // Firmware version is deliberately not compared: two keys with the same serial and
            // type but different versions are equal.
            if (obj == null)
                return false;

            ModuleKey key = obj as ModuleKey;
            if ((object)key == null)
                return false;

            return ((SerialNo == key.SerialNo) && (ModuleType == key.ModuleType));
        }

        //erlaubt das nachträgliche ändern der SeriennummerInfo ohne das HashCode und Firmwareversion sich ändern,
        //notwendig um im GUI eine Seriennummer zu ändern und weiterzugeben bis zum Modul (SendKey)
        public bool ChangeKey(object obj)
        {
            // A non-null object that is not a ModuleKey still returns true and raises ChangeKey,
            // but NewSerialNo is left as it was.
            if (obj == null)
                return false;

            if (obj is ModuleKey)
            {
                NewSerialNo = ((ModuleKey)obj).SerialNo;
            }


            // "ChangeKey" is not a property name; listeners must check for this string to pick up
            // the pending serial in NewSerialNo.
            NotifyPropertyChanged("ChangeKey");

            return true;
        }

        //berechnet die FullFirmwareversion aus Safety- und Subversion
        public static long getFWVersion(long fwSafe, long fwSub)
        {
            // Adds absolute values: fwSafe -300 and fwSub 5 give 305.
            long retVal = 0;

            retVal = Math.Abs(fwSafe) + Math.Abs(fwSub);
            return retVal;
        }


        /// <summary>
        /// The overload is chosen by static type, so comparing two ModuleKeys through
        /// FirmwareKey-typed variables uses the base operator, which compares version and type
        /// instead.
        /// </summary>
        public static bool operator ==(ModuleKey a, ModuleKey b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return ((a.SerialNo == b.SerialNo) && (a.ModuleType == b.ModuleType));
        }

        public static bool operator !=(ModuleKey a, ModuleKey b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Serial "AB 12" of type X gives "AB_12.X". Spaces are replaced so the text can serve as a
        /// name token.
        /// </summary>
        public override string ToString()
        {
            String str = this.SerialNo + "." + this.ModuleType;
            str.ToCharArray();
            str = str.Replace(' ', '_');
            return str;
        }

        public override int GetHashCode()
        {
            // Uses the same fields as Equals, but without space replacement, so equal keys hash
            // alike regardless of firmware version.
            String str = this.SerialNo + "." + this.ModuleType;
            return str.GetHashCode();
        }

        public static int UNASIGNED = -1;
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Hides the base event, so handlers attached to a ModuleKey reference receive only the
        /// notifications raised by ModuleKey's own setters and ChangeKey.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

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
