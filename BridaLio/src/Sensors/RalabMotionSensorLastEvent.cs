/*
 * Decodes a motion sensor's last-detection record from a block of external-device registers and
 * builds the read requests for that block. A reply is turned into an event only when it starts at
 * register 32 and carries at least 8 bytes. Each byte maps to one field, except the energy value,
 * which spans two bytes.
 */
using System.ComponentModel;
using BridaLio.Utils;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors
{
    public class RalabMotionSensorLastEvent
    {
        /// <summary>
        /// Each member's Description attribute gives the English label. The DescriptionEx
        /// attributes add translations, each paired with a language code.
        /// </summary>
        public enum DetectionClasses : byte
        {
            [Description("Undefined")]
            [DescriptionEx("Undefiniert", "de")]
            [DescriptionEx("Неопределенный", "ru")]
            [DescriptionEx("Nedefinit", "ro")]
            Undefined = 0,
            [Description("Person")]
            [DescriptionEx("Person", "de")]
            [DescriptionEx("человек", "ru")]
            [DescriptionEx("Persoană", "ro")]
            Person = 1,
            [Description("Bicycle")]
            [DescriptionEx("Fahrrad", "de")]
            [DescriptionEx("велосипед", "ru")]
            [DescriptionEx("Bicicletă", "ro")]
            Bicycle = 2,
            [Description("Motorbike")]
            [DescriptionEx("Motorrad", "de")]
            [DescriptionEx("мопед", "ru")]
            [DescriptionEx("Motocicletă", "ro")]
            Motorbike = 3,
            [Description("Car")]
            [DescriptionEx("Auto", "de")]
            [DescriptionEx("Автомобиль", "ru")]
            [DescriptionEx("Mașină", "ro")]
            Car = 4,
            [Description("Bus/Truck")]
            [DescriptionEx("Bus/LKW", "de")]
            [DescriptionEx("Автобус/грузовик", "ru")]
            [DescriptionEx("Autobuz/camion", "ro")]
            Bus = 5
        }

        public enum Directions : byte
        {
            Approaching = 0,
            Receding = 1,
            Both = 2
        }

        public DetectionClasses DetectionClass { get; private set; }
        public byte Velocity { get; private set; }
        public Directions Direction { get; private set; }
        public byte AvgApproachingSpeed { get; private set; }
        public byte AvgRecedingSpeed { get; private set; }
        public double Length { get; private set; }
        public ushort Energy { get; private set; }

        /// <summary>
        /// These two constants define the register block. Both request builders use them, and
        /// CreateFromCommand checks against them, so the request and the parser stay in step.
        /// </summary>
        internal const byte LASTEVENT_START_REGISTER = 32;
        internal const byte LASTEVENT_REGISTER_COUNT = 8;

        /// <summary>
        /// Returns null, not an event, when the reply comes from another register block or is too
        /// short.
        /// </summary>
        internal static RalabMotionSensorLastEvent CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Reply is indexed as bytes here, so the length check is what guarantees that bytes 0
            // through 7 exist.
            if(cmd.StartRegister  == LASTEVENT_START_REGISTER && cmd.Reply.Length >= LASTEVENT_REGISTER_COUNT)
            {
                RalabMotionSensorLastEvent result = new RalabMotionSensorLastEvent();

                // The casts do not validate the byte, so a byte outside the declared enum members
                // becomes an unnamed enum value.
                result.DetectionClass = (DetectionClasses)cmd.Reply[0];
                result.Velocity = cmd.Reply[1];
                result.Direction = (Directions)cmd.Reply[2];
                result.AvgApproachingSpeed = cmd.Reply[3];
                result.AvgRecedingSpeed = cmd.Reply[4];
                // The raw byte is in tenths. Example: 37 becomes 3.7.
                result.Length = cmd.Reply[5] / 10.0d;
                // Bytes 6 and 7 are read little-endian. Example: 0x10 followed by 0x02 gives
                // 0x0210, which is 528.
                result.Energy = BitConverterLE.ToUInt16(cmd.Reply, 6);

                return result;
            }

            return null;
        }

        /// <summary>
        /// Requests the same register block as GetReadRequestCommand, but uses the
        /// ReadRalabSensorCommandRequest type.
        /// </summary>
        internal static ReadRalabSensorCommandRequest GetReadRequestCommandLegacy()
        {
            return new ReadRalabSensorCommandRequest()
            {
                StartRegister = LASTEVENT_START_REGISTER,
                RegisterCount = LASTEVENT_REGISTER_COUNT
            };
        }

        internal static ReadExternalDeviceCommandRequest GetReadRequestCommand()
        {
            return new ReadExternalDeviceCommandRequest()
            {
                StartRegister = LASTEVENT_START_REGISTER,
                RegisterCount = LASTEVENT_REGISTER_COUNT
            };
        }
    }
}
