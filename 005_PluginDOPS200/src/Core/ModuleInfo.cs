/*
 * Turns a module's header fields into display strings, reading the wrapped Module again on every
 * property access with no caching. Most fields take the value read from the device (realData)
 * first, then the configuration data (configData), and finally the localized text 590, whose
 * default is "Unbekannt". The port name falls back to text 591 instead. The Module must be
 * supplied through the constructor, because every getter dereferences it.
 */
using System;
using JalsaLia.UserAdmin;

namespace Plugin_DOPS_200.Core
{
    public class ModuleInfo
    {
        /// <summary>
        /// This is the only data source for every property and is set once by the constructor.
        /// </summary>
        private Module module;

        // alle den header darstellenden felder sollten hier verfügbar gemacht sein
        public string ModuleType
        {
            get
            {
                // Only a missing product name falls back to the unknown text.
                return (module.Key.Product.ProductName != null) ? module.Key.Product.ProductName : MultiLang.ml.ml_string(590, "Unbekannt");             
            }
        }
        public string LogedInUser
        {
            get
            {
                // Example traces: family "F", first "G" and login "fg" give "F, G (fg)"; an empty
                // first name gives "F (fg)"; an empty family name with first name "G" gives ", G
                // (fg)"; both empty give just "fg".
                IUser User =  module.UserAuthend.GetCurrentUser();
                string logedInUserString = "";
                // FamilyName and FirstName are read through Length, so the current user's name
                // fields are expected to be non-null.
                if (User.FamilyName.Length > 0)
                {
                    logedInUserString = User.FamilyName;
                }
                if (User.FirstName.Length > 0)
                {
                    logedInUserString = logedInUserString + ", " + User.FirstName;
                }
                if (logedInUserString.Length > 0)
                {
                    logedInUserString = logedInUserString + " (" + User.LoginName + ")";
                }
                else
                {
                    logedInUserString = User.LoginName;
                }
                return logedInUserString;
            }
        }
        public string Plant
        {
            get
            {
                // Trailing NUL characters are stripped from Plant, so padding from the fixed-size
                // field does not reach the display.
                return (module.realData.Info != null) ? module.realData.Info.Plant.TrimEnd(new char[] { '\0' })
                                                      : (module.configData.Info != null) ? module.configData.Info.Plant.TrimEnd(new char[] { '\0' })
                                                                                         : MultiLang.ml.ml_string(590, "Unbekannt");             
            }
        }
        public string SerialNumber
        {
            get
            {
                return module.Key.SerialNo;
            }
        }
        public string FWVersion
        {
            get
            {
                // The firmware text is built by DeviceIdData.FirmwareDops from its raw Int16.
                return (module.realData.DeviceId != null) ? module.realData.DeviceId.FirmwareDops
                                                          : (module.configData.DeviceId != null) ? module.configData.DeviceId.FirmwareDops
                                                                                                 : MultiLang.ml.ml_string(590, "Unbekannt");             
            }
        }
        public string BackplaneType
        {
            get
            {
                // A new BackplaneDataSet is built on each read. When the device has sent no
                // status, the lookup uses key 0xFF, and the item's Print text is returned either
                // way.
                Forms.Components.Configuration.BackplaneDataSet bpNameDS = new Forms.Components.Configuration.BackplaneDataSet();

                return (module.realData.Status != null) ? bpNameDS.getItem(module.realData.Status.AufsatzPltType).Print
                                                        : bpNameDS.getItem(0xFF).Print;
            }
        }
        public string PortName
        {
            get
            {
                // With no port assigned, the localized text 591 is shown, default "Offline".
                return (module.Port != null) ? module.Port.PortName : MultiLang.ml.ml_string(591, "Offline");   
            }
        }
        public string LastChangeOn
        {
            get
            {
                // The date and time are formatted separately with the current culture's long
                // patterns and joined by a space.
                return (module.realData.Info != null) ? ((DateTime)module.realData.Info.LastSaveTime).ToLongDateString() + " " + module.realData.Info.LastSaveTime.ToLongTimeString()
                                                      : (module.configData.Info != null) ? ((DateTime)module.configData.Info.LastSaveTime).ToLongDateString() + " " + module.configData.Info.LastSaveTime.ToLongTimeString()
                                                                                         : MultiLang.ml.ml_string(590, "Unbekannt");             
            }
        }
        public string LastChangeFrom
        {
            get
            {
                // The precedence is the same as for the other header fields. Info.User is returned
                // as stored, without trimming.
                if (module.realData.Info != null)
                    return module.realData.Info.User;
                else if (module.configData.Info != null)
                    return module.configData.Info.User;
                else
                    return MultiLang.ml.ml_string(590, "Unbekannt");
            }
        }
        public string ConfigurationComment
        {
            get
            {
                // Unlike Plant, ConfigName is not stripped of NUL characters.
                if (module.realData.Info != null)
                    return module.realData.Info.ConfigName;
                else if (module.configData.Info != null)
                    return module.configData.Info.ConfigName;
                else
                    return MultiLang.ml.ml_string(590, "Unbekannt");
            }
        }
        public string NameOfMeasurement
        {
            get
            {
                if (module.realData.Info != null)
                    return module.realData.Info.NameOfMeasuring;
                else if (module.configData.Info != null)
                    return module.configData.Info.NameOfMeasuring;
                else
                    return MultiLang.ml.ml_string(590, "Unbekannt");
            }
        }
        public string KKS
        {
            get
            {
                // NameKKS follows the same realData, then configData, then unknown-text order.
                if (module.realData.Info != null)
                    return module.realData.Info.NameKKS;
                else if (module.configData.Info != null)
                    return module.configData.Info.NameKKS;
                else
                    return MultiLang.ml.ml_string(590, "Unbekannt");
            }
        }
        public string Block
        {
            get
            {
                if (module.realData.Info != null)
                    return module.realData.Info.Block;
                else if (module.configData.Info != null)
                    return module.configData.Info.Block;
                else
                    return MultiLang.ml.ml_string(590, "Unbekannt");
            }
        }

        /// <summary>
        /// The module reference is kept as is, so later changes to its realData or configData show
        /// up in the next property read.
        /// </summary>
        public ModuleInfo(Module mod)
        {
            module = mod;
        }
    }
}
