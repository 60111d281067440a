/*
 * Selects the status, config or init config module view.
 */
namespace Plugin_DOPS_200.Forms.Components
{
    public enum ModuleView
    {   
        MV_STATUS,
        MV_CONFIG,
        MV_INIT_CONFIG
    }
}
