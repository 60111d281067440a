/*
 * Unit codes stored as bytes. No member uses the value 8 or 9.
 */
namespace Plugin_DOPS_200.DataTypes
{
    public enum Unit : byte
    {
        Counter = 0,
        RPM = 1,
        Voltage = 2,
        Current = 3,
        MilliVoltage = 4,
        MilliCurrent = 5,
        Time = 6,
        Percent = 7,
        Definition = 10,
        Version = 11,
    }
}
