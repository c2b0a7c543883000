using System;
using System.Windows.Forms;
using BridaLio;
using System.ComponentModel;

using BridaLio.Utils;

namespace SLedConfigurator.DeviceListControl
{
    public class iLightDeviceListViewItem : ListViewItem
    {
        private ListView owner;

        public slControlDeviceListItem Device { get; private set; }

        public iLightDeviceListViewItem(ListView owner, slControlDeviceListItem device)
        {
            this.owner = owner;
            this.Device = device;
            this.Tag = Device;

            // Both the wrapper and its device raise into this handler, so properties of either
            // (IsPinned, Name, IsOnline) refresh the row.
            Device.PropertyChanged += Device_PropertyChanged;
            device.Device.PropertyChanged += Device_PropertyChanged;

            // Update all properties for the grid
            UpdateProperty("Name");
            // Sub-items must be added in the same order as the list columns. Each gets its Name
            // set first so UpdateProperty can find it by key.
            AddSubItem("HWDeviceType");
            AddSubItem("Address");
            UpdateProperty("IsPinned");
        }

        private void AddSubItem(string name)
        {
            ListViewItem.ListViewSubItem item = this.SubItems.Add("");
            item.Name = name;
            this.UpdateProperty(name);
        }

        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Without a window handle (not yet created, or the list is gone) there is nothing to
            // marshal to, so the update runs directly, as in DeviceTreeViewNode; Mono's
            // InvokeRequired is true there and BeginInvoke would throw.
            if (owner.IsHandleCreated && owner.InvokeRequired)
            {
                // Changes may be raised off the UI thread. BeginInvoke moves the update to the
                // owner's thread without blocking the thread that raised it.
                owner.BeginInvoke(new Action(() => { UpdateProperty(e.PropertyName); } ));
            }
            else
            {
                UpdateProperty(e.PropertyName);
            }
        }

        /// <summary>
        /// Property names that match no branch are ignored.
        /// </summary>
        private void UpdateProperty(string propertyName)
        {
            if (propertyName == "Name")
            {
                this.Text = Device.Device.Name;
            }
            else if (propertyName == "HWDeviceType" || propertyName == "IsOnline")
            {
                if (propertyName == "HWDeviceType") this.SubItems["HWDeviceType"].Text = EnumHelper.GetValueText(Device.Device.HWDeviceType); 
                // The icon depends on both class and online state, so it is recomputed when either
                // property changes.
                switch (Device.Device.HWDeviceClass)
                {
                    case HWDeviceClasses.LightPoint:
                    case HWDeviceClasses.Unknown:
                        if (Device.Device.IsOnline) this.ImageKey = "iLightOnline"; else this.ImageKey = "iLightOffline";
                        break;
                    case HWDeviceClasses.USB_Stick:
                        if (Device.Device.IsOnline) this.ImageKey = "USBOnline"; else this.ImageKey = "USBOffline";
                        break;
                    default:
                        if (Device.Device.IsOnline) this.ImageKey = "UnknownOnline"; else this.ImageKey = "UnknownOffline";
                        break;
                }
            }
            else if (propertyName == "Address")
            {
                // X8 gives eight uppercase hex digits with zero padding. For example, 0x1A2B
                // becomes "00001A2B".
                this.SubItems["Address"].Text = ((slControlNetDeviceBase)Device.Device).Address.ToString("X8");
            }
            else if (propertyName == "IsPinned")
            {
                // Mono's Group setter adds the row to the new group without taking it out of the
                // old one, so the row leaves its group first; and Mono's list lays the row out before
                // the row takes its new group, so the change is one update, which lays the list out
                // again at its end.
                ListView list = this.ListView;
                list?.BeginUpdate();
                this.Group?.Items.Remove(this);
                if (Device.IsPinned)
                {
                    this.Group = owner.Groups["grpPinned"];
                }
                else
                {
                    this.Group = owner.Groups["grpUnpinned"];
                }
                list?.EndUpdate();
            }
        }
    }
}
