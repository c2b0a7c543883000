using System;

namespace BridaLio
{
    /// <summary>
    /// A device in the known device list, with its list state: pinned by the user, in range of
    /// the USB stick (with RSSI) and the time of its last activity.
    /// </summary>
    public class slControlDeviceListItem : slControlDeviceListItemBase
    {
        private bool isPinned;
        private bool isInRange;
        private sbyte rssi;

        public slControlDeviceListItem(slControlDevice device) : base(device)
        {
            LastActivity = DateTime.Now;
        }

        public bool IsPinned
        {
            get { return isPinned; }
            set
            {
                if (isPinned != value)
                {
                    isPinned = value;
                    NotifyProperyChanged(nameof(IsPinned));
                }
            }
        }

        public bool IsInRange
        {
            get { return isInRange; }
            set
            {
                if (isInRange != value)
                {
                    isInRange = value;
                    NotifyProperyChanged(nameof(IsInRange));
                }
            }
        }

        /// <summary>
        /// Signal strength in dBm as reported by the USB stick; 0 if unknown.
        /// </summary>
        public sbyte RSSI
        {
            get { return rssi; }
            set
            {
                if (rssi != value)
                {
                    rssi = value;
                    NotifyProperyChanged(nameof(RSSI));
                }
            }
        }

        public DateTime LastActivity { get; private set; }

        public void ResetLastActivity()
        {
            LastActivity = DateTime.Now;
        }
    }
}
