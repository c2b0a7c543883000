/*
 * Holds one snapshot of environmental sensor readings in nullable properties and arrays, where
 * null means the value was not supplied. Clone and CloneFrom build a separate copy and give it
 * newly allocated arrays, so later changes to one object's arrays do not reach the other's. Update
 * merges a newer snapshot into this one. It always takes over MeasurementTime, takes scalar values
 * only when the incoming one is non-null, and takes arrays only when the incoming array is
 * non-null, so fields missing from a partial reading keep their last known value. All setters are
 * internal, so only code in this assembly can fill or change a status.
 */
using System;

namespace BridaLio.Sensors
{
    /// <summary>
    /// Implements both the non-generic ICloneable and the typed
    /// ICloneable&lt;EnvironmentalSensorStatus&gt;, and both Clone methods return the same kind of
    /// copy.
    /// </summary>
    public class EnvironmentalSensorStatus : ICloneable, ICloneable<EnvironmentalSensorStatus>
    {
        /// <summary>
        /// Update never changes this; it is copied only by CloneFrom or set directly by code in
        /// this assembly.
        /// </summary>
        public EnvironmentalSensorType SensorType { get; internal set; }

        /// <summary>
        /// Unlike most readings this is not nullable, and Update overwrites it on every call, even
        /// when the incoming snapshot carries no other values.
        /// </summary>
        public DateTime MeasurementTime { get; internal set; }

        /// <summary>
        /// Nullable readings such as this one use null for "not reported", and Update keeps the
        /// previous value when the incoming one is null.
        /// </summary>
        public float? Temperature { get; internal set; }

        public uint? BrightnessNorth { get; internal set; }
        public uint? BrightnessSouth { get; internal set; }
        public uint? BrightnessWest { get; internal set; }
        public uint? BrightnessEast { get; internal set; }

        public float? WindSpeed { get; internal set; }

        public bool? Rain { get; internal set; }

        public uint? BrightnessSensorInternal { get; internal set; }

        public uint? BrightnessSensorCenter { get; internal set; }

        public uint? BrightnessSensorOutside { get; internal set; }

        public uint? BrightnessWorkspaceInternal { get; internal set; }

        public uint? BrightnessWorkspaceCenter { get; internal set; }

        public uint? BrightnessWorkspaceOutside { get; internal set; }

        /// <summary>
        /// Array-valued readings like this one are null when not reported, and CloneFrom and Update
        /// copy them into freshly allocated arrays rather than sharing the source array.
        /// </summary>
        public ParticleMatterSample[] ParticleMatterSamples { get; internal set; }

        public float? ParticleMatterTypicalParticleSize { get; internal set; }

        public float? CarbonDioxid { get; internal set; }

        public float? Humidity { get; internal set; }

        public ushort? CO2Reference { get; internal set; }

        public bool? AutomaticSelfConfigurationEnabled { get; internal set; }

        public float? TemperatureOffset { get; internal set; }

        public ushort? Altitude { get; internal set; }

        public float? Level { get; internal set; }

        /// <summary>
        /// Unlike MeasurementTime this is nullable, so Update keeps the previous value when the
        /// incoming snapshot has none.
        /// </summary>
        public DateTime? TimeStamp { get; internal set; }

        public VoltagesSample[] Voltages { get; internal set; }

        public float[] Currents { get; internal set; }

        public uint[] Powers { get; internal set; }

        public ulong[] Energies { get; internal set; }

        public uint? AlarmCode2 { get; internal set; }

        public bool[] SwitchStates { get; internal set; }

        public byte? CurrentNoise { get; internal set; }

        public byte? MinNoise { get; internal set; }

        public byte? MaxNoise { get; internal set; }

        public float? Voc { get; internal set; }

        public float? Nox { get; internal set; }

        /// <summary>
        /// Creates an empty status in which every nullable reading and array is null, while
        /// SensorType and MeasurementTime hold their default values.
        /// </summary>
        public EnvironmentalSensorStatus()
        {

        }

