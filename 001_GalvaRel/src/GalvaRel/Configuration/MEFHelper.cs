/*
 * Loads the plug-in assemblies named Plugin_*.dll from the program folder through a MEF
 * DirectoryCatalog. It keeps their exports, with type and version metadata, without creating any
 * plug-in. A plug-in is created only when one is asked for, through start. start keeps one started
 * instance for each type and version in ActivePlugins. The host and the user manager are
 * remembered: a later plug-in receives them before it starts, and setting them again passes the
 * new value to every plug-in already running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using JalsaLia;
using JalsaLia.Plugin;
using JalsaLia.PluginInterfaces;
using JalsaLia.UserAdmin;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// Finds the plug-ins (exports of IPlugin with PluginType metadata) in the program's folder
    /// and keeps the pool of the ones started, one for each module type and version.
    /// </summary>
    public class MEFHelper
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MEFHelper));
        private static volatile MEFHelper instance;
        private static readonly object syncRoot = new object();

        private readonly CompositionContainer container;
        /// <summary>
        /// Each entry is a lazy export; the lookups below read only its metadata and never its
        /// Value.
        /// </summary>
        private readonly List<Lazy<IPlugin, IPluginType>> exports;
        private IPluginContainer host;
        private IUserAuthentification userManager;

        public static MEFHelper Instance
        {
            get
            {
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                            instance = new MEFHelper();
                return instance;
            }
        }

        private MEFHelper()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            container = new CompositionContainer(new DirectoryCatalog(folder, "Plugin_*.dll"));
            exports = container.GetExports<IPlugin, IPluginType>().ToList();
            Log.Info(exports.Count + " plug-in(s) found in " + folder);
        }

        /// <summary>
        /// The started plug-ins by "type.version".
        /// </summary>
        public Dictionary<string, IPlugin> ActivePlugins { get; } = new Dictionary<string, IPlugin>();

        /// <summary>
        /// "type version" of each plug-in found.
        /// </summary>
        public IEnumerable<string> AvailablePlugins
        {
            // Each entry shows the module name of the type and the version, e.g. type name
            // followed by " 3".
            get { return exports.Select(e => JalsaLia.Inventory.ProductList.GetModuleName(e.Metadata.Type) + " " + e.Metadata.Version); }
        }

        public IPluginContainer Container
        {
            // Stored for plug-ins started later and passed to every plug-in already running.
            set
            {
                host = value;
                foreach (IPlugin plugin in ActivePlugins.Values) plugin.Host = value;
            }
        }

        public IUserAuthentification UserManager
        {
            set
            {
                userManager = value;
                foreach (IPlugin plugin in ActivePlugins.Values) plugin.UserAuthend = value;
            }
        }

        public IPlugin GetPluginWithHighestVersion(M6Modules type)
        {
            // With versions 3 and 5 of a type found, version 5 is started or taken from the pool;
            // with no plug-in of that type, null.
            Lazy<IPlugin, IPluginType> export = exports.Where(e => e.Metadata.Type == type).OrderByDescending(e => e.Metadata.Version).FirstOrDefault();
            return export == null ? null : start(export.Metadata);
        }

        public IPlugin GetPlugin(M6Modules type, short version)
        {
            return isAvailable(type, version) ? start(exports.First(e => e.Metadata.Type == type && e.Metadata.Version == version).Metadata) : null;
        }

        public IPlugin GetPlugin(M6Modules type, string version)
        {
            short v;
            // Text that is not a number, or too large for a short such as "40000", gives null.
            return short.TryParse(version, out v) ? GetPlugin(type, v) : null;
        }

        public bool IsPluginAvailable(M6Modules type, string version)
        {
            short v;
            return short.TryParse(version, out v) && isAvailable(type, v);
        }

        /// <summary>
        /// The first plug-in that can open the service report, or null.
        /// </summary>
        public IPlugin GetPluginForServicereport(string file)
        {
            // Tries the plug-ins in export order, and each one tried is started and stays in the
            // pool even if it cannot open the file.
            foreach (Lazy<IPlugin, IPluginType> export in exports)
            {
                IPlugin plugin = start(export.Metadata);
                if (plugin.CanOpenSrpt(file)) return plugin;
            }
            return null;
        }

        private bool isAvailable(M6Modules type, int version)
        {
            return exports.Any(e => e.Metadata.Type == type && e.Metadata.Version == version);
        }

        /// <summary>
        /// The plug-in of the pool; one not yet there is created, handed host and user manager, and started.
        /// </summary>
        private IPlugin start(IPluginType metadata)
        {
            // The pool key is the type's ToString, a dot, and the version.
            string name = metadata.Type + "." + metadata.Version;
            // Holding the lock while creating means that callers on two threads asking for the
            // same type and version get the same instance.
            lock (ActivePlugins)
            {
                IPlugin plugin;
                if (ActivePlugins.TryGetValue(name, out plugin)) return plugin;
                // Takes the plug-in from a fresh GetExports call of the container, matched by type
                // and version.
                plugin = container.GetExports<IPlugin, IPluginType>()
                    .First(e => e.Metadata.Type == metadata.Type && e.Metadata.Version == metadata.Version).Value;
                // Host and user manager are set before Initialize and Start, so the plug-in has
                // them when it starts.
                plugin.Host = host;
                plugin.UserAuthend = userManager;
                plugin.Initialize();
                plugin.Start();
                // Only a plug-in that got through Initialize and Start is pooled; if either
                // throws, a later call tries again.
                ActivePlugins.Add(name, plugin);
                return plugin;
            }
        }
    }
}
