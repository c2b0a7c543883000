/*
 * Holds one snapshot of DALI-2 diagnostic readings and failure flags with counters, each nullable
 * so that an unread value stays distinct from a zero reading. CloneFrom and Clone give a full
 * independent copy, while the internal Update merges a newer partial reading into the held one
 * field by field. Setters are internal, so code outside the assembly can only read these values.
 */
using System;

namespace BridaLio
{
    public class Dali2Diagnostics : ICloneable, ICloneable<Dali2Diagnostics>
    {
        /// <summary>
        /// Every property is a nullable value type, so copying one copies the value itself and a
        /// clone shares no state with its source.
        /// </summary>
        public uint? OperatingTimeInSeconds { get; internal set; }
        public uint? StartCounts { get; internal set; }
        public float? ExternalSupplyVoltageInVrms { get; internal set; }
        public byte? ExternalSupplyVoltageFrequencyInHz { get; internal set; }
        public float? PowerFactor { get; internal set; }

        /// <summary>
        /// Each failure flag below is paired with a byte counter. Flag and counter are copied and
        /// merged independently, so one can be known while the other is still null.
        /// </summary>
        public bool? OverallFailureCondition { get; internal set; }
        public byte? OverallFailureConditionCounts { get; internal set; }

        public bool? ExternalSupplyUndervoltage { get; internal set; }
        public byte? ExternalSupplyUndervoltageCounts { get; internal set; }

        public bool? ExternalSupplyOvervoltage { get; internal set; }
        public byte? ExternalSupplyOvervoltageCounts { get; internal set; }

        public bool? OutputPowerLimitation { get; internal set; }
        public byte? OutputPowerLimitationCounts { get; internal set; }

        public bool? ThermalDerating { get; internal set; }
        public byte? ThermalDeratingCounts { get; internal set; }

        public bool? ThermalShutdown { get; internal set; }
        public byte? ThermalShutdownCounts { get; internal set; }

        public short? TemperatureInDegreesC { get; internal set; }
        public byte? OutputCurrentPercent { get; internal set; }

        /// <summary>
        /// Overwrites all nineteen properties with the source values, nulls included, so after the
        /// call this object matches the source exactly. A null source throws NullReferenceException
        /// at the first access.
        /// </summary>
        public void CloneFrom(Dali2Diagnostics objToClone)
        {
            this.OperatingTimeInSeconds = objToClone.OperatingTimeInSeconds;
            this.StartCounts = objToClone.StartCounts;
            this.ExternalSupplyVoltageInVrms = objToClone.ExternalSupplyVoltageInVrms;
            this.ExternalSupplyVoltageFrequencyInHz = objToClone.ExternalSupplyVoltageFrequencyInHz;
            this.PowerFactor = objToClone.PowerFactor;
            this.OverallFailureCondition = objToClone.OverallFailureCondition;
            this.OverallFailureConditionCounts = objToClone.OverallFailureConditionCounts;
            this.ExternalSupplyUndervoltage = objToClone.ExternalSupplyUndervoltage;
            this.ExternalSupplyUndervoltageCounts = objToClone.ExternalSupplyUndervoltageCounts;
            this.ExternalSupplyOvervoltage = objToClone.ExternalSupplyOvervoltage;
            this.ExternalSupplyOvervoltageCounts = objToClone.ExternalSupplyOvervoltageCounts;
            this.OutputPowerLimitation = objToClone.OutputPowerLimitation;
            this.OutputPowerLimitationCounts = objToClone.OutputPowerLimitationCounts;
            this.ThermalDerating = objToClone.ThermalDerating;
            this.ThermalDeratingCounts = objToClone.ThermalDeratingCounts;
            this.ThermalShutdown = objToClone.ThermalShutdown;
            this.ThermalShutdownCounts = objToClone.ThermalShutdownCounts;
            this.TemperatureInDegreesC = objToClone.TemperatureInDegreesC;
            this.OutputCurrentPercent = objToClone.OutputCurrentPercent;
        }
        /// <summary>
        /// Builds an empty instance and fills it through CloneFrom, so a property added there is
        /// carried by both Clone overloads.
        /// </summary>
        public Dali2Diagnostics Clone()
        {
            Dali2Diagnostics obj2return = new Dali2Diagnostics();
            obj2return.CloneFrom(this);
            return obj2return;
        }
        /// <summary>
        /// Explicit non-generic version that returns the typed copy as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Merges a partial reading: each non-null value in status replaces the held one, and each
        /// null keeps the current value, so a reading never erases known data. For example, with
        /// held StartCounts 5, a status StartCounts of null leaves 5 and a status of 7 gives 7.
        /// Unlike CloneFrom, a null here cannot clear a value.
        /// </summary>
        internal void Update(Dali2Diagnostics status)
        {
            OperatingTimeInSeconds = status.OperatingTimeInSeconds ?? OperatingTimeInSeconds;
            StartCounts = status.StartCounts ?? StartCounts;
            ExternalSupplyVoltageInVrms = status.ExternalSupplyVoltageInVrms ?? ExternalSupplyVoltageInVrms;
            ExternalSupplyVoltageFrequencyInHz = status.ExternalSupplyVoltageFrequencyInHz ?? ExternalSupplyVoltageFrequencyInHz;
            PowerFactor = status.PowerFactor ?? PowerFactor;
            OverallFailureCondition = status.OverallFailureCondition ?? OverallFailureCondition;
            OverallFailureConditionCounts = status.OverallFailureConditionCounts ?? OverallFailureConditionCounts;
            ExternalSupplyUndervoltage = status.ExternalSupplyUndervoltage ?? ExternalSupplyUndervoltage;
            ExternalSupplyUndervoltageCounts = status.ExternalSupplyUndervoltageCounts ?? ExternalSupplyUndervoltageCounts;
            ExternalSupplyOvervoltage = status.ExternalSupplyOvervoltage ?? ExternalSupplyOvervoltage;
            ExternalSupplyOvervoltageCounts = status.ExternalSupplyOvervoltageCounts ?? ExternalSupplyOvervoltageCounts;
            OutputPowerLimitation = status.OutputPowerLimitation ?? OutputPowerLimitation;
            OutputPowerLimitationCounts = status.OutputPowerLimitationCounts ?? OutputPowerLimitationCounts;
            ThermalDerating = status.ThermalDerating ?? ThermalDerating;
            ThermalDeratingCounts = status.ThermalDeratingCounts ?? ThermalDeratingCounts;
            ThermalShutdown = status.ThermalShutdown ?? ThermalShutdown;
            ThermalShutdownCounts = status.ThermalShutdownCounts ?? ThermalShutdownCounts;
            TemperatureInDegreesC = status.TemperatureInDegreesC ?? TemperatureInDegreesC;
            OutputCurrentPercent = status.OutputCurrentPercent ?? OutputCurrentPercent;
        }
    }
}
