/*
 * Supplies the comparison a TreeView uses to order the device list tree. Each pair goes down a
 * fixed ladder of rules, and the first rule that tells the two nodes apart decides the order. The
 * rungs are: USB stick devices, the in-range group, the online-devices group, devices ahead of
 * groups, and text without a trailing ">" ahead of text with one. Last comes either signal
 * strength or a case-insensitive text comparison.
 */
using System.Collections;

namespace SLedConfigurator.DeviceListControl
{
    class DeviceListTreeNodeSorter : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            // A pair in which either object is not a device list node counts as equal and gets 0.
            if (x is DeviceListTreeViewNode && y is DeviceListTreeViewNode)
            {
                if ((x is DeviceTreeViewNode) && ((DeviceTreeViewNode)x).Device.Device.HWDeviceClass == BridaLio.HWDeviceClasses.USB_Stick)
                {
                    return -1;
                }
                if ((y is DeviceTreeViewNode) && ((DeviceTreeViewNode)y).Device.Device.HWDeviceClass == BridaLio.HWDeviceClasses.USB_Stick)
                {
                    return 1;
                }

                if ((x is GroupTreeViewNode) && ((GroupTreeViewNode)x).Type == GroupTreeViewNode.GroupType.InRange)
                {
                    return -1;
                }
                if ((y is GroupTreeViewNode) && ((GroupTreeViewNode)y).Type == GroupTreeViewNode.GroupType.InRange)
                {
                    return 1;
                }
                if ((x is GroupTreeViewNode) && ((GroupTreeViewNode)x).Type == GroupTreeViewNode.GroupType.OnlineDevices)
                {
                    return -1;
                }
                if ((y is GroupTreeViewNode) && ((GroupTreeViewNode)y).Type == GroupTreeViewNode.GroupType.OnlineDevices)
                {
                    return 1;
                }
                if ((x is DeviceTreeViewNode) && (y is GroupTreeViewNode))
                {
                    return -1;
                }
                if ((x is GroupTreeViewNode) && (y is DeviceTreeViewNode))
                {
                    return 1;
                }
                // Within the same kind of node, nodes whose Text ends with ">" go below those
                // whose Text does not.
                if (!((System.Windows.Forms.TreeNode)x).Text.EndsWith(">") && ((System.Windows.Forms.TreeNode)y).Text.EndsWith(">"))
                {
                    return -1;
                }
                if (((System.Windows.Forms.TreeNode)x).Text.EndsWith(">") && !((System.Windows.Forms.TreeNode)y).Text.EndsWith(">"))
                {
                    return 1;
                }

                // When the RSSI setting is on, two devices are ordered by signal. A reading of 0
                // goes after any non-zero reading, and otherwise the higher value comes first. For
                // example, x at -40 and y at -70 gives -1, so x is listed above y. Equal readings
                // fall through to the text.
                if (Properties.Settings.Default.SortRSSIRatherThanName && (x is DeviceTreeViewNode) && (y is DeviceTreeViewNode))
                {
                    if (((DeviceTreeViewNode)x).Device.RSSI == 0 && ((DeviceTreeViewNode)y).Device.RSSI != 0)
                    {
                        return 1;
                    }
                    if (((DeviceTreeViewNode)x).Device.RSSI != 0 && ((DeviceTreeViewNode)y).Device.RSSI == 0)
                    {
                        return -1;
                    }
                    if (((DeviceTreeViewNode)x).Device.RSSI < ((DeviceTreeViewNode)y).Device.RSSI)
                    {
                        return 1;
                    }
                    if (((DeviceTreeViewNode)x).Device.RSSI > ((DeviceTreeViewNode)y).Device.RSSI)
                    {
                        return -1;
                    }

                    return string.Compare(((System.Windows.Forms.TreeNode)x).Text, ((System.Windows.Forms.TreeNode)y).Text, System.StringComparison.CurrentCultureIgnoreCase);
                }
                else
                {
                    // Device and group nodes both start Text with the same fixed string followed
                    // by the name, so between them this orders by name, ignoring case under the
                    // current culture.
                    return string.Compare(((System.Windows.Forms.TreeNode)x).Text, ((System.Windows.Forms.TreeNode)y).Text, System.StringComparison.CurrentCultureIgnoreCase);
                }
            }

            return 0;
        }

        #endregion
    }
}
