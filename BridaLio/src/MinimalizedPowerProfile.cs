using System;
using System.Linq;
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// Power profile of a switch device (RC switch): the power of the device itself and of the
    /// consumer on each switch, in watt.
    /// </summary>
    public class MinimalizedPowerProfile : ICloneable<MinimalizedPowerProfile>
    {
        public enum Consumer
        {
            Standby,
            Switch1,
            Switch2,
            Switch3,
        }

        /// <summary>
        /// Power in watt, indexed by Consumer.
        /// </summary>
        public float[] PowerConsumptionInWatt { get; set; } = new float[Enum.GetValues(typeof(Consumer)).Length];

        /// <summary>
        /// Power in watt with the given switches on (a state above 0 is on); switches beyond
        /// switchCount are ignored.
        /// </summary>
        public float GetPowerBySwitchStates(byte[] switchStates, int switchCount)
        {
            float power = PowerConsumptionInWatt[(int)Consumer.Standby];
            for (int i = 0; switchStates != null && i < Math.Min(switchCount, switchStates.Length) && i < PowerConsumptionInWatt.Length - 1; i++)
            {
                if (switchStates[i] > 0)
                    power += PowerConsumptionInWatt[(int)Consumer.Switch1 + i];
            }
            return power;
        }

        public void SetParamsFromCommand(GetPowerProfileResponse cmd)
        {
            PowerConsumptionInWatt = (float[])cmd.PowerConsumptionInWatt.Clone();
        }

        public SetPowerProfileRequest GetProfileSetCommand()
        {
            SetPowerProfileRequest request = new SetPowerProfileRequest { IsRCSwitch = true };
            Array.Copy(PowerConsumptionInWatt, request.PowerConsumptionInWatt, Math.Min(PowerConsumptionInWatt.Length, request.PowerConsumptionInWatt.Length));
            return request;
        }

        public MinimalizedPowerProfile Clone() => new MinimalizedPowerProfile { PowerConsumptionInWatt = (float[])PowerConsumptionInWatt.Clone() };
    }
}
