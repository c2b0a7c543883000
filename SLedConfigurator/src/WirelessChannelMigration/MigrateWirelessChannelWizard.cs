using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using SLedConfigurator.WirelessPasswordMigration;
using Wizard.UI;

namespace SLedConfigurator.WirelessChannelMigration
{
	/// <summary>
	/// Moves the system to another wireless channel: every online device is switched, then the
	/// USB stick and the settings (a fixed channel, no automatic detection). When an online device
	/// lacks the channel, it is named and nothing is switched. When a device fails, it is listed,
	/// and the USB stick and the settings stay on the old channel.
	/// </summary>
	public class MigrateWirelessChannelWizard : WizardSheet
	{
		private ComboBox cboChannel;

		public MigrateWirelessChannelWizard()
		{
			this.Text = "Migrate wireless channel";
			var page = new InternalWizardPage { Name = "pageChannel", Size = new Size(460, 180) };
			page.Banner.Title = "New wireless channel";
			page.Banner.Subtitle = "All devices online and then the USB stick are switched to the chosen channel.";
			this.cboChannel = new ComboBox { Location = new Point(180, 90), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
			var controller = SLedApplicationController.Instance;
			int channels = controller.IOController.IsConnected ? controller.USBDongle.Capabilities.SupportedWirelessChannels : Enum.GetValues(typeof(WirelessChannels)).Length;
			for (int i = 0; i < channels; i++)
			{
				this.cboChannel.Items.Add($@"{i}: {((WirelessChannels)((byte)i)).GetFrequencyStringGHz()}");
			}
			page.Controls.Add(new Label { Text = GlobalStrings.PropertyName_Channel + ":", Location = new Point(20, 93), AutoSize = true });
			page.Controls.Add(this.cboChannel);
			page.SetActive += (s, e) => this.SetWizardButtons(this.cboChannel.SelectedIndex >= 0 ? WizardButtons.Finish : WizardButtons.None);
			this.cboChannel.SelectedIndexChanged += (s, e) => this.SetWizardButtons(WizardButtons.Finish);
			page.WizardFinish += this.Page_WizardFinish;
			this.Pages.Add(page);
		}

		private void Page_WizardFinish(object sender, CancelEventArgs e)
		{
			var channel = (WirelessChannels)(byte)this.cboChannel.SelectedIndex;
			var lacking = SLedApplicationController.Instance.KnownDevices.Where(d => d.IsOnline && d.HWDeviceClass != HWDeviceClasses.USB_Stick && (byte)channel >= d.Capabilities.SupportedWirelessChannels).Select(d => d.Name).ToList();
			if (lacking.Count > 0)
			{
				MessageBox.Show(this, "These devices lack the chosen channel, so no device is switched:" + Environment.NewLine + string.Join(Environment.NewLine, lacking), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			var failed = MigrateWirelessPasswordWizard.ChangeOnlineDevices(this, this.Text, device => device.SetWirelessChannel(channel));
			if (failed.Count > 0)
			{
				MessageBox.Show(this, "These devices stay on the old channel, and so do the USB stick and the settings:" + Environment.NewLine + string.Join(Environment.NewLine, failed), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Properties.Settings.Default.AutoWirelessChannel = false;
			Properties.Settings.Default.WirelessChannel = (byte)channel;
			Properties.Settings.Default.Save();
			SLedApplicationController.Instance.WirelessChannel = channel;
		}
	}
}
