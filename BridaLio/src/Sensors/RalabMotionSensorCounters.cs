/*
 * Decodes a block of traffic counters read from an external sensor's registers, and builds the
 * requests that read or reset that block. A read request asks for 0x38 registers starting at 0x30.
 * CreateFromCommand turns the reply into twelve counts, split into approaching and receding
 * directions. Each request builder has a legacy and a current variant that differ only in request
 * type. Resetting writes one command byte to the register just before the counter block.
 */
using global::BridaLio.TeltaDor.Commands;
using global::BridaLio.Utils;

namespace BridaLio.Sensors
{
    public class RalabMotionSensorCounters
    {
        #region Constants
        /// <summary>
        /// The read request and the length check in CreateFromCommand both use these two constants,
        /// so changing them changes both.
        /// </summary>
        internal const byte COUNTERS_START_REGISTER = 0x30;
        /// <summary>
        /// 0x38 is 56. CreateFromCommand compares it directly to the reply length in bytes, and the
        /// last counter, read at offset 52, ends exactly at byte 56.
        /// </summary>
        internal const byte COUNTERS_REGISTER_COUNT = 0x38;

        internal const byte COUNTER_RESET_START_REGISTER = 0x2F;
        /// <summary>
        /// This single byte is written to register 0x2F to reset the counters.
        /// </summary>
        internal const byte COUNTER_RESET_CMD = 0xEE;
        #endregion

        #region Public properties
        public uint ApproachingUndefinedCount { get; private set; }
        public uint ApproachingPersonCount { get; private set; }
        public uint ApproachingBicycleCount { get; private set; }
        public uint ApproachingMotorbikeCount { get; private set; }
        public uint ApproachingCarCount { get; private set; }
        public uint ApproachingBusCount { get; private set; }

        public uint RecedingUndefinedCount { get; private set; }
        public uint RecedingPersonCount { get; private set; }
        public uint RecedingBicycleCount { get; private set; }
        public uint RecedingMotorbikeCount { get; private set; }
        public uint RecedingCarCount { get; private set; }
        public uint RecedingBusCount { get; private set; }
        #endregion

        /// <summary>
        /// Returns null rather than throwing when the reply came from another start register or is
        /// shorter than 56 bytes, so callers must check for null. Each count is a four-byte
        /// little-endian value. Approaching counts sit at offsets 0 to 20 and receding counts at 32
        /// to 52, leaving bytes 24 to 31 unread.
        /// </summary>
        internal static RalabMotionSensorCounters CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.StartRegister == COUNTERS_START_REGISTER && cmd.Reply.Length >= COUNTERS_REGISTER_COUNT)
            {
                return new RalabMotionSensorCounters
                {
                    ApproachingUndefinedCount = BitConverterLE.ToUInt32(cmd.Reply, 0),
                    ApproachingPersonCount = BitConverterLE.ToUInt32(cmd.Reply, 4),
                    ApproachingBicycleCount = BitConverterLE.ToUInt32(cmd.Reply, 8),
                    ApproachingMotorbikeCount = BitConverterLE.ToUInt32(cmd.Reply, 12),
                    ApproachingCarCount = BitConverterLE.ToUInt32(cmd.Reply, 16),
                    ApproachingBusCount = BitConverterLE.ToUInt32(cmd.Reply, 20),

                    RecedingUndefinedCount = BitConverterLE.ToUInt32(cmd.Reply, 32),
                    RecedingPersonCount = BitConverterLE.ToUInt32(cmd.Reply, 36),
                    RecedingBicycleCount = BitConverterLE.ToUInt32(cmd.Reply, 40),
                    RecedingMotorbikeCount = BitConverterLE.ToUInt32(cmd.Reply, 44),
                    RecedingCarCount = BitConverterLE.ToUInt32(cmd.Reply, 48),
                    RecedingBusCount = BitConverterLE.ToUInt32(cmd.Reply, 52)
                };
            }
            return null;
        }

        /// <summary>
        /// Covers the same register range as GetReadRequestCommand, built as the legacy request
        /// type.
        /// </summary>
        internal static ReadRalabSensorCommandRequest GetReadRequestCommandLegacy()
        {
            return new ReadRalabSensorCommandRequest
            {
                StartRegister = COUNTERS_START_REGISTER,
                RegisterCount = COUNTERS_REGISTER_COUNT
            };
        }

        internal static ReadExternalDeviceCommandRequest GetReadRequestCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = COUNTERS_START_REGISTER,
                RegisterCount = COUNTERS_REGISTER_COUNT
            };
        }

        /// <summary>
        /// Makes the same one-byte reset write as GetResetRequestCommand, wrapped in the legacy
        /// write request type.
        /// </summary>
        internal static WriteRalabSensorCommandRequest GetResetRequestCommandLegacy()
        {
            return new WriteRalabSensorCommandRequest
            {
                StartRegister = COUNTER_RESET_START_REGISTER,
                Data = new[] { COUNTER_RESET_CMD }
            };
        }

        internal static WriteExternalDeviceCommandRequest GetResetRequestCommand()
        {
            return new WriteExternalDeviceCommandRequest
            {
                StartRegister = COUNTER_RESET_START_REGISTER,
                Data = new[] { COUNTER_RESET_CMD }
            };
        }
    }
}
