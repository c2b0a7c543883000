/*
 * Wraps whatever is being dragged in the device list (a tree node, a device list item or a device)
 * so it can pass through drag-and-drop serialization. Only a Guid is written out. On
 * deserialization that Guid is compared with the static CurrentDragItem, and the live references
 * are copied from it, so CurrentDragItem must be set before the data is read back. The properties
 * then work out the device and list item from whichever of the three fields was supplied.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using BridaLio;

namespace SLedConfigurator.DeviceListControl
{
    [Serializable]
    class DeviceListDragItem : ISerializable
    {

        #region static

        /// <summary>
        /// The deserialization constructor compares against this item; an item read back while this
        /// is null or holds a different id comes back empty.
        /// </summary>
        public static DeviceListDragItem CurrentDragItem = null;

        #endregion

        #region privates

        /// <summary>
        /// The only value that survives serialization; each instance gets a new Guid unless
        /// CopyFrom overwrites it.
        /// </summary>
        Guid id = Guid.NewGuid();
        DeviceListTreeViewNode treeNode = null;
        slControlDeviceListItem deviceListItem = null;
        slControlDevice device = null;

        #endregion 

        #region properties
        public DeviceListTreeViewNode TreeNode
        {
            get
            {
                return treeNode;
            }
        }

        public DeviceTreeViewNode DeviceTreeNode
        {
            get
            {
                return treeNode as DeviceTreeViewNode;
            }
        }

        public slControlDeviceListItem DeviceListItem
        {
            get
            {
                if( deviceListItem != null)
                {
                    return deviceListItem;
                }
                else if( treeNode != null && treeNode is DeviceTreeViewNode)
                {
                    return (treeNode as DeviceTreeViewNode).Device;
                }
                return null;
            }
        }

        /// <summary>
        /// Resolves in order: the explicit device, then the list item's Device, then the device
        /// tree node's Device.Device; for a group node every branch fails and null is returned.
        /// </summary>
        public slControlDevice Device
        {
            get
            {
                if( device != null)
                {
                    return device;
                }
                else if( deviceListItem != null)
                {
                    return deviceListItem.Device;
                }
                else if (treeNode != null && treeNode is DeviceTreeViewNode)
                {
                    return (treeNode as DeviceTreeViewNode).Device.Device;
                }
                               
                return null;
            }
        }

        public GroupTreeViewNode GroupNode
        {
            get
            {
                return treeNode as GroupTreeViewNode;
            }
        }

        public bool IsGroup
        {
            get
            {
                return treeNode is GroupTreeViewNode;
            }
        }

        public bool IsDevice
        {
            get
            {
                // True for the list item or device constructors and for a DeviceTreeViewNode, but
                // false for a group node or other tree node.
                return (this.Device != null);
            }
        }

        public bool IsEmpty
        {
            get
            {
                return treeNode == null && deviceListItem == null && device == null;
            }
        }

        #endregion



        #region ISerializable members

        public DeviceListDragItem(DeviceListTreeViewNode treeNode)
        {
            this.treeNode = treeNode;
        }

        public DeviceListDragItem(slControlDeviceListItem deviceListItem)
        {
            this.deviceListItem = deviceListItem;
        }

        public DeviceListDragItem(slControlDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// Writes only the id, so the referenced nodes and devices are never serialized themselves.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ID", id);
        }

        private void CopyFrom(DeviceListDragItem item)
        {
            this.id = item.id;
            this.treeNode = item.treeNode;
            this.deviceListItem = item.deviceListItem;
            this.device = item.device;
        }

        /// <summary>
        /// Field initializers run before this body, so without a matching id the item keeps a new
        /// Guid and null references, and IsEmpty reports true.
        /// </summary>
        public DeviceListDragItem(SerializationInfo info, StreamingContext context)
        {
            object idValue = info.GetValue("ID", typeof(Guid));
            if( idValue != null && CurrentDragItem != null && idValue.Equals(CurrentDragItem.id))
            {
                CopyFrom(CurrentDragItem);
            }
        }

        #endregion


    }
}
