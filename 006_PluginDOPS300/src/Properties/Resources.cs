using System.IO;

namespace Plugin_DOPS_300.Properties
{
    /// <summary>
    /// Files embedded in the plug-in.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The default configuration (6370_Default_Config.mcfg: a configuration file as the plug-in
        /// writes it), used when no file of that name lies next to the program.
        /// </summary>
        internal static byte[] _6370_Default_Config
        {
            get { return GetBytes("Plugin_DOPS_300.Properties.6370_Default_Config.mcfg"); }
        }

        private static byte[] GetBytes(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
