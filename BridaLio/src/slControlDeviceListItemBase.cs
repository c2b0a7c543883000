/*
 * Wraps a device as a list item and re-raises its IsOnline and Address change notifications under
 * the same names, so bindings to the item refresh when the device changes.
 */
using System.ComponentModel;

namespace BridaLio
{
    public class slControlDeviceListItemBase : INotifyPropertyChanged
    {
        public slControlDevice Device { get; private set; }
        public bool IsOnline { get { return Device.IsOnline; } }
        public slControlDeviceListItemBase(slControlDevice device)
        {
            Device=device;
            Device.PropertyChanged+=Device_PropertyChanged;
        }

        /// <summary>
        /// Names other than IsOnline and Address are dropped; overrides can forward more.
        /// </summary>
        protected virtual void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOnline")
                NotifyProperyChanged("IsOnline");
            if (e.PropertyName=="Address")
                NotifyProperyChanged("Address");
        }
        protected void NotifyProperyChanged(string propertyName)
        {
            // No event is raised when nothing is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
