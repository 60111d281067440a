using System;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Enum-type for the different views in UI
    /// </summary>
    public enum ModuleView
    {
        /// <summary>
        /// Order gives the int values 0, 1, 2.
        /// </summary>
        MV_STATUS,
        MV_CONFIG,
        MV_INIT_CONFIG
    }    
}