        /// <summary>
        /// Overwrites every property of this instance with the values from objToClone, nulls
        /// included, so stale values are cleared rather than merged. objToClone must not be null,
        /// because its members are read directly. Each non-null array is copied element by element
        /// into a new array of the same length, and a null source array sets the target to null.
        /// </summary>
        public void CloneFrom(EnvironmentalSensorStatus objToClone)
        {
            SensorType = objToClone.SensorType;
            MeasurementTime = objToClone.MeasurementTime;
            BrightnessNorth = objToClone.BrightnessNorth;
            BrightnessSouth = objToClone.BrightnessSouth;
            BrightnessWest = objToClone.BrightnessWest;
            BrightnessEast = objToClone.BrightnessEast;
            BrightnessSensorInternal = objToClone.BrightnessSensorInternal;
            BrightnessSensorCenter = objToClone.BrightnessSensorCenter;
            BrightnessSensorOutside = objToClone.BrightnessSensorOutside;
            BrightnessWorkspaceInternal = objToClone.BrightnessWorkspaceInternal;
            BrightnessWorkspaceCenter = objToClone.BrightnessWorkspaceCenter;
            BrightnessWorkspaceOutside = objToClone.BrightnessWorkspaceOutside;
            Temperature = objToClone.Temperature;
            WindSpeed = objToClone.WindSpeed;
            Rain = objToClone.Rain;
            // For example, a source with three samples yields a new three-element array holding
            // the same elements, while a null source leaves this property null rather than making
            // it an empty array.
            if (objToClone.ParticleMatterSamples != null)
            {
                ParticleMatterSamples = new ParticleMatterSample[objToClone.ParticleMatterSamples.Length];
                objToClone.ParticleMatterSamples.CopyTo(ParticleMatterSamples, 0);
            }
            else
            {
                ParticleMatterSamples = null;
            }
            ParticleMatterTypicalParticleSize = objToClone.ParticleMatterTypicalParticleSize;
            CarbonDioxid = objToClone.CarbonDioxid;
            Humidity = objToClone.Humidity;
            CO2Reference = objToClone.CO2Reference;
            AutomaticSelfConfigurationEnabled = objToClone.AutomaticSelfConfigurationEnabled;
            TemperatureOffset = objToClone.TemperatureOffset;
            Altitude = objToClone.Altitude;
            Level = objToClone.Level;
            Voc = objToClone.Voc;
            Nox = objToClone.Nox;
            TimeStamp = objToClone.TimeStamp;
            if(objToClone.Voltages != null)
            {
                Voltages = new VoltagesSample[objToClone.Voltages.Length];
                objToClone.Voltages.CopyTo(Voltages, 0);
            }
            else
            {
                Voltages = null;
            }
            if (objToClone.Currents != null)
            {
                Currents = new float[objToClone.Currents.Length];
                objToClone.Currents.CopyTo(Currents, 0);
            }
            else
            {
                Currents = null;
            }
            if (objToClone.Powers != null)
            {
                Powers = new uint[objToClone.Powers.Length];
                objToClone.Powers.CopyTo(Powers, 0);
            }
            else
            {
                Powers = null;
            }
            if (objToClone.Energies != null)
            {
                Energies = new ulong[objToClone.Energies.Length];
                objToClone.Energies.CopyTo(Energies, 0);
            }
            else
            {
                Energies = null;
            }
            AlarmCode2 = objToClone.AlarmCode2;
            if (objToClone.SwitchStates != null)
            {
                SwitchStates = new bool[objToClone.SwitchStates.Length];
                objToClone.SwitchStates.CopyTo(SwitchStates, 0);
            }
            else
            {
                SwitchStates = null;
            }
            CurrentNoise = objToClone.CurrentNoise;
            MinNoise = objToClone.MinNoise;
            MaxNoise = objToClone.MaxNoise;
        }

        /// <summary>
        /// Creates a fresh instance and fills it through CloneFrom, so the result has the same
        /// values and its own arrays.
        /// </summary>
        public EnvironmentalSensorStatus Clone()
        {
            EnvironmentalSensorStatus result = new EnvironmentalSensorStatus();
            result.CloneFrom(this);
            return result;
        }

