/*
 * Holds three data pools for one module: realData for results read from the device, configData for
 * the editable copy compared with it, and fileData. It also keeps the module key in step with
 * them. SetNewCmdResult sorts each command result by runtime type into realData, and for
 * configuration and info also into configData. Key updates for Profibus, KKS name, serial number
 * and name are only flagged there and are applied later in run_UI_Updates.
 */
using JalsaLia.Interfaces;
using Plugin_DOPS_200.DataTypes;
using JalsaLia.PluginInterfaces;
using System.Windows.Forms;

namespace Plugin_DOPS_200.Core
{
    public class ModuleDataPool : ModuleBase
    {
        public ModuleData realData;
        public ModuleData configData;
        public ModuleData fileData;

       

        /// <summary>
        /// IModule Key neu (typischerweise von neu geladener Datei)
        /// </summary>
        string newSerialNumber;
        string newName;

        /// <summary>
        /// The setter raises bUpdateSN only when the value changes, so assigning the same serial
        /// twice leads to a single key update.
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
        public string NewName
        {
            get
            {
                return newName;
            }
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
        /// Each flag is set where its data arrives and cleared in run_UI_Updates, which then copies
        /// the matching value into Key.
        /// </summary>
        private bool bUpdateProfibus = false;
        private bool bUpdateKKS = false;
        private bool bUpdateSN = false;
        private bool bUpdateName = false;

        /// <summary>
        /// All three pools get the plugin's UseAsynchronCommunication setting.
        /// </summary>
        public ModuleDataPool(IModuleKey key, IPlugin plugin) : base(key, plugin)
        {
            realData = new ModuleData(this, plugin.UseAsynchronCommunication);
            configData = new ModuleData(this, plugin.UseAsynchronCommunication);
            fileData = new ModuleData(this, plugin.UseAsynchronCommunication);
        }

        /// <summary>
        /// The branches test the runtime type in order with is, so a result matching several types
        /// is handled by the first branch only; results of no listed type are dropped.
        /// </summary>
        internal void SetNewCmdResult(Data_3_0 result)
        {
 
            if (result is MMS6370ModuleResponse)
            {
                return;
            }
            else if (result is MMS6370ConfigData)
            {
                MMS6370ConfigData data = (MMS6370ConfigData)result;
                this.realData.ConfigGen = data;
                // The edited copy is created only when none exists yet, so later device reads do
                // not overwrite edits in configData.ConfigGen.
                if (this.configData.ConfigGen == null)
                {
                    MMS6370ConfigData config = new MMS6370ConfigData();
                    config.Update(data);
                    this.configData.ConfigGen = config;
                }
                // SubType is written to the key at once, unlike the flagged fields that wait for
                // run_UI_Updates.
                this.Key.SubType = data.Subtype;
            }
            else if (result is MMS6370InfoData)
            {
                MMS6370InfoData data = (MMS6370InfoData)result;
                this.realData.Info = data;

                // Unlike ConfigGen, the info copy in configData is replaced on every info result,
                // so edits to it are lost when new info arrives.
                MMS6370InfoData info = new MMS6370InfoData() ;
                info.Update(data);
                this.configData.Info = info;
                this.bUpdateKKS = true;
                this.NewName = this.realData.Info.NameOfMeasuring;

            }
            else if (result is MMS6370StatusData)
            {
                MMS6370StatusData data = (MMS6370StatusData)result;
                this.realData.Status = data;

                // run_UI_Updates reads realData.Status.F_ProfibusHardwareVorhanden later, which
                // depends on Status having just been set.
                this.bUpdateProfibus = true;

            }
            else if (result is ConfigSaveData)
            {
                ConfigSaveData data = (ConfigSaveData)result;
                this.realData.SaveResult = data;

            }
            else if (result is DeviceIdData)
            {
                DeviceIdData data = (DeviceIdData)result;
                this.realData.DeviceId = data;

            }
            else if (result is ExtVersionData)
            {
                ExtVersionData data = (ExtVersionData)result;
                this.realData.ExtVersion = data;

            }

            else if (result is MMS6370BaudData)
            {
                MMS6370BaudData data = (MMS6370BaudData)result;
                this.realData.Baud = data;

            }
            else if (result is MMS6370AddrData)
            {
                MMS6370AddrData data = (MMS6370AddrData)result;
                this.realData.Address = data;

            }
            else if (result is MMS6370TriggerlevelData)
            {
                MMS6370TriggerlevelData data = (MMS6370TriggerlevelData)result;
                this.realData.Triggerlevel = data;

            }
            else if (result is MMS6370PasswordResetIdData)
            {
                MMS6370PasswordResetIdData data = (MMS6370PasswordResetIdData)result;
                this.realData.PasswordResetId = data;

            }


        }

        public bool isConfigInitialized()
        {
            if (this.configData.ConfigGen == null)
            {
                return false;
            }
            return true;
        }
        public bool isConfigValid()
        {
            if (this.configData.ConfigGen == null)
            {
                return false;
            }
                // Validity is delegated to the edited copy's CheckValidity; with no copy, the
                // configuration counts as invalid.
                return this.configData.ConfigGen.CheckValidity();
        }
        /// <summary>
        /// equal starts false and is only set true by the ConfigGen comparison, so a missing
        /// ConfigGen on either side always reports a difference. Example: ConfigGen equal gives
        /// true; if both Info are present but differ, true &amp; false gives false, so the method
        /// returns true. If an Info is missing, only ConfigGen decides.
        /// </summary>
        public bool isConfigDiffenent()
        {
            bool equal = false;
            if (this.realData.ConfigGen != null && this.configData.ConfigGen != null)
                equal = ( ( MMS6370ConfigData)this.realData.ConfigGen).PropertiesEqual(this.configData.ConfigGen);
            if (this.realData.Info != null && this.configData.Info != null)
                equal &= ((MMS6370InfoData)this.realData.Info).PropertiesEqual(this.configData.Info);

             if (!equal)
             {
                // Key.Changed is only set here, never reset, so it stays true after the data match
                // again.
                this.Key.Changed = true;
             }

            return !equal;
        }

        #region Update UI
        /// <summary>
        /// The pools' UI updates run first, then each flagged key field is copied from the current
        /// data.
        /// </summary>
        internal override void run_UI_Updates()
        {
            realData.run_UI_DataPool();
            configData.run_UI_DataPool();
            fileData.run_UI_DataPool();
            if (bUpdateProfibus)
            {
                // The flag is cleared before the value is read, so a new result arriving during
                // the copy raises it again for the next pass.
                bUpdateProfibus = false;
                this.Key.Profibus = this.realData.Status.F_ProfibusHardwareVorhanden;
            }
            if (bUpdateKKS)
            {
                bUpdateKKS = false;
                this.Key.KKS_RDS_Name = this.realData.Info.NameKKS;
            }
            if (bUpdateSN)
            {
                bUpdateSN = false;
                this.Key.SerialNo = NewSerialNumber;
            }
            if (bUpdateName)
            {
                bUpdateName = false;
                this.Key.Name= NewName;
            }
        }
        #endregion

    }
}
