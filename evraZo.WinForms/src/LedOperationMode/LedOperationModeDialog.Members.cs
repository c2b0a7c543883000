using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using evraZo.WinForms.LedOperationMode;
using evraZo.WinForms.LedOperationMode.LightSwitch;
using evneRo;
using BridaLio;
using BridaLio.DeviceList;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using static BridaLio.OperationMode.TimeExtensions;

namespace evraZo.WinForms.LedOperationMode
{
	public partial class LedOperationModeDialog
	{
		private void CheckVisibility()
		{
			// -----------------------------------------
			// Motion Detection settings
			bool visibleMotion = ckbMotionDetection.Checked;

			tbMotionHoldTime.Visible          = visibleMotion;
			lblMotionHoldTime.Visible         = visibleMotion;
			label14.Visible                   = visibleMotion;
			tbMotionHoldTime.Enabled          = visibleMotion;
			doubleBufferedTableLayoutPanel9.Visible = visibleMotion;

			multiChannelControl.ShowMotionSteps = 
				visibleMotion 
				&& (
					!motionVolumeControl.IsMaster
					|| !flatTabControl1.Contains(tpgVolumeControlDimming)
					|| !tpgVolumeControlDimming.Enabled
				);

			ckbMotionDetectionLimitByTime.Enabled = visibleMotion;
			ckbMotionDetectionLimitByTime.Visible = visibleMotion;

			bool visibleMotionTime = visibleMotion && ckbMotionDetectionLimitByTime.Checked;

			bool visibleMotionExtInputWarning =
				!visibleMotion
				&& Device != null && Device.Capabilities.SupportsExternalInputsGen2;

			lblWarningMotionExtInput_Icon.Visible =
				lblWarningMotionExtInput_Text.Visible =
					visibleMotionExtInputWarning;

			doubleBufferedTableLayoutPanel1.RowStyles[
				doubleBufferedTableLayoutPanel1
					.GetRow(lblWarningMotionExtInput_Icon)].Height =
						visibleMotionExtInputWarning ? 50 : 0;

			dtpMotionOnTime.Visible = visibleMotionTime;
			doubleBufferedTableLayoutPanel1.RowStyles[
				doubleBufferedTableLayoutPanel1
					.GetRow(dtpMotionOnTime)].Height =
						visibleMotionTime ? 20 : 0;

			dtpMotionOffTime.Visible = visibleMotionTime;
			doubleBufferedTableLayoutPanel1.RowStyles[
				doubleBufferedTableLayoutPanel1
					.GetRow(dtpMotionOffTime)].Height =
						visibleMotionTime ? 20 : 0;

			label12.Visible = visibleMotionTime;
			label13.Visible = visibleMotionTime;

			bool hasActiveMode =
				multiChannelControl.Modes.Zip(
						multiChannelControl.DimmProfileModes,
						(mode, dimm) => new { Mode = mode, Dimm = dimm })
					.Take(multiChannelControl.ChannelCount)
					.Any(pair => pair.Mode.IsInactiveMode() == false
						 && pair.Dimm != OpModeProfileModes.SuperEco);

			ckbMotionDetectionUseLocalSensor.Enabled = visibleMotion;
			ckbMotionDetectionUseLocalSensor.Visible =
				visibleMotion && (IndependedMode || ((device?.Capabilities?.SupportsDisablingLocalMotionSensor ?? false) && hasActiveMode));

			ckbMotionDetectionEnableDebouncing.Enabled = visibleMotion
										&& ckbMotionDetectionUseLocalSensor.Checked;

			ckbMotionDetectionEnableDebouncing.Visible =
				visibleMotion && (IndependedMode || ((device?.Capabilities?.SupportsEnablingMotionSensorDebouncing ?? false) && hasActiveMode));

			ckbMotionDetectionEnableSteadyMode.Enabled = visibleMotion
										&& ckbMotionDetectionUseLocalSensor.Checked;

			ckbMotionDetectionEnableSteadyMode.Visible =
				visibleMotion && (IndependedMode || ((device?.Capabilities?.SupportsUsingSteadyModeMotionSensor ?? false) && hasActiveMode));

			splitLine1.Visible =
				visibleMotion
				&& (IndependedMode
					|| (((device?.Capabilities?.SupportsDisablingLocalMotionSensor ?? false)
						|| (device?.Capabilities?.SupportsEnablingMotionSensorDebouncing ?? false)
						|| (device?.Capabilities?.SupportsUsingSteadyModeMotionSensor ?? false)) && hasActiveMode));


			bool showExternalSwitchDimmButtons = IndependedMode || (device?.Capabilities?.SupportsExtSwitchDimmInterfaceMode ?? false);
			bool showExternalSwitchOnOffButtons = IndependedMode || (device?.Capabilities?.SupportsExtSwitchTimeAndBrightnessMode ?? false);

			cbSwitchDimInterfaceMode.Visible = showExternalSwitchDimmButtons;
			cbSwitchDimInterfaceInvMode.Visible = showExternalSwitchDimmButtons;
			cbSwitchBrightness.Visible = showExternalSwitchOnOffButtons;
			cbSwitchTime.Visible = showExternalSwitchOnOffButtons;
			cbSwitchOnOutside.Visible = showExternalSwitchOnOffButtons;

			bool syncVisible = showExternalSwitchDimmButtons && rbtnIsPushbutton.Checked
							&& (cbSwitchDimInterfaceMode.Checked || cbSwitchDimInterfaceInvMode.Checked);

			btnSyncExtSwitch.Visible = syncVisible;
			label6.Visible = syncVisible;

		}

