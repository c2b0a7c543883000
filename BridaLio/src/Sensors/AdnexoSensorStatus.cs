/*
 * Carries a sensor's optional battery voltage, distance and temperature readings, with copy
 * support and a merge that keeps old readings wherever a new status has none.
 */
#nullable enable
using System;

namespace BridaLio.Sensors
{
    public class AdnexoSensorStatus : ICloneable, ICloneable<AdnexoSensorStatus>
    {
        public float? BatteryVoltage { get; set; }
        public float? Distance { get; set; }
        public SByte? Temperature { get; set; }

        public void CloneFrom(AdnexoSensorStatus objToClone)
        {
            this.BatteryVoltage = objToClone.BatteryVoltage;
            this.Distance = objToClone.Distance;
            this.Temperature = objToClone.Temperature;
        }

        public AdnexoSensorStatus Clone()
        {
            var Item = new AdnexoSensorStatus();
            Item.CloneFrom(this);
            return Item;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Only non-null fields overwrite. For example, a stored voltage of 3.1 and distance of
        /// 1.2, merged with a null voltage and a distance of 2.0, leave voltage 3.1 and distance
        /// 2.0.
        /// </summary>
        internal void Update(AdnexoSensorStatus status)
        {
            BatteryVoltage = status.BatteryVoltage != null ? status.BatteryVoltage : BatteryVoltage;
            Distance = status.Distance != null ? status.Distance : Distance;
            Temperature = status.Temperature != null ? status.Temperature : Temperature;
        }
    }
}
