/*
 * Holds the start configuration of the DIO pins in packed form: one bit per pin in the Directions
 * and InitOutStatus masks, plus one function per pin. It converts this to and from per-pin
 * PinConfiguration objects. The packed form is what the constructors build and what the indexer
 * unpacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio
{
    /// <summary>
    /// Start configuration of the DIO pins: function, direction and initial output status of each
    /// pin (GetExtDIOInitConfig / SetExtDIOInitConfig). Pin n is bit n of the flags and entry n of
    /// the functions.
    /// </summary>
    public class ExtDIOInitConfiguration : ICloneable<ExtDIOInitConfiguration>
    {
        public const int PIN_COUNT = 4;

        /// <summary>
        /// Configuration of one pin. For an input, InitOutStatus is the pin status that counts
        /// as active.
        /// </summary>
        public class PinConfiguration
        {
            public ExtDIOFunction Function { get; private set; }
            public ExtDIODirection Direction { get; private set; }
            public bool InitOutStatus { get; private set; }
            /// <summary>
            /// Returns the same stored bit as InitOutStatus, read with its input meaning.
            /// </summary>
            public bool ActivePinStatus => InitOutStatus;

            public PinConfiguration(ExtDIOFunction function, ExtDIODirection direction, bool initOutStatus)
            {
                Function = function;
                Direction = direction;
                InitOutStatus = initOutStatus;
            }
        }

        /// <summary>
        /// Nullable; Clone keeps a null value as null.
        /// </summary>
        public bool? UseAutoConfigOutputTypes { get; set; }
        public ExtDIOFlags Directions { get; set; }
        public ExtDIOFlags InitOutStatus { get; set; }
        public ExtDIOFunction[] Functions { get; set; } = new ExtDIOFunction[PIN_COUNT];

        public ExtDIOInitConfiguration(ExtDIOFlags directions, bool useAutoConfigOutputTypes, ExtDIOFlags initOutStatus, ExtDIOFunction[] functions)
        {
            Directions = directions;
            UseAutoConfigOutputTypes = useAutoConfigOutputTypes;
            InitOutStatus = initOutStatus;
            // Copies at most PIN_COUNT entries. A shorter array leaves the remaining pins at the
            // default function, and a null array throws.
            Array.Copy(functions, Functions, Math.Min(functions.Length, PIN_COUNT));
        }

        public ExtDIOInitConfiguration(bool useAutoConfigOutputTypes, IEnumerable<PinConfiguration> pins)
        {
            UseAutoConfigOutputTypes = useAutoConfigOutputTypes;
            int pin = 0;
            // Pins beyond PIN_COUNT are ignored, and both masks start with every bit clear.
            // Example: Output, Input, Output sets Directions bits 0 and 2, giving the value 5.
            foreach (PinConfiguration config in pins.Take(PIN_COUNT))
            {
                Functions[pin] = config.Function;
                if (config.Direction == ExtDIODirection.Output)
                    Directions |= (ExtDIOFlags)(1 << pin);
                if (config.InitOutStatus)
                    InitOutStatus |= (ExtDIOFlags)(1 << pin);
                pin++;
            }
        }

        public PinConfiguration this[ExtDIOPin pin]
        {
            get
            {
                // Example: pin 2 gives flag 4. Each read builds a new PinConfiguration from the
                // current masks.
                ExtDIOFlags flag = (ExtDIOFlags)(1 << (int)pin);
                return new PinConfiguration(Functions[(int)pin],
                    Directions.HasFlag(flag) ? ExtDIODirection.Output : ExtDIODirection.Input,
                    InitOutStatus.HasFlag(flag));
            }
        }

        /// <summary>
        /// The ?? false only satisfies the constructor's bool parameter; the initializer then
        /// restores the nullable value, including null. Functions is copied into the clone's own
        /// array.
        /// </summary>
        public ExtDIOInitConfiguration Clone() => new ExtDIOInitConfiguration(Directions, UseAutoConfigOutputTypes ?? false, InitOutStatus, Functions) { UseAutoConfigOutputTypes = UseAutoConfigOutputTypes };
    }
}
