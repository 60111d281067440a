using System;
using System.ComponentModel.Composition;

namespace JalsaLia.Plugin
{
    /// <summary>
    /// MEF metadata of an exported plug-in: the module type and communication version it serves.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginTypeAttribute : Attribute, IPluginType
    {
        public M6Modules Type { get; set; }
        public int Version { get; set; }
    }

    /// <summary>
    /// The metadata view the host reads a plug-in's PluginTypeAttribute through.
    /// </summary>
    public interface IPluginType
    {
        M6Modules Type { get; }
        int Version { get; }
    }
}
