using System.Collections.Generic;
using JalsaLia.Interfaces;

namespace JalsaLia.PluginInterfaces
{
    /// <summary>
    /// What a host offers beyond IPluginContainer.
    /// </summary>
    public interface IExtendedPlugin
    {
        string CompatibilityTestFunction(string input);
        List<IModule> getAvailableModules();
    }
}
