/*
 * Contract that a configuration view registers through IConfigView.AddListener. It covers form
 * load and change notices, new configuration data, saving and loading, two send operations and a
 * receive, setting a test parameter by index, and reading the trigger level. The Module property
 * gives access to the module being configured.
 */
using System.Windows.Forms;
using JalsaLia;
using JalsaLia.Komponenten.Messsystem;
using JalsaLia.Plugin;
using JalsaLia.Di_DO_Typen;
using log4net;

using Plugin_DOPS_200.Commands;
using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Exceptions;
using Plugin_DOPS_200.Core;
using Plugin_DOPS_200.Forms.Components;
using Plugin_DOPS_200.Forms.Components.CommonUI;

namespace Plugin_DOPS_200.Controller
{
    public interface IConfigController
    {
        void FormLoads();
        void OnNewConfigurationData(MMS6370ConfigData confData);
        void ConfigurationChanged();
        void SaveConfiguration();
        void LoadConfiguration();
        void SendConfiguration1();
        void SendConfiguration2();
        void ReceiveConfiguration();
        void SetTestParameter(int index, bool bActive);
        void GetTriggerLevel();
        Module module { get; }
    }
}
