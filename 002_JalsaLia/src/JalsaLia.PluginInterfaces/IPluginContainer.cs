/*
 * Calls a plug-in makes back into the host. These cover the parent window, feedback and
 * configuration notices, dropping a port binding, refreshing the main view for a key, and choosing
 * a project file and reading the monitors of one module type from it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JalsaLia.Com;
using JalsaLia.Interfaces;

namespace JalsaLia.PluginInterfaces
{
    /// <summary>
    /// The host window as the plug-ins see it.
    /// </summary>
    public interface IPluginContainer
    {
        IWin32Window getParentWindow();
        void Feedback(string text, IPlugin plugin);
        void OnNewConfigEvent(string text);
        void RemoveBinding(IComModule port, IModuleKey key);
        void UpdateMainViewForKey(IModuleKey key);
        string SelectProjectFileName();
        List<string> GetListOfMonitorsFromProject(M6Modules type, string projectFile);
        void CloseProjectFile(string projectFile);
    }
}
