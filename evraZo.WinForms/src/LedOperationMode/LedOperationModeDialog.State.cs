/*
 * The dialog keeps a working copy of an LED operation mode, an external output mode and a light
 * switch configuration. LoadValues writes these into the tabs and BuildValues rebuilds them from
 * the tabs. With a device, the constructor clones the device's modes, and SaveValues uploads
 * inside a progress dialog only the parts whose changed flags are set; without one, SaveValues
 * just keeps the built modes for the caller to read. The ChangedState_ methods set those flags;
 * they are ignored while isUpdating is true and are cleared together when ChangedState is set to
 * false. Loads from files, local storage and other devices go through LoadChangedValues, which
 * reloads every tab and marks everything changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using evraZo.WinForms.LedOperationMode.AstroClock;
using evraZo.WinForms.LedOperationMode.Calendar;
using evraZo.WinForms.LedOperationMode.ColorPicker;
using evraZo.WinForms.LedOperationMode.MotionVolume;
using evraZo.WinForms.LedOperationMode.MultiChannel;
using evraZo.WinForms.LedOperationMode.SwitchesGraph;
using evraZo.WinForms.Progress;
using evneRo;
using BridaLio;
using BridaLio.Calendar;
using BridaLio.DeviceConfiguration;
using BridaLio.DeviceList;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using static BridaLio.OperationMode.TimeExtensions;
using static BridaLio.slControlDevice;

namespace evraZo.WinForms.LedOperationMode
{
	/// <summary>
	/// Fields, constructors and the load and save logic of the operation mode dialog. With a
	/// device the dialog edits that device's mode and writes it back; without one (a group, or
	/// files only) it edits a mode of its own that the caller reads from LedOperationMode.
	/// </summary>
	public partial class LedOperationModeDialog
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private Button btnOK;
		private Button btnCancel;
		private Button btnApply;
		private ToolStrip toolStrip1;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripMenuItem mniLoadFromFile;
		private ToolStripMenuItem mniLoadFromLocalStorage;
		private ToolStripMenuItem aToolStripMenuItem;
		private ToolStripMenuItem bToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mniLoadFromAvailableDevice;
		private ToolStripMenuItem aToolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripDropDownButton toolStripDropDownButton2;
		private ToolStripMenuItem mniSaveToFile;
		private ToolStripMenuItem mniSaveToLocalStorage;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem mniManageLocalStorage;
		private ToolStripMenuItem mniLocalStorageRename;
		private ToolStripMenuItem aToolStripMenuItem3;
		private ToolStripMenuItem mniLocalStorageDelete;
		private ToolStripMenuItem aToolStripMenuItem4;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem mniLocalStorageDeleteAll;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private Button btnClose;
		private FlatTabControl flatTabControl1;
		private FlatTabPage tpgMultiChannel;
		private MultiChannelControl multiChannelControl;
		private FlatTabPage tpgMotionDetection;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
		private FlatCheckBox ckbMotionDetection;
		private DateTimePicker dtpMotionOffTime;
		private DateTimePicker dtpMotionOnTime;
		private Label label12;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel9;
		/// <summary>
		/// Slider whose value is the motion hold time in seconds; LoadValues clamps the stored time
		/// into its Minimum to Maximum range.
		/// </summary>
		private MediaSlider.MediaSlider tbMotionHoldTime;
		private Label label14;
		private Label lblMotionHoldTime;
		private Label label13;
		private FlatCheckBox ckbMotionDetectionLimitByTime;
		private FlatCheckBox ckbMotionDetectionEnableSteadyMode;
		private FlatCheckBox ckbMotionDetectionEnableDebouncing;
		private FlatCheckBox ckbMotionDetectionUseLocalSensor;
		private SplitLine splitLine1;
		private Label lblWarningMotionExtInput_Text;
		private Label lblWarningMotionExtInput_Icon;
		private FlatTabPage tpgAstroClock;
		private AstroClockControl astroClockControl;
		private FlatTabPage tpgVolumeControlDimming;
		private MotionVolumeControl motionVolumeControl;
		private FlatTabPage tpgExtSwitch;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel7;
		private OpCheckboxSimple cbSwitchLedDriverMode;
		private OpCheckboxSimple cbSwitchDimInterfaceMode;
		private OpCheckboxSimple cbSwitchDimInterfaceInvMode;
		private OpCheckboxSimple cbSwitchOff;
		private OpCheckboxSlider cbSwitchBrightness;
		private OpCheckboxSimple cbSwitch24Hours;
		private OpCheckboxSimple cbSwitchOnOutside;
		private OpCheckboxTime cbSwitchTime;
		private OpCheckboxSimple cbSwitchOn;
		private DoubleBufferedTableLayoutPanel warningPanel;
		private Label label9;
		private PictureBox pictureBox2;
		private FlatTabPage tpgExtSwitchProfile;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel11;
		/// <summary>
		/// Step graph of the external output. The constructor limits it to one relay, and each
		/// step's brightness holds a RelayBaseMode value.
		/// </summary>
		private SwitchGraphTabControl extSwitchGraphTabControl;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel10;
		/// <summary>
		/// The default state of the output outside its time or brightness window. It is read back
		/// only for the time and brightness modes, not for 24 hours.
		/// </summary>
		private FlatRadioButton btnExtOutputOnDefault;
		private FlatRadioButton btnExtOutputOffDefault;
		private Label lblSwitchTimeStepsON;
		private Label lblSwitchTimeStepsOFF;
		private Label label7;
		private FlatTabPage tpgLightSwitch;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel4;
		private Label label17;
		private Label label16;
		private FlatRadioButton rbtnIsPushbutton;
		private FlatButton buLightSwitch1;
		private FlatButton buLightSwitch2;
		private FlatRadioButton rbtnIsSwitch;
		private Label label6;
		/// <summary>
		/// Saved only when a LED driver or dim interface mode is chosen; every other mode saves
		/// false.
		/// </summary>
		private FlatCheckBox btnSyncExtSwitch;
		private FlatTabPage tpgColorPicker;
		private ColorPickerControl colorPicker;
		private FlatTabPage tpgCalendar;
		private CalendarControl calendar;
		private HelpProvider helpProvider1;

		/// <summary>
		/// State value of the external output steps (one relay: bit 0).
		/// </summary>
		private enum RelayBaseMode : byte
		{
			/// <summary>
			/// Stored in LedBrightness of the external output's dim items on load. On save any step
			/// value other than Off counts as on.
			/// </summary>
			Off = 0,
			On = 1
		}

		/// <summary>
		/// Null when the dialog edits a mode without a device; IndependedMode tests exactly this.
		/// </summary>
		private readonly slControlDevice device;
		/// <summary>
		/// The working mode: a clone of the device's mode or a new one. Each successful save and
		/// each load from a file or device replaces it, and BuildValues clones it so fields the
		/// tabs don't show are kept.
		/// </summary>
		private BridaLio.OperationMode.LedOperationMode ledOperationMode;
		/// <summary>
		/// Null when the device cannot drive an external output. BuildValues then yields null, and
		/// SaveValues writes no external output mode.
		/// </summary>
		private ExtSwitchOperationMode extSwitchOperationMode;
		/// <summary>
		/// The dialog's own clone of the loaded light switch items; BuildValues puts this object
		/// into the built mode.
		/// </summary>
		private LightSwitchConfig lightSwitchConfig;
		/// <summary>
		/// Cloned from the device only when it supports external DIO, otherwise null.
		/// </summary>
		private ExtDIOInitConfiguration extDIOConfig;

		/// <summary>
		/// Set while values are written into the controls, so their change events neither clear
		/// other boxes nor mark the dialog changed.
		/// </summary>
		private bool isUpdating;

		// The motion time window kept while motion detection is switched off.
		private bool motionTimeLimitation;
		/// <summary>
		/// Loaded from the mode by LoadValues. BuildValues uses these instead of the pickers while
		/// the motion check box is off.
		/// </summary>
		private TimeSpan motionTimeLimiationOn;
		private TimeSpan motionTimeLimitationOff;

		/// <summary>
		/// The overall dirty flag behind ChangedState; the three flags below choose which parts
		/// SaveValues writes to the device.
		/// </summary>
		private bool changedState;
		private bool changedLedOperationMode;
		private bool changedExtSwitch;
		private bool changedLightSwitchInput;
		private bool showOkCancelButton;

		/// <summary>
		/// Every tab page in designer order; UpdateTabsStatus shows the ones that apply.
		/// </summary>
		private readonly List<TabPage> allTabPages;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Edits an operation mode without a device, for a group or for files.
		/// </summary>
		public LedOperationModeDialog() : this(null)
		{
		}

		/// <summary>
		/// Edits the operation mode of the device; null edits one without a device.
		/// </summary>
		public LedOperationModeDialog(slControlDevice device)
		{
			// Must run first: allTabPages captures the pages in designer order before
			// UpdateTabsStatus removes any of them.
			InitializeComponent();
			allTabPages = flatTabControl1.TabPages.Cast<TabPage>().ToList();

			this.device = device;
			// The external output has one relay; its steps may use every time slice of the device.
			extSwitchGraphTabControl.MaxNumberOfRelays = 1;
			extSwitchGraphTabControl.MaxRelayItemCount = ExtSwitchOperationMode.MAX_EXTSWITCH_TIMESLICES;

			if (device != null)
			{
				// A clone, so edits stay in the dialog until saved; a device without a mode starts
				// from a new default mode.
				ledOperationMode = device.LedOperationMode?.Clone() ?? new BridaLio.OperationMode.LedOperationMode();
				// A device without external output support gets null here, which turns off
				// building and writing the output mode. A supported device without a mode starts
				// from a clone of the default.
				extSwitchOperationMode = (device.Capabilities?.SupportsExtSwitch ?? false)
					? (device.ExtSwitchOperationMode?.Clone() ?? ExtSwitchOperationMode.Default.Clone())
					: null;
				extDIOConfig = device.Capabilities.SupportsExtDIO ? device.ExtDIOInitConfiguration?.Clone() : null;
				// The device field is assigned before this, so the setter's IndependedMode test
				// sees it and shows Apply.
				ShowOkCancelButton = true;

				// Blocks removal of the edited device from the known device list; see
				// KnownDevices_BeforeItemRemoved.
				Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;
			}
			else
			{
				// XtraChannels exists from the start so more than one output can be loaded and
				// saved without a device.
				ledOperationMode = new BridaLio.OperationMode.LedOperationMode { XtraChannels = new ExtraChannelAdditions() };
				// Without a device the external output mode is always present, starting from a
				// clone of the default.
				extSwitchOperationMode = ExtSwitchOperationMode.Default.Clone();
				ShowOkCancelButton = false;
			}

			// LoadValues clones LightSwitchConfig, so a mode without one gets the default items
			// first; LoadChangedValues does the same for loaded modes.
			if (ledOperationMode.LightSwitchConfig == null)
			{
				ledOperationMode.LightSwitchConfig = new LightSwitchConfig();
				ledOperationMode.LightSwitchConfig.AddDefaultLightSwitchItems();
			}

			// isSwitch is true only when the device supports the switch input and has it enabled;
			// without a device the push button is chosen.
			LoadValues(ledOperationMode, extSwitchOperationMode,
				device != null && (device.Capabilities?.SupportsUsingSwitchInsteadButton ?? false) && device.IsUsingSwitchInsteadButtonEnabled);
			// Clears Apply and the three part flags, so the dialog opens as unchanged whatever
			// events the load raised after isUpdating was cleared.
			ChangedState = false;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The mode as last saved by the dialog (for a group: the mode to send to its devices).
		/// </summary>
		public BridaLio.OperationMode.LedOperationMode LedOperationMode => ledOperationMode;

		/// <summary>
		/// The external output mode as last saved by the dialog.
		/// </summary>
		public ExtSwitchOperationMode ExtSwitchOperationMode => extSwitchOperationMode;

		/// <summary>
		/// Without a device, closing with unsaved changes asks first.
		/// </summary>
		public bool ShowNotSavedWarning { get; set; } = true;

		/// <summary>
		/// Shows OK and Cancel (and Apply with a device) instead of a single Close button.
		/// </summary>
		public bool ShowOkCancelButton
		{
			get => showOkCancelButton;
			set
			{
				showOkCancelButton = value;
				btnOK.Visible = value;
				btnCancel.Visible = value;
				// Apply needs a device to write to, so it is never shown without one.
				btnApply.Visible = value && !IndependedMode;
				btnClose.Visible = !value;
				// Enter and Escape map to OK and Cancel, or both to Close.
				AcceptButton = value ? btnOK : btnClose;
				CancelButton = value ? btnCancel : btnClose;
			}
		}

		/// <summary>
		/// Shows the note about group operation modes when the dialog opens; false once the user
		/// asked not to see it again.
		/// </summary>
		public bool ShowGroupOpModeInfo { get; set; }

		private slControlDevice Device => device;

		/// <summary>
		/// True when no device is edited.
		/// </summary>
		private bool IndependedMode => device == null;

		/// <summary>
		/// Setting it enables or disables Apply. Setting false also clears the three part flags,
		/// while setting true leaves them as they are.
		/// </summary>
		private bool ChangedState
		{
			get => changedState;
			set
			{
				changedState = value;
				btnApply.Enabled = value;
				if (!value)
				{
					changedLedOperationMode = false;
					changedExtSwitch = false;
					changedLightSwitchInput = false;
				}
			}
		}

		#endregion Properties

		#region Changed state

		/// <summary>
		/// While LoadValues writes the controls, isUpdating makes this a no-op, so loading marks
		/// nothing changed.
		/// </summary>
		private void ChangedState_LedOperationMode()
		{
			if (isUpdating)
				return;
			changedLedOperationMode = true;
			ChangedState = true;
		}

		/// <summary>
		/// The per-tab names all mark the LED mode changed; none of them sets a flag of its own.
		/// </summary>
		private void ChangedState_MultiProfile() => ChangedState_LedOperationMode();

		private void ChangedState_MotionDetection() => ChangedState_LedOperationMode();

		private void ChangedState_AstroClock() => ChangedState_LedOperationMode();

		private void ChangedState_VolumeControl() => ChangedState_LedOperationMode();

		private void ChangedState_ColorPicker() => ChangedState_LedOperationMode();

		private void ChangedState_Calendar() => ChangedState_LedOperationMode();

		/// <summary>
		/// Marks only the external output; SaveValues writes it only when a built external mode
		/// exists.
		/// </summary>
		private void ChangedState_ExtSwitch()
		{
			if (isUpdating)
				return;
			changedExtSwitch = true;
			ChangedState = true;
		}

		/// <summary>
		/// The input type (switch or push button) is a device setting; its light switch items
		/// belong to the operation mode.
		/// </summary>
		private void ChangedState_LightSwitch()
		{
			if (isUpdating)
				return;
			// All three flags are set, so SaveValues writes the input type, the LED mode and the
			// external output together.
			changedLightSwitchInput = true;
			changedLedOperationMode = true;
			changedExtSwitch = true;
			ChangedState = true;
		}

		#endregion Changed state

		#region Load

		/// <summary>
		/// Writes a mode into every tab.
		/// </summary>
		private void LoadValues(BridaLio.OperationMode.LedOperationMode mode, ExtSwitchOperationMode extMode, bool isSwitch)
		{
			// Silences the controls' change handlers for the whole load; finally clears the flag
			// even if a control throws.
			isUpdating = true;
			try
			{
				// A clone, so the dialog's copy is separate from the mode passed in; BuildValues
				// writes this clone back into the built mode.
				lightSwitchConfig = mode.LightSwitchConfig?.Clone();
				DeviceCapabilities capabilities = device?.Capabilities;
				// Null when the mode has only the main output; each list below then holds just
				// that output's value.
				var xtra = mode.XtraChannels;

				// --- outputs ---
				multiChannelControl.Capabilities = capabilities;
				multiChannelControl.IsRcSwitch = device != null && device.HWDeviceType.IsRcSwitch();
				multiChannelControl.EvgTypes = device?.EvgTypeFunctions;
				// Output 0 in the light switch profile shows as profile Off with the light switch on.
				bool lightSwitchProfile = mode.ProfileMode == OpModeProfileModes.LightSwitchMode;
				multiChannelControl.EnableLightSwitch = lightSwitchProfile;
				// Each per-output list puts output 0 (the mode's own fields) first and the extra
				// outputs after it. For example, a mode with two extra outputs gives three-entry
				// lists.
				multiChannelControl.Modes = new[] { mode.Mode }.Concat(xtra?.Mode ?? Enumerable.Empty<OperationModes>()).ToList();
				// In the light switch profile output 0 is shown as DimItems. BuildValues turns
				// DimItems back into LightSwitchMode while EnableLightSwitch is still set.
				multiChannelControl.DimmProfileModes = new[] { lightSwitchProfile ? OpModeProfileModes.DimItems : mode.ProfileMode }
					.Concat(xtra?.ProfileMode ?? Enumerable.Empty<OpModeProfileModes>()).ToList();
				multiChannelControl.BaseBrightnesses = new[] { mode.BaseLedBrightness }.Concat(xtra?.BaseLedBrightness ?? Enumerable.Empty<byte>()).ToList();
				multiChannelControl.BaseMotionBrightnesses = new[] { mode.MotionLedBrightness }.Concat(xtra?.MotionLedBrightness ?? Enumerable.Empty<byte>()).ToList();
				// Stored brightness values are converted to lux for display.
				multiChannelControl.EnvBrightnessOn = new[] { mode.EnvBrightnessOn }.Concat(xtra?.EnvBrightnessOn ?? Enumerable.Empty<byte>())
					.Select(BridaLio.Sensors.BrightnessSensor.ValueToLux).ToList();
				multiChannelControl.EnvBrightnessOff = new[] { mode.EnvBrightnessOff }.Concat(xtra?.EnvBrightnessOff ?? Enumerable.Empty<byte>())
					.Select(BridaLio.Sensors.BrightnessSensor.ValueToLux).ToList();
				multiChannelControl.ChannelDescriptions = new[] { mode.ChannelDescription }.Concat(xtra?.ChannelDescription ?? Enumerable.Empty<ChannelOutputDescription>()).ToList();
				multiChannelControl.TimeFrom = mode.TimeTurnOnTime;
				multiChannelControl.TimeTo = mode.TimeTurnOffTime;
				// Assigned only when the mode has colours, so a null leaves the control's current
				// colours.
				if (mode.ChannelColors != null)
					multiChannelControl.ChannelColors = mode.ChannelColors;

				// --- calendar (shared by the outputs' steps) ---
				var calendarConfig = mode.CalendarConfig?.Clone() ?? new CalendarConfig();
				// The calendar tab and the outputs get the same clone; BuildValues reads it back
				// from the calendar tab.
				calendar.CalendarConfig = calendarConfig;
				multiChannelControl.CalendarConfig = calendarConfig;
				// Without a device the calendar is always offered, as no capabilities restrict it.
				multiChannelControl.ShowCalendar = IndependedMode || (capabilities?.SupportsCalendar ?? false);
				// Passes an empty list for the extra outputs when the mode has none.
				multiChannelControl.LoadDimSteps(mode.ExtDimItems, xtra?.DimItems ?? new List<ExtraChannelDimItem>());

				// --- motion detection ---
				ckbMotionDetection.Checked = mode.MotionDetectionEnabled;
				// Clamped into the slider range. For example, with a range of 1 to 600, a stored 0
				// loads as 1 and 900 loads as 600.
				tbMotionHoldTime.Value = Seconds2MotionHoldTimeSlider(mode.MotionHoldTime, tbMotionHoldTime.Minimum, tbMotionHoldTime.Maximum);
				// The window is kept in fields as well as in the controls, so BuildValues can save
				// it unchanged while motion detection is off.
				motionTimeLimitation = mode.MotionLimitByTime;
				motionTimeLimiationOn = mode.MotionTurnOnTime;
				motionTimeLimitationOff = mode.MotionTurnOffTime;
				ckbMotionDetectionLimitByTime.Checked = motionTimeLimitation;
				dtpMotionOnTime.Value = motionTimeLimiationOn.ToOpModeDateTime();
				dtpMotionOffTime.Value = motionTimeLimitationOff.ToOpModeDateTime();
				// The mode stores disable flags, so the check boxes show the inverse and
				// BuildValues inverts them back.
				ckbMotionDetectionUseLocalSensor.Checked = !mode.DisableLocalMotionDetector;
				ckbMotionDetectionEnableDebouncing.Checked = !mode.MotionDisableDebouncing;
				ckbMotionDetectionEnableSteadyMode.Checked = mode.MotionInterpreteSteadyLowSignalAsObject;

				// --- astro clock ---
				astroClockControl.LoadValues(mode);
				astroClockControl.GPS = device?.GPS;
				astroClockControl.DeviceTime = device?.DateTime;
				var sunTimes = device?.AstroClockCalculatedTimes;
				// A null array or a missing entry leaves the time null; entry 0 is sunrise and
				// entry 1 is sunset.
				astroClockControl.AstroClockSunrise = sunTimes?.Length > 0 ? sunTimes[0] : (DateTime?)null;
				astroClockControl.AstroClockSunset = sunTimes?.Length > 1 ? sunTimes[1] : (DateTime?)null;

				// --- motion volume ---
				var volume = mode.MotionVolumeControl;
				// A mode without a motion volume config loads as not master, interval 1 and street
				// 0.
				motionVolumeControl.IsMaster = volume?.IsMaster ?? false;
				motionVolumeControl.Interval = volume?.Interval ?? 1;
				motionVolumeControl.StreetId = volume?.StreetNumber ?? 0;
				// The volume tab shows the same debouncing setting as the motion tab, inverted
				// back to the mode's disable flag.
				motionVolumeControl.IsDebouncingDisabled = mode.MotionDisableDebouncing;
				motionVolumeControl.DimItems = new GraphDimStepList(volume?.StepItems ?? new List<MotionVolumeControlStepItem>());
				// The outputs get the same step list object that the volume tab edits.
				multiChannelControl.MotionVolumeSteps = motionVolumeControl.DimItems;

				// --- colours ---
				colorPicker.EvgFunctions = device?.EvgTypeFunctions;
				// Colour limits are set only with a device; without one the picker keeps its own
				// limits.
				if (capabilities != null)
				{
					colorPicker.MaxCustomRGBWAFColors = capabilities.MaxCustomRGBWAFColorCount;
					colorPicker.MaxCustomCWColors = capabilities.MaxCustomCWColorCount;
				}
				colorPicker.ColorDefinitions = mode.CustomColors;
				// Reads the lists the outputs were just given, so this must follow the output
				// section.
				colorPicker.Modes = multiChannelControl.Modes;
				colorPicker.ChannelDescriptions = multiChannelControl.ChannelDescriptions;
				multiChannelControl.RGBWAFColors = colorPicker.RGBWAFColors;
				multiChannelControl.CWColors = colorPicker.CWColors;

				// --- external output and light switch inputs ---
				LoadExtSwitchValues(mode, extMode);
				rbtnIsSwitch.Checked = isSwitch;
				rbtnIsPushbutton.Checked = !isSwitch;
			}
			finally
			{
				isUpdating = false;
			}

			// Refreshes are enabled and forced only after every value is set, so the controls
			// refresh with the complete set.
			multiChannelControl.EnableRefresh = true;
			multiChannelControl.ForceRefresh();
			astroClockControl.EnableRefresh = true;
			astroClockControl.ForceRefresh();
			colorPicker.EnableRefresh = true;
			colorPicker.ForceRefresh();
			calendar.EnableRefresh = true;
			calendar.ForceRefresh();

			// Tab states, astro modes and the volume base brightness are derived from the outputs
			// just loaded, so they run after the load.
			UpdateTabsStatus();
			UpdateAstroClockModes();
			UpdateMotionVolumeBasebrightness();
			CheckVisibility();
			// Runs the slider's change handler once for the loaded value, now with isUpdating
			// cleared.
			tbMotionHoldTime_ValueChanged(tbMotionHoldTime, EventArgs.Empty);
		}

		/// <summary>
		/// The external output: Off, On, on all day by its steps (24 hours), by time and/or
		/// brightness (switched on outside the window when its default is Off), or driven by the
		/// LED driver or dim interface. The brightness and time window are the LED mode's.
		/// </summary>
		private void LoadExtSwitchValues(BridaLio.OperationMode.LedOperationMode mode, ExtSwitchOperationMode extMode)
		{
			// A null extMode shows the default but is not stored; whether it is saved still
			// depends on extSwitchOperationMode.
			var extMode2 = extMode ?? ExtSwitchOperationMode.Default;
			var modes = extMode2.Mode;
			// A null slice array counts as no slices.
			var slices = extMode2.TimeSlices ?? new ExtSwitchTimeSlice[0];
			bool timeOrBrightness = modes == ExtSwitchOperationMode.ExtSwitchModes.Time
				|| modes == ExtSwitchOperationMode.ExtSwitchModes.EnvBrightness
				|| modes == ExtSwitchOperationMode.ExtSwitchModes.TimeEnvBrightness;

			// A known mode checks one mode box, except that TimeEnvBrightness checks both Time and
			// Brightness; Unknown shows as Off.
			cbSwitchOff.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.Off || modes == ExtSwitchOperationMode.ExtSwitchModes.Unknown;
			// On splits by slices: with none it is plain On, with some it is 24 hours driven by
			// the step profile.
			cbSwitchOn.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.On && slices.Length == 0;
			cbSwitch24Hours.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.On && slices.Length > 0;
			cbSwitchLedDriverMode.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.EVGMode;
			cbSwitchDimInterfaceMode.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.DimMode;
			cbSwitchDimInterfaceInvMode.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.DimModeInverted;
			cbSwitchTime.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.Time || modes == ExtSwitchOperationMode.ExtSwitchModes.TimeEnvBrightness;
			cbSwitchBrightness.Checked = modes == ExtSwitchOperationMode.ExtSwitchModes.EnvBrightness || modes == ExtSwitchOperationMode.ExtSwitchModes.TimeEnvBrightness;
			// For example, Time with DefaultState false checks both Time and On outside; with
			// DefaultState true only Time is checked.
			cbSwitchOnOutside.Checked = timeOrBrightness && !extMode2.DefaultState;

			// These show the LED mode's brightness thresholds and time window, not values of the
			// output mode.
			cbSwitchBrightness.ValueOn = mode.EnvBrightnessOn;
			cbSwitchBrightness.ValueOff = mode.EnvBrightnessOff;
			cbSwitchTime.TimeFrom = mode.TimeTurnOnTime;
			cbSwitchTime.TimeTo = mode.TimeTurnOffTime;
			btnSyncExtSwitch.Checked = extMode2.ExtSwitchSyncInLightSwitchMode;

			// Each slice becomes a dim item whose LedBrightness is 1 for on and 0 for off, so the
			// generic step graph can show it.
			extSwitchGraphTabControl.LoadDimSteps(slices.Select(slice => new LedOpModeDimItem
			{
				Days = slice.Days,
				TurnOnTime = slice.OnTime,
				TurnOffTime = slice.OffTime,
				DisableMotionDetection = slice.DisableMotionDetection,
				LedBrightness = (byte)(slice.OutputState ? RelayBaseMode.On : RelayBaseMode.Off)
			}).ToList());
			// The default state in the same 0 or 1 form as the steps.
			extSwitchGraphTabControl.BaseStates = (byte)(extMode2.DefaultState ? RelayBaseMode.On : RelayBaseMode.Off);
			btnExtOutputOnDefault.Checked = extMode2.DefaultState;
			btnExtOutputOffDefault.Checked = !extMode2.DefaultState;

			// The second argument is true for 24 hours, false for time or brightness modes and
			// null otherwise. For example, EVGMode passes false, null, false.
			SetExtSwitchControlsVisibility(timeOrBrightness || cbSwitch24Hours.Checked, cbSwitch24Hours.Checked ? true : (bool?)(timeOrBrightness ? false : (bool?)null), timeOrBrightness);
		}

		#endregion Load

		#region Save

		/// <summary>
		/// Builds the mode from the tabs. With a device, the changed parts are written to it; without
		/// one, the dialog keeps them. False when writing failed.
		/// </summary>
		private bool SaveValues()
		{
			// Built before anything is written, so a failed upload leaves the working modes as
			// they were.
			BuildValues(out var mode, out var extMode);

			// Nothing is written and ChangedState is not cleared; the caller reads
			// LedOperationMode and ExtSwitchOperationMode afterwards.
			if (IndependedMode)
			{
				ledOperationMode = mode;
				extSwitchOperationMode = extMode;
				return true;
			}

			// Read before the upload task starts. The input type is written only when the device
			// supports the switch input.
			bool writeMode = changedLedOperationMode;
			bool writeExt = changedExtSwitch && extMode != null;
			bool writeInput = changedLightSwitchInput && device.Capabilities.SupportsUsingSwitchInsteadButton;
			bool isSwitch = rbtnIsSwitch.Checked;
			DialogResult result = DialogResult.None;
			try
			{
				// The writes run in this order: input type, LED mode, external output. An
				// exception is shown as a communication error and leaves result at None.
				result = ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingLedOperationMode, ProgressDialog.IconTypes.USBStickSending, () =>
				{
					if (writeInput)
						device.IsUsingSwitchInsteadButtonEnabled = isSwitch;
					if (writeMode)
						device.LedOperationMode = mode;
					if (writeExt)
						device.ExtSwitchOperationMode = extMode;
				});
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Any result but OK keeps the old working modes and all change flags, so the same
			// changes can be saved again.
			if (result != DialogResult.OK)
				return false;

			ledOperationMode = mode;
			extSwitchOperationMode = extMode;
			// A successful upload disables Apply and clears all part flags.
			ChangedState = false;
			return true;
		}

		/// <summary>
		/// The mode and the external output mode as the tabs show them.
		/// </summary>
		private void BuildValues(out BridaLio.OperationMode.LedOperationMode mode, out ExtSwitchOperationMode extMode)
		{
			// Starts from a clone of the working mode, so fields that no tab edits keep their
			// values.
			mode = ledOperationMode.Clone();
			// Extra outputs need XtraChannels to be saved into; with one output a null
			// XtraChannels stays null.
			if (multiChannelControl.ChannelCount > 1 && mode.XtraChannels == null)
				mode.XtraChannels = new ExtraChannelAdditions();
			multiChannelControl.SaveValues(mode);
			// Reverses the mapping in LoadValues: DimItems with the light switch enabled is saved
			// as LightSwitchMode.
			if (mode.ProfileMode == OpModeProfileModes.DimItems && multiChannelControl.EnableLightSwitch)
				mode.ProfileMode = OpModeProfileModes.LightSwitchMode;

			// motion detection
			mode.MotionDetectionEnabled = ckbMotionDetection.Checked;
			// The slider value in seconds, capped at the slider maximum.
			mode.MotionHoldTime = (ushort)MotionHoldTimeSlider2Seconds(tbMotionHoldTime.Value, tbMotionHoldTime.Maximum);
			// With motion off, the check box and pickers are ignored and the window kept at load
			// time is saved. For example, motion off with a stored window of 22:00 to 06:00 saves
			// 22:00 to 06:00.
			bool limitByTime = ckbMotionDetection.Checked ? ckbMotionDetectionLimitByTime.Checked : motionTimeLimitation;
			// A window of the whole day (00:00 to 23:59) means motion is not limited by time.
			mode.MotionTurnOnTime = limitByTime ? (ckbMotionDetection.Checked ? dtpMotionOnTime.Value.ToTimeSpan() : motionTimeLimiationOn) : TimeSpan.Zero;
			mode.MotionTurnOffTime = limitByTime ? (ckbMotionDetection.Checked ? dtpMotionOffTime.Value.ToTimeSpan() : motionTimeLimitationOff) : new TimeSpan(23, 59, 0);
			mode.DisableLocalMotionDetector = !ckbMotionDetectionUseLocalSensor.Checked;
			mode.MotionDisableDebouncing = !ckbMotionDetectionEnableDebouncing.Checked;
			mode.MotionInterpreteSteadyLowSignalAsObject = ckbMotionDetectionEnableSteadyMode.Checked;

			astroClockControl.SaveValues(mode);

			// motion volume
			var volume = mode.MotionVolumeControl?.Clone() ?? new MotionVolumeControlConfig();
			// The Enabled bit is set only while the volume tab is shown and enabled, that is,
			// supported (or no device) and used by an active VolumeControl output. The other flag
			// bits are kept.
			bool volumeUsed = flatTabControl1.Contains(tpgVolumeControlDimming) && tpgVolumeControlDimming.Enabled;
			volume.Config = volumeUsed ? volume.Config | MotionVolumeControlConfig.ConfigFlags.Enabled : volume.Config & ~MotionVolumeControlConfig.ConfigFlags.Enabled;
			volume.IsMaster = motionVolumeControl.IsMaster;
			volume.Interval = (byte)motionVolumeControl.Interval;
			volume.StreetNumber = motionVolumeControl.StreetId;
			// The cloned steps are replaced by the volume tab's steps.
			volume.StepItems.Clear();
			volume.StepItems.AddRange(motionVolumeControl.DimItems.Select(step => new MotionVolumeControlStepItem { CounterVolume = step.CounterVolume, Brightness = step.LedBrightness }));
			mode.MotionVolumeControl = volume;

			// A null from the picker keeps the mode's colours.
			mode.CustomColors = colorPicker.ColorDefinitions ?? mode.CustomColors;
			mode.CalendarConfig = calendar.CalendarConfig;
			mode.LightSwitchConfig = lightSwitchConfig;

			// No external output mode is built when the dialog started without one.
			extMode = extSwitchOperationMode != null ? SaveExtSwitchValues() : null;
		}

		/// <summary>
		/// The external output mode as the Ext Switch tab and its profile show it.
		/// </summary>
		private ExtSwitchOperationMode SaveExtSwitchValues()
		{
			// Sync and slices are reset first, so each branch sets only what its mode uses; Off
			// saves null slices and sync false.
			var extMode = extSwitchOperationMode.Clone();
			extMode.ExtSwitchSyncInLightSwitchMode = false;
			extMode.TimeSlices = null;

			// The boxes are tested in this order; if several are checked, the first match decides.
			if (cbSwitchOn.Checked)
			{
				extMode.Mode = ExtSwitchOperationMode.ExtSwitchModes.On;
				extMode.DefaultState = true;
				// An empty slice array, which LoadExtSwitchValues reads back as On rather than 24
				// hours.
				extMode.TimeSlices = new ExtSwitchTimeSlice[0];
			}
			else if (cbSwitch24Hours.Checked || cbSwitchTime.Checked || cbSwitchBrightness.Checked)
			{
				// 24 hours saves as On with slices, and Time with Brightness both checked gives
				// TimeEnvBrightness.
				extMode.Mode = cbSwitch24Hours.Checked ? ExtSwitchOperationMode.ExtSwitchModes.On
					: cbSwitchTime.Checked && cbSwitchBrightness.Checked ? ExtSwitchOperationMode.ExtSwitchModes.TimeEnvBrightness
					: cbSwitchTime.Checked ? ExtSwitchOperationMode.ExtSwitchModes.Time
					: ExtSwitchOperationMode.ExtSwitchModes.EnvBrightness;
				// 24 hours takes the default from the graph's base state; the other modes take it
				// from the default radio buttons.
				extMode.DefaultState = cbSwitch24Hours.Checked
					? extSwitchGraphTabControl.BaseStates == (byte)RelayBaseMode.On
					: btnExtOutputOnDefault.Checked;
				// At most MAX_EXTSWITCH_TIMESLICES steps are kept, and any nonzero step value
				// saves as output on.
				extMode.TimeSlices = extSwitchGraphTabControl.SaveDimSteps()
					.Take(ExtSwitchOperationMode.MAX_EXTSWITCH_TIMESLICES)
					.Select(item => new ExtSwitchTimeSlice(item.TurnOnTime, item.TurnOffTime, item.Days, item.DisableMotionDetection, item.LedBrightness != (byte)RelayBaseMode.Off))
					.ToArray();
			}
			else if (cbSwitchLedDriverMode.Checked || cbSwitchDimInterfaceMode.Checked || cbSwitchDimInterfaceInvMode.Checked)
			{
				extMode.Mode = cbSwitchLedDriverMode.Checked ? ExtSwitchOperationMode.ExtSwitchModes.EVGMode
					: cbSwitchDimInterfaceMode.Checked ? ExtSwitchOperationMode.ExtSwitchModes.DimMode
					: ExtSwitchOperationMode.ExtSwitchModes.DimModeInverted;
				// Sync is saved only in the driver and dim interface modes.
				extMode.ExtSwitchSyncInLightSwitchMode = btnSyncExtSwitch.Checked;
			}
			else
			{
				extMode.Mode = ExtSwitchOperationMode.ExtSwitchModes.Off;
				extMode.DefaultState = false;
			}
			return extMode;
		}

		#endregion Save

		#region Tabs

		/// <summary>
		/// Shows the tabs the device supports (all without a device), in designer order, and
		/// enables those whose feature the outputs use.
		/// </summary>
		private void UpdateTabsStatus()
		{
			// Null only without a device.
			DeviceCapabilities capabilities = device?.Capabilities;
			var active = ActiveChannels().ToList();

			// IndependedMode is tested first in each entry, so capabilities and device are read
			// only when a device exists.
			var shown = new Dictionary<TabPage, bool>
			{
				[tpgMultiChannel] = true,
				[tpgMotionDetection] = true,
				[tpgAstroClock] = IndependedMode || capabilities.SupportsAstroClockMode,
				[tpgVolumeControlDimming] = IndependedMode || capabilities.SupportsLedOpMotionVolumeControl,
				[tpgExtSwitch] = IndependedMode || capabilities.SupportsExtSwitch,
				[tpgExtSwitchProfile] = IndependedMode || capabilities.SupportsExtSwitch,
				[tpgLightSwitch] = IndependedMode || capabilities.SupportsLedOpLightSwitchMode,
				[tpgColorPicker] = IndependedMode || (device.EvgTypeFunctions?.Any() ?? false),
				[tpgCalendar] = IndependedMode || capabilities.SupportsCalendar,
			};

			// Unsupported tabs are hidden; supported ones stay visible but disabled while no
			// active output uses their feature.
			tpgAstroClock.Enabled = active.Any(c => c.Mode.IsAllAstroMode());
			tpgVolumeControlDimming.Enabled = active.Any(c => c.Profile == OpModeProfileModes.VolumeControl);
			tpgLightSwitch.Enabled = multiChannelControl.EnableLightSwitch;

			// Pages are rebuilt only when the wanted list differs; designer order is kept, and the
			// selection is restored if that tab is still shown.
			var wanted = allTabPages.Where(page => shown[page]).ToList();
			if (!wanted.SequenceEqual(flatTabControl1.TabPages.Cast<TabPage>()))
			{
				var selected = flatTabControl1.SelectedTab;
				flatTabControl1.TabPages.Clear();
				foreach (var page in wanted)
					flatTabControl1.TabPages.Add(page);
				if (selected != null && wanted.Contains(selected))
					flatTabControl1.SelectedTab = selected;
			}
		}

		/// <summary>
		/// The outputs of the device with a mode other than off, with their profile and base
		/// brightness.
		/// </summary>
		private IEnumerable<(OperationModes Mode, OpModeProfileModes Profile, byte BaseBrightness)> ActiveChannels()
		{
			// The three lists are zipped by position, which also stops at the shortest, and cut to
			// ChannelCount. For example, three modes with ChannelCount 2 give outputs 0 and 1
			// before the active filter.
			return multiChannelControl.Modes
				.Zip(multiChannelControl.DimmProfileModes, (mode, profile) => (mode, profile))
				.Zip(multiChannelControl.BaseBrightnesses, (pair, brightness) => (pair.mode, pair.profile, brightness))
				.Take(multiChannelControl.ChannelCount)
				.Where(channel => channel.mode.IsActiveMode());
		}

		private void UpdateAstroClockModes()
		{
			var active = ActiveChannels().ToList();
			astroClockControl.EnableAstroClock = active.Any(c => c.Mode.IsAstroClockMode());
			astroClockControl.EnableAstroClockFallback = active.Any(c => c.Mode.IsAstroClockFallbackMode());
		}

		/// <summary>
		/// The motion volume starts from the base brightness of the outputs it dims; when these
		/// differ, the graph shows the first one and a note.
		/// </summary>
		private void UpdateMotionVolumeBasebrightness()
		{
			var brightnesses = ActiveChannels()
				.Where(c => c.Profile == OpModeProfileModes.VolumeControl)
				.Select(c => c.BaseBrightness)
				.ToList();
			// With no VolumeControl output the base brightness keeps its previous value and the
			// note is hidden. For example, 50 and 80 give base 50 with the note shown.
			if (brightnesses.Count > 0)
				motionVolumeControl.BaseBrightness = brightnesses[0];
			motionVolumeControl.ShowMultipleBaseBrightnessesInfo = brightnesses.Distinct().Count() > 1;
		}

		#endregion Tabs

		#region Motion hold time

		/// <summary>
		/// The hold time slider counts seconds, from its minimum to its maximum.
		/// </summary>
		private static int MotionHoldTimeSlider2Seconds(int sliderValue, int sliderMaximum)
		{
			return Math.Min(sliderValue, sliderMaximum);
		}

		private static int Seconds2MotionHoldTimeSlider(int seconds, int sliderMinimum, int sliderMaximum)
		{
			// For example, with minimum 5 and maximum 300: 2 gives 5, 120 stays 120 and 1000 gives
			// 300.
			return Math.Max(sliderMinimum, Math.Min(sliderMaximum, seconds));
		}

		#endregion Motion hold time

		#region Files, local storage and other devices

		/// <summary>
		/// A folder under the user's roaming application data; the local storage menus list the
		/// mode files in it.
		/// </summary>
		private static string LocalStorageDirectory =>
			Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				"fenvozo_ag",
				"iLightConfigurator 2",
				"User Configurations");

		/// <summary>
		/// Saves the mode as the tabs show it (not written to a device); name is the name shown in
		/// the local storage menus.
		/// </summary>
		private void SaveToFile(string fileName, string name)
		{
			try
			{
				// Built from the tabs, so unsaved edits go into the file; without an external
				// output the default mode is saved in its place.
				BuildValues(out var mode, out var extMode);
				new LedOperationModeConfiguration(mode, extMode ?? ExtSwitchOperationMode.Default.Clone(), rbtnIsSwitch.Checked) { Name = name }.Save(fileName);
				// Only without a device does a file save count as saved; with one, the device
				// still lacks the changes until SaveValues writes them.
				if (IndependedMode)
					ChangedState = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Loads a mode file into the tabs; everything counts as changed until it is saved.
		/// </summary>
		private void LoadFromFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return;
			try
			{
				var config = XmlConfiguration<LedOperationModeConfiguration>.LoadFromFile(fileName);
				// A file without an operation mode is ignored silently.
				if (config.OperationMode == null)
					return;
				// A file without input settings keeps the current switch or push button choice.
				LoadChangedValues(config.OperationMode, config.ExtSwitchOperationMode,
					config.LightSwitchInputConfig?.UseSwitchInsteadButton ?? rbtnIsSwitch.Checked);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void LoadOperationModeFromDevice(slControlDevice source)
		{
			if (source?.LedOperationMode == null)
				return;
			// Clones, so the dialog never edits the other device's objects; a source without
			// switch input support loads as push button.
			LoadChangedValues(source.LedOperationMode.Clone(), source.ExtSwitchOperationMode?.Clone(),
				(source.Capabilities?.SupportsUsingSwitchInsteadButton ?? false) && source.IsUsingSwitchInsteadButtonEnabled);
		}

		private void LoadChangedValues(BridaLio.OperationMode.LedOperationMode mode, ExtSwitchOperationMode extMode, bool isSwitch)
		{
			if (mode.LightSwitchConfig == null)
			{
				mode.LightSwitchConfig = new LightSwitchConfig();
				mode.LightSwitchConfig.AddDefaultLightSwitchItems();
			}
			// Adds XtraChannels when this dialog has extra outputs but the loaded mode has none.
			if (mode.XtraChannels == null && multiChannelControl.ChannelCount > 1)
				mode.XtraChannels = new ExtraChannelAdditions();
			// Becomes the working mode before LoadValues, so BuildValues later clones the loaded
			// mode.
			ledOperationMode = mode;
			// When this dialog has no external output mode the loaded one is dropped; a loaded
			// null falls back to the current one.
			LoadValues(mode, extSwitchOperationMode == null ? null : extMode ?? extSwitchOperationMode, isSwitch);
			// Everything is marked changed so the next save writes the loaded mode in full; the
			// input type counts only with a device.
			changedLedOperationMode = true;
			changedExtSwitch = extSwitchOperationMode != null;
			changedLightSwitchInput = !IndependedMode;
			ChangedState = true;
		}

		/// <summary>
		/// One menu item per file of the local storage, named by the name saved in it.
		/// </summary>
		private void CreateLocalStorageMenuItems(ToolStripMenuItem parent, EventHandler onClick)
		{
			if (!Directory.Exists(LocalStorageDirectory))
				return;
			// Sorted by path. Files that fail to load are skipped, an empty name falls back to the
			// file name, and Tag holds the path.
			foreach (var file in Directory.GetFiles(LocalStorageDirectory, "*.iLightOpMode").OrderBy(f => f))
			{
				string name;
				try
				{
					name = XmlConfiguration<LedOperationModeConfiguration>.LoadFromFile(file).Name;
				}
				catch (Exception)
				{
					continue;
				}
				parent.DropDownItems.Add(new ToolStripMenuItem(string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(file) : name, null, onClick) { Tag = file });
			}
		}

		private void RenameLocalStorageItem(string fileName)
		{
			if (fileName == null)
				return;
			try
			{
				var config = XmlConfiguration<LedOperationModeConfiguration>.LoadFromFile(fileName);
				string name = config.Name ?? string.Empty;
				// The name is saved only when confirmed and not blank.
				if (InputBox.ShowDialog(this, Resources.SaveToLocalStorage_Title, Resources.SaveToLocalStorage_Prompt, ref name) == DialogResult.OK
					&& !string.IsNullOrWhiteSpace(name))
				{
					config.Name = name;
					config.Save(fileName);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void DeleteLocalStorageItem(string fileName)
		{
			// A null name or a missing file does nothing.
			if (fileName != null && File.Exists(fileName))
				File.Delete(fileName);
		}

		private void DeleteLocalStorageAllItems()
		{
			if (!Directory.Exists(LocalStorageDirectory))
				return;
			foreach (var file in Directory.GetFiles(LocalStorageDirectory, "*.iLightOpMode"))
				File.Delete(file);
		}

		/// <summary>
		/// One menu item per online device whose operation mode is loaded, other than this one.
		/// </summary>
		private void CreateOnlineDevicesMenuItem(ToolStripMenuItem parent, EventHandler onClick)
		{
			foreach (slControlDeviceListItem item in Singleton<SLedApplicationController>.Instance.KnownDevices)
			{
				var other = item.Device;
				// Leaves out the edited device and offline ones; Tag holds the device.
				if (other != device && other.IsOnline && other.LedOperationMode != null)
					parent.DropDownItems.Add(new ToolStripMenuItem(other.Name, null, onClick) { Tag = other });
			}
		}

		/// <summary>
		/// A sub menu per group of the device tree, with the group's devices whose operation mode is
		/// loaded.
		/// </summary>
		private void CreateAvailableDevicesMenuItems(ToolStripMenuItem parent, slControlGroupTreeNode node, EventHandler onClick)
		{
			// Subgroups come first and a group is added only when it, or a subgroup, lists a
			// device, so empty branches are dropped.
			foreach (var group in node.Nodes)
			{
				var groupItem = new ToolStripMenuItem(group.Name);
				CreateAvailableDevicesMenuItems(groupItem, group, onClick);
				if (groupItem.DropDownItems.Count > 0)
					parent.DropDownItems.Add(groupItem);
			}
			foreach (slControlDeviceListItem item in node.Devices)
			{
				var other = item.Device;
				// Unlike the online list, this includes offline devices whose mode is loaded.
				if (other != device && other.LedOperationMode != null)
					parent.DropDownItems.Add(new ToolStripMenuItem(other.Name, null, onClick) { Tag = other });
			}
		}

		/// <summary>
		/// The edited device stays in the device list while the dialog is open.
		/// </summary>
		private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
		{
			// Cancels only the removal of this dialog's device; other devices are removed as
			// usual.
			if (item.Device == device)
				cancel = true;
		}

		#endregion Files, local storage and other devices
	}
}
