namespace JalsaLia.UserConfig
{
    /// <summary>
    /// Module types as a project file numbers its monitors; the value is the module type (M6Modules).
    /// </summary>
    public enum ModuleNumber
    {
        mod_DOPS = M6Modules.DOPS,
    }
}