		private string GetFilePathIfExists(string culture)
		{
			if (!string.IsNullOrWhiteSpace(culture))
			{
				string file =
					Path.Combine(
						Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
						"Help",
						$"OpModeHelp.{culture}.html");

				return File.Exists(file) ? file : string.Empty;
			}
			return string.Empty;
		}

		private void SetExtSwitchControlsVisibility(bool? showPage, bool? showControls, bool? showWarning)
		{
			if (showPage.HasValue == true)
			{
				tpgExtSwitchProfile.Enabled = showPage.Value;
			}
			if (showControls.HasValue == true)
			{
				doubleBufferedTableLayoutPanel11.RowStyles[
					doubleBufferedTableLayoutPanel11.GetRow(doubleBufferedTableLayoutPanel10)].Height =
						showControls.Value ? 50 : 0;

				label7.Visible = showControls.Value;
				lblSwitchTimeStepsON.Visible = showControls.Value;
				lblSwitchTimeStepsOFF.Visible = showControls.Value;

				btnExtOutputOnDefault.Visible = showControls.Value;
				btnExtOutputOffDefault.Visible = showControls.Value;

				doubleBufferedTableLayoutPanel10.Visible = showControls.Value;
			}
			if (showWarning.HasValue == true)
			{
				warningPanel.Visible = showWarning.Value;
			}
		}

