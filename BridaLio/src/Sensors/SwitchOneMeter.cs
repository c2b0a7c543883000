using System;
using BridaLio.Utils;
using BridaLio.TeltaDor.Commands;
namespace BridaLio.Sensors
{
    /// <summary>
    /// Reads an energy meter over I2C at slave address 0x42 as 40 bytes of ten big-endian 32-bit
    /// values.
    /// </summary>
    public class SwitchOneMeter
    {
        public static readonly byte REQ_FLAGS = 0x00;
        public static readonly byte REQ_SLAVE_ADDRESS = 0x42;
        public static readonly byte REQ_START_REGISTER = 0x00;
        public static readonly byte REQ_REGISTER_COUNT = 40;

        /// <summary>
        /// RMS Voltage [V] (range = 0...306V)
        /// </summary>
        public decimal Voltage { get; set; }
        /// <summary>
        /// RMS current [A] (range = 0...255A)
        /// </summary>
        public decimal Current { get; set; }
        /// <summary>
        /// Line frequency [Hz]
        /// </summary>
        public decimal Frequency { get; set; }
        /// <summary>
        /// Active power [W] (range = -20943.0 ... +20943W)
        /// </summary>
        public decimal RealPower { get; set; }
        /// <summary>
        /// Reactive power [VAr]
        /// </summary>
        public decimal ReactivePower { get; set; }
        /// <summary>
        /// Apparent (VA) power [VA]
        /// </summary>
        public decimal ApparentPower { get; set; }
        /// <summary>
        /// Power factor [1]
        /// </summary>
        public decimal PowerFactor { get; set; }
        /// <summary>
        /// Active energy Imp [Wh] (range = 0...42949672.25Wh)
        /// </summary>
        public decimal ActiveEnergyImport { get; set; }
        /// <summary>
        /// Active energy Out [Wh] (range = 0...42949672.25Wh)
        /// </summary>
        public decimal ActiveEnergyExport { get; set; }
        /// <summary>
        /// Reactive energy Imp [VAr*h]
        /// </summary>
        public decimal ReactiveEnergyImport { get; set; }

        internal static ReadI2CCommandRequest GetReadRequestCommand()
        {
            return new ReadI2CCommandRequest
            {
                Flags = REQ_FLAGS,
                SlaveAddress = REQ_SLAVE_ADDRESS,
                StartRegister = REQ_START_REGISTER,
                RegisterCount = REQ_REGISTER_COUNT
            };
        }

        internal static SwitchOneMeter CreateFromCommand(ReadI2CCommandResponse cmd)
        {
            // Only an exact 40-byte reply echoing the request parameters is decoded; anything else
            // gives null.
            if(cmd.Flags == REQ_FLAGS &&
                cmd.SlaveAddress == REQ_SLAVE_ADDRESS &&
                cmd.StartRegister == REQ_START_REGISTER &&
                cmd.Reply.Length == REQ_REGISTER_COUNT)
            {
                SwitchOneMeter meter = new SwitchOneMeter();
                int offset = 0;
                //Voltage
                meter.Voltage = BitConverterBE.ToUInt32(cmd.Reply, offset) / (decimal)(1000.0);
                offset += sizeof(uint);
                //Current
                meter.Current = BitConverterBE.ToUInt32(cmd.Reply, offset);
                offset += sizeof(uint);
                //Frequency
                meter.Frequency = BitConverterBE.ToUInt32(cmd.Reply, offset) / (decimal)(1000.0);
                offset += sizeof(uint);
                //Real power
                meter.RealPower = BitConverterBE.ToInt32(cmd.Reply, offset) / (decimal)(10000);
                offset += sizeof(int);
                //ReactivePower
                meter.ReactivePower = BitConverterBE.ToInt32(cmd.Reply, offset) / (decimal)(10000);
                offset += sizeof(int);
                //Apparent power
                meter.ApparentPower = BitConverterBE.ToInt32(cmd.Reply, offset) / (decimal)(10000);
                offset += sizeof(int);
                //Power factor
                meter.PowerFactor = (BitConverterBE.ToInt32(cmd.Reply, offset) / (decimal)Math.Pow(10, 6));
                offset += sizeof(int);
                //Active energy import
                meter.ActiveEnergyImport = BitConverterBE.ToUInt32(cmd.Reply, offset) / (decimal)(100.0);
                offset += sizeof(uint);
                //Active energy export
                meter.ActiveEnergyExport = BitConverterBE.ToUInt32(cmd.Reply, offset) / (decimal)(100.0);
                offset += sizeof(uint);
                //Reactive energy import
                meter.ReactiveEnergyImport = BitConverterBE.ToUInt32(cmd.Reply, offset) / (decimal)(100.0);
                offset += sizeof(uint);

                return meter;
            }

            return null;
        }
    }
}
