using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using evraZo.WinForms.Progress;
using BridaLio;
using BridaLio.DeviceList;
using Wizard.UI;

namespace SLedConfigurator.NeighborDevices
{
	/// <summary>
	/// Makes the devices of a group neighbours of each other: each device gets the other devices
	/// of the group, nearest first where both have a position, up to the number it can hold.
	/// </summary>
	public class AutoNeighborDevicesWizard : WizardSheet
	{
		private readonly slControlGroupTreeNode group;

		public AutoNeighborDevicesWizard(slControlGroupTreeNode group)
		{
			this.group = group;
			this.Text = GlobalStrings.PropertyName_NeighborDevices;
			var page = new InternalWizardPage { Name = "pageNeighbors", Size = new Size(460, 160) };
			page.Banner.Title = GlobalStrings.PropertyName_NeighborDevices;
			page.Banner.Subtitle = "Each device of the group gets the other devices of the group as neighbours, nearest first.";
			page.SetActive += (s, e) => this.SetWizardButtons(WizardButtons.Finish);
			page.WizardFinish += this.Page_WizardFinish;
			this.Pages.Add(page);
		}

		/// <summary>
		/// Distance in metres on a flat approximation of the earth; unknown positions count as
		/// infinitely far.
		/// </summary>
		private static double Distance(slControlDevice a, slControlDevice b)
		{
			if (!a.GPS.HasPosition || !b.GPS.HasPosition)
				return double.MaxValue;
			double dLat = (a.GPS.Lattitude - b.GPS.Lattitude) * Math.PI / 180;
			double dLng = (a.GPS.Longitude - b.GPS.Longitude) * Math.PI / 180 * Math.Cos(a.GPS.Lattitude * Math.PI / 180);
			return 6371000 * Math.Sqrt(dLat * dLat + dLng * dLng);
		}

		internal static uint[] NeighborsOf(slControlDevice device, IEnumerable<slControlDevice> groupDevices)
		{
			var others = groupDevices.Where(d => d != device).OrderBy(d => Distance(device, d));
			int max = device.Capabilities.MaxNeighborDeviceCount;
			return (max > 0 ? others.Take(max) : others).Select(d => d.Address).ToArray();
		}

		private void Page_WizardFinish(object sender, CancelEventArgs e)
		{
			var devices = this.group.TotalDevices;
			var failed = new List<string>();
			ProgressDialog.ExecuteTaskAndShow(this, this.Text, ProgressDialog.IconTypes.Device, () =>
			{
				foreach (var device in devices)
				{
					try
					{
						device.NeighborDevices = NeighborsOf(device, devices);
					}
					catch (Exception)
					{
						failed.Add(device.Name);
					}
				}
			});
			if (failed.Count > 0)
			{
				System.Windows.Forms.MessageBox.Show(this, GlobalStrings.MsgBox_Caption_CommunicationError + ":" + Environment.NewLine + string.Join(Environment.NewLine, failed), this.Text,
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
	}
}
