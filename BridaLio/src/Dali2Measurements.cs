using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// Snapshot of one measurement response; values stay null where the response has none.
    /// </summary>
    public class Dali2Measurements
    {
        /// <summary>
        /// The actual consumed power [mVA]
        /// </summary>
        public double? PowerUsage { get; private set; }
        /// <summary>
        /// The actual secondary load current [mA]
        /// </summary>
        public double? SecCurrent { get; private set; }
        /// <summary>
        /// The actual secondary voltage [mV]
        /// </summary>
        public double? SecVoltage { get; private set; }

        public Dali2Measurements(GetDaliMeasurementsResponse cmd)
        {
            this.PowerUsage = cmd.PowerUsage;
            this.SecCurrent = cmd.SecondaryCurrent;
            this.SecVoltage = cmd.SecondaryVoltage;
        }
    }
}
