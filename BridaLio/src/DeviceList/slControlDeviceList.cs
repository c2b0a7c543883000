using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio.DeviceList
{
    /// <summary>
    /// The list of known devices. Each device is held in a slControlDeviceListItem (pinned, in
    /// range, RSSI, last activity); an address can be in the list only once. foreach gives the
    /// items, LINQ (IEnumerable&lt;slControlDevice&gt;) the devices.
    /// </summary>
    public class slControlDeviceList : slControlDeviceListBase<slControlDeviceListItem>, IslControlDeviceList
    {
        /// <summary>
        /// Adds the device in a new list item.
        /// </summary>
        /// <exception cref="ArgumentException">A device with the same address is already in the list.</exception>
        public slControlDeviceListItem Add(slControlDevice device)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));

            slControlDeviceListItem item = new slControlDeviceListItem(device);
            if (!Add(item))
                throw new ArgumentException(string.Format("A device with the address {0:X8} is already in the list!", device.Address));
            return item;
        }

        protected override bool CanAdd(slControlDeviceListItem item) => GetItem(item.Device.Address) == null;

        public slControlDeviceListItem GetItem(uint address)
        {
            lock (SyncRoot) return items.FirstOrDefault(i => i.Device.Address == address);
        }

        public bool ContainsDeviceAddress(uint address) => GetItem(address) != null;

        public slControlDevice this[uint address] => GetItem(address)?.Device;

        public bool Remove(slControlDevice device)
        {
            slControlDeviceListItem item;
            lock (SyncRoot) item = items.FirstOrDefault(i => i.Device == device);
            return Remove(item);
        }

        #region ICollection<slControlDevice>

        void ICollection<slControlDevice>.Add(slControlDevice device) => Add(device);

        bool ICollection<slControlDevice>.Contains(slControlDevice device)
        {
            lock (SyncRoot) return items.Any(i => i.Device == device);
        }

        void ICollection<slControlDevice>.CopyTo(slControlDevice[] array, int arrayIndex)
            => ToArray().Select(i => i.Device).ToArray().CopyTo(array, arrayIndex);

        bool ICollection<slControlDevice>.IsReadOnly => false;

        IEnumerator<slControlDevice> IEnumerable<slControlDevice>.GetEnumerator()
            => ToArray().Select(i => i.Device).GetEnumerator();

        #endregion
    }
}
