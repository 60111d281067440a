/*
 * Runs remote-control commands on the modules of the current project, each device picked by its
 * serial number. Each per-device command first goes through one shared lookup, which throws if the
 * serial number is unknown and switches dialogs off on modules that implement IRemoteControlable.
 * Apart from Connect, every command then needs that interface and throws for any other card.
 * Configuration changes are pushed with SendFunction.LatestWhenNotAutoSend. DisconnectAll and
 * ListDevices go over the whole module collection instead.
 */
using System;
using System.Linq;
using GalvaRel.Configuration;
using JalsaLia.Backplane;
using JalsaLia;
using JalsaLia.Modules;
using GalvaRel;


namespace Configuration_Software.Remoting
{
    public class Functions
    {
        public Functions() {
        }

        public void DisconnectAll() {
            // Entries that are null or have no module are skipped, so only loaded modules get
            // Disconnect.
            foreach ( ModuleKey mk in ProjectManager.Instance.CurrentProject.ModuleDictonary ) {
                if (mk != null && mk.Module != null)
                {
                    mk.Module.Disconnect();
                }
            }
        }

        public string ListDevices()
        {
            // Only entries whose port name differs from the empty string are listed, joined by
            // commas: serials A1 and B2 give "Serial numbers: A1,B2", and no match gives "Serial
            // numbers: ".
            return "Serial numbers: " + string.Join(",",ProjectManager.Instance.CurrentProject.ModuleDictonary.Where(x=>x.ComPortName!="").Select(x =>x.SerialNo));
        }

        private ModuleKey getModuleKeyBySerialNumberAndInitModule(string srn) {
            // FirstOrDefault returns the earliest match, so a duplicated serial number always
            // resolves to its first entry.
            ModuleKey mk = ProjectManager.Instance.CurrentProject.ModuleDictonary.FirstOrDefault(x => x.SerialNo == srn);
            if (mk == null) {
                throw new Exception("Serial number not found");
            }

            // Dialogs are switched off on every lookup, so Connect also runs with them disabled.
            if (mk.Module is RemoteControlInterface.IRemoteControlable) {
                ((RemoteControlInterface.IRemoteControlable)mk.Module).ShowDialogs = false;
            }
            return mk;
        }

        public void Connect(string srn) {
            ModuleKey mk = getModuleKeyBySerialNumberAndInitModule(srn);
            // Unlike the other commands, Connect does not need the remote-control interface.
            mk.Module.Connect();
        }

        public void ReceiveAndSaveConfig(string srn, string filePath) {
            ModuleKey mk = getModuleKeyBySerialNumberAndInitModule(srn);
            if (mk.Module is RemoteControlInterface.IRemoteControlable) {
                // The configuration is read from the device first, so the file gets the card's
                // current settings, not whatever the module held before.
                mk.Module.ReceiveConfiguration();
                ((RemoteControlInterface.IRemoteControlable)mk.Module).WriteConfigToFile(filePath);
            }
            else {
                throw new Exception("This card doesn't support this command");
            }
        }

        public void OpenAndSendConfig(string srn, string filePath) {
            ModuleKey mk = getModuleKeyBySerialNumberAndInitModule(srn);
            // The file is loaded into the module first, and that loaded configuration is what gets
            // sent.
            if (mk.Module is RemoteControlInterface.IRemoteControlable) {
                ((RemoteControlInterface.IRemoteControlable)mk.Module).ReadAndLoadConfigFromFile(filePath);
                ((RemoteControlInterface.IRemoteControlable)mk.Module).SendCurrentConfig((int)SendFunction.LatestWhenNotAutoSend);
            }
            else {
                throw new Exception("This card doesn't support this command");
            }
        }

        public void ResetConfig(string srn, byte backplaneTypCode) {
            ModuleKey mk = getModuleKeyBySerialNumberAndInitModule(srn);
            // Defaults depend on the given backplane type code and are sent right away, so the
            // card is reset as well as the module.
            if (mk.Module is RemoteControlInterface.IRemoteControlable) {
                ((RemoteControlInterface.IRemoteControlable)mk.Module).LoadDefaultConfiguration(backplaneTypCode);
                ((RemoteControlInterface.IRemoteControlable)mk.Module).SendCurrentConfig((int)SendFunction.LatestWhenNotAutoSend);
            }
            else {
                throw new Exception("This card doesn't support this command");
            }
        }

        public string GetValue(string srn,string path){
            ModuleKey mk = getModuleKeyBySerialNumberAndInitModule(srn);
            if (mk.Module is RemoteControlInterface.IRemoteControlable) {
                // Resolving the path and formatting the value are left to the module.
                return ((RemoteControlInterface.IRemoteControlable)mk.Module).GetValue(path);
            }
            else {
                throw new Exception("This card doesn't support this command");
            }

        }


    }
}
