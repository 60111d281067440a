/*
 * Holds paired lower and upper bounds as doubles for six settings: the sensor voltage min and max
 * limits, the upper and lower gap thresholds, and the lower and upper trigger thresholds.
 */
namespace Plugin_DOPS_300.Forms.Components
{
    public class Ranges
    {
        /// <summary>
        /// All twelve properties are 0 until they are set.
        /// </summary>
        public double SensorVoltageMinLimitValue_Min { get; set; }
        public double SensorVoltageMinLimitValue_Max { get; set; }

        public double SensorVoltageMaxLimitValue_Min { get; set; }
        public double SensorVoltageMaxLimitValue_Max { get; set; }

        public double UpperGapThreshold_Min { get; set; }
        public double UpperGapThreshold_Max { get; set; }

        public double LowerGapThreshold_Min { get; set; }
        public double LowerGapThreshold_Max { get; set; }

        public double LowerTriggerThreshold_Min { get; set; }
        public double LowerTriggerThreshold_Max { get; set; }

        public double UpperTriggerThreshold_Min { get; set; }
        public double UpperTriggerThreshold_Max { get; set; }
    }
}
