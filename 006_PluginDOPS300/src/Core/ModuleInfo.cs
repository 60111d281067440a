/*
 * Turns the state of one Module into localized, human-readable strings, one read-only property per
 * item. Most properties read the module's realData first, fall back to its configData when the
 * real section is missing, and end with the localized text 590 ("Unbekannt") when neither is
 * present. Nothing is cached, so each read reflects what the module holds at that moment.
 */
using System;

namespace Plugin_DOPS_300.Core
{
    public class ModuleInfo
    {
        /// <summary>
        /// Held for the object's lifetime and read by every getter without a null check, so each
        /// property needs a non-null module.
        /// </summary>
        private Module module;

        public String ModuleType
        {
            // Falls back to the localized unknown text only when ProductName is null; an empty
            // name is returned as is.
            get { if (module.Key.Product.ProductName != null) return module.Key.Product.ProductName; 
                  return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String LogedInUser
        {
            get { 
                // Builds "Family, First (Login)": for FamilyName "X", FirstName "Y" and LoginName
                // "z" the result is "X, Y (z)". With both names empty only "z" is returned, and
                // with only FirstName set the text starts with ", Y".
                JalsaLia.UserAdmin.IUser user = module.UserAuthend.GetCurrentUser();
                string retString = "";
                if (user.FamilyName.Length > 0)
                {
                    retString = user.FamilyName;
                }
                if (user.FirstName.Length > 0)
                {
                    retString = retString + ", " + user.FirstName;
                }
                if (retString.Length > 0)
                {
                    retString = retString + " (" + user.LoginName + ")";
                } else
                {
                    retString = user.LoginName;
                }
                return retString;
            }
        }

        public String Plant
        {
            get {
                // Plant is a fixed-width field, so trailing '\0' padding is cut off before it is
                // returned.
                if (module.realData.Info != null)
                    return module.realData.Info.Plant.TrimEnd('\0');
                if (module.configData.Info != null)
                    return module.configData.Info.Plant.TrimEnd('\0');
                return MultiLang.ml.ml_string(590, "Unbekannt");
            }
        }
      
        public String SerialNumber
        {
            // Taken from the module key, so unlike the other values it has no real/config fallback
            // and no unknown text.
            get { return module.Key.SerialNo; }
        }

        public String FWVersion
        {
            get { 
                if (module.realData.DeviceId != null)
                    return module.realData.DeviceId.FirmwareDops;
                if (module.configData.DeviceId != null)
                    return module.configData.DeviceId.FirmwareDops;
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String BackplaneType
        {
            get {
                // A new BackplaneDataSet is built on each read. The Status value AufsatzPltType
                // selects the entry, and entry 255 is used when realData has no Status.
                Forms.Components.Configuration.BackplaneDataSet BpData = new Forms.Components.Configuration.BackplaneDataSet();
                if (module.realData.Status != null)
                    return BpData.getItem(module.realData.Status.AufsatzPltType).Print;
                return BpData.getItem(255).Print;
            }
        }

        public String PortName
        {
            get {
                // Shows the port name while a port is attached, otherwise the localized text 591
                // ("Offline").
                if (module.Port != null)
                    return module.Port.PortName;
                return MultiLang.ml.ml_string(591, "Offline");
            }
        }

        public String LastChangeOn
        {
            get {
                // Date and time are joined with a space, using the current culture's long formats.
                if (module.realData.Info != null)
                    return module.realData.Info.LastSaveTime.ToLongDateString() + " " + module.realData.Info.LastSaveTime.ToLongTimeString();
                if (module.configData.Info != null)
                    return module.configData.Info.LastSaveTime.ToLongDateString() + " " + module.configData.Info.LastSaveTime.ToLongTimeString();
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String LastChangeFrom
        {
            get { 
                if (module.realData.Info != null)
                    return module.realData.Info.User;
                if (module.configData.Info != null)
                    return module.configData.Info.User;
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String ConfigurationComment
        {
            get {
                if (module.realData.Info != null)
                    return module.realData.Info.ConfigName;
                if (module.configData.Info != null)
                    return module.configData.Info.ConfigName;
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String NameOfMeasurement
        {
            get { 
                if (module.realData.Info != null)
                    return module.realData.Info.NameOfMeasuring;
                if (module.configData.Info != null)
                    return module.configData.Info.NameOfMeasuring;
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String KKS
        {
            get {
                if (module.realData.Info != null)
                    return module.realData.Info.NameKKS; 
                if (module.configData.Info != null)
                    return module.configData.Info.NameKKS;
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public String Block
        {
            get {
                if (module.realData.Info != null)
                    return module.realData.Info.Block;
                if (module.configData.Info != null)
                    return module.configData.Info.Block;
                return MultiLang.ml.ml_string(590, "Unbekannt"); 
            }
        }

        public ModuleInfo(Module mod)
        {
            module = mod;
        }
    }
}
