namespace JalsaLia
{
    /// <summary>
    /// Module types. The value is the module type byte of the serial protocol; names that stand
    /// for the same module share its value.
    /// </summary>
    public enum M6Modules : ushort
    {
        M6_UNDEF = 0,
        Dummy_Modul = 1,

        /// <summary>
        /// A slot of the rack without a monitor.
        /// </summary>
        ANY = Dummy_Modul,
        Module_CPU = 2,
        Module_DP = 3,
        Module_IODP2 = 4,
        Sensor = 5,
        MMS6211 = 6,
        MM2_MODULE = 7,
        M6_t_MASTER = 8,
        GEN_TaryWaage = 9,
        Baud = 10,
        Message = 11,
        inaktiv = 12,

        /// <summary>
        /// The MMS6370 / DOPS overspeed-protection module.
        /// </summary>
        DOPS = 0x16,
        M6_20 = DOPS,
        AMS5400 = DOPS,
        MMS6370 = DOPS,
        MMS6370_GEN = DOPS,
        MMS6370_Modul = DOPS,
        MM6370 = DOPS,
        MODULE_MMS6370 = DOPS,
        M_MMS_6370 = DOPS,
        CtrlModule6370 = DOPS,
        APPLICATION_MODULE = DOPS,
        M6_MODUL_DMS_300 = DOPS,
        KenngroesseDatei = DOPS,
        MODUL_SPIDER = DOPS,

        /// <summary>
        /// Any module answers a telegram with this type.
        /// </summary>
        _BROADCAST = 0xFF,
        dc = _BROADCAST,
        ALL = _BROADCAST,
        NO_MODULE = M6_UNDEF,
        GEN_Nothing = M6_UNDEF,
        None = M6_UNDEF,
        Invalid = 0xFE,
        UNKNOWN = 0xFD,
    }

    /// <summary>
    /// Kinds of configuration events.
    /// </summary>
    public enum C6Events
    {
        Debug,
        eEvResultReady,
    }
}
