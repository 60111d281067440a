namespace Plugin_DOPS_300.Exceptions
{
    /// <summary>
    /// enum type of the port exceptions
    /// </summary>
    public enum EnumPortException { CPE_OK, CPE_OFFLINE, CPE_DISABLED, CPE_CANT_OPEN }
}
