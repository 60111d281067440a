/*
 * Port condition codes. CPE_OK is zero and the rest are nonzero.
 */
namespace Plugin_DOPS_200.Exceptions
{
    public enum EnumPortException
    {
        CPE_OK = 0,
        CPE_OFFLINE = 1,
        CPE_DISABLED = 2,
        CPE_CANT_OPEN = 3
    }
}
