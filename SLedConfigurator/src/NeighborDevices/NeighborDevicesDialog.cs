using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.Utils;
using evraZo.WinForms;

namespace SLedConfigurator.NeighborDevices
{
    /// <summary>
    /// The neighbour devices of a light: the known lights, checked when the light has them as
    /// neighbours (addresses it has that are not known stay in the list too). OK writes the checked
    /// ones to the light.
    /// </summary>
    public class NeighborDevicesDialog : ConfigTableDialog
    {
        private readonly slControlDevice device;
        private readonly CheckedListBox lstNeighbors;
        private readonly List<uint> addresses;

        public NeighborDevicesDialog(slControlDevice device)
        {
            this.device = device;
            Text = device?.Name;

            uint[] neighbors = device?.NeighborDevices ?? new uint[0];
            var known = ((IEnumerable<slControlDevice>)Singleton<SLedApplicationController>.Instance.KnownDevices)
                .Where(d => d != device && d.HWDeviceClass != HWDeviceClasses.USB_Stick && d.HWDeviceClass != HWDeviceClasses.AccessPoint)
                .ToDictionary(d => d.Address);
            addresses = known.Keys.Union(neighbors).OrderBy(a => a).ToList();

            lstNeighbors = AddRow("Neighbour devices", new CheckedListBox { CheckOnClick = true, Width = 300, Height = 240, IntegralHeight = false });
            foreach (uint address in addresses)
            {
                string name = known.TryGetValue(address, out var neighbor) && !string.IsNullOrEmpty(neighbor.Name) ? $"{neighbor.Name} ({address:X8})" : $"{address:X8}";
                lstNeighbors.Items.Add(name, neighbors.Contains(address));
            }
        }

        protected override bool Apply()
        {
            device.NeighborDevices = lstNeighbors.CheckedIndices.Cast<int>().Select(i => addresses[i]).ToArray();
            return true;
        }
    }
}
