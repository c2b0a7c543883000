/*
 * A wizard with one page that takes the new system password twice. On Finish it sends the password
 * to every online device except USB sticks while a progress window shows, then calls
 * SystemPasswordHelper.SetSystemPassword with full user interaction. Finish is enabled only while
 * the two entries match and form a nonzero 16-bit number. ChangeOnlineDevices is internal and
 * static and takes the per-device change as a delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using evraZo.WinForms.Progress;
using BridaLio;
using Wizard.UI;

namespace SLedConfigurator.WirelessPasswordMigration
{
	/// <summary>
	/// Moves the system to a new system password: every online device gets the new password,
	/// then the USB stick and the settings. Devices that fail keep the old one and are listed.
	/// </summary>
	public class MigrateWirelessPasswordWizard : WizardSheet
	{
		private TextBox txtPassword;
		private TextBox txtRepeat;

		public MigrateWirelessPasswordWizard()
		{
			this.Text = "Migrate system password";
			var page = new InternalWizardPage { Name = "pagePassword", Size = new Size(460, 200) };
			page.Banner.Title = "New system password";
			page.Banner.Subtitle = "All devices online and then the USB stick are set to the new system password (a number from 1 to 65535).";
			this.txtPassword = new TextBox { Location = new Point(180, 90), Size = new Size(150, 20), UseSystemPasswordChar = true };
			this.txtRepeat = new TextBox { Location = new Point(180, 118), Size = new Size(150, 20), UseSystemPasswordChar = true };
			page.Controls.Add(new Label { Text = "New system password:", Location = new Point(20, 93), AutoSize = true });
			page.Controls.Add(new Label { Text = "Repeat password:", Location = new Point(20, 121), AutoSize = true });
			page.Controls.Add(this.txtPassword);
			page.Controls.Add(this.txtRepeat);
			// Checking when the page becomes active keeps Finish disabled while both boxes are
			// still empty.
			page.SetActive += (s, e) => this.UpdateButtons();
			page.WizardFinish += this.Page_WizardFinish;
			this.txtPassword.TextChanged += (s, e) => this.UpdateButtons();
			this.txtRepeat.TextChanged += (s, e) => this.UpdateButtons();
			this.Pages.Add(page);
		}

		private void UpdateButtons()
		{
			UInt16 password;
			// The same check as ChangePasswordDialog.IsValid: equal texts that parse as a nonzero
			// UInt16.
			bool valid = this.txtPassword.Text == this.txtRepeat.Text && UInt16.TryParse(this.txtPassword.Text, out password) && password != 0;
			this.SetWizardButtons(valid ? WizardButtons.Finish : WizardButtons.None);
		}

		/// <summary>
		/// Applies the change to every online device but the USB stick, while a progress window
		/// shows; gives the names of the devices it failed on.
		/// </summary>
		internal static List<string> ChangeOnlineDevices(IWin32Window owner, string title, Func<slControlDevice, bool> change)
		{
			var failed = new List<string>();
			ProgressDialog.ExecuteTaskAndShow(owner, title, ProgressDialog.IconTypes.Device, () =>
			{
				foreach (slControlDeviceListItem item in SLedApplicationController.Instance.KnownDevices)
				{
					// Offline devices are skipped and are not reported as failed.
					if (!item.Device.IsOnline || item.Device.HWDeviceClass == HWDeviceClasses.USB_Stick)
						continue;
					try
					{
						// A false result and an exception both count as a failure, and the loop
						// goes on with the next device.
						if (!change(item.Device))
							failed.Add(item.Device.Name);
					}
					catch (Exception)
					{
						failed.Add(item.Device.Name);
					}
				}
			});
			return failed;
		}

		private void Page_WizardFinish(object sender, CancelEventArgs e)
		{
			// Parse cannot fail here, because Finish is enabled only after UpdateButtons has
			// accepted this text.
			UInt16 password = UInt16.Parse(this.txtPassword.Text);
			// Devices are changed before SetSystemPassword, and a device that was already changed
			// is not reset if that later step fails.
			var failed = ChangeOnlineDevices(this, this.Text, device => device.SetWirelessPassword(password));
			if (!SystemPasswordHelper.SetSystemPassword(this, password, true, SystemPasswordDialogArguments.FullUserInteraction))
			{
				// Cancelling the finish keeps the wizard open when SetSystemPassword reports
				// failure.
				e.Cancel = true;
			}
			// The names of the failed devices are shown whether or not SetSystemPassword
			// succeeded.
			if (failed.Count > 0)
			{
				MessageBox.Show(this, "These devices keep the old system password:" + Environment.NewLine + string.Join(Environment.NewLine, failed), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
