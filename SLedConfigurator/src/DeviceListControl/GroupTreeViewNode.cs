/*
 * Tree node for a group of devices. It is either one of the fixed groups (in range, online
 * devices), a custom group with no model, or a mirror of a model group. A mirror subscribes to the
 * model's property, subgroup and device events and adds or removes child nodes to match. Its Add,
 * Remove and rename operations change the model, and the tree follows through those same event
 * handlers. Groups without a model change their child nodes directly. Refresh rebuilds the
 * children from the model. Dispose detaches the handlers and disposes all child nodes recursively.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using evneRo;
using BridaLio;
using BridaLio.DeviceList;
using Resources = SLedConfigurator.Properties.Resources;

namespace SLedConfigurator.DeviceListControl
{
    public class GroupTreeViewNode : DeviceListTreeViewNode
    {
        #region GroupType enum

        /// <summary>
        /// CustomGroup is used for user groups. InRange and OnlineDevices mark the two fixed groups
        /// that the sorter places at the top of the tree.
        /// </summary>
        public enum GroupType
        {
            CustomGroup,
            InRange,
            OnlineDevices
        }

        #endregion

        public GroupTreeViewNode(TreeView owner, string name, GroupType type)
            : base(owner)
        {
            // Tag keeps the plain name for drawing, while Text gets a fixed prefix before the name
            // so that sorting by Text orders groups by name.
            Tag = name;
            Text = "1234567_" + name;
            Type = type;
            switch (type)
            {
                case GroupType.CustomGroup:
                    ImageKey = "Group";
                    break;
                case GroupType.InRange:
                    ImageKey = "InRange";
                    break;
                case GroupType.OnlineDevices:
                    ImageKey = "OnlineDevices";
                    break;
            }
            SelectedImageKey = ImageKey;
        }

        public GroupTreeViewNode(TreeView owner, slControlGroupTreeNode iLightGroupTreeNode)
            : this(owner, iLightGroupTreeNode.Name, GroupType.CustomGroup)
        {
            this.iLightGroupTreeNode = iLightGroupTreeNode;
            iLightGroupTreeNode.PropertyChanged += new PropertyChangedEventHandler(iLightGroupTreeNode_PropertyChanged);
            iLightGroupTreeNode.Nodes.ItemAdded += new BridaLio.DeviceList.slControlGroupTreeNodeList.ItemModifyDelegate(iLightGroupTreeNode_ItemAdded);
            iLightGroupTreeNode.Nodes.ItemRemoved += new BridaLio.DeviceList.slControlGroupTreeNodeList.ItemModifyDelegate(iLightGroupTreeNode_ItemRemoved);
            iLightGroupTreeNode.Devices.ItemAdded += new BridaLio.DeviceList.slControlDeviceListBase<BridaLio.slControlDeviceListItem>.ItemModifyDelegate(Devices_ItemAdded);
            iLightGroupTreeNode.Devices.ItemRemoved += new BridaLio.DeviceList.slControlDeviceListBase<BridaLio.slControlDeviceListItem>.ItemModifyDelegate(Devices_ItemRemoved);
        }

        ~GroupTreeViewNode()
        {
            // The finalizer only posts Dispose to the owner's UI thread, and only when the owner
            // has a handle and is not disposed; in every other case it does nothing.
            TreeView owner = Owner;
            if (owner != null && owner.IsHandleCreated && !owner.IsDisposed)
                owner.BeginInvoke(new Action(Dispose));
        }

        public override void Dispose()
        {
            // Removes the same five handlers the model constructor attached, then clears and
            // disposes all child nodes. Dropping the model makes any later call take the no-model
            // branches. isDisposed turns repeated calls into no-ops.
            base.Dispose();
            if (!isDisposed)
            {
                if (iLightGroupTreeNode != null)
                {
                    iLightGroupTreeNode.PropertyChanged -= new PropertyChangedEventHandler(iLightGroupTreeNode_PropertyChanged);
                    iLightGroupTreeNode.Nodes.ItemAdded -= new BridaLio.DeviceList.slControlGroupTreeNodeList.ItemModifyDelegate(iLightGroupTreeNode_ItemAdded);
                    iLightGroupTreeNode.Nodes.ItemRemoved -= new BridaLio.DeviceList.slControlGroupTreeNodeList.ItemModifyDelegate(iLightGroupTreeNode_ItemRemoved);
                    iLightGroupTreeNode.Devices.ItemAdded -= new BridaLio.DeviceList.slControlDeviceListBase<BridaLio.slControlDeviceListItem>.ItemModifyDelegate(Devices_ItemAdded);
                    iLightGroupTreeNode.Devices.ItemRemoved -= new BridaLio.DeviceList.slControlDeviceListBase<BridaLio.slControlDeviceListItem>.ItemModifyDelegate(Devices_ItemRemoved);
                }
                ClearNodes();
                iLightGroupTreeNode = null;
                isDisposed = true;
            }
        }

        private bool isDisposed;

        void iLightGroupTreeNode_ItemAdded(slControlGroupTreeNodeList sender, slControlGroupTreeNode item)
        {
            // The child node is added before Refresh fills it with that group's own subgroups and
            // devices. Nested subgroups are filled recursively through this same handler.
            GroupTreeViewNode childGroup = new GroupTreeViewNode(Owner, item);
            this.Nodes.Add(childGroup);
            childGroup.Refresh();
        }

        void iLightGroupTreeNode_ItemRemoved(slControlGroupTreeNodeList sender, slControlGroupTreeNode item)
        {
            // Only direct children are searched. Disposing the removed child also clears and
            // disposes its own descendants.
            GroupTreeViewNode childGroup = this.FindGroupItem(item);
            if (childGroup != null)
            {
                this.Nodes.Remove(childGroup);
                childGroup.Dispose();
            }
        }

        void Devices_ItemAdded(object sender, slControlDeviceListItem item)
        {
            // Each device the model adds gets its own node, so the same list item added twice
            // gives two nodes.
            DeviceTreeViewNode newDevice = new DeviceTreeViewNode(Owner, item);
            this.Nodes.Add(newDevice);
        }

        void Devices_ItemRemoved(object sender, slControlDeviceListItem item)
        {
            DeviceTreeViewNode childDevice = this.FindDeviceItem(item);
            if (childDevice != null)
            {
                this.Nodes.Remove(childDevice);
                childDevice.Dispose();
            }
        }

        void iLightGroupTreeNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Unlike the device node, this always checks Owner.InvokeRequired, so Owner must be
            // set for a model-backed group.
            if (Owner.InvokeRequired)
            {
                Owner.BeginInvoke(new Action(() => UpdateProperty(e.PropertyName)));
            }
            else
            {
                UpdateProperty(e.PropertyName);
            }
        }

        /// <summary>
        /// Null for the fixed groups, for custom groups created without a model, and after Dispose.
        /// </summary>
        public slControlGroupTreeNode iLightGroupTreeNode { get; private set; }

        /// <summary>
        /// Gets or sets the type of the group.
        /// </summary>
        /// <value>The type of the group.</value>
        public GroupType Type { get; private set; }

        /// <summary>
        /// Gets or sets the is in range collector group.
        /// </summary>
        /// <value>The is in range collector group.</value>
        public bool IsInRangeCollectorGroup
        {
            get
            {
                return isInRangeCollectorGroup;
            }
            set
            {
                // Only custom groups accept the flag; for the fixed types the setter is ignored.
                // Changing the value swaps the icon between the collector image and the plain
                // "Group" image, and the selected image follows.
                if (Type == GroupType.CustomGroup)
                {
                    if (value != isInRangeCollectorGroup)
                    {
                        isInRangeCollectorGroup = value;
                        if (isInRangeCollectorGroup)
                        {
                            ImageKey = "InRangeCollectorGroup";
                        }
                        else
                        {
                            ImageKey = "Group";
                        }
                        SelectedImageKey = ImageKey;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the is online devices collector group.
        /// </summary>
        /// <value>The is online devices collector group.</value>
        public bool IsOnlineDevicesCollectorGroup
        {
            get
            {
                return isOnlineDevicesCollectorGroup;
            }
            set
            {
                // Clearing this flag sets the plain "Group" image, whatever the in-range collector
                // flag holds.
                if (Type == GroupType.CustomGroup)
                {
                    if (value != isOnlineDevicesCollectorGroup)
                    {
                        isOnlineDevicesCollectorGroup = value;
                        if (isOnlineDevicesCollectorGroup)
                        {
                            ImageKey = "OnlineDevicesCollectorGroup";
                        }
                        else
                        {
                            ImageKey = "Group";
                        }
                        SelectedImageKey = ImageKey;
                    }
                }
            }
        }
        private bool isInRangeCollectorGroup;
        private bool isOnlineDevicesCollectorGroup;


        public void SetName(string newName)
        {
            // With a model, the name is written to it, and the model's PropertyChanged event
            // reaches UpdateProperty, which updates Text and Tag and re-sorts. Without a model,
            // the owner tree is only re-sorted and the selection kept.
            if (iLightGroupTreeNode != null)
            {
                iLightGroupTreeNode.Name = newName;
            }
            else if (Owner != null)
            {
                var selected = Owner.SelectedNode;
                Owner.Sort();
                Owner.SelectedNode = selected;
            }
        }

        public override void Draw(DrawTreeNodeEventArgs e)
        {
            bool focused = (e.State & TreeNodeStates.Focused) > 0;

            Font baseFont = e.Node.NodeFont != null ? e.Node.NodeFont : Owner.Font;
            Font groupFont = new Font(baseFont, FontStyle.Bold);

            // The fixed groups draw one bold line with their name. Custom groups add the group
            // description resource below it in dark gray, indented by 4 px.
            if (Type == GroupType.InRange || Type == GroupType.OnlineDevices)
            {
                DrawSingleLineText(e.Graphics, e.Bounds, Tag.ToString(), GetTextColor(focused), groupFont);
            }
            else
            {
                DrawDoubleLineText(e.Graphics, e.Bounds, Tag.ToString(), Resources.Tree_GroupDescription, GetTextColor(focused), System.Drawing.Color.DarkGray, groupFont, baseFont, 4);
            }

            groupFont.Dispose();
            e.DrawDefault = false;
        }

        #region Groups and devices

        public GroupTreeViewNode FindGroupItem(slControlGroupTreeNode item)
        {
            return FindGroupItem(item, false);
        }

        public GroupTreeViewNode FindGroupItem(slControlGroupTreeNode item, bool recursive)
        {
            // Checks each direct child, and when recursive is set, searches that child's subtree
            // before moving on to the next sibling. Returns the first match, or null.
            foreach (DeviceListTreeViewNode node in this.Nodes)
            {
                //Check if group
                if (node is GroupTreeViewNode)
                {
                    //Group is the searched item
                    if (((GroupTreeViewNode)node).iLightGroupTreeNode == item)
                    {
                        return (GroupTreeViewNode)node;
                    }
                    //Iterate groups in children
                    else if (recursive)
                    {
                        GroupTreeViewNode value = ((GroupTreeViewNode)node).FindGroupItem(item, true);
                        if (value != null) return value;
                    }
                }
            }
            return null;
        }

        public DeviceTreeViewNode FindDeviceItem(slControlDeviceListItem item)
        {
            // Only direct children are searched, and the match is by list item, not by the
            // underlying device.
            foreach (DeviceListTreeViewNode node in this.Nodes)
            {
                if (node is DeviceTreeViewNode)
                {
                    if (((DeviceTreeViewNode)node).Device == item)
                    {
                        return (DeviceTreeViewNode)node;
                    }
                }
            }

            return null;
        }

        public DeviceTreeViewNode FindDeviceItemRecursive(slControlDeviceListItem item)
        {
            // Direct children are checked first, and only then each child group's subtree in
            // order.
            DeviceTreeViewNode n = FindDeviceItem(item);
            if (n != null) return n;

            foreach (DeviceListTreeViewNode node in this.Nodes)
            {
                if (node is GroupTreeViewNode)
                {
                    if ((n = ((GroupTreeViewNode)node).FindDeviceItemRecursive(item))
                        != null) return n;
                }
            }
            return null;
        }

        public int FindDeviceNodesRecursive(slControlDevice device, System.Collections.Generic.IList<DeviceTreeViewNode> list)
        {
            // Collects every device node in the subtree whose underlying device is the given one,
            // so a device listed in several groups is found in each. Nodes already in the list are
            // kept. The return value counts only the nodes added by this call. For example, with
            // the device in this group and in one subgroup, the list gains two nodes and 2 is
            // returned.
            int result = 0;

            foreach (DeviceListTreeViewNode node in this.Nodes)
            {
                if (node is DeviceTreeViewNode)
                {
                    if (((DeviceTreeViewNode)node).Device.Device == device)
                    {
                        list.Add((DeviceTreeViewNode)node);
                        ++result;
                    }
                }
                else if (node is GroupTreeViewNode)
                {
                    result += ((GroupTreeViewNode)node).FindDeviceNodesRecursive(device, list);
                }
            }

            return result;
        }

        internal void ClearNodes()
        {
            // Locking on the node serializes concurrent ClearNodes calls on the same group.
            lock (this)
            {
                if (Nodes.Count == 0)
                {
                    return;
                }
                else
                {
                    // Children are copied out before Clear so they can be disposed after they have
                    // left the tree. Disposing a child group clears its own children the same way.
                    TreeNode[] nodes = new TreeNode[Nodes.Count];
                    Nodes.CopyTo(nodes, 0);
                    Nodes.Clear();

                    // The owner's selection is reset once the children are detached.
                    Owner.SelectedNode = null;

                    foreach (var item in nodes)
                    {
                        if (item is DeviceListTreeViewNode)
                        {
                            ((DeviceListTreeViewNode)item).Dispose();
                        }
                    }
                }
            }
        }

        #endregion

        private void UpdateProperty(string propertyName)
        {
            // Only the name is handled. This is reached only from the model's event, so the model
            // is set.
            if (propertyName == "Name")
            {
                Text = "1234567_" + iLightGroupTreeNode.Name;
                Tag = iLightGroupTreeNode.Name;
                if (Owner != null)
                {
                    TreeNode selected = Owner.SelectedNode;
                    Owner.Sort();
                    Owner.SelectedNode = selected;
                }
            }
        }

        public override bool Remove()
        {
            // A model-backed group is removed through the model and the model's result is
            // returned; the parent's ItemRemoved handler then removes and disposes this node.
            // Otherwise the cast calls TreeNode.Remove, which the abstract bool Remove hides,
            // instead of recursing into this method.
            if (iLightGroupTreeNode != null)
            {
                return iLightGroupTreeNode.Remove();
            }
            else
            {
                ((TreeNode)this).Remove();
                return true;
            }
        }

        public GroupTreeViewNode AddNewGroup(string name)
        {
            GroupTreeViewNode newGroup = null;
            // On the model path, the ItemAdded handler must already have created the node while
            // AddSubGroup ran. The node is then looked up among direct children, and the result is
            // null if it is not found. Without a model, a custom group node is added directly.
            if (iLightGroupTreeNode != null)
            {
                slControlGroupTreeNode newNode = iLightGroupTreeNode.AddSubGroup(name);
                newGroup = this.FindGroupItem(newNode);
            }
            else
            {
                newGroup = new GroupTreeViewNode(Owner, name, GroupTreeViewNode.GroupType.CustomGroup);
                this.Nodes.Add(newGroup);
            }

            return newGroup;
        }

        public void AddNewDevice(slControlDeviceListItem device, bool selectNewNode)
        {
            // With a model, the device node comes from Devices_ItemAdded rather than being added
            // here.
            if (iLightGroupTreeNode != null)
            {
                iLightGroupTreeNode.AddDevice(device);
            }
            else
            {
                Nodes.Add(new DeviceTreeViewNode(Owner, device));
            }

            if (selectNewNode)
            {
                // The group is expanded, and the first direct child holding this list item is
                // selected; the selection becomes null if none is found.
                this.Expand();
                Owner.SelectedNode = this.FindDeviceItem(device);
            }
        }

        public void AddNewDevice(slControlDeviceListItem device)
        {
            this.AddNewDevice(device, false);
        }

        /// <summary>
        /// Usually called internally, but can be used to re-populate the node.
        /// </summary>
        public void Refresh()
        {
            // Rebuilds the children from the model. Existing children are cleared and disposed,
            // then every subgroup and device is added through the same handlers the model events
            // use. Requires a model.
            this.ClearNodes();

            // The model's SyncRoot is held while its subgroup and device collections are
            // enumerated.
            lock (this.iLightGroupTreeNode.SyncRoot)
            {
                foreach (slControlGroupTreeNode node in this.iLightGroupTreeNode.Nodes)
                {
                    iLightGroupTreeNode_ItemAdded(null, node);
                }
                foreach (slControlDeviceListItem device in this.iLightGroupTreeNode.Devices)
                {
                    Devices_ItemAdded(null, device);
                }
            }
        }

        public GroupTreeViewNode AddGroup(slControlGroupTreeNode group, bool selectNewNode)
        {
            GroupTreeViewNode newGroup = null;
            // Only a model-backed group can take an existing model group; any other group returns
            // null. The new tree node is created by the ItemAdded handler and found among direct
            // children. When asked, it is selected after this group is expanded.
            if (iLightGroupTreeNode != null)
            {
                iLightGroupTreeNode.Nodes.Add(group);
                newGroup = this.FindGroupItem(group);
            }
            else
            {
                return null;
            }

            if (selectNewNode && newGroup != null)
            {
                this.Expand();
                Owner.SelectedNode = newGroup;
            }

            return newGroup;
        }
    }
}
