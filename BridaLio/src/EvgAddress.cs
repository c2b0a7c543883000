/*
 * Wraps a one-byte device address that converts implicitly to and from byte and prints its two
 * reserved values by name.
 */
namespace BridaLio
{
    public struct EvgAddress
    {
        private const byte s_broadcast = 0x7F;
        private const byte s_unadressed = 0x7E;

        /// <summary>
        /// Each access builds a new value, so changing Address on the result leaves the constant
        /// untouched.
        /// </summary>
        public static EvgAddress Unadressed { get { return new EvgAddress(s_unadressed); } }
        public static EvgAddress Broadcast { get { return new EvgAddress(s_broadcast); } }

        public static implicit operator EvgAddress(byte address)
        {
            return new EvgAddress(address);
        }
        public static implicit operator byte(EvgAddress address)
        {
            return address.Address;
        }

        public EvgAddress(byte address)
        {
            this.Address = address;
        }

        public byte Address { get; set; }

        /// <summary>
        /// Other addresses print as uppercase hexadecimal without padding; for example, 10 gives
        /// "A" and 0x7D gives "7D".
        /// </summary>
        public override string ToString()
        {
            switch (Address)
            {
                case s_unadressed:
                    return "Unadressed";
                case s_broadcast:
                    return "Broadcast";
                default:
                    return Address.ToString("X");
            }
        }
    }
}
