/*
 * Byte codes for view areas: zero for none, 1 to 6 for configuration, and 10 for status.
 */
namespace Plugin_DOPS_200.DataTypes
{
    public enum VA : byte
    {
        Nowhere = 0,
        ConfigOverview = 1,
        ConfigBase = 2,
        ConfigSensor = 3,
        ConfigDigitalOutputs = 4,
        ConfigCheckValues = 5,
        ConfigAnalogOutput = 6,
        StatusOverview = 10,


    }
}
