/*
 * Turns device fault flags into display text, attaches the control to a device, and builds the
 * constructor's row groups. The Device setter is the central path: it unsubscribes from the old
 * device, stores the new one, refreshes every panel, rebinds the binding sources, subscribes
 * again, then either loads properties or checks the online status. The order matters because
 * handlers attached before the refresh could react to a half-switched control.
 */
using iLightUIHelper;
using evneRo;
using SLedConfigurator.SavedFirmware;
using Wizard.UI;
using BridaLio;
using BridaLio.DeviceManagement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using SLedConfigurator.GPS;

using SLedConfigurator.Map;
using GMap.NET;
using static BridaLio.OperationMode.OperationModeExtensions;
using static BridaLio.slControlDevice;
using evraZo;
using UIComponents;
using evneRo.OperationModePreview;
using BridaLio.OperationMode;
using System.Collections.Concurrent;
using System.IO.Ports;

namespace SLedConfigurator.DeviceProperties {
	public partial class DevicePropertiesControl : UserControl {
		public static string GetDeviceStateText(DeviceStates state) {
			StringBuilder sb = new StringBuilder();

			// Each set flag adds one line. For example, RTC and GPS failures give two lines, and
			// the final TrimEnd removes the trailing newline.
			if ((state & DeviceStates.RTCHardwareFailure) > 0) {
				sb.AppendLine(Strings.HWFailureText_RTC);
			}
			if ((state & DeviceStates.GPSHardwareFailure) > 0) {
				sb.AppendLine(Strings.HWFailureText_GPS);
			}
			if ((state & DeviceStates.TempSensorFailure) > 0) {
				sb.AppendLine(Strings.HWFailureText_TempSensor);
			}
			if ((state & DeviceStates.TempHighWarning) > 0) {
				sb.AppendLine(Strings.HWFailureText_TempTooHigh);
			}
			if ((state & DeviceStates.PeripheralHWFailure) > 0) {
				sb.AppendLine(Strings.HWFailureText_Peripheral);
			}
			// If the state is not OK but none of the known flags matched, the unknown text is used
			// instead. An OK state returns an empty string.
			if (state != DeviceStates.OK && sb.Length == 0) {
				sb.Append(Strings.HWFailureText_Unknown);
			}

			return sb.ToString().TrimEnd();
		}

		public static string GetHardWareFailureText(slControlDevice device) {
			// Keeps only the table entries whose flag is set in the device's status, and the
			// results are joined with commas at the end.
			var failures = PeripheryHardwareFailureStatusTexts.Where(pair => {
				return device.ExtPeripheryHwStatus.HasFlag(pair.Key);
			}).Select(pair => {
				var msg = pair.Value;

				// Only the EVG communication failure gets a list of affected positions appended to
				// it.
				if (pair.Key == ExtPeripheryHwStatus.EvgCommunicationFailure) {
					// Get all evg indexes with failures:
					var usedEvgIndexes = device.EvgTypeFunctions.Where(evg => evg.Status == Dali2EvgStatus.Failure).Select(evg => (int)evg.Index);
					// Channel positions are numbered with the main mode at position 0 (Unknown if
					// there is none) and the extra channels after it. An active channel with no
					// EVG at that index also counts as failed.
					var allEvgIndexes = new[] { device?.LedOperationMode?.Mode ?? OperationModes.Unknown }
						.Concat(device?.LedOperationMode?.XtraChannels?.Mode ?? Enumerable.Empty<OperationModes>())
						.Select((mode, i) => new KeyValuePair<OperationModes, int>(mode, i))
						.Where(modePair => !modePair.Key.IsInactiveMode() && !device.EvgTypeFunctions.Any(evg => evg.Index == modePair.Value))
						.Select(modePair => modePair.Value);
					var concatedIndexes = usedEvgIndexes.Concat(allEvgIndexes);

					// Distinct removes an index that is both reported failed and missing. Indexes
					// are shown one-based, so EVG 1 failed plus an active channel 2 without an EVG
					// gives ": #2, #3".
					var evgIndexes = concatedIndexes.Distinct().OrderBy(i => i);
					if (evgIndexes.Any()) {
						msg += ": " + string.Join(", ", evgIndexes.Select(i => string.Format("#{0}", i + 1)));
					}
				}

				return msg;
			});

			return string.Join(", ", failures);
		}

