using JalsaLia.Interfaces;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// The plug-in version to use for a module whose own version has no plug-in: the latest
    /// communication version.
    /// </summary>
    public class ModulePluginMapping
    {
        public string getPluginName(IModuleKey key)
        {
            return Properties.Settings.Default.LatestCommunicationVersion.ToString();
        }
    }
}
