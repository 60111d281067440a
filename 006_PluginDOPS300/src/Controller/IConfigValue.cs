using System;

namespace Plugin_DOPS_300.Controller
{
    /// <summary>
    /// Interface for a single configuration value in UI
    /// </summary>
    public interface IConfigValue
    {
        event EventHandler ValueChanged;

        /// <summary>
        /// Effective enabled state is kept separate from what user rights allow.
        /// </summary>
        bool _Enable { get; set; }

        bool _UserRightsEnable { get; set; }
    }
}
