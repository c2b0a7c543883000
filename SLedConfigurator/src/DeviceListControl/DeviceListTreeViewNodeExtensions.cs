/*
 * Extension helpers that test a device list node's kind or extract its device. IsDevice and
 * IsGroup return false for null, and IsGroupType builds on IsGroup, so all three can be called on
 * a null node.
 */
namespace SLedConfigurator.DeviceListControl
{
    public static class DeviceListTreeViewNodeExtensions
    {
        public static bool IsDevice(this DeviceListTreeViewNode node)
        {
            return node != null && node is DeviceTreeViewNode;
        }

        public static bool IsGroup(this DeviceListTreeViewNode node)
        {
            return node != null && node is GroupTreeViewNode;
        }

        /// <summary>
        /// Returns null both for group nodes and for a null node.
        /// </summary>
        public static BridaLio.slControlDeviceListItem DeviceListItem(this DeviceListTreeViewNode node)
        {
            if (node is DeviceTreeViewNode)
            {
                return (node as DeviceTreeViewNode).Device;
            }
            return null;
        }

        public static bool IsGroupType(this DeviceListTreeViewNode node, GroupTreeViewNode.GroupType type)
        {
            return node.IsGroup() && (node as GroupTreeViewNode).Type == type;
        }
    }
}
