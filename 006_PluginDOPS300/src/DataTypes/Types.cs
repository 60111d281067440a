using System;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Enum-type for the sensor types
    /// </summary>
    public enum SENSOR_TYPE : byte
    {
        /// <summary>
        /// Byte values match the sensor type codes of the device data.
        /// </summary>
        EDDY_Current = 0,
        HALL = 1,
        VR = 2
    }

    /// <summary>
    /// Delegate for a changed sensor type
    /// </summary>
    /// <param name="sens">new sensor type</param>
    public delegate void SensorChanged(SENSOR_TYPE sens);

    /// <summary>
    /// Enum-type for the units of the values
    /// </summary>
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
        /// <summary>
        /// Values 8 and 9 are not defined.
        /// </summary>
        Definition = 10,
        Version = 11
    }

    /// <summary>
    /// Enum-type for the view areas in UI
    /// </summary>
    public enum VA : byte
    {
        Nowhere = 0,
        ConfigOverview = 1,
        ConfigBase = 2,
        ConfigSensor = 3,
        ConfigDigitalOutputs = 4,
        ConfigCheckValues = 5,
        ConfigAnalogOutput = 6,
        StatusOverview = 10
    }
}
