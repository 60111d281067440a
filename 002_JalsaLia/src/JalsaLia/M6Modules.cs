namespace JalsaLia
{
    /// <summary>
    /// Module types. A module's type byte on the serial line is its value here.
    /// </summary>
    public enum M6Modules : ushort
    {
        M6_UNDEF = 0,
        Dummy_Modul = 1,
        Module_CPU = 2,
        Module_DP = 3,
        Module_IODP2 = 4,
        AMS5400 = 5,
        M6_20 = 6,
        ANY = 0xFE,
        UNKNOWN = 0xFF,
        None = M6_UNDEF,
    }
}