        /// <summary>
        /// Explicit ICloneable implementation, so callers holding the object as ICloneable get the
        /// same copy as the typed Clone, returned as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Merges a newer, possibly partial snapshot into this one, and status must not be null.
        /// Each nullable reading is replaced only when status supplies a value. For example, a
        /// stored Temperature of 21.5 stays 21.5 when the incoming value is null and becomes 22.0
        /// when the incoming value is 22.0. Because of this, Update can never reset a reading to
        /// null. SensorType is not touched.
        /// </summary>
        internal void Update(EnvironmentalSensorStatus status)
        {
            // Taken over unconditionally, so the time reflects the latest snapshot even when that
            // snapshot supplied only some values.
            MeasurementTime = status.MeasurementTime;
            BrightnessNorth = status.BrightnessNorth ?? BrightnessNorth;
            BrightnessSouth = status.BrightnessSouth ?? BrightnessSouth;
            BrightnessWest = status.BrightnessWest ?? BrightnessWest;
            BrightnessEast = status.BrightnessEast ?? BrightnessEast;
            BrightnessSensorInternal = status.BrightnessSensorInternal ?? BrightnessSensorInternal;
            BrightnessSensorCenter = status.BrightnessSensorCenter ?? BrightnessSensorCenter;
            BrightnessSensorOutside = status.BrightnessSensorOutside ?? BrightnessSensorOutside;
            BrightnessWorkspaceInternal = status.BrightnessWorkspaceInternal ?? BrightnessWorkspaceInternal;
            BrightnessWorkspaceCenter = status.BrightnessWorkspaceCenter ?? BrightnessWorkspaceCenter;
            BrightnessWorkspaceOutside = status.BrightnessWorkspaceOutside ?? BrightnessWorkspaceOutside;
            Temperature = status.Temperature ?? Temperature;
            WindSpeed = status.WindSpeed ?? WindSpeed;
            Rain = status.Rain ?? Rain;
            Voc = status.Voc ?? Voc;
            Nox = status.Nox ?? Nox;

            // Arrays are replaced as a whole when supplied and never merged element by element, so
            // an incoming array of two entries replaces a stored one of four.
            if (status.ParticleMatterSamples != null)
            {
                ParticleMatterSamples = new ParticleMatterSample[status.ParticleMatterSamples.Length];
                status.ParticleMatterSamples.CopyTo(ParticleMatterSamples, 0);
            }
            ParticleMatterTypicalParticleSize = status.ParticleMatterTypicalParticleSize ?? ParticleMatterTypicalParticleSize;
            CarbonDioxid = status.CarbonDioxid ?? CarbonDioxid;
            Humidity = status.Humidity ?? Humidity;
            CO2Reference = status.CO2Reference ?? CO2Reference;
            AutomaticSelfConfigurationEnabled = status.AutomaticSelfConfigurationEnabled ?? AutomaticSelfConfigurationEnabled;
            TemperatureOffset = status.TemperatureOffset ?? TemperatureOffset;
            Altitude = status.Altitude ?? Altitude;
            Level = status.Level ?? Level;
            TimeStamp = status.TimeStamp ?? TimeStamp;

            if (status.Voltages != null)
            {
                Voltages = new VoltagesSample[status.Voltages.Length];
                status.Voltages.CopyTo(Voltages, 0);
            }

            if (status.Currents != null)
            {
                Currents = new float[status.Currents.Length];
                status.Currents.CopyTo(Currents, 0);
            }

            if (status.Powers != null)
            {
                Powers = new uint[status.Powers.Length];
                status.Powers.CopyTo(Powers, 0);
            }

            if (status.Energies != null)
            {
                Energies = new ulong[status.Energies.Length];
                status.Energies.CopyTo(Energies, 0);
            }

            AlarmCode2 = status.AlarmCode2 ?? AlarmCode2;

            if (status.SwitchStates != null)
            {
                SwitchStates = new bool[status.SwitchStates.Length];
                status.SwitchStates.CopyTo(SwitchStates, 0);
            }

            CurrentNoise = status.CurrentNoise ?? CurrentNoise;
            MinNoise = status.MinNoise ?? MinNoise;
            MaxNoise = status.MaxNoise ?? MaxNoise;
        }        
    }
}