		// --------------------------------------------
		// Button "OK" clicked
		// --------------------------------------------

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ChangedState && !SaveValues())
			{
				return;
			}
			// Close dialog
			DialogResult = DialogResult.OK;
		}


		// --------------------------------------------
		// Button "Apply" clicked
		// --------------------------------------------

		private void btnApply_Click(object sender, EventArgs e)
		{
			SaveValues();
		}


		// --------------------------------------------
		// Checkbox "Motion Detection" clicked
		// --------------------------------------------

		private void ckbMotionDetection_Click(object sender, EventArgs e)
		{
			motionTimeLimitation = ckbMotionDetectionLimitByTime.Checked;
			motionTimeLimiationOn = dtpMotionOnTime.Value.ToTimeSpan();
			motionTimeLimitationOff = dtpMotionOffTime.Value.ToTimeSpan();
		}


		// --------------------------------------------
		// Checkbox "Motion Detection" changed
		// --------------------------------------------

		private void ckbMotionDetection_CheckedChanged(object sender, EventArgs e)
		{
			if (ckbMotionDetection.Checked)
			{
				ckbMotionDetectionLimitByTime.Checked =
					motionTimeLimitation;
				if (motionTimeLimitation)
				{
					dtpMotionOnTime.Value =
						motionTimeLimiationOn.ToOpModeDateTime();
					dtpMotionOffTime.Value =
						motionTimeLimitationOff.ToOpModeDateTime();
				}
			}
			CheckVisibility();
			ChangedState_MotionDetection();
		}


		// --------------------------------------------
		// Trackbar "Motion Hold Time" changed
		// --------------------------------------------

		private void tbMotionHoldTime_ValueChanged(object sender, EventArgs e)
		{
			int holdTime =
				MotionHoldTimeSlider2Seconds(
					tbMotionHoldTime.Value, tbMotionHoldTime.Maximum);
			int seconds = holdTime % 60;
			int minutes = holdTime / 60;

			string motionHoldTime = "";
			if (minutes > 0)
			{
				motionHoldTime = $"{minutes} m";
			}
			if (seconds > 0)
			{
				motionHoldTime += $" {seconds} s";
			}

			lblMotionHoldTime.Text = motionHoldTime.Trim();

			ChangedState_MotionDetection();
		}


		// --------------------------------------------
		// Datetimepicker "On Time" changed
		// --------------------------------------------

		private void dtpMotionOnTime_ValueChanged(object sender, EventArgs e)
		{
			ChangedState_MotionDetection();
		}


		// --------------------------------------------
		// Datetimepicker "Off Time" changed
		// --------------------------------------------

		private void dtpMotionOffTime_ValueChanged(object sender, EventArgs e)
		{
			ChangedState_MotionDetection();
		}


		// --------------------------------------------
		// LedOperationModeDialog (Form) closed
		// --------------------------------------------

		private void LedOperationModeDialog_FormClosed(
			object sender, FormClosedEventArgs e)
		{
			Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
		}


		// --------------------------------------------
		// Trackbar "Motion Hold Time" scrolled
		// --------------------------------------------

		private void tbMotionHoldTime_Scrolled(object sender, EventArgs e)
		{
			ChangedState_MotionDetection();
		}


		// --------------------------------------------
		// Checkbox "Limit Motion Run Hours" changed
		// --------------------------------------------

		private void ckbMotionDetectionLimitByTime_CheckedChanged(
			object sender, EventArgs e)
		{
			dtpMotionOnTime.Enabled = ckbMotionDetection.Checked
									  && ckbMotionDetectionLimitByTime.Checked;
			dtpMotionOffTime.Enabled = ckbMotionDetection.Checked
									   && ckbMotionDetectionLimitByTime.Checked;

			CheckVisibility();
			ChangedState_MotionDetection();
		}

		// --------------------------------------------
		// MultiChannelControl property changed
		// --------------------------------------------

		private void multiChannelControl1_PropertyChanged(
			object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Modes":
					UpdateTabsStatus();
					UpdateAstroClockModes();
					UpdateMotionVolumeBasebrightness();
					colorPicker.Modes = multiChannelControl.Modes;
					break;

				case "DimmProfileModes":
					UpdateTabsStatus();
					UpdateMotionVolumeBasebrightness();
					break;

				case "ChannelDescriptions":
					UpdateTabsStatus();
					colorPicker.ChannelDescriptions =
						multiChannelControl.ChannelDescriptions;
					break;

				case "BaseBrightnesses":
					UpdateMotionVolumeBasebrightness();
					break;
			}

			ChangedState_MultiProfile();
		}


		// --------------------------------------------
		// Menu item "Save To File" clicked
		// --------------------------------------------

		private void mniSaveToFile_Click(object sender, EventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				SaveToFile(saveFileDialog.FileName, null);
			}
		}

		// --------------------------------------------
		// Menu item "Save To Local Storage" clicked
		// --------------------------------------------

		private void mniSaveToLocalStorage_Click(object sender, EventArgs e)
		{
			string name = string.Empty;
			while (string.IsNullOrWhiteSpace(name))
			{
				if (InputBox.ShowDialog(this,
					Resources.SaveToLocalStorage_Title,
					Resources.SaveToLocalStorage_Prompt,
					ref name) == DialogResult.Cancel)
				{
					return;
				}
			}
			string localFile = $"{Guid.NewGuid().ToString("D")}.iLightOpMode";
			string localStorageDirectory =
				Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					"fenvozo_ag",
					"iLightConfigurator 2",
					"User Configurations");

			if (!Directory.Exists(localStorageDirectory))
			{
				Directory.CreateDirectory(localStorageDirectory);
			}
			localFile = Path.Combine(localStorageDirectory, localFile);

			SaveToFile(localFile, name);
		}


		// --------------------------------------------
		// Menu item "Load From File" clicked
		// --------------------------------------------

		private void mniLoadFromFile_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				LoadFromFile(openFileDialog.FileName);
			}
		}


		private void mniLoadFromLocalStorage_DropDownOpening(object sender, EventArgs e)
		{
			mniLoadFromLocalStorage.DropDownItems.Clear();
			CreateLocalStorageMenuItems(mniLoadFromLocalStorage,
				(s, evArgs) => LoadFromFile((s as ToolStripMenuItem)?.Tag as string));
		}

		private void LedOperationModeDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IndependedMode && ChangedState && ShowNotSavedWarning)
			{
				if (MessageBox.Show(this,
					Resources.IndependendSaveWarning_MsgBox_Text,
					Resources.IndependendSaveWarning_MsgBox_Caption,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		private void mniLocalStorageRename_DropDownOpening(object sender, EventArgs e)
		{
			mniLocalStorageRename.DropDownItems.Clear();
			CreateLocalStorageMenuItems(mniLocalStorageRename,
				(s, evArgs) => RenameLocalStorageItem((s as ToolStripMenuItem)?.Tag as string));
		}

		private void mniLocalStorageDelete_DropDownOpening(object sender, EventArgs e)
		{
			mniLocalStorageDelete.DropDownItems.Clear();
			CreateLocalStorageMenuItems(mniLocalStorageDelete,
				(s, evArgs) => DeleteLocalStorageItem((s as ToolStripMenuItem)?.Tag as string));
		}

		private void mniLoadFromAvailableDevice_DropDownOpening(object sender, EventArgs e)
		{
			mniLoadFromAvailableDevice.DropDownItems.Clear();
			CreateOnlineDevicesMenuItem(mniLoadFromAvailableDevice,
				(s, evArgs) => LoadOperationModeFromDevice((s as ToolStripMenuItem)?.Tag as slControlDevice));
			CreateAvailableDevicesMenuItems(mniLoadFromAvailableDevice, Singleton<SLedApplicationController>.Instance.KnowDevicesTree,
				(s, evArgs) => LoadOperationModeFromDevice((s as ToolStripMenuItem)?.Tag as slControlDevice));
		}

		private void mniLocalStorageDeleteAll_Click(object sender, EventArgs e)
		{
			DeleteLocalStorageAllItems();
		}

		private void ShowGroupOpModeInfoMsgBox()
		{
			if (ShowGroupOpModeInfo)
			{
				bool neverShow = false;
				MessageBoxCheck.Show(this,
					MessageBoxCheck.MsgBoxCheckIcon.Information,
					Resources.MsgBox_GroupOpModeInfo_Text,
					Resources.MsgBox_GroupOpModeInfo_Caption,
					ref neverShow,
					Resources.MsgBox_GroupOpModeInfo_CheckBox);
				ShowGroupOpModeInfo = !neverShow;
			}
		}

		private void LedOperationModeDialog_Shown(object sender, EventArgs e)
		{
			ShowGroupOpModeInfoMsgBox();
		}

		private void ckbMotionDetectionDisableLocalSensor_CheckedChanged(object sender, EventArgs e)
		{
			CheckVisibility();
			ChangedState_MotionDetection();
		}

		private void ckbMotionDetectionDisableDebouncing_CheckedChanged(object sender, EventArgs e)
		{
			motionVolumeControl.IsDebouncingDisabled = !ckbMotionDetectionEnableDebouncing.Checked;
			CheckVisibility();
			ChangedState_MotionDetection();
		}

		private void ckbMotionDetectionEnableSteadyMode_CheckedChanged(object sender, EventArgs e)
		{
			CheckVisibility();
			ChangedState_MotionDetection();
		}
		private void motionVolumeControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "IsDebouncingDisabled":
					ckbMotionDetectionEnableDebouncing.Checked = !motionVolumeControl.IsDebouncingDisabled;
					break;

				case "IsMaster":
					UpdateTabsStatus();
					break;

				case "DimItems":
					multiChannelControl.MotionVolumeSteps = motionVolumeControl.DimItems;
					break;

				case "BaseBrightness":
					List<int> indices = Enumerable.Range(0, multiChannelControl.ChannelCount)
						.Where(
						i => multiChannelControl.Modes.ElementAt(i).IsActiveMode()
							&& multiChannelControl.DimmProfileModes.ElementAt(i) == OpModeProfileModes.VolumeControl
						).ToList();

					if (indices.Count == 1)
					{
						byte[] baseBrightnesses = multiChannelControl.BaseBrightnesses.ToArray();
						baseBrightnesses[indices.First()] = motionVolumeControl.BaseBrightness;
						multiChannelControl.BaseBrightnesses = baseBrightnesses;
					}
					break;
			}
			if (flatTabControl1.Contains(tpgVolumeControlDimming))
			{
				ChangedState_VolumeControl();
			}
		}

		private void AstroClockControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ChangedState_AstroClock();
		}

		private void ColorPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ChangedState_ColorPicker();
			switch (e.PropertyName)
			{
				case "RGBWAFColors":
					multiChannelControl.RGBWAFColors = colorPicker.RGBWAFColors;
					break;

				case "CWColors":
					multiChannelControl.CWColors = colorPicker.CWColors;
					break;
			}
		}

		private void Calendar_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CalendarConfig")
			{
				ChangedState_Calendar();
			}
		}

		private void UpdateExtDioPinSettings()
		{
			if (device?.Capabilities.SupportsExtDIO == true)
			{
				extDIOConfig = device.ExtDIOInitConfiguration.Clone();
				if (extDIOConfig != null)
				{
					if (lightSwitchConfig?.LightSwitchItems[1]?.EnableLightSwitch == true
						&& extDIOConfig[ExtDIOPin.P0_0].Direction != ExtDIODirection.Output)
					{
						ExtDIOInitConfiguration.PinConfiguration[] pins = new ExtDIOInitConfiguration.PinConfiguration[4]
						{
							new ExtDIOInitConfiguration.PinConfiguration(ExtDIOFunction.Undefined, ExtDIODirection.Output, false),
							new ExtDIOInitConfiguration.PinConfiguration(
								extDIOConfig[ExtDIOPin.CoreDIO1].Function,
								extDIOConfig[ExtDIOPin.CoreDIO1].Direction,
								extDIOConfig[ExtDIOPin.CoreDIO1].InitOutStatus)
							,
							new ExtDIOInitConfiguration.PinConfiguration(
								extDIOConfig[ExtDIOPin.CoreDIO2].Function,
								extDIOConfig[ExtDIOPin.CoreDIO2].Direction,
								extDIOConfig[ExtDIOPin.CoreDIO2].InitOutStatus)
							,
							new ExtDIOInitConfiguration.PinConfiguration(
								extDIOConfig[ExtDIOPin.CoreDIO3].Function,
								extDIOConfig[ExtDIOPin.CoreDIO3].Direction,
								extDIOConfig[ExtDIOPin.CoreDIO3].InitOutStatus)
						};
						extDIOConfig = new ExtDIOInitConfiguration(false, pins);

						if (extDIOConfig != device.ExtDIOInitConfiguration)
						{
							device.ExtDIOInitConfiguration = extDIOConfig.Clone();
						}
					}
				}
			}
		}

		private void buLightSwitch1_Click(object sender, EventArgs e)
		{
			LightSwitchConfigDialog(0);
		}

		private void buLightSwitch2_Click(object sender, EventArgs e)
		{
			LightSwitchConfigDialog(1);
		}

		/// <summary>
		/// Shows the dialog for lightswitch items
		/// </summary>
		/// <param name="number">0 or 1 for Switch 1 or 2</param>
		private void LightSwitchConfigDialog(uint number)
		{
			// Store actual modes
			if (IndependedMode)
			{
				SaveValues();
				SyncRefValueSlim<BridaLio.OperationMode.LedOperationMode> ledO = new SyncRefValueSlim <BridaLio.OperationMode.LedOperationMode> (ledOperationMode);
				SyncRefValueSlim<ExtSwitchOperationMode> exO = new SyncRefValueSlim <ExtSwitchOperationMode> (extSwitchOperationMode);
				LightSwitchModeDialog dlg = new LightSwitchModeDialog(ledO, rbtnIsSwitch.Checked, number);
				if (!dlg.IsDisposed)
				{
					dlg.ShowDialog();
					lightSwitchConfig = ledO.Value.LightSwitchConfig.Clone();
					extSwitchOperationMode = exO.Value.Clone();
					// Now it's good to save
					SaveValues();
				}
			}
			else
			{
				if (ChangedState)
				{
					MessageBox.Show(this, 
						Resources.UnsavedChanges_Text,
						Resources.UnsavedChanges_Caption,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// --- Connected Gui --------
				if (Device?.LedOperationMode?.LightSwitchConfig != null)
				{
					LightSwitchModeDialog dlg = new LightSwitchModeDialog(Device, number);
					if (!dlg.IsDisposed)
					{
						dlg.ShowDialog();
						lightSwitchConfig = Device.LedOperationMode.LightSwitchConfig.Clone();
						extSwitchOperationMode = (Device?.Capabilities?.SupportsExtSwitch ?? false)
												? Device.ExtSwitchOperationMode.Clone()
												: null;
						UpdateExtDioPinSettings();
					}
				}
			}
		}

		private void rbtnIsPushbuttonOrSwitch_CheckedChanged(object sender, EventArgs e)
		{
			if (rbtnIsSwitch.Checked)
			{
				if (lightSwitchConfig?.LightSwitchItems[0] != null)
				{
					lightSwitchConfig.LightSwitchItems[0].EnableToggleModeForPushButton = false;
					lightSwitchConfig.LightSwitchItems[0].EnableBrightnessOverride = false;
				}
				if (lightSwitchConfig?.LightSwitchItems[1] != null)
				{
					lightSwitchConfig.LightSwitchItems[1].EnableToggleModeForPushButton = false;
					lightSwitchConfig.LightSwitchItems[1].EnableBrightnessOverride = false;
				}
				if (device?.ExtSwitchOperationMode != null)
				{
					device.ExtSwitchOperationMode.ExtSwitchSyncInLightSwitchMode = false;
				}
			}
			ChangedState_LightSwitch();
		}

		private void GroupBoxDrawColoredBorder(GroupBox box, PaintEventArgs e, byte relayNumber)
		{
#			if DEBUG
			Color clr = byte.MaxValue > relayNumber ? Color.Red : Color.GreenYellow;
#			else
			Color clr = Color.DarkGray;
#			endif

			e.Graphics.Clear(box.BackColor);
			using (SolidBrush sb = new SolidBrush(box.ForeColor))
			{
				e.Graphics.DrawString(box.Text, box.Font, sb, box.Padding.Left, 1);
			}
			using (Pen open = new Pen(clr, 1))
			{
				e.Graphics.DrawRectangle(open,
					box.ClientRectangle.X,
					box.ClientRectangle.Y,
					box.ClientRectangle.Width - 1,
					box.ClientRectangle.Height - 1);
			}
		}

		private void cbSwitchOff_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Checked")
			{
				if (isUpdating)
				{
					return;
				}

				if (cbSwitchOff.Checked)
				{
					cbSwitchOn.Checked = false;
					cbSwitchBrightness.Checked = false;
					cbSwitchTime.Checked = false;
					cbSwitch24Hours.Checked = false;
					cbSwitchLedDriverMode.Checked = false;
					cbSwitchDimInterfaceMode.Checked = false;
					cbSwitchDimInterfaceInvMode.Checked = false;
					cbSwitchOnOutside.Checked = false;

					SetExtSwitchControlsVisibility(false, null, false);
					ChangedState_ExtSwitch();
				}
				else	// Wenn eine der anderen ausgewählt wird und Off beim Klick ausgecheckt
				{
					if (cbSwitchOn.Checked
						|| cbSwitchBrightness.Checked
						|| cbSwitchTime.Checked
						|| cbSwitch24Hours.Checked
						|| cbSwitchLedDriverMode.Checked
						|| cbSwitchDimInterfaceMode.Checked
						|| cbSwitchDimInterfaceInvMode.Checked)
					{
						ChangedState_ExtSwitch();
					}
					else
					{
						cbSwitchOff.Checked = true;
					}
				}
			}
		}
	}
}
