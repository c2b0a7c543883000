using System;
using System.Collections.Generic;

namespace BridaLio.RFAddressFix
{
    /// <summary>
    /// Known devices whose RF address must be replaced, keyed by MAC address. No entries are
    /// known to this code, so only addresses in the reserved ranges (0 and the 0xFxxxxxxx range
    /// of USB sticks and broadcasts) count as problematic.
    /// </summary>
    public static class RfAddressReplaceDB
    {
        private static readonly Dictionary<string, KeyValuePair<uint, uint>> items = new Dictionary<string, KeyValuePair<uint, uint>>(StringComparer.OrdinalIgnoreCase);

        public static bool IsProblematicDeviceAddress(uint address)
        {
            return address == 0 || (address & 0xF0000000) == 0xF0000000;
        }

        /// <summary>
        /// Looks up the replacement address of the device with the given MAC and current address.
        /// </summary>
        public static bool FindItem(string mac, uint address, out uint newAddress)
        {
            KeyValuePair<uint, uint> item;
            if (mac != null && items.TryGetValue(mac, out item) && item.Key == address)
            {
                newAddress = item.Value;
                return true;
            }
            newAddress = 0;
            return false;
        }
    }
}
