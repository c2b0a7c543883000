/*
 * Handles the device properties control's sensor buttons and opens its configuration dialogs.
 * Refresh buttons queue a refresh of one group of device properties at user-action priority.
 * Dialog launchers open a modal dialog and, once it closes, queue a refresh of the properties that
 * dialog may have changed. Counter resets ask for confirmation, run the device call inside a
 * progress dialog and show a communication error when the call reports failure. Other handlers
 * keep the layout in step with its content: they size the power meter tooltip to its monospaced
 * text, show or hide the EVG power labels by their text, and grow panels with the operation mode
 * preview and the stored firmware list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using evneRo;
using BridaLio;
using BridaLio.OperationMode;
using BridaLio.Colors;
using static BridaLio.DeviceManagement.DeviceRefreshScheduler;
using SLedConfigurator.FirmwareUpdate;
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.Licence;
using static quaroTec.iLightConfiguratorLicense;
using BridaLio.Sensors;
using evraZo.WinForms.AselightMotionDetector;
using evraZo.WinForms.BrightnessSensor;
using evraZo.WinForms.DaliMotionSensor;
using evraZo.WinForms.Gen2Cellular;
using evraZo.WinForms.Gen2ExternalInputs;
using evraZo.WinForms.LedOperationMode;
using evraZo.WinForms.LightSwitch;
using evraZo.WinForms.GalvitorMotionDetector;
using evraZo.WinForms.NoiseLevelSensor;
using evraZo.WinForms.PhotinusPilg;
using evraZo.WinForms.Progress;
using evraZo.WinForms.QuazharMotionDetector;
using evraZo.WinForms.RalabMotionDetector;
using evraZo.WinForms.RGBWLightController;
using SLedConfigurator.DateTimeSettings;
using SLedConfigurator.NeighborDevices;
using SLedConfigurator.Properties;
using BridaLio.Sensors.Galvitor;

namespace SLedConfigurator.DeviceProperties
{
	using DeviceProperties = BridaLio.DeviceProperties;

	public partial class DevicePropertiesControl : UserControl
	{
		/// <summary>
		/// Queues a refresh of every external device property. The call is not awaited, so the
		/// click returns at once.
		/// </summary>
		private void btnRefreshPhotinusPilg_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// Reads the same ExternalDeviceAll group as the Photinus Pilg refresh button.
		/// </summary>
		private void btnRadarRefresh_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// The reset asks for confirmation first and does nothing unless the user answers Yes.
		/// </summary>
		private void btnRadarResetCounters_Click(object sender, EventArgs e)
		{
			ResetRadarMotionDetectorCounters();
		}

		/// <summary>
		/// Opens the firmware update dialog for a supported radar sensor type. With no device, or
		/// any other type, the switch falls to the default case and the method returns without a
		/// dialog.
		/// </summary>
		private void btnRadarFWUpdate_Click(object sender, EventArgs e)
		{
			string internalFirmwareFile;
			FirmwareUpdateContext.FirmwareType firmwareType;

			// Galvitor types take a firmware file from the download controller, while Quazhar types
			// use a file name from the resources. The firmware type chosen here tells the update
			// dialog which sensor protocol to use.
			switch (device?.ExternalDeviceHardwareType)
			{
				case ExternalDeviceType.GalvitorOne:
					// GetFirmwareForExternalDevice may return null, and then the null-conditional
					// leaves internalFirmwareFile null. That value is still handed to
					// SetFirmwareFileName below.
					internalFirmwareFile = FirmwareDownloadController.Instance.GetFirmwareForExternalDevice(device)?.Path;
					firmwareType = FirmwareUpdateContext.FirmwareType.RalabRadarSensor;
					break;

				case ExternalDeviceType.QuazharERS:
					internalFirmwareFile = Properties.Resources.FW_QuazharERS_FileName;
					firmwareType = FirmwareUpdateContext.FirmwareType.QuazharERSRadarSensor;
					break;

				case ExternalDeviceType.QuazharIRS:
					internalFirmwareFile = Properties.Resources.FW_QuazharIRS_FileName;
					firmwareType = FirmwareUpdateContext.FirmwareType.QuazharIRSRadarSensor;
					break;

				case ExternalDeviceType.GalvitorPure:
					internalFirmwareFile = FirmwareDownloadController.Instance.GetFirmwareForExternalDevice(device)?.Path;
					firmwareType = FirmwareUpdateContext.FirmwareType.GalvitorRadarSensor;
					break;

				case ExternalDeviceType.GalvitorPureIP67:
					internalFirmwareFile = FirmwareDownloadController.Instance.GetFirmwareForExternalDevice(device)?.Path;
					// The IP67 variant uses the same download lookup as GalvitorPure but gets its
					// own firmware type, GalvitorRadarSensor2.
					firmwareType = FirmwareUpdateContext.FirmwareType.GalvitorRadarSensor2;
					break;

				// AllFiles marks the case with no supported sensor, and the check below returns on
				// it. A null device also lands here, because switching on a null nullable value
				// matches no case.
				default:
					internalFirmwareFile = null;
					firmwareType = FirmwareUpdateContext.FirmwareType.AllFiles;
					break;
			}

			if (firmwareType == FirmwareUpdateContext.FirmwareType.AllFiles)
				return;

			var updateDialog = new FirmwareUpdateDialog(device, firmwareType);
			// The file name is set before ShowDialog, which blocks until the user closes the
			// dialog.
			updateDialog.SetFirmwareFileName(internalFirmwareFile);
			updateDialog.ShowDialog(this);
		}

		private void btnGalvitorConfig_Click(object sender, EventArgs e)
		{
			ShowGalvitorMotionDetectorConfigDialog();
		}

		private void btnQuazharConfig_Click(object sender, EventArgs e)
		{
			ShowQuazharMotionDetectorConfigDialog();
		}

		private void btnAselightConfig_Click(object sender, EventArgs e)
		{
			ShowAselightMotionDetectorConfigDialog();
		}

		private void btnRgbwLightConfigurationDialog_Click(object sender, EventArgs e)
		{
			ShowRgbwLightConfigDialog();
		}

		private void btnPhotinusPilgConfig_Click(object sender, EventArgs e)
		{
			ShowPhotinusPilgConfigDialog();
		}

		/// <summary>
		/// Rewrites the hardware type label each time the serial number text changes. The type is
		/// read from the device, not from the text, and nothing is written when there is no device
		/// or no external device.
		/// </summary>
		private void QuazharUniqueSerialNumber_TextChanged(object sender, EventArgs e)
		{
			if(Device?.ExternalDevice != null)
			    lblQuazharHardwareType.Text = ((ExternalDeviceType)Device?.ExternalDevice?.HardwareType).ToString() ;
		}

		/// <summary>
		/// This button and the other sensor refresh buttons below reload the whole
		/// EnvironmentalSensor group, not only the readings of their own sensor.
		/// </summary>
		private void btnRefreshHolykellWaterLevelSensor_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.EnvironmentalSensor, TaskPriority.UserActionNeeded, true);
		}

		private void btnRefreshThebenWeatherStationSensor_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.EnvironmentalSensor, TaskPriority.UserActionNeeded, true);
		}

		private void btnRefreshThebenTheRondaSensor_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.EnvironmentalSensor, TaskPriority.UserActionNeeded, true);
		}

		private void btnRefreshCarbonDioxidSensor_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.EnvironmentalSensor, TaskPriority.UserActionNeeded, true);
		}

		private void btnRefreshNoiseLevelSensor_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.EnvironmentalSensor, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// The Adnexo status comes from the VolatileCombiFull group rather than the environmental
		/// sensor group.
		/// </summary>
		private void RefreshAdnexoSensorStatus_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.VolatileCombiFull, TaskPriority.UserActionNeeded, true);
		}

		private void btnRefreshPowerMeter_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.EnvironmentalSensor, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// The SwitchOne meter values are read with the Dali2Measurements group.
		/// </summary>
		private void btnRefreshSwitchOneMeter_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.Dali2Measurements, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// Owner-draws the alarm code tooltip. Trailing spaces and line breaks are trimmed just as
		/// in the Popup handler, so the drawn text matches the measured size. The 5 px inset,
		/// together with the 10 px added there, leaves 5 px of margin on each side.
		/// </summary>
		private void toolTipPowerMeterAlarmCode_Draw(object sender, DrawToolTipEventArgs e)
		{
			e.DrawBackground();
			e.DrawBorder();
			e.Graphics.DrawString(e.ToolTipText.TrimEnd(new[] { ' ', '\n', '\r' }), new Font(FontFamily.GenericMonospace, 7.96f), Brushes.Black, new PointF(5, 5));
		}

		/// <summary>
		/// Sizes the tooltip before it is drawn. The text is split on '\n' and each line is
		/// measured, so the width is the widest line and the height is the sum of all line heights.
		/// For example, lines measuring 120x12 and 90x12 give a tooltip of 130x34.
		/// </summary>
		private void toolTipPowerMeterAlarmCode_Popup(object sender, PopupEventArgs e)
		{
			var toolTip = sender as ToolTip;
			if (toolTip != null)
			{
				Graphics drawingGraphics = e.AssociatedControl.CreateGraphics();
				var font = new Font(FontFamily.GenericMonospace, 7.96f);
				var lines = toolTip.GetToolTip(pbPowerMeterAlarmCodeInfo).TrimEnd(new[] { ' ', '\n', '\r' }).Split(new[] { '\n' });
				var maxWidth = 0f;
				var sumHeight = 0f;

				foreach (var line in lines)
				{
					// Each line is trimmed again, because splitting on '\n' alone leaves the '\r'
					// of a "\r\n" pair at the end of the line.
					var trimmedLine = line.TrimEnd(new[] { ' ', '\n', '\r' });
					var rect = MeasureDisplayStringWidth(drawingGraphics, trimmedLine, font);

					if (maxWidth < rect.Width)
					{
						maxWidth = rect.Width;
					}
					sumHeight += rect.Height;
				}

				// The fractional sizes are truncated to int before the 10 px padding is added, so
				// 129.7 wide becomes 139.
				e.ToolTipSize = new Size((int)maxWidth + 10, (int)sumHeight + 10);
			}
		}

		/// <summary>
		/// Measures the bounding box of the whole string with a single CharacterRange that covers
		/// every character. Null or empty text returns an empty rectangle, so blank lines add
		/// neither width nor height. The 1000 by 1000 layout box caps the area the text is laid out
		/// in.
		/// </summary>
		private RectangleF MeasureDisplayStringWidth(System.Drawing.Graphics graphics, string text, Font font)
		{
			if (text == null || text == "")
				return new RectangleF(0, 0, 0, 0);

			var format = new StringFormat();
			var rect = new RectangleF(0, 0, 1000, 1000);

			var ranges = new CharacterRange[] { new CharacterRange(0, text.Length) };

			format.SetMeasurableCharacterRanges(ranges);
			// Only one range is set, so the result array holds one Region at index 0, and
			// GetBounds turns it into a rectangle.
			return graphics.MeasureCharacterRanges(text, font, rect, format)[0].GetBounds(graphics);
		}

		private void RefreshLightSwitch_Click(object sender, EventArgs e)
		{
			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.LightSwitchStatus, TaskPriority.UserActionNeeded, true);
		}

		private void btnCellularConfig_Click(object sender, EventArgs e)
		{
			ShowCellularConfigDialog();
		}

		private void lblEVGSecVoltageCurrent_TextChanged(object sender, EventArgs e)
		{
			// An empty text or a lone dash counts as no secondary reading, and then both the value
			// and its caption label are hidden.
			if (lblEVGSecVoltageCurrent.Text == string.Empty || lblEVGSecVoltageCurrent.Text == "-" || lblEVGSecVoltageCurrent == null)
			{
				lblEVGSecVoltageCurrent.Visible = false;
				lblSecondaryPowerUsage.Visible = false;
			}
			else
			{
				lblEVGSecVoltageCurrent.Visible = true;
				lblSecondaryPowerUsage.Visible = true;
			}
			// The group stays visible while either the primary or the secondary reading is shown.
			// The label handler below applies the same rule, so the result does not depend on
			// which label changed last. The texts decide, as a label reads as hidden while the
			// group hides its table.
			grpEvgPowerUsage.Visible = HasEvgReading(lblEVGPowerUsage) || HasEvgReading(lblEVGSecVoltageCurrent);
		}

		/// <summary>
		/// A label holds a reading unless its text is empty or exactly "-". This is the same test
		/// the two TextChanged handlers use for their own labels.
		/// </summary>
		private static bool HasEvgReading(Label label)
			=> !(label.Text == string.Empty || label.Text == "-");

		/// <summary>
		/// Mirrors the secondary handler for the primary reading and its caption label
		/// lblCurrentPowerUsage.
		/// </summary>
		private void lblEVGPowerUsage_TextChanged(object sender, EventArgs e)
		{
			if (lblEVGPowerUsage.Text == string.Empty || lblEVGPowerUsage.Text == "-" || lblEVGPowerUsage == null)
			{
				lblEVGPowerUsage.Visible = false;
				lblCurrentPowerUsage.Visible = false;
			}
			else
			{
				lblEVGPowerUsage.Visible = true;
				lblCurrentPowerUsage.Visible = true;
			}
			grpEvgPowerUsage.Visible = HasEvgReading(lblEVGPowerUsage) || HasEvgReading(lblEVGSecVoltageCurrent);
		}

		private void BtnConfigureDaliMotionSensor_Click(object sender, EventArgs e)
		{
			ShowDaliMotionDetectorConfigDialog();
		}

		private void BtnNoiseLevelSensorConfiguration_Click(object sender, EventArgs e)
		{
			ShowNoiseLevelSensorConfigDialog();
		}

		/// <summary>
		/// Sets the preview's table row to the preview's display height, then sizes the surrounding
		/// panel to the table height plus a fixed 76 px. For example, a 300 px table gives a 376 px
		/// panel.
		/// </summary>
		private void OpModePreview_DisplayHeightChanged(object sender, EventArgs e)
		{
			tlpDeviceOperation.RowStyles[tlpDeviceOperation.GetRow(opModePreview)].Height = opModePreview.DisplayHeight;
			panDeviceOperation.Height = tlpDeviceOperation.Height + 76;
		}

		/// <summary>
		/// The panel gets 70 px on top of the list's preferred height: 140 gives a list of 140 and
		/// a panel of 210.
		/// </summary>
		private void StoredFirmware_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var newHeight = storedFirmware.GetPrefferedHeight();
			panStoredFirmware.Height = 70 + newHeight;
			storedFirmware.Height = newHeight;
		}

		/// <summary>
		/// Shows the date time settings dialog.
		/// </summary>
		public void ShowDateTimeSettingsDialog()
		{
			// Returns without a dialog when there is no device and for devices of class SLmini24V.
			if (Device == null || Device.HWDeviceClass == HWDeviceClasses.SLmini24V)
				return;
			var dateTimeDialog = new DateTimeDialog(Device);
			dateTimeDialog.ShowDialog();
			// The dialog result is ignored, so time zone and date time are refreshed together in
			// one request whether or not the dialog was confirmed.
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.Timezone | DeviceProperties.DateTime, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// Shows the LED operation mode dialog.
		/// </summary>
		public void ShowLedOperationModeDialog()
		{
			// The LED operation mode refresh uses the overload without a priority argument, unlike
			// the button refreshes above.
			var dialog = new LedOperationModeDialog(Device);
			dialog.ShowDialog();

			if (Device != null)
				Device.RefreshDevicePropertiesAsync(DeviceProperties.LedOperationMode, true);
		}

		/// <summary>
		/// Shows the ambient brightness sensor configuration dialog.
		/// </summary>
		public void ShowAmbientBrightnessSensorConfigDialog()
		{
			// The dialog is shown only if it is not already disposed after construction. The
			// sensor config refresh runs in either case.
			var dialog = new BrightnessSensorDialog(Device, ServiceMode);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.SensorConfig, true);
		}

		private void refreshCellular_Click(object sender, EventArgs e)
		{
		    Device?.RefreshDevicePropertiesAsync(DeviceProperties.CellularStatus, TaskPriority.UserActionNeeded, true);
		}

		/// <summary>
		/// Reads the cellular configuration synchronously before opening the dialog, and opens it
		/// only if that read returns true. No device gives false through the ?? fallback. A
		/// DeviceNotRespondingException shows an error and leaves refreshed false, while any other
		/// exception propagates to the caller.
		/// </summary>
		private void ShowCellularConfigDialog()
		{
			bool refreshed = false;
			try
			{
				refreshed = Device?.RefreshDeviceProperties(DeviceProperties.CellularConfig, 
				    true)?? false;
			}
			catch (DeviceNotRespondingException)
			{
				MessageBox.Show(this, GlobalStrings.MsgBox_Text_CommandExecutionFailed, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			if (refreshed)
			{
				// The last argument is true only when the licence owner type is Resale.
				var cellularDialog = new CellularConfigDialog(Device, ServiceMode, LicenceController.Instance.Licence.LicenceOwnerType == LicenceOwnerTypes.Resale);

				if (!cellularDialog.IsDisposed)
					cellularDialog.ShowDialog();
				
				// After the dialog closes, both status and configuration are queued, since the
				// dialog may have changed either.
				Device?.RefreshDevicePropertiesAsync(DeviceProperties.CellularStatus, true);
				Device?.RefreshDevicePropertiesAsync(DeviceProperties.CellularConfig, true);
			}
		}

		/// <summary>
		/// Shows the quazhar motion detector configuration dialog.
		/// </summary>
		public void ShowQuazharMotionDetectorConfigDialog()
		{
			var dialog = new QuazharMotionDetectorConfigurationDialog(Device, this.ServiceMode);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, true);
		}

		/// <summary>
		/// Shows the galvitor motion detector configuration dialog.
		/// </summary>
		public void ShowGalvitorMotionDetectorConfigDialog()
		{
			// Picks the dialog from the runtime type of ExternalDevice. This method expects a
			// non-null Device, as it reads Device.ExternalDevice without a check.
			System.Windows.Forms.Form dialog = null;

			if (Device.ExternalDevice is GalvitorOne lixteOne)
			{
				dialog = new GalvitorMotionDetectorConfigurationDialog(lixteOne, ServiceMode);
			}
			else if (Device.ExternalDevice is GalvitorPure galvitorPure)
			{
				// The GalvitorPure dialog takes only the sensor object, without ServiceMode.
				dialog = new GalvitorPureDialog(galvitorPure);
			}

			// An external device that is neither GalvitorOne nor GalvitorPure opens no dialog and
			// triggers no refresh.
			if (dialog == null || dialog.IsDisposed)
				return;

			dialog.ShowDialog();

			if (Device != null) 
				Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, true);
		}

		/// <summary>
		/// Shows the photinus pilg configuration dialog.
		/// </summary>
		public void ShowPhotinusPilgConfigDialog()
		{
			var dialog = new PhotinusPilgConfigurationDialog(Device);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, true);
		}

		private void ShowAselightMotionDetectorConfigDialog()
		{
			var dialog = new AselightMotionDetectorConfigDialog(Device, this.ServiceMode);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, true);
		}

		private void ShowRgbwLightConfigDialog()
		{
			var dialog = new RGBWLightControllerConfigurationDialog(Device);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, true);
		}

		/// <summary>
		/// Shows the ralab motion detector configuration dialog.
		/// </summary>
		public void ShowRalabMotionDetectorConfigDialog()
		{
			var dialog = new RalabMotionDetectorConfigurationDialog(Device, this.ServiceMode);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
			if (Device != null) Device.RefreshDevicePropertiesAsync(DeviceProperties.ExternalDeviceAll, true);
		}

		/// <summary>
		/// Resets the radar motion detector counters
		/// </summary>
		public void ResetRadarMotionDetectorCounters()
		{
			// Button2 (No) is the default button, so pressing Enter on the question leaves the
			// counters untouched.
			if (MessageBox.Show(this, Strings.DeviceResetRadarMotionCountersMsgBox_Question, Strings.DeviceResetCounterMsgBox_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				try
				{
					bool successful = false;
					ProgressDialog.ExecuteTaskAndShow(
						this,
						Strings.ResettingCounters,
						ProgressDialog.IconTypes.Hourglass,
						() =>
						{
							// When the external device is not a RalabMotionSensor, the cast yields
							// null, successful stays false and the error box is shown.
							successful = (Device.ExternalDevice as RalabMotionSensor)?.ResetCounters() ?? false;
						}
					);
					if (!successful)
						MessageBox.Show(
							this,
							GlobalStrings.MsgBox_Text_CommandExecutionFailed,
							GlobalStrings.MsgBox_Caption_CommunicationError,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error
						);
				}
				finally
				{
					// The finally block restores the default cursor even when the progress dialog
					// throws.
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Shows the dali motion detector configuration dialog.
		/// </summary>
		public void ShowDaliMotionDetectorConfigDialog()
		{
			// Unlike the external device dialogs, the DALI motion and noise level dialogs queue no
			// refresh after they close.
			var dialog = new DaliMotionSensorConfigDialog(Device);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
		}

		/// <summary>
		/// Shows the noise level sensor configuration dialog.
		/// </summary>
		public void ShowNoiseLevelSensorConfigDialog()
		{
			var dialog = new NoiseLevelSensorConfigDialog(Device);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
		}

		/// <summary>
		/// Shows the external input configuration dialog.
		/// </summary>
		public void ShowExternalInputConfigDialog()
		{
			// With no device, or no external input configuration loaded, the dialog is replaced by
			// a communication error message.
			if (Device?.ExternalInputConfiguration == null)
			{
				MessageBox.Show(this, GlobalStrings.MsgBox_Text_CommandExecutionFailed, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			var dialog = new Gen2ExternalInputsDialog(Device);
			if (!dialog.IsDisposed)
				dialog.ShowDialog();
		}

		/// <summary>
		/// Devices that support extended counters reset through ResetCounters(true, true, false),
		/// and all others through ResetLedEnergyUsage. The measurements refresh is queued inside
		/// the task whether or not the reset succeeded.
		/// </summary>
		public void ResetEnergyUsageCounters()
		{
			if (MessageBox.Show(this,
					GlobalStrings.DeviceResetEnergyUsageMsgBox_Question,
					GlobalStrings.DeviceResetEnergyUsageMsgBox_Title,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				try
				{
					bool successful = false;
					ProgressDialog.ExecuteTaskAndShow(
						this,
						Strings.ResettingCounters, 
						ProgressDialog.IconTypes.Hourglass,
						() =>
						{
							if (Device.Capabilities.SupportsExtendedCounters)
								successful = Device.ResetCounters(true, true, false);
							else
								successful = Device.ResetLedEnergyUsage();
							device.RefreshDevicePropertiesAsync(DeviceProperties.Measurements, true);
						});
					if (!successful)
						MessageBox.Show(
							this,
							GlobalStrings.MsgBox_Text_CommandExecutionFailed,
							GlobalStrings.MsgBox_Caption_CommunicationError,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error
						);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// The measurements refresh is queued right after the reset call, whatever its result, so
		/// the counter display is reloaded even when the error box follows.
		/// </summary>
		public void ResetMotionDetectionCounter()
		{
			if (MessageBox.Show(this,
					Strings.DeviceResetMotionDetectorCounterMsgBox_Question,
					Strings.DeviceResetCounterMsgBox_Title,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				try
				{
					bool successful = false;
					ProgressDialog.ExecuteTaskAndShow(
						this,
						Strings.ResettingCounters, 
						ProgressDialog.IconTypes.Hourglass,
						() =>
						{
							// successful is read after ExecuteTaskAndShow returns, to decide
							// whether the error box is shown.
							successful = Device.ResetMotionDetectionCounter();
							Device.RefreshDevicePropertiesAsync(DeviceProperties.Measurements, true);
						}
					);
					if (!successful)
						MessageBox.Show(
							this,
							GlobalStrings.MsgBox_Text_CommandExecutionFailed,
							GlobalStrings.MsgBox_Caption_CommunicationError,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error
						);
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Shows the power profile dialog (Gen1).
		/// </summary>
		public void ShowPowerProfileDialog()
		{
			// A full power profile takes precedence. The minimalized profile dialog opens only
			// when the full profile is null, and with neither present nothing happens. Both
			// dialogs are read-only outside service mode.
			if (Device.PowerProfile != null)
			{
				var pgd = new PowerGraph.PowerGraphDialog(Device) { ReadOnly = !serviceMode };
				pgd.ShowDialog();
				return;
			}
			if (Device.MinimalizedPowerProfile != null)
			{
				var pgd = new PowerGraph.MinimalizedPowerProfileDialog(Device) { ReadOnly = !serviceMode };
				pgd.ShowDialog();
			}
		}

		/// <summary>
		/// Flashes the device.
		/// </summary>
		public void Flash()
		{ 
			// Blink is not called directly here; it is wrapped in a lambda and handed to
			// CallAsync.
			CallAsync(() => Device.Blink());
		}

		public void ShowNeighborDevicesDialog()
		{
			NeighborDevicesDialog neighborDevicesDialog = new NeighborDevicesDialog(Device);
			// The neighbor devices are refreshed only when the dialog returns OK and a device is
			// still set. Many sensor dialogs refresh regardless of the result.
			if (neighborDevicesDialog.ShowDialog() == DialogResult.OK && Device != null)
			{
				Device.RefreshDevicePropertiesAsync(DeviceProperties.NeighborDevices, TaskPriority.UserActionNeeded, true);
			}
		}

		public void ShowManualOverrideSwitchGroupsDialog()
		{
			var dialog = new DeviceManualOverrideSwitchGroupsDialog(Device);
			if (dialog.ShowDialog() == DialogResult.OK && Device != null)
			{
				Device.RefreshDevicePropertiesAsync(DeviceProperties.ManualOverrideSwitchGroups, TaskPriority.UserActionNeeded, true);
			}
		}

		public void ShowExtendedManualOverrideSwitchDialog()
		{
			// This dialog refreshes the same ManualOverrideSwitchGroups group as the switch groups
			// dialog above, and likewise only after OK.
			var dialog = new LightSwitchIgnoreDialog(Device);
			if (dialog.ShowDialog() == DialogResult.OK && Device != null)
			{
				Device.RefreshDevicePropertiesAsync(DeviceProperties.ManualOverrideSwitchGroups, TaskPriority.UserActionNeeded, true);
			}
		}
	}
}
