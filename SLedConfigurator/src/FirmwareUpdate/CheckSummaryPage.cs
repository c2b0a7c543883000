/*
 * Summarises the firmware about to be applied and gathers upload options into the shared
 * FirmwareUpdateContext as one wizard page. When the page becomes active,
 * CheckSummaryPage_SetActive chooses the wizard buttons and calls SetLabels, which fills the
 * version, checksum, date and release-note fields and hides groups of table rows according to the
 * context's update mode. Most checkbox and combo handlers write the user's choice straight into
 * the context, and the remote-device handlers rebuild the device and mode lists. On Next, the
 * final remote upload mode is stored, and navigation is cancelled if a downgrade warning is
 * declined.
 */
using evneRo;
using SLedConfigurator.Brandings;
using BridaLio;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using SLedConfigurator.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Wizard.UI;

namespace SLedConfigurator.FirmwareUpdate
{
	public partial class CheckSummaryPage : InternalWizardPage
	{
		/// <summary>
		/// Read for the devices and firmware, and written back with every option the user picks on
		/// this page.
		/// </summary>
		private FirmwareUpdateContext context;
		/// <summary>
		/// Groups of controls on rows of table, switched on and off together through Visible by
		/// SetLabels and the remote-device handlers.
		/// </summary>
		private TableLayoutGroup grpHardwareVersion;
		private TableLayoutGroup grpCurrentVersion;
		private TableLayoutGroup grpReleaseDate;
		private TableLayoutGroup grpChecksum;
		private TableLayoutGroup grpReleaseNotes;
		private TableLayoutGroup grpUploadToRemote;
		private TableLayoutGroup grpRemoteDevice;
		private TableLayoutGroup grpUploadMode;
		/// <summary>
		/// Groups hidden per mode by SetLabels: hiddenUpdateGroups for Normal, hiddenUploadGroups
		/// for StoredUpload, hiddenFlashGroups for StoredFlash.
		/// </summary>
		private TableLayoutGroup[] hiddenUpdateGroups;
		private TableLayoutGroup[] hiddenFlashGroups;
		private TableLayoutGroup[] hiddenUploadGroups;

		public CheckSummaryPage(FirmwareUpdateContext context)
		{
			this.context = context;
			InitializeComponent();

			WizardNext += new WizardPageEventHandler(CheckSummaryPage_WizardNext);

			// Set max input length for target address manually, as the designer does not allow to access this hidden field
			((TextBox)nupTargetAddress.Controls[1]).MaxLength = 8;

			// Must follow InitializeComponent, because the group initializers capture the
			// designer's controls and would otherwise hold nulls.
			InitTableGroups();
		}

		private void InitTableGroups()
		{
			grpHardwareVersion = new TableLayoutGroup()
			{
				Controls = { lblHWVersion, lblHWVersionTitle },
				Rows = { 0 },
				Parent = table,
				TableRowHeight = 20,
			};
			grpCurrentVersion = new TableLayoutGroup()
			{
				Controls = { lblCurrentFWVersion, lblCurrentFWVersionTitle },
				Rows = { 1 },
				Parent = table,
				TableRowHeight = 20,
			};
			grpReleaseDate = new TableLayoutGroup()
			{
				Controls = { lblReleaseDate, lblReleaseDateTitle },
				Rows = { 3 },
				Parent = table,
				TableRowHeight = 20,
			};
			grpChecksum = new TableLayoutGroup()
			{
				Controls = { lblChecksum, lblChecksumTitle },
				Rows = { 4 },
				Parent = table,
				TableRowHeight = 20,
			};
			grpUploadToRemote = new TableLayoutGroup()
			{
				Controls = { ckbRemoteDevice },
				Rows = { 5 },
				Parent = table,
				TableRowHeight = 20,
			};
			// The combo-box rows get 25 instead of the 20 used by the label rows.
			grpRemoteDevice = new TableLayoutGroup()
			{
				Controls = { lblSelectDevice, cbxDevice },
				Rows = { 6 },
				Parent = table,
				TableRowHeight = 25,
			};
			grpUploadMode = new TableLayoutGroup()
			{
				Controls = { lblUploadMode, cbxMode },
				Rows = { 7 },
				Parent = table,
				TableRowHeight = 25,
			};
			// Unlike the other groups, this one names no row and no parent table.
			grpReleaseNotes = new TableLayoutGroup()
			{
				Controls = { txbReleaseNotes, lblReleaseNotesTitle },
				RemainRowSize = true,
			};

			hiddenUpdateGroups = new[] { grpUploadToRemote, grpRemoteDevice, grpUploadMode };
			hiddenFlashGroups = new[] { grpChecksum, grpReleaseDate, grpReleaseNotes };
			// The upload mode hides both version rows as well as all three remote-upload rows; the
			// flash mode hides checksum, date and release notes instead.
			hiddenUploadGroups = new[] { grpHardwareVersion, grpCurrentVersion, grpUploadToRemote, grpRemoteDevice, grpUploadMode };
		}

