/*
 * The contract a plug-in fulfils for one module type and firmware version. The host sets Host and
 * UserAuthend and uses Initialize, Start, Stop and Dispose for its life cycle. It asks the plug-in
 * for module keys and the IModule behind each. A plug-in can also open a service report file as a
 * module, after CanOpenSrpt has been asked about the file.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using JalsaLia.UserAdmin;

namespace JalsaLia.PluginInterfaces
{
    /// <summary>
    /// A plug-in for one module type and communication version, found by the host through MEF.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        string Description { get; }
        string Author { get; }
        int SupportedFWVersion { get; }
        M6Modules SupportedModuleTyp { get; }
        bool UseAsynchronCommunication { get; set; }
        IPluginContainer Host { get; set; }
        IUserAuthentification UserAuthend { get; set; }
        void Initialize();
        void Start();
        void Stop();
        void Dispose();
        void RemoveBinding(IComModule port, IModuleKey key);
        List<IModuleKey> getAvailableModules();
        bool IsModuleAvailable(IModuleKey key);
        IModule getModule(IModuleKey key);
        void removeModule(IModuleKey key);
        IWin32Window getParentWindow();
        bool CanOpenSrpt(string file);
        IModule OpenSrpt(string file);
    }
}
