/*
 * Keeps three ModuleData sets for one module (realData, configData and fileData) and carries
 * selected values onto the module key. SetNewCmdResult sorts each result by its runtime type into
 * realData and raises update flags. run_UI_Updates later copies the flagged values onto Key and
 * clears the flags. The isConfig methods check the configData copy on its own or against realData.
 */
using JalsaLia;

using JalsaLia.Interfaces;

using JalsaLia.PluginInterfaces;
using Plugin_DOPS_300.DataTypes;

// ReSharper disable once CheckNamespace

namespace Plugin_DOPS_300.Core
{
    public class ModuleDataPool : ModuleBase
    {
        /// <summary>
        /// Filled only by SetNewCmdResult; each result type overwrites its own slot.
        /// </summary>
        public ModuleData realData;
        public ModuleData configData;
        public ModuleData fileData;

        private string newSerialNumber;

        /// <summary>
        /// Setting a different value raises bUpdateSN, so the next run_UI_Updates writes it to
        /// Key.SerialNo; assigning the same value again does nothing.
        /// </summary>
        public string NewSerialNumber
        {
            get
            {
                return newSerialNumber;
            }
            set
            {
                if (value != newSerialNumber)
                {
                    newSerialNumber = value;
                    bUpdateSN = true;
                }
            }
        }

        private string newName;

        public string NewName
        {
            get { return newName; }
            set
            {
                if (value != newName)
                {
                    newName = value;
                    bUpdateName = true;
                }
            }
        }

        /// <summary>
        /// These flags are set when new data or names arrive, and run_UI_Updates reads and clears
        /// them.
        /// </summary>
        private bool bUpdateProfibus;
        private bool bUpdateKKS;
        private bool bUpdateSN;
        private bool bUpdateName;

        /// <summary>
        /// All three sets get this pool as owner and the plugin's asynchronous-communication
        /// setting.
        /// </summary>
        public ModuleDataPool(IModuleKey key, IPlugin plugin)
            : base(key, plugin)
        {
            realData = new ModuleData(this, plugin.UseAsynchronCommunication);
            configData = new ModuleData(this, plugin.UseAsynchronCommunication);
            fileData = new ModuleData(this, plugin.UseAsynchronCommunication);
        }

        /// <summary>
        /// The checks run in this order and the first matching type wins; a result of none of these
        /// types is dropped with no change.
        /// </summary>
        internal void SetNewCmdResult(Data_3_0 result)
        {
            // A module response returns at once, storing nothing and raising no flag.
            if (result is MMS6370ModuleResponse)
                return;



            if (result is MMS6370ConfigData)
            {
                MMS6370ConfigData conf = (MMS6370ConfigData)result;

                realData.ConfigGen = conf;

                // The editable copy is created only on the first config result, so later config
                // results leave configData.ConfigGen as it is.
                if (configData.ConfigGen == null)
                {
                    MMS6370ConfigData configDataLocal = new MMS6370ConfigData();
                    configDataLocal.Update(conf);
                    configData.ConfigGen = configDataLocal;
                }
                Key.SubType = conf.Subtype;
                return;
            }
            if (result is MMS6370InfoData)
            {
                MMS6370InfoData info = (MMS6370InfoData)result;

                realData.Info = info;

                // Unlike ConfigGen, the Info copy is rebuilt on every info result, replacing
                // whatever configData.Info held.
                MMS6370InfoData configInfoLocal = new MMS6370InfoData();
                configInfoLocal.Update(info);
                configData.Info = configInfoLocal;

                // Unlike this flag, NewName raises bUpdateName only when the measuring name has
                // changed.
                bUpdateKKS = true;

                NewName = realData.Info.NameOfMeasuring;
                return;
            }
            if (result is MMS6370StatusData)
            {
                MMS6370StatusData status = (MMS6370StatusData)result;

                realData.Status = status;

                // run_UI_Updates reads realData.Status when this is set, and the status was stored
                // just above.
                bUpdateProfibus = true;
                return;
            }
            if (result is ConfigSaveData)
            {
                ConfigSaveData save = (ConfigSaveData)result;

                realData.SaveResult = save;
                return;
            }
            if (result is DeviceIdData)
            {
                DeviceIdData deviceId = (DeviceIdData)result;

                realData.DeviceId = deviceId;

                return;
            }
            if (result is ExtVersionData)
            {
                ExtVersionData extVersion = (ExtVersionData)result;

                realData.ExtVersion = extVersion;
                return;
            }



            if (result is MMS6370BaudData)
            {
                MMS6370BaudData baud = (MMS6370BaudData)result;

                realData.Baud = baud;

                return;
            }

            if (result is MMS6370AddrData)
            {
                MMS6370AddrData addr = (MMS6370AddrData)result;

                realData.Address = addr;

                return;
            }

            if (result is MMS6370TriggerlevelData)
            {
                MMS6370TriggerlevelData level = (MMS6370TriggerlevelData)result;

                realData.Triggerlevel = level;
                return;
            }

            if (result is MMS6370PasswordResetIdData)
            {
                MMS6370PasswordResetIdData pass = (MMS6370PasswordResetIdData)result;

                realData.PasswordResetId = pass;
                return;
            }

            if (result is MMS6370EventLog)
            {
                MMS6370EventLog events = (MMS6370EventLog)result;
                realData.EventData = events;
                return;
            }
        }

        public bool isConfigInitialized()
        {
            if (configData.ConfigGen == null)
                return false;

            return true;

        }

        /// <summary>
        /// False when no config copy exists yet; otherwise the copy's CheckValidity decides.
        /// </summary>
        public bool isConfigValid()
        {
            if (configData.ConfigGen == null)
                return false;

            return configData.ConfigGen.CheckValidity();

        }

        /// <summary>
        /// eq starts false, so if either ConfigGen is missing the sets count as different whatever
        /// Info says. With equal ConfigGen and one Info missing, eq stays true and this returns
        /// false; with equal ConfigGen and unequal Info it returns true.
        /// </summary>
        public bool isConfigDiffenent()
        {
            bool eq = false;

            if (realData.ConfigGen != null && configData.ConfigGen != null)
                eq = realData.ConfigGen.PropertiesEqual(this.configData.ConfigGen);

            if (realData.Info != null && configData.Info != null)
                eq &= realData.Info.PropertiesEqual(configData.Info);

            // This method only raises Key.Changed and never clears it.
            if (!eq)
                Key.Changed = true;

            return !eq;
        }

        /// <summary>
        /// Each flag is cleared before its value is copied to Key, so a pending change is applied
        /// once.
        /// </summary>
        internal override void run_UI_Updates()
        {
            realData.run_UI_DataPool();
            configData.run_UI_DataPool();
            fileData.run_UI_DataPool();

            if (bUpdateProfibus)
            {
                bUpdateProfibus = false;
                Key.Profibus = realData.Status.F_ProfibusHardwareVorhanden;
            }

            if (bUpdateKKS)
            {
                bUpdateKKS = false;
                Key.KKS_RDS_Name = realData.Info.NameKKS;
            }

            if (bUpdateSN)
            {
                bUpdateSN = false;
                Key.SerialNo = NewSerialNumber;
            }

            if (bUpdateName)
            {
                bUpdateName = false;
                Key.Name = NewName;
            }
        }
    }
}