		private void CheckSummaryPage_WizardNext(object sender, CancelEventArgs e)
		{
			// The mode chosen in cbxMode counts only while the remote checkbox is ticked;
			// otherwise None is stored.
			context.RemoteUploadMode = ckbRemoteDevice.Checked ? (FirmwareRemoteUploadMode)cbxMode.SelectedItem : FirmwareRemoteUploadMode.None;
			// Warns only when at least one device would get an older firmware, the mode is not
			// StoredUpload, and the remote mode is not plain Upload.
			if (context.Devices.Any(device => context.Firmware.IsOlderFirmware(device)) && context.Mode != FirmwareUpdateContext.UpdateMode.StoredUpload && context.RemoteUploadMode != FirmwareRemoteUploadMode.Upload)
			{
				var result = MessageBox.Show(Resources.Downgrade_Warning, Resources.Downgrade_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				// Answering No keeps the wizard on this page.
				if (result != DialogResult.Yes)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Scans all devices and keeps the lowest and highest firmware and hardware versions,
		/// skipping devices that report null. With versions 1.2, null and 1.5, min is 1.2 and max
		/// is 1.5; with no devices, or none reporting, all four stay null.
		/// </summary>
		private void GetMinMaxVersions(out Version minFWVersion, out Version maxFWVersion, out Version minHWVersion, out Version maxHWVersion)
		{
			minFWVersion = null;
			maxFWVersion = null;
			minHWVersion = null;
			maxHWVersion = null;
			foreach (slControlDevice device in context.Devices)
			{
				Version fwVersion = context.Firmware.GetCurrentFirmwareVersion(device);
				if (fwVersion != null)
				{
					if (minFWVersion == null || fwVersion < minFWVersion)
					{
						minFWVersion = fwVersion;
					}
					if (maxFWVersion == null || fwVersion > maxFWVersion)
					{
						maxFWVersion = fwVersion;
					}
				}
				Version hwVersion = context.Firmware.GetHardwareVersion(device);
				if (hwVersion != null)
				{
					if (minHWVersion == null || hwVersion < minHWVersion)
					{
						minHWVersion = hwVersion;
					}
					if (maxHWVersion == null || hwVersion > maxHWVersion)
					{
						maxHWVersion = hwVersion;
					}
				}
			}
		}

		private void SetLabels()
		{
			GetMinMaxVersions(out Version minFWVersion, out Version maxFWVersion, out Version minHWVersion, out Version maxHWVersion);

			// Current FW version
			string currentFWVersion = "";
			if (minFWVersion != null)
			{
				currentFWVersion = minFWVersion.ToFirmwareString();
			}
			// Version overloads != by value, so a range "min - max" is built only when the
			// versions differ, e.g. 1.2 and 1.5 give "1.2 - 1.5". When they are equal and there is
			// a single device, the text is replaced by the firmware's own string for that device.
			if (maxFWVersion != null && minFWVersion != maxFWVersion)
			{
				if (currentFWVersion.Length > 0)
				{
					currentFWVersion += " - ";
				}
				currentFWVersion += maxFWVersion.ToFirmwareString();
			}
			else if (context.Devices.Count == 1)
			{
				currentFWVersion = context.Firmware.GetCurrentFirmwareVersionAsString(context.Devices[0]);
			}

			// HW version
			string hwVersion = "";
			if (minHWVersion != null)
			{
				hwVersion = minHWVersion.ToString();
			}
			// Same range logic as the firmware version, but with plain ToString and no
			// single-device fallback.
			if (maxHWVersion != null && minHWVersion != maxHWVersion)
			{
				if (hwVersion.Length > 0)
				{
					hwVersion += " - ";
				}
				hwVersion += maxHWVersion.ToString();
			}

			// Set labels
			lblCurrentFWVersion.Text = currentFWVersion;
			lblHWVersion.Text = hwVersion;

			lblNewFWVersion.Text = context.Firmware.VersionAsString;
			// X4 pads to at least four hex digits, so a checksum of 175 shows as 0x00AF.
			lblChecksum.Text = "0x" + context.Firmware.CheckSum.ToString("X4");
			lblReleaseDate.Text = context.Firmware.ReleaseDate.ToShortDateString();
			txbReleaseNotes.Text = context.Firmware.ReleaseNotes;

			// The option to skip newer devices only matters, and is only shown, when more than one
			// device is updated.
			ckbOnlyUpdateOlder.Visible = context.Devices.Count > 1;
			ckbOnlyUpdateOlder.Checked = context.UpdateOlderFWVersionOnly;

			// Advanced
			bool normalMode = context.Mode == FirmwareUpdateContext.UpdateMode.Normal;
			if (Branding.AllowUncompressedFWUpload && normalMode)
			{
				// Enabled for several devices, or for one device whose capabilities support
				// compressed upload.
				ckbForceUncompressedUpload.Enabled = context.Devices.Count > 1 || context.Devices[0].Capabilities.SupportsCompressedFWUpload;
				ckbForceUncompressedUpload.Checked = context.ForceUncompressedFWUpload;
			}
			else
			{
				ckbForceUncompressedUpload.Enabled = false;
				ckbForceUncompressedUpload.Visible = false;
				ckbForceUncompressedUpload.Checked = false;
			}
			// Try-compressed and the target-address controls are always hidden here, so their rows
			// below always collapse.
			ckbTryCompressedUpload.Visible = false;
			ckbTryCompressedUpload.Checked = false;

			ckbTargetAddress.Visible = false;
			lblHex.Visible = false;
			nupTargetAddress.Visible = false;

			// Each optional row gets height 20 when its control is visible and 0 otherwise, so
			// hidden rows leave no gap.
			table.RowStyles[table.GetRow(ckbTargetAddress)].Height = ckbTargetAddress.Visible ? 20 : 0;
			table.RowStyles[table.GetRow(ckbTryCompressedUpload)].Height = ckbTryCompressedUpload.Visible ? 20 : 0;
			table.RowStyles[table.GetRow(ckbForceUncompressedUpload)].Height = ckbForceUncompressedUpload.Visible ? 20 : 0;
			table.RowStyles[table.GetRow(ckbOnlyUpdateOlder)].Height = ckbOnlyUpdateOlder.Visible ? 20 : 0;

			switch (context.Mode)
			{
				case FirmwareUpdateContext.UpdateMode.Normal:
					foreach (var group in hiddenUpdateGroups)
					{
						group.Visible = false;
					}
					break;
				case FirmwareUpdateContext.UpdateMode.StoredUpload:
					foreach (var group in hiddenUploadGroups)
					{
						group.Visible = false;
					}
					Banner.Subtitle = FirmwareUpdateResources.Summary_Upload_Subtitle;
					break;
				case FirmwareUpdateContext.UpdateMode.StoredFlash:
					foreach (var group in hiddenFlashGroups)
					{
						group.Visible = false;
					}
					// StoredFlash also hides the remote device and mode rows but leaves the
					// remote-upload checkbox row.
					grpRemoteDevice.Visible = false;
					grpUploadMode.Visible = false;
					break;
			}
		}

		/// <summary>
		/// StoredFlash offers no Back button, and an incompatible device gets no Next either, with
		/// its version rows hidden. All other modes allow Back and Next.
		/// </summary>
		private void CheckSummaryPage_SetActive(object sender, CancelEventArgs e)
		{
			WizardButtons buttons = WizardButtons.None;
			if (context.Mode == FirmwareUpdateContext.UpdateMode.StoredFlash)
			{
				// As we only support flashing of one file, there can only be one device now.
				slControlDevice device = context.Devices.First();
				if (context.Firmware.IsDeviceCompatible(device))
				{
					buttons |= WizardButtons.Next;
				}
				else
				{
					grpHardwareVersion.Visible = false;
					grpCurrentVersion.Visible = false;
				}
			}
			else
			{
				buttons |= (WizardButtons.Back | WizardButtons.Next);
			}
			SetWizardButtons(buttons);
			// Runs after the buttons are set, so every activation refreshes the labels and row
			// visibility from the context.
			SetLabels();
		}

		private void ckbOnlyUpdateOlder_CheckedChanged(object sender, EventArgs e)
		{
			context.UpdateOlderFWVersionOnly = ckbOnlyUpdateOlder.Checked;
		}

		/// <summary>
		/// Forcing uncompressed upload and trying compressed upload exclude each other: checking
		/// one unchecks and disables the other, and unchecking re-enables it. Clearing the other
		/// box fires its handler, which writes false to the context.
		/// </summary>
		private void ckbForceUncompressedUpload_CheckedChanged(object sender, EventArgs e)
		{
			context.ForceUncompressedFWUpload = ckbForceUncompressedUpload.Checked;
			ckbTryCompressedUpload.Enabled = !ckbForceUncompressedUpload.Checked;
			if (ckbForceUncompressedUpload.Checked)
			{
				ckbTryCompressedUpload.Checked = false;
			}
		}

		private void ckbTryCompressedUpload_CheckedChanged(object sender, EventArgs e)
		{
			context.TryCompressedFWUpload = ckbTryCompressedUpload.Checked;
			ckbForceUncompressedUpload.Enabled = !ckbTryCompressedUpload.Checked;
			if (ckbTryCompressedUpload.Checked)
			{
				ckbForceUncompressedUpload.Checked = false;
			}
		}

		private void nupTargetAddress_ValueChanged(object sender, EventArgs e)
		{
			if (ckbTargetAddress.Checked)
			{
				// The designer caps the value at 0xFFFFFFFF, matching the 8-digit input limit, so
				// the cast to uint fits.
				context.Firmware.InternalFlashTargetAddress = (uint?)nupTargetAddress.Value;
			}
			else
			{
				context.Firmware.InternalFlashTargetAddress = null;
			}
		}

		/// <summary>
		/// Only toggles visibility; the address itself is written or cleared by
		/// nupTargetAddress_VisibleChanged that this triggers.
		/// </summary>
		private void ckbTargetAddress_CheckedChanged(object sender, EventArgs e)
		{
			lblHex.Visible = ckbTargetAddress.Checked;
			nupTargetAddress.Visible = ckbTargetAddress.Checked;
		}

		/// <summary>
		/// Same rule as nupTargetAddress_ValueChanged, so hiding the field by unticking the
		/// checkbox clears the address.
		/// </summary>
		private void nupTargetAddress_VisibleChanged(object sender, EventArgs e)
		{
			if (ckbTargetAddress.Checked)
			{
				context.Firmware.InternalFlashTargetAddress = (uint?)nupTargetAddress.Value;
			}
			else
			{
				context.Firmware.InternalFlashTargetAddress = null;
			}
		}

		/// <summary>
		/// Unticking restores the local view: version rows follow the first device's compatibility,
		/// remote settings are reset and labels rebuilt. Ticking fills cbxDevice with candidate
		/// remote devices.
		/// </summary>
		private void CkbRemoteDevice_CheckedChanged(object sender, EventArgs e)
		{
			bool visible = ckbRemoteDevice.Checked;
			grpRemoteDevice.Visible = visible;
			grpUploadMode.Visible = visible;

			if (!visible)
			{
				// allow display Current FW Version, checking whether the selected Device is compatible
				bool deviceCompatible = context.Firmware.IsDeviceCompatible(context.Devices.First());
				grpCurrentVersion.Visible = deviceCompatible;
				grpHardwareVersion.Visible = deviceCompatible;

				// undo parameter settings
				context.RemoteDevice = null;
				context.RemoteUploadMode = FirmwareRemoteUploadMode.None;

				// No Back button is offered on this path.
				SetWizardButtons(deviceCompatible ? WizardButtons.Next : WizardButtons.None);
				SetLabels();
			}
			else
			{
				// Without firmware info or firmware, only the remote rows are shown and the lists
				// stay unchanged.
				if (context.FirmwareInfo!= null && context.Firmware != null)
				{
					// Candidates are online known devices not already being updated that either
					// accept this firmware or can store firmware files.
					var remoteDevices = SLedApplicationController.Instance.KnownDevices
						.Where(dev => !context.Devices.Contains(dev) && dev.IsOnline && (context.Firmware.IsDeviceCompatible(dev) || dev.Capabilities.SupportsStoredFirmwareFiles)).ToList();

					if (remoteDevices.Any())
					{
						cbxDevice.DataSource = remoteDevices;
						cbxMode.Enabled = true;
						SetWizardButtons(WizardButtons.Next);
					}
					else
					{
						// The placeholder is not a device, so CbxDevice_SelectedIndexChanged
						// returns early for it and the mode list stays disabled.
						cbxDevice.DataSource = new string[] { "-" };
						cbxMode.Enabled = false;
						SetWizardButtons(WizardButtons.None);
					}
				}
			}
		}

		/// <summary>
		/// Records the chosen remote device, shows its versions ("-" when the hardware version is
		/// null) and offers only the modes it supports.
		/// </summary>
		private void CbxDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			slControlDevice device = cbxDevice.SelectedItem as slControlDevice;
			if (device == null) return;

			context.RemoteDevice = device;

			lblCurrentFWVersion.Text = context.Firmware.GetCurrentFirmwareVersionAsString(device);

			Version hwVersion = context.Firmware.GetHardwareVersion(device);
			lblHWVersion.Text = hwVersion?.ToString() ?? "-";

			// update connection modes
			List<FirmwareRemoteUploadMode> modes = new List<FirmwareRemoteUploadMode>();
			var compatible = context.Firmware.IsDeviceCompatible(device);
			// A compatible device that stores files gets Upload, UploadAndUpdate and Update; one
			// that only stores files gets Upload; one that is only compatible gets Update.
			if (device.Capabilities.SupportsStoredFirmwareFiles)
			{
				modes.Add(FirmwareRemoteUploadMode.Upload);
				if (compatible)
				{
					modes.Add(FirmwareRemoteUploadMode.UploadAndUpdate);
				}
			}
			if (compatible)
			{
				modes.Add(FirmwareRemoteUploadMode.Update);
			}

			cbxMode.DataSource = modes;
			cbxMode.Enabled = modes.Count > 0;
		}

		private void CbxMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns when nothing is selected or the item is not an upload mode.
			if (!(cbxMode.SelectedItem is FirmwareRemoteUploadMode mode))
			{
				return;
			}

			if(mode == FirmwareRemoteUploadMode.None)
			{
				context.RemoteDevice = null;
			}

			// Version rows are shown only for modes that update the remote device, since only then
			// does its current version matter.
			var requiresHWCompatible = mode == FirmwareRemoteUploadMode.Update || mode == FirmwareRemoteUploadMode.UploadAndUpdate;

			grpCurrentVersion.Visible = requiresHWCompatible;
			grpHardwareVersion.Visible = requiresHWCompatible;
		}
	}
}
