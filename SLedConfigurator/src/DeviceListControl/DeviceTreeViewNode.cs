/*
 * Tree node showing one device, drawn as a bold name over a gray line describing its state. It
 * listens for property changes on both the device list item and the device beneath it, and moves
 * them onto the UI thread. Each change is turned into cached display state (name, icon, type name,
 * operation mode, loading and online flags), which Draw reads. Removal goes through the parent
 * group's model when there is one, so that group's event handlers update the tree. Dispose
 * detaches both event handlers and drops the device reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SLedConfigurator.Brandings;
using BridaLio;
using BridaLio.Utils;
using Resources = SLedConfigurator.Properties.Resources;

namespace SLedConfigurator.DeviceListControl
{
    public class DeviceTreeViewNode : DeviceListTreeViewNode
    {
        public DeviceTreeViewNode(TreeView owner, slControlDeviceListItem device)
            : base(owner)
        {
            Device = device;
            Tag = Device.Device.Name;
            // Both sources share one handler, because UpdateProperty only looks at the property
            // name.
            Device.PropertyChanged += new PropertyChangedEventHandler(Device_PropertyChanged);
            Device.Device.PropertyChanged += new PropertyChangedEventHandler(Device_PropertyChanged);
            // These four calls fill the cached fields before the first paint. "HWDeviceType" also
            // sets the online flag and the icon.
            UpdateProperty("Name");
            UpdateProperty("HWDeviceType");
            UpdateProperty("LedOperationMode");
            UpdateProperty("AllAutoLoadPropertiesLoaded");
        }

        ~DeviceTreeViewNode()
        {
            Dispose();
        }

        public override void Dispose()
        {
            base.Dispose();
            // The flag makes a second call, such as the one from the finalizer, skip the
            // unsubscribing and the reset of Device.
            if (!disposed)
            {
                Device.PropertyChanged -= new PropertyChangedEventHandler(Device_PropertyChanged);
                Device.Device.PropertyChanged -= new PropertyChangedEventHandler(Device_PropertyChanged);
                Device = null;
                disposed = true;
            }
        }

        public slControlDeviceListItem Device { get; private set; }

        private bool disposed;
        private string deviceTypeName;
        private string operationModeString;
        /// <summary>
        /// Starts false and is only ever set to true, in the USB stick and other-class branches, so
        /// lamp devices show their operation mode instead.
        /// </summary>
        private bool useDeviceTypeDescription;
        private bool dataLoading;
        private bool isOnline;


        public override void Draw(DrawTreeNodeEventArgs e)
        {
            bool focused = (e.State & TreeNodeStates.Focused) > 0;

            Font baseFont = e.Node.NodeFont != null ? e.Node.NodeFont : TreeView.Font;
            Font nameFont = new Font(baseFont, FontStyle.Bold);

            // Being offline outranks loading, and loading outranks the type name or the operation
            // mode.
            string description; 
            if (isOnline)
            {
                if (dataLoading)
                {
                    description = Resources.Tree_DeviceDescription_LoadingData;
                }
                else
                {
                    if (useDeviceTypeDescription)
                    {
                        description = deviceTypeName;
                    }
                    else
                    {
                        description = operationModeString;
                    }
                }
            }
            else
            {
                description = Resources.Tree_DeviceDescription_Offline;
            }

            // Tag holds the display name without the Text prefix, so the drawn name shows no
            // prefix. The bold font is a copy made for this paint and is disposed right after
            // drawing.
            DrawDoubleLineText(e.Graphics, e.Bounds, Tag.ToString(), description, GetTextColor(focused), Color.DarkGray, nameFont, baseFont, 4);
            nameFont.Dispose();

            // The node is drawn entirely by hand, so default rendering is switched off.
            e.DrawDefault = false;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new DeviceTreeViewNode(TreeView, Device);
        }

        #endregion

        /// <summary>
        /// Before the owner has a window handle, the update runs directly on the calling thread.
        /// After that, calls from other threads are posted with BeginInvoke, so the node changes on
        /// the UI thread and the handler returns without waiting.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Owner == null || !Owner.IsHandleCreated)
            {
                UpdateProperty(e.PropertyName);
            }
            else if (Owner.InvokeRequired)
            {
                Owner.BeginInvoke(new Action(() => UpdateProperty(e.PropertyName)));
            }
            else
            {
                UpdateProperty(e.PropertyName);
            }
        }

        private void UpdateProperty(string propertyName)
        {
            // After Dispose, Device is null, so late or queued updates are ignored.
            if (Device == null)
            {
                return;
            }

            bool refresh = true;

            switch (propertyName)
            {
                // Tag and Text both fall back to the unnamed-device resource text when the device
                // name is empty. The tree is re-sorted because Text is the sort key, and the
                // selection captured beforehand is restored afterwards.
                case "Name":
                    Tag = (string.IsNullOrEmpty(Device.Device.Name)) ? Resources.DeviceName_Unnamed : Device.Device.Name;
                    Text = "1234567_" + (string.IsNullOrEmpty(Device.Device.Name) ? Resources.DeviceName_Unnamed : Device.Device.Name);
                    if (TreeView != null)
                    {
                        TreeNode selected = TreeView.SelectedNode;
                        TreeView.Sort();
                        TreeView.SelectedNode = selected;
                    }
                    break;
                case "HWDeviceType":
                case "IsOnline":
                case "HasWirelessPasswordSet":
                    // These three property names share one branch because each can change the
                    // icon. Only "HWDeviceType" recomputes the type name, and it prefers the
                    // branding's USB stick name when that name is set.
                    if (propertyName == "HWDeviceType")
                    {
                        if (Device.Device.HWDeviceClass == HWDeviceClasses.USB_Stick && !string.IsNullOrEmpty(Branding.USBStickName))
                        {
                            deviceTypeName = Branding.USBStickName;
                        }
                        else
                        {
                            deviceTypeName = Device.Device.HWDeviceType.GetValueText();
                        }
                    }
                    isOnline = Device.Device.IsOnline;
                    switch (Device.Device.HWDeviceClass)
                    {
                        case HWDeviceClasses.LightPoint:
                        case HWDeviceClasses.LightPointGen2:
                            if (Device.Device.IsOnline)
                            {
                                // Any value of HasWirelessPasswordSet other than true gives the
                                // plain online lamp image.
                                ImageKey = Device.Device.HasWirelessPasswordSet == true ? "LampSecuredOnline" : "LampOnline";
                            }
                            else
                            {
                                ImageKey = "LampOffline";
                            }
                            break;

                        case HWDeviceClasses.USB_Stick:
                            useDeviceTypeDescription = true;
                            ImageKey = Device.Device.IsOnline ? "USBOnline" : "USBOffline";
                            break;

                        default:
                            useDeviceTypeDescription = true;
                            ImageKey = Device.Device.IsOnline ? "UnknownOnline" : "UnknownOffline";
                            break;
                    }
                    // The selected image follows the normal one, so selecting the node does not
                    // change its icon.
                    SelectedImageKey = ImageKey;
                    break;
                case "LedOperationMode":
                    if (Device.Device.LedOperationMode != null)
                    {
                        operationModeString = Resources.OperationMode_Prefix + Device.Device.LedOperationMode.ToString();
                    }
                    else
                    {
                        operationModeString = Resources.OperationMode_Unknown;
                    }
                    break;
                case "AllAutoLoadPropertiesLoaded":
                    // Draw shows the loading text while this flag is set and the device is online.
                    dataLoading = Device.Device.IsLoadingAutoLoadProperties;
                    break;
                // Property names not listed here leave refresh false, so the tree is not
                // repainted.
                default:
                    refresh = false;
                    break;
            }

            if (TreeView != null && refresh)
            {
                TreeView.Invalidate();
            }
        }

        public override bool Remove()
        {
            // When the parent group has a model, the device is removed from the model's device
            // list and that list's result is returned. The group's ItemRemoved handler then
            // removes and disposes this node. Otherwise the node is detached directly, posted to
            // the UI thread when needed, and true is returned even if the detach is still pending.
            // The method returns false when there is no parent or the parent does not hold this
            // node.
            if (Parent != null)
            {
                GroupTreeViewNode parentGroup = Parent as GroupTreeViewNode;
                if (parentGroup.iLightGroupTreeNode != null)
                {
                    return parentGroup.iLightGroupTreeNode.Devices.Remove(Device);
                }
                else if (Parent.Nodes.Contains(this))
                {
                    if (TreeView != null && TreeView.InvokeRequired)
                    {
                        TreeView.BeginInvoke(new Action(() => Parent.Nodes.Remove(this)));
                    }
                    else
                    {
                        Parent.Nodes.Remove(this);
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
