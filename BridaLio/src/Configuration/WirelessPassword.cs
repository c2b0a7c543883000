using System;

namespace BridaLio.Configuration
{
    /// <summary>
    /// The wireless (system) password stored in the application settings.
    /// </summary>
    [Serializable]
    public class WirelessPassword
    {
        /// <summary>
        /// The value of no password, as used by the USB stick by default.
        /// </summary>
        public const UInt16 None = 0;

        public UInt16 Password { get; set; }

        public bool HasPassword => Password != None;

        public WirelessPassword() : this(None)
        {
        }

        public WirelessPassword(UInt16 password)
        {
            Password = password;
        }
    }
}
