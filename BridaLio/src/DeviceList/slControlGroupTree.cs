/*
 * Builds the device group tree. Each node keeps a list of sub groups and a list of devices, and
 * subscribes to the add and remove events of both so that it hooks PropertyChanged on every child
 * node and device. A change in a child becomes PropertyChanged for the matching total of this
 * node. A node's parent listens to the node in the same way, so a change climbs the tree up to the
 * root. Totals are never cached: each read walks the whole subtree through TotalDevices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BridaLio.DeviceList
{
    /// <summary>
    /// The sub groups of a group; reports every addition and removal.
    /// </summary>
    public class slControlGroupTreeNodeList : IEnumerable<slControlGroupTreeNode>
    {
        public delegate void ItemModifyDelegate(slControlGroupTreeNodeList sender, slControlGroupTreeNode item);

        private readonly List<slControlGroupTreeNode> items = new List<slControlGroupTreeNode>();

        /// <summary>
        /// Guards items, and is also exposed as the node's SyncRoot. Events are always raised after
        /// this lock is released, so a handler may call back into the list.
        /// </summary>
        public object SyncRoot { get; } = new object();

        public event ItemModifyDelegate ItemAdded;
        public event ItemModifyDelegate ItemRemoved;

        public int Count
        {
            get { lock (SyncRoot) return items.Count; }
        }

        public void Add(slControlGroupTreeNode node)
        {
            lock (SyncRoot)
            {
                // Null and an item already in the list are ignored without raising ItemAdded.
                if (node == null || items.Contains(node))
                    return;
                items.Add(node);
            }
            ItemAdded?.Invoke(this, node);
        }

        public bool Remove(slControlGroupTreeNode node)
        {
            lock (SyncRoot)
            {
                // An item not in the list gives false and raises no event.
                if (!items.Remove(node))
                    return false;
            }
            ItemRemoved?.Invoke(this, node);
            return true;
        }

        public void Clear()
        {
            slControlGroupTreeNode[] removed;
            lock (SyncRoot)
            {
                // Takes a snapshot first so that ItemRemoved can be raised for every former item,
                // in list order, once the lock has been left.
                removed = items.ToArray();
                items.Clear();
            }
            foreach (slControlGroupTreeNode node in removed)
                ItemRemoved?.Invoke(this, node);
        }

        public IEnumerator<slControlGroupTreeNode> GetEnumerator()
        {
            // Enumerates a copy, so later changes to the list never disturb a running foreach.
            lock (SyncRoot) return ((IEnumerable<slControlGroupTreeNode>)items.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A group of the device tree: a name, sub groups and devices, with the totals of all devices
    /// in the group and its sub groups.
    /// </summary>
    public class slControlGroupTreeNode : INotifyPropertyChanged
    {
        private string name;

        /// <summary>
        /// Nodes and Devices are created by property initializers before this body runs, so the
        /// handlers can be attached here.
        /// </summary>
        public slControlGroupTreeNode(slControlGroupTreeNode parent)
        {
            Parent = parent;
            // Hooking the child's PropertyChanged is what carries totals upward: the child's own
            // NotifyTotalsChanged reaches Child_PropertyChanged of this node.
            Nodes.ItemAdded += (s, node) => { node.PropertyChanged += Child_PropertyChanged; NotifyTotalsChanged(); };
            Nodes.ItemRemoved += (s, node) => { node.PropertyChanged -= Child_PropertyChanged; NotifyTotalsChanged(); };
            Devices.ItemAdded += (s, item) => { item.Device.PropertyChanged += Child_PropertyChanged; NotifyTotalsChanged(); };
            Devices.ItemRemoved += (s, item) => { item.Device.PropertyChanged -= Child_PropertyChanged; NotifyTotalsChanged(); };
        }

        public slControlGroupTreeNode Parent { get; private set; }

        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    NotifyPropertyChanged(nameof(Name));
                }
            }
        }

        public slControlGroupTreeNodeList Nodes { get; } = new slControlGroupTreeNodeList();

        public slControlDeviceListBase<slControlDeviceListItem> Devices { get; } = new slControlDeviceListBase<slControlDeviceListItem>();

        public object SyncRoot => Nodes.SyncRoot;

        /// <summary>
        /// All devices of this group and its sub groups, each once.
        /// </summary>
        public slControlDevice[] TotalDevices
        {
            get
            {
                // A device reached through several groups is kept once by the set.
                HashSet<slControlDevice> devices = new HashSet<slControlDevice>();
                CollectDevices(devices);
                return devices.ToArray();
            }
        }

        /// <summary>
        /// Rebuilds the whole device array on every read.
        /// </summary>
        public int TotalDeviceCount => TotalDevices.Length;

        private void CollectDevices(HashSet<slControlDevice> devices)
        {
            foreach (slControlDeviceListItem item in Devices)
                devices.Add(item.Device);
            foreach (slControlGroupTreeNode node in Nodes)
                node.CollectDevices(devices);
        }

        /// <summary>
        /// Searches depth first: this node's devices, then each sub group recursively.
        /// </summary>
        public bool ContainsDevice(slControlDeviceListItem item)
            => Devices.Contains(item) || Nodes.Any(n => n.ContainsDevice(item));

        public slControlGroupTreeNode AddSubGroup(string name)
        {
            // The name is set before Nodes.Add, so its PropertyChanged fires before this node has
            // subscribed to the new child.
            slControlGroupTreeNode node = new slControlGroupTreeNode(this) { Name = name };
            Nodes.Add(node);
            return node;
        }

        public bool AddDevice(slControlDeviceListItem item) => Devices.Add(item);

        /// <summary>
        /// Removes this group from its parent group; the root cannot be removed.
        /// </summary>
        public bool Remove() => Parent != null && Parent.Nodes.Remove(this);

        /// <summary>
        /// A group with no devices gives true, because Enumerable.All is true on no elements.
        /// </summary>
        public bool AllDevicesOnline => TotalDevices.All(d => d.IsOnline);

        public bool AllDevicesSupportEnergyMeasurment => TotalDevices.All(d => d.Capabilities.SupportsEnergyUsage && d.Capabilities.SupportsPowerProfile);

        /// <summary>
        /// Power of all devices in kW; devices without a value are left out.
        /// </summary>
        public float CurrentPowerUsage => Sum(d => d.CurrentPowerUsage) / 1000f;

        /// <summary>
        /// Energy used by all devices in kWh.
        /// </summary>
        public float CumulatedEnergyUsage => Sum(d => d.LedEnergyUsage);

        /// <summary>
        /// Energy saved by all devices in kWh, compared with full brightness.
        /// </summary>
        public float SavedEnergy => Sum(d => d.SavedEnergy);

        public float SavedEnergyPercent
        {
            get
            {
                // Example: comparison values 6 and 4 make full 10; LED usage 3 and 1 make used 4;
                // the result is 100 - 40 = 60.
                float full = Sum(d => d.MaxEnergyComparison);
                // No comparison data at all, or a total below the threshold, gives 0 instead of a
                // division by almost zero.
                if (full <= 0.0001f) return 0;
                // A device whose comparison is NaN adds NaN here, and Sum drops it, so used covers
                // the same devices as full.
                float used = Sum(d => float.IsNaN(d.MaxEnergyComparison) ? float.NaN : d.LedEnergyUsage);
                // Usage above the full-brightness figure would give a negative percentage, so 0 is
                // returned.
                if (used > full) return 0;
                return 100 - (used * 100 / full);
            }
        }

        /// <summary>
        /// NaN values are skipped, and an empty subtree sums to 0.
        /// </summary>
        private float Sum(Func<slControlDevice, float> value)
            => TotalDevices.Select(value).Where(v => !float.IsNaN(v)).Sum();

        /// <summary>
        /// Reads the power and energy values of all online devices.
        /// </summary>
        /// <param name="failReason">Number of devices that were offline or did not answer.</param>
        public void RefreshDevicesPowerUsage(out int failReason)
        {
            // Offline devices are counted as failures without being queried. Because of the ||
            // short cut, RefreshDeviceProperties is only called for online devices.
            failReason = 0;
            foreach (slControlDevice device in TotalDevices)
            {
                if (!device.IsOnline || !device.RefreshDeviceProperties(DeviceProperties.Measurements | DeviceProperties.LedBrightness, true))
                    failReason++;
            }
            // Totals are announced once, even when some devices failed.
            NotifyTotalsChanged();
        }

        private void Child_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Receives events both from devices and from sub group nodes, which is why this node's
            // own property names appear as cases too.
            switch (e.PropertyName)
            {
                case nameof(slControlDevice.IsOnline):
                case nameof(AllDevicesOnline):
                    NotifyPropertyChanged(nameof(AllDevicesOnline));
                    break;
                case nameof(slControlDevice.CurrentPowerUsage):
                case nameof(slControlDevice.LedEnergyUsage):
                case nameof(slControlDevice.SavedEnergy):
                case nameof(slControlDevice.SavedEnergyPercent):
                    // Only LedEnergyUsage is renamed, to CumulatedEnergyUsage. The other names
                    // match this node's properties and are passed on unchanged.
                    NotifyPropertyChanged(e.PropertyName == nameof(slControlDevice.LedEnergyUsage) ? nameof(CumulatedEnergyUsage) : e.PropertyName);
                    break;
                case nameof(TotalDeviceCount):
                    // A sub group's count change re-announces every total here, which in turn
                    // raises TotalDeviceCount for this node's own parent.
                    NotifyTotalsChanged();
                    break;
            }
        }

        private void NotifyTotalsChanged()
        {
            NotifyPropertyChanged(nameof(TotalDeviceCount));
            NotifyPropertyChanged(nameof(AllDevicesOnline));
            NotifyPropertyChanged(nameof(AllDevicesSupportEnergyMeasurment));
            NotifyPropertyChanged(nameof(CurrentPowerUsage));
            NotifyPropertyChanged(nameof(CumulatedEnergyUsage));
            NotifyPropertyChanged(nameof(SavedEnergy));
            NotifyPropertyChanged(nameof(SavedEnergyPercent));
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// The root of the device tree.
    /// </summary>
    public class slControlGroupTree : slControlGroupTreeNode
    {
        /// <summary>
        /// The root has no parent, so Remove on it always returns false.
        /// </summary>
        public slControlGroupTree() : base(null)
        {
        }
    }
}