		public slControlDevice Device {
			get {
				return device;
			}
			set {
				// Assigning the same device again does nothing, so nothing is refreshed or
				// subscribed twice.
				if (value != device) {
					// Pending name and position edits are dropped so they cannot be applied to the
					// newly assigned device.
					CancelDeviceNameChange();
					CancelPositionCoordinatesChange();

					if (device != null) {
						device.PropertyChanged -= Device_PropertyChanged;
						device.GPS.PropertyChanged -= GPS_PropertyChanged;

						// The energy panel's collapsed state is remembered only while that panel
						// is enabled.
						if (panEnergy.Enabled) {
							prevEnergyEnabledCollapsedState = panEnergy.PanelState;
						}
					}

					device = value;
					map.SelectedDevice = value;

					// These refreshes run even for null, which clears the control before the early
					// return.
					RefreshCapabilities();
					RefreshSavedEnergyChart();
					RefreshLoadingDataState();

					if (device == null)
						return;

					txbDeviceName.MaxLength = device.Capabilities.MaxNameLength;

					RefreshDeviceType();

					RefreshMotionActivityPictures();

					RefreshGPSStatus();
					RefreshDeviceStatus();
					RefreshExtDIOStatus();
					RefreshExtDIOStatusRCSwitch();
					RefreshLightSwitchStatus();
					RefreshActiveLightSwitchStatus();
					RefreshAnalogVoltageStatus();
					RefreshTiltAngles();
					RefreshRadarSensorStatus();
					RefreshEnvBrightnessMode();
					RefreshEnvironmentalSensorStatus();
					RefreshSwitchOneMeter();

					// The sources are rebound only after the refreshes, and handlers are attached
					// after that.
					deviceBindingSource.DataSource = value;
					gpsModuleBindingSource.DataSource = value.GPS;

					device.PropertyChanged += Device_PropertyChanged;
					device.GPS.PropertyChanged += GPS_PropertyChanged;

					// An online device loads the default properties plus GPS, timezone and
					// firmware info. An offline one is queued for an online check with raised
					// priority.
					if (device.IsOnline) {
						device.RefreshDevicePropertiesAsync(
							slControlDevice.AutoLoadDeviceProperties
							| BridaLio.DeviceProperties.GPS | BridaLio.DeviceProperties.Timezone | BridaLio.DeviceProperties.FirmwareInfo
							);
					} else {
						device.CheckOnlineStatusAsync(DeviceRefreshScheduler.TaskPriority.Above);
					}
					opModePreview.Device = value;
					storedFirmware.Device = value;
				}
			}
		}

		public bool ServiceMode {
			get {
				return serviceMode;
			}
			set {
				// The status update runs only on an actual change.
				if (value != serviceMode) {
					serviceMode = value;
					UpdateServiceModeStatus();
				}
			}
		}

		/// <summary>
		/// Mono's Binding drops the formattingEnabled argument of its constructor, so the
		/// formatting the bindings of a view ask for is switched on here (the group view's too).
		/// </summary>
		internal static void EnableFormatting(Control parent) {
			foreach (Control control in parent.Controls) {
				foreach (Binding binding in control.DataBindings)
					binding.FormattingEnabled = true;
				// Recursion reaches bindings on controls nested at any depth.
				EnableFormatting(control);
			}
		}

		public DevicePropertiesControl() {
			InitializeComponent();

			EnableFormatting(this);

			// The static GPS event is not subscribed in the designer.
			if (!DesignMode) {
				GPSController.HasPositionChanged += GPSController_HasPositionChanged;
			}

			#region TableLayoutGroups

			// Each group ties its controls to one table row (rows 0 to 5) with a 20 pixel row
			// height.
			grpEvgPowerUsage = new TableLayoutGroup() {
				Controls = {
					tblEvgPowerUsage,
					lblCurrentPowerUsage,
					lblEVGPowerUsage,
					lblSecondaryPowerUsage,
					lblEVGSecVoltageCurrent
				},
				Rows = { 0 },
				TableRowHeight = 20f,
			};

			grpEvgTitle = new TableLayoutGroup() {
				Controls = {
					lblEvgs,
					lblEvgType,
					lblEvgFunctionality,
				},
				Rows = { 1 },
				TableRowHeight = 20f,
			};

			grpEvgFuncC1 = new TableLayoutGroup() {
				Controls = {
					lblEvgTitleC1,
					lblEvgFuncsC1,
					lblEVGTypeNameC1,
				},
				Rows = { 2 },
				TableRowHeight = 20f,
			};

			grpEvgFuncC2 = new TableLayoutGroup() {
				Controls = {
					lblEvgTitleC2,
					lblEvgFuncsC2,
					lblEVGTypeNameC2,
				},
				Rows = { 3 },
				TableRowHeight = 20f,
			};

			grpEvgFuncC3 = new TableLayoutGroup() {
				Controls = {
					lblEvgTitleC3,
					lblEvgFuncsC3,
					lblEVGTypeNameC3,
				},
				Rows = { 4 },
				TableRowHeight = 20f,
			};

			grpEvgFuncC4 = new TableLayoutGroup() {
				Controls = {
					lblEvgTitleC4,
					lblEvgFuncsC4,
					lblEVGTypeNameC4,
				},
				Rows = { 5 },
				TableRowHeight = 20f,
			};

			// These three arrays list the channels in the same order, so the same position in each
			// refers to the same channel.
			evgFuncGroups = new TableLayoutGroup[]{

				grpEvgFuncC1,
				grpEvgFuncC2,
				grpEvgFuncC3,
				grpEvgFuncC4,
			};

			evgFuncLabels = new[] {
				lblEvgFuncsC1,
				lblEvgFuncsC2,
				lblEvgFuncsC3,
				lblEvgFuncsC4,
			};

			evgTypeLabels = new[] {
				lblEVGTypeNameC1,
				lblEVGTypeNameC2,
				lblEVGTypeNameC3,
				lblEVGTypeNameC4,
			};

			#endregion
		}
	}
}
