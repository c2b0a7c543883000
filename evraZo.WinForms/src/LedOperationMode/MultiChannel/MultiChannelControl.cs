/*
 * Hosts the settings editor for up to four LED outputs: a global tab with one operation-mode
 * combobox per output, time and brightness settings and a light-switch box, plus one
 * MultiChannelSingleTabPage per output. Every change, from a public property, a child tab page or
 * a control event, goes through NotifyPropertyChanged, and the control listens to its own
 * PropertyChanged. RefreshProperty then runs each UpdateTable action whose key lists that property
 * name, deriving visibility, combobox contents and step limits. Per-output dim steps are merged by
 * time window in CombinedBrightnessItemList, so outputs sharing a window use one device step.
 * SaveValues writes everything back into a LedOperationMode object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using evneRo;
using evneRo.Colors;
using evneRo.Colors.ColorWarmth;
using evneRo.Colors.RGBWAF;
using evraZo.WinForms.LedOperationMode.MotionVolume;
using evraZo.WinForms.LedOperationMode.MultiChannelView;
using Strings = evraZo.WinForms.LedOperationMode.MultiChannelView.Strings;
using evraZo.WinForms.LedOperationMode.Shared;
using System.Linq;
using BridaLio;
using BridaLio.Calendar;
using BridaLio.Colors;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using static BridaLio.slControlDevice;
using BridaLio.TeltaDor.Commands;

namespace evraZo.WinForms.LedOperationMode.MultiChannel
{
	/// <summary>
	/// Notifications are suppressed while isUpdating is set, and derived UI updates run only while
	/// EnableRefresh is true.
	/// </summary>
	public class MultiChannelControl : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Timeout choices in minutes; SaveValues turns the selected value into a TimeSpan with
		/// FromMinutes, and 0 is shown as "-".
		/// </summary>
		private static readonly List<ComboboxItem<int>> s_timeoutSyncTimes = new List<ComboboxItem<int>>
		{
			new ComboboxItem<int>(0, "-"),
			new ComboboxItem<int>(5, "5"),
			new ComboboxItem<int>(10, "10"),
			new ComboboxItem<int>(15, "15"),
			new ComboboxItem<int>(20, "20"),
			new ComboboxItem<int>(25, "25"),
			new ComboboxItem<int>(30, "30"),
		};

		/// <summary>
		/// Master list of operation modes; the Capabilities update action filters a copy of it into
		/// each output's combobox.
		/// </summary>
		private static readonly List<ComboboxItem<OperationModes>> s_cbxOpModes =
			new List<ComboboxItem<OperationModes>>
			{
				new ComboboxItem<OperationModes>(OperationModes.Off, Strings.OpMode_Off),
				new ComboboxItem<OperationModes>(OperationModes._24Hour, Strings.OpMode__24Hour),
				new ComboboxItem<OperationModes>(OperationModes.Time, Strings.OpMode_Time),
				new ComboboxItem<OperationModes>(OperationModes.Brightness, Strings.OpMode_Brightness),
				new ComboboxItem<OperationModes>(OperationModes.TimeAndBrightness, Strings.OpMode_TimeAndBrightness),
				new ComboboxItem<OperationModes>(OperationModes.BrightnessTunnelMode, Strings.OpMode_BrightnessTunnelMode),
				new ComboboxItem<OperationModes>(OperationModes.AstroClock, Strings.OpMode_AstroClock),
				new ComboboxItem<OperationModes>(OperationModes.AstroClockTunnelMode, Strings.OpMode_AstroClockTunnelMode),
				new ComboboxItem<OperationModes>(OperationModes.BrightnessFallBackAstroClock, Strings.OpMode_BrightnessFallBackAstroClock),
				new ComboboxItem<OperationModes>(OperationModes.BrightnessFallBackAstroClockTunnelMode, Strings.OpMode_BrightnessFallBackAstroClockTunnelMode),
				new ComboboxItem<OperationModes>(OperationModes.JaldetiaSmartWire, Strings.OpMode_JaldetiaSmartWire),
				new ComboboxItem<OperationModes>(OperationModes.JaldetiaSmartWireInverse, Strings.OpMode_JaldetiaSmartWireInverse),
				new ComboboxItem<OperationModes>(OperationModes.Manual, Strings.OpMode_Manual),
			};

		/// <summary>
		/// Each group pairs controls with table rows of tableLayoutGlobalSettings so they can be
		/// shown or hidden as one unit; the row numbers match the positions set in
		/// InitializeComponent.
		/// </summary>
		private TableLayoutGroup groupOpModeC1;
		private TableLayoutGroup groupOpModeC2;
		private TableLayoutGroup groupOpModeC3;
		private TableLayoutGroup groupOpModeC4;
		private TableLayoutGroup groupByTime;
		private TableLayoutGroup groupByEnvironmentBrightness;
		private TableLayoutGroup groupLightSwitch;

		/// <summary>
		/// Parallel arrays indexed by output number 0 to 3, filled in InitializeGroups; index i in
		/// each array refers to the same output.
		/// </summary>
		private MultiChannelSingleTabPage[] m_tabPageChannels;
		private PopupControl.ComboBox[] m_comboboxChannels;
		private TabPage[] m_tabPages;
		private TableLayoutGroup[] m_OpModeCbxGroups;

		/// <summary>
		/// While true, NotifyPropertyChanged raises nothing, so programmatic rebinding of
		/// comboboxes does not trigger UpdateTable actions in a loop.
		/// </summary>
		private volatile bool isUpdating;
		private bool m_isRcSwitch;
		private bool m_motionStepsEnabled;
		private DeviceCapabilities m_capabilities;
		private bool m_enableRefresh;
		/// <summary>
		/// Maps a group to the predicate that decides, from the outputs' modes, whether the group
		/// is visible.
		/// </summary>
		private Dictionary<TableLayoutGroup, Func<OperationModes, bool>> m_byVisibilityTable;
		/// <summary>
		/// Keys are string arrays, compared by reference, so lookups never use the dictionary
		/// index; RefreshProperty and ForceUpdatePublic scan every key with Contains.
		/// </summary>
		private Dictionary<string[], Action> m_updateTable;
		private Dictionary<string, RGBWAFColor> m_defaultColors;
		private IEnumerable<RGBWAFColor> m_rgbwafColors;
		private IEnumerable<WarmthColor> m_warmthColors;
		private RGBWAFColorSelector m_rgbwafSelector;
		private ColorWarmthSelector m_cwSelector;
		private EvgTypeFunctionCollection m_evgTypes;
		private CalendarConfig m_calendarConfig;
		private bool m_showCalendar;

		/// <summary>
		/// Merged dim steps of all outputs, fed by the tab pages' DimItemsChanged events and read
		/// by SaveDimSteps.
		/// </summary>
		private readonly CombinedBrightnessItemList m_combinedList = new CombinedBrightnessItemList();
		/// <summary>
		/// Step limit used before a DimmProfileModes or Capabilities update changes it.
		/// </summary>
		private int m_maxSteps = 12;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Built lazily on first access; by then InitializeGroups has run, so the group fields used
		/// as keys are no longer null.
		/// </summary>
		private Dictionary<TableLayoutGroup, Func<OperationModes, bool>> ByVisibilityTable => m_byVisibilityTable ?? (m_byVisibilityTable = new Dictionary<TableLayoutGroup, Func<OperationModes, bool>>
		{
			[groupByTime] = OperationModeExtensions.IsTimeMode,
			[groupByEnvironmentBrightness] = OperationModeExtensions.IsBrightnessMode,
		});

		/// <summary>
		/// Built once on first use. Each entry pairs the property names it depends on with an
		/// action that derives UI state from the current values. An action can fire for several
		/// names, and one notification can run several actions, in dictionary order. The color
		/// entries near the end push the default and custom color lists into the shared selectors,
		/// and rebuild the color drop-downs when selectors, EVG types or descriptions change.
		/// </summary>
		private Dictionary<string[], Action> UpdateTable
		{
			get
			{
				return m_updateTable ?? (m_updateTable = new Dictionary<string[], Action>
				{
					[new[] {"Modes", nameof(IsRcSwitch), "EvgTypes" }] = () =>
					{
						// Chooses each output's view from its mode. For example, an active
						// non-smart-wire mode on an output whose EVG type has DT7Relais gives
						// State even without IsRcSwitch. An inactive mode always gives Inactive.
						foreach (MultiChannelSingleTabPage channel in m_tabPageChannels)
						{
							var opMode = channel.Mode;
							var modeActive = !opMode.IsInactiveMode();
							var smartWireMode = opMode.IsSmartWireMode();
							var byAmbientLight = opMode.IsBrightnessMode();
							// Looks up the EVG entry whose Index equals this output's index; a
							// missing collection or entry counts as no relay support.
							var supportsCirDoc = EvgTypes?.FirstOrDefault(evg => evg.Index == channel.ChannelIndex)?.Functionalities.HasFlag(Dali2Functionalities.DT7Relais) ?? false;
							var viewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
							if (modeActive)
							{
								if (smartWireMode)
									viewMode = MultiChannelSingleTabPage.ViewChannelMode.SmartWire;
								else if (IsRcSwitch || supportsCirDoc)
									viewMode = MultiChannelSingleTabPage.ViewChannelMode.State;
								else
									viewMode = MultiChannelSingleTabPage.ViewChannelMode.Brightness;
							}

							channel.ViewMode = viewMode;
							channel.ShowByAmbientLight = byAmbientLight;
						}
					},
					[new[] {nameof(Modes), nameof(Capabilities)}] = () =>
					{
						// A group is visible when at least one output's mode matches its
						// predicate, including outputs beyond ChannelCount, since Modes covers all
						// four tab pages.
						foreach (var pair in ByVisibilityTable)
						{
							pair.Key.Visible = Modes.Any(pair.Value);
						}
					},
					[new[] { nameof(ChannelCount), nameof(Modes) }] = () =>
					{
						// Modes always yields four values, one per tab page, so every output tab
						// is checked.
						foreach(int i in Enumerable.Range(0, Modes.Count()))
						{
							var tabPage = m_tabPages[i];

							// An output gets a tab only if it lies within ChannelCount and its
							// mode is active; otherwise its tab is removed.
							if (i < ChannelCount && !Modes.ElementAt(i).IsInactiveMode())
							{
								if (!tabControl1.TabPages.Contains(tabPage))
								{
									// Insert position is the number of earlier output tabs already
									// shown, plus one for the global settings tab at index 0.
									// Example: tabs are global, output 0, output 2; showing output
									// 1 counts output 0 only, giving 1 + 1 = 2, so it lands
									// between outputs 0 and 2.
									int pageIndex = m_tabPages.Take(i).Count(p => tabControl1.TabPages.Contains(p)) + 1;
									tabControl1.TabPages.Insert(pageIndex, tabPage);
								}
							}
							else
							{
								tabControl1.TabPages.Remove(tabPage);
							}
						}
					},
					[new[] { nameof(ChannelCount) }] = () =>
					{
						// Hides the mode combobox rows of outputs the device does not have; with
						// no capabilities ChannelCount is 4 and all rows show.
						foreach(var index in Enumerable.Range(0, m_OpModeCbxGroups.Count()))
						{
							m_OpModeCbxGroups[index].Visible = index < ChannelCount;
						}
					},
					[new[] { nameof(Capabilities) }] = () =>
					{
						// Setting DataSource fires SelectedIndexChanged on the comboboxes, so
						// notifications are held back until the restore below is done.
						isUpdating = true;

						// Each capability flag removes its family of modes only when it is false;
						// with Capabilities null every mode stays.
						var channelOpModes = new List<ComboboxItem<OperationModes>>(s_cbxOpModes.Where(x =>
							(!x.Value.IsAllAstroMode() ||
							  (Capabilities?.SupportsAstroClockMode ?? true)) &&
							(!x.Value.IsAstroClockFallbackMode() ||
							  (Capabilities?.SupportsAstroClockFallbackOffsetTimeWindow ?? true)) &&
							(x.Value != OperationModes._24Hour ||
							  (Capabilities?.Supports24HourMode ?? true)) &&
							(x.Value != OperationModes.Off ||
							  (Capabilities?.SupportsInactiveOpMode ?? true)) &&
							(!x.Value.IsTunnelMode() ||
							  (Capabilities?.SupportsBrightnessTunnelMode ?? true))));

						// Each output's current mode is read before rebinding, because the new
						// DataSource may change the selection through CbMode_SelectedIndexChanged.
						foreach (int i in Enumerable.Range(0, m_tabPageChannels.Count()))
						{
							var tabPageChannel = m_tabPageChannels[i];
							var value = tabPageChannel.Mode;
							var comboboxChannel = m_comboboxChannels[i];
							// Smart-wire modes are offered only in the combobox with index 1, and
							// only when the device allows them; every other combobox gets the list
							// without them.
							comboboxChannel.DataSource = channelOpModes.Where(x => (i == 1 && (Capabilities?.SupportsSmartWireOpModes ?? true)) || !x.Value.IsSmartWireMode()).ToList();
							// Writes the saved mode back to both the tab page and the combobox.
							comboboxChannel.SelectedValue = tabPageChannel.Mode = value;
						}

						// Missing capabilities count as support here.
						groupLightSwitch.Visible = Capabilities?.SupportsLedOpLightSwitchMode ?? true;

						isUpdating = false;
					},
					[new[] { nameof(Capabilities), nameof(MaxSteps), "Steps" }] = () =>
					{
						// Counts steps shared across outputs once. Steps are grouped by time
						// window, and each distinct window uses one device step. Example: MaxSteps
						// 12, output 0 has 3 steps, output 1 has 2, one window shared: total 5,
						// distinct 4, minSteps 8. Output 0 may then reach 11 and output 1 may
						// reach 10.
						var channelSteps = m_tabPageChannels.ToDictionary(x => x.ChannelIndex, x => x.Steps);

						var stepList = channelSteps
							.SelectMany(x => x.Value)
							.GroupBy(x => new
							{
								x.TurnOnTime,
								x.TurnOffTime,
								x.Days,
								x.CalendarId
							});

						// Total step count minus distinct windows; subtracting this from the total
						// again leaves the distinct-window count in usedSteps.
						int missedSteps = channelSteps.Sum(pair => pair.Value.Count()) - stepList.Count();

						int usedSteps = channelSteps.Sum(pair => pair.Value.Count()) - missedSteps;

						var minSteps = MaxSteps - usedSteps;

						// Only outputs within ChannelCount get a new limit, though steps of all
						// four pages were counted above.
						foreach (var tabPageChannel in m_tabPageChannels.Take(ChannelCount))
						{
							tabPageChannel.MaxSteps = minSteps + channelSteps[tabPageChannel.ChannelIndex].Count();
						}
					},
					[new[] { nameof(DimmProfileModes) }] = () =>
					{
						// The light switch can only be turned on while an active output uses
						// profile DimItems or LightSwitchMode.
						cbxLightSwitch.Enabled = DimmProfileModes.Take(ChannelCount).Any(mode => (mode == OpModeProfileModes.DimItems) || (mode == OpModeProfileModes.LightSwitchMode));
					},
					[new[] { nameof(DimmProfileModes), nameof(Capabilities)}] = () =>
					{
						// LightSwitchMode on any output has priority over DimItems. With neither,
						// MaxSteps stays unchanged.
						if (DimmProfileModes.Any(mode => mode == OpModeProfileModes.LightSwitchMode))
						{
							MaxSteps = LightSwitchConfig.MaxDimSteps;
						}
						else if (DimmProfileModes.Any(mode => mode == OpModeProfileModes.DimItems))
						{
							if (Capabilities?.SupportsLedOpExtendedDimModes ?? true)
							{
								MaxSteps = Capabilities?.MaxExtDimModeCount ?? 24;
							}
						}
					},
					[new[] { nameof(ShowMotionSteps) }] = () =>
						{
							foreach (MultiChannelSingleTabPage t in m_tabPageChannels)
							{
								t.ShowMotionSteps = ShowMotionSteps;
							}
						},
					[new[] { nameof(DefaultColors) }] = () => RGBWAFSelector.DefaultColors = DefaultColors,
					[new[] { nameof(RGBWAFColors) }] = () => RGBWAFSelector.CustomColors = RGBWAFColors,
					[new[] { nameof(CWColors) }] = () => CWSelector.Colors = CWColors,
					[new[] { nameof(RGBWAFSelector), nameof(CWSelector), nameof(EvgTypes), nameof(ChannelDescriptions) }] = RefreshColorDropDowns,
				});
			}
		}

		/// <summary>
		/// Notifies only on a real change; the first UpdateTable action switches views to State
		/// when this is true.
		/// </summary>
		public bool IsRcSwitch
		{
			get => m_isRcSwitch;
			set
			{
				if (value == m_isRcSwitch) return;
				m_isRcSwitch = value;
				NotifyPropertyChanged(nameof(IsRcSwitch));
			}
		}

		/// <summary>
		/// Also notifies ChannelCount, since that value comes from the capabilities and drives tab
		/// and row visibility.
		/// </summary>
		public DeviceCapabilities Capabilities
		{
			get => m_capabilities;
			set
			{
				if (value == m_capabilities) return;
				m_capabilities = value;
				NotifyPropertyChanged(nameof(Capabilities));
				NotifyPropertyChanged(nameof(ChannelCount));
			}
		}

		/// <summary>
		/// The getter reads live from the tab pages. The setter accepts 1 to 4 values, applied in
		/// order to outputs 0 upwards, and ignores other counts entirely.
		/// </summary>
		public IEnumerable<byte> BaseBrightnesses
		{
			get => m_tabPageChannels.Select(c =>c.BaseBrightness);
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;
				
				foreach(int i in Enumerable.Range(0, count))
				{
					var brightness = value.ElementAt(i);
					// Values above 100 are skipped for that output only; the rest still apply and
					// the notification still fires.
					if (brightness > 100) continue;
					if (m_tabPageChannels[i].BaseBrightness != brightness)
						m_tabPageChannels[i].BaseBrightness = brightness;
				}

				NotifyPropertyChanged(nameof(BaseBrightnesses));
			}
		}

		/// <summary>
		/// Same 1 to 4 rule; each changed tab page raises its own Mode notification, forwarded as
		/// Modes, before the final notification here.
		/// </summary>
		public IEnumerable<OperationModes> Modes
		{
			get => m_tabPageChannels.Select(c => c.Mode);
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;

				foreach (int i in Enumerable.Range(0, count))
				{
					var mode = value.ElementAt(i);

					if (m_tabPageChannels[i].Mode != mode)
					{
						m_tabPageChannels[i].Mode = mode;
					}
				}

				NotifyPropertyChanged(nameof(Modes));
			}
		}

		/// <summary>
		/// Same rules as BaseBrightnesses, applied to the motion brightness of each output.
		/// </summary>
		public IEnumerable<byte> BaseMotionBrightnesses
		{
			get => m_tabPageChannels.Select(c => c.BaseMotionBrightness);
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;

				foreach (int i in Enumerable.Range(0, count))
				{
					var brightness = value.ElementAt(i);
					if (brightness > 100) continue;
					if (m_tabPageChannels[i].BaseMotionBrightness != brightness)
						m_tabPageChannels[i].BaseMotionBrightness = brightness;
				}

				NotifyPropertyChanged(nameof(BaseMotionBrightnesses));
			}
		}

		public bool ShowMotionSteps
		{
			get => m_motionStepsEnabled;
			set
			{
				if ((value == m_motionStepsEnabled)) return;
				m_motionStepsEnabled = value;
				NotifyPropertyChanged(nameof(ShowMotionSteps));
			}
		}

		/// <summary>
		/// Zero and negative values are ignored. Every tab page first receives the same limit; the
		/// notification then lets the Steps action replace it with per-output limits when refresh
		/// is enabled.
		/// </summary>
		public int MaxSteps
		{
			get => m_maxSteps;
			set
			{
				if (value == m_maxSteps || value <= 0) return;
				m_maxSteps = value;
				foreach (var t in m_tabPageChannels)
				{
					t.MaxSteps = value;
				}
				NotifyPropertyChanged(nameof(MaxSteps));
			}
		}

		/// <summary>
		/// Without capabilities all four outputs are assumed.
		/// </summary>
		public int ChannelCount => Capabilities?.SupportedChannelCount ?? 4;

		/// <summary>
		/// Reports 0 for outputs whose view does not show ambient-light settings, so SaveValues
		/// writes 0 lux for them.
		/// </summary>
		public IEnumerable<uint> EnvBrightnessOn
		{
			get => m_tabPageChannels.Select(c => c.ShowByAmbientLight ? c.BrightnessSwitchOnPoint : 0);
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;

				foreach (int i in Enumerable.Range(0, count))
				{
					var brightness = value.ElementAt(i);
					m_tabPageChannels[i].BrightnessSwitchOnPoint = brightness;
				}

				NotifyPropertyChanged(nameof(EnvBrightnessOn));
			}
		}

		public IEnumerable<uint> EnvBrightnessOff
		{
			get => m_tabPageChannels.Select(c => c.ShowByAmbientLight ? c.BrightnessSwitchOffPoint : 0);
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;

				foreach (int i in Enumerable.Range(0, count))
				{
					var brightness = value.ElementAt(i);
					m_tabPageChannels[i].BrightnessSwitchOffPoint = brightness;
				}

				NotifyPropertyChanged(nameof(EnvBrightnessOff));
			}
		}

		public IEnumerable<OpModeProfileModes> DimmProfileModes
		{
			// Output 0 reports LightSwitchMode when the light switch is checked and its own profile
			// is DimItems. The stored profile stays DimItems.
			get => m_tabPageChannels.Select((c, i) => (i == 0 && EnableLightSwitch && (c.ProfileMode == OpModeProfileModes.DimItems)) ? OpModeProfileModes.LightSwitchMode : c.ProfileMode);
			// Accepts 1 to 4 values without checking them, then notifies so the light-switch and
			// MaxSteps actions re-evaluate.
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;

				foreach (int i in Enumerable.Range(0, count))
				{
					var mode = value.ElementAt(i);
					m_tabPageChannels[i].ProfileMode = mode;
				}

				NotifyPropertyChanged(nameof(DimmProfileModes));
			}
		}

		/// <summary>
		/// Same 1 to 4 rule; descriptions are copied to outputs in order.
		/// </summary>
		public IEnumerable<ChannelOutputDescription> ChannelDescriptions
		{
			get => m_tabPageChannels.Select(c => c.ChannelDescription);
			set
			{
				var count = value.Count();

				if (count > 4 || count <= 0) return;

				foreach (int i in Enumerable.Range(0, count))
				{
					m_tabPageChannels[i].ChannelDescription = value.ElementAt(i);
				}

				NotifyPropertyChanged(nameof(ChannelDescriptions));
			}
		}

		/// <summary>
		/// Backed by the dtpFrom picker, whose own ValueChanged handler raises "TurnOnTime"; no
		/// UpdateTable key lists that name.
		/// </summary>
		public TimeSpan TimeFrom
		{
			get => dtpFrom.Value.ToTimeSpan();
			set => dtpFrom.Value = value.ToOpModeDateTime();
		}

		public TimeSpan TimeTo
		{
			get => dtpTo.Value.ToTimeSpan();
			set => dtpTo.Value = value.ToOpModeDateTime();
		}

		/// <summary>
		/// Raises no notification and pushes the flag to every tab page. While it is false,
		/// RefreshProperty does nothing.
		/// </summary>
		public bool EnableRefresh
		{
			get => m_enableRefresh;
			set
			{
				if (value == m_enableRefresh) return;
				m_enableRefresh = value;

				foreach (var tabPage in m_tabPageChannels)
				{
					tabPage.EnableRefresh = value;
				}
			}
		}

		/// <summary>
		/// Backed by the checkbox. DimmProfileModes is notified too, because its getter depends on
		/// this flag for output 0.
		/// </summary>
		public bool EnableLightSwitch
		{
			get => cbxLightSwitch.Checked;
			set
			{
				if (value == cbxLightSwitch.Checked) return;
				cbxLightSwitch.Checked = value;
				NotifyPropertyChanged(nameof(EnableLightSwitch));
				NotifyPropertyChanged(nameof(DimmProfileModes));
			}
		}

		/// <summary>
		/// Compared by reference; setting the same dictionary again raises nothing.
		/// </summary>
		public Dictionary<string, RGBWAFColor> DefaultColors
		{
			get => m_defaultColors;
			set
			{
				if (value == m_defaultColors) return;
				m_defaultColors = value;

				NotifyPropertyChanged(nameof(DefaultColors));
			}
		}

		/// <summary>
		/// Null is ignored and keeps the previous list. Any non-null value, even the same one,
		/// notifies.
		/// </summary>
		public IEnumerable<RGBWAFColor> RGBWAFColors
		{
			get => m_rgbwafColors;
			set
			{
				if (value == null) return;
				m_rgbwafColors = value;

				NotifyPropertyChanged(nameof(RGBWAFColors));
			}
		}

		public IEnumerable<WarmthColor> CWColors
		{
			get => m_warmthColors;
			set
			{
				if (value == null) return;
				m_warmthColors = value;

				NotifyPropertyChanged(nameof(CWColors));
			}
		}

		/// <summary>
		/// Created on first access and shared by every RGBWAF drop-down that RefreshColorDropDowns
		/// builds.
		/// </summary>
		public RGBWAFColorSelector RGBWAFSelector
		{
			get
			{
				if (m_rgbwafSelector != null)
					return m_rgbwafSelector;

				return m_rgbwafSelector = new RGBWAFColorSelector()
				{
					ShowMaxCustomColors = false,
				};
			}
		}

		public ColorWarmthSelector CWSelector
		{
			get
			{
				if (m_cwSelector != null)
					return m_cwSelector;

				return m_cwSelector = new ColorWarmthSelector()
				{
					ShowMaxCustomColors = false,
				};
			}
		}

		/// <summary>
		/// The getter builds a new dictionary keyed by output index. Outputs missing from a set
		/// value keep their colors.
		/// </summary>
		public Dictionary<int, ChannelColorConfig> ChannelColors
		{
			get => m_tabPageChannels.ToDictionary(t => t.ChannelIndex, t => t.ChannelColors);
			set
			{
				foreach (var channel in m_tabPageChannels)
				{
					if (!value.TryGetValue(channel.ChannelIndex, out var channelColors)) continue;
					channel.ChannelColors = channelColors;
				}

				NotifyPropertyChanged(nameof(ChannelColors));
			}
		}

		/// <summary>
		/// Each tab page gets the entry whose Index matches its output, or null when none matches
		/// or the collection is null.
		/// </summary>
		public EvgTypeFunctionCollection EvgTypes
		{
			get => m_evgTypes;
			set
			{
				if (value == m_evgTypes) return;
				m_evgTypes = value;

				foreach (var channel in m_tabPageChannels)
				{
					channel.EvgType = EvgTypes?.FirstOrDefault(evg => evg.Index == channel.ChannelIndex);
				}

				NotifyPropertyChanged(nameof(EvgTypes));
			}
		}

		/// <summary>
		/// Write-only; every output receives the same list.
		/// </summary>
		public GraphDimStepList MotionVolumeSteps
		{
			set
			{
				foreach (var channel in m_tabPageChannels)
				{
					channel.MotionVolumeSteps = value;
				}
			}
		}

		/// <summary>
		/// Reference-compared; every tab page receives the config before the notification.
		/// </summary>
		public CalendarConfig CalendarConfig
		{
			get => m_calendarConfig;
			set
			{
				if (value == m_calendarConfig) return;
				m_calendarConfig = value;

				foreach (var channel in m_tabPageChannels)
				{
					channel.CalendarConfig = value;
				}

				NotifyPropertyChanged(nameof(CalendarConfig));
			}
		}
		/// <summary>
		/// Has no equality check, so every assignment pushes to all tab pages and notifies.
		/// </summary>
		public bool ShowCalendar
		{
			get => m_showCalendar;
			set
			{
				m_showCalendar = value;

				foreach (var channel in m_tabPageChannels)
				{
					channel.ShowCalendar = value;
				}

				NotifyPropertyChanged(nameof(ShowCalendar));
			}
		}

		/// <summary>
		/// All notifications, internal and external, pass here, so isUpdating silences both the
		/// UpdateTable actions and outside listeners.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (!isUpdating)
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Order matters: controls must exist before InitializeGroups builds the arrays. The arrays
		/// must exist before the tab page events are wired. LoadData binds the comboboxes last.
		/// </summary>
		public MultiChannelControl()
		{
			InitializeComponent();

			// Routes the control's own notifications into RefreshProperty.
			PropertyChanged += This_PropertyChanged;

			InitializeGroups();
			foreach (var t in m_tabPageChannels)
			{
				t.DimItemsChanged += TabPage_DimItemsChanged;
				t.PropertyChanged += TabPageChannel_PropertyChanged;
			}


			LoadData();
		}

		/// <summary>
		/// Groups follow the table rows: rows 1 to 4 hold the mode comboboxes, 5 and 6 the time
		/// range, 7 and 8 the timeout, 9 and 10 the light switch.
		/// </summary>
		private void InitializeGroups()
		{
			groupOpModeC1 = new TableLayoutGroup
			{
				Controls = { cbMode0, lblOpModeC0 },
				Rows = { 1 },
			};
			groupOpModeC2 = new TableLayoutGroup
			{
				Controls = { cbMode1, lblOpModeC1 },
				Rows = { 2 },
			};
			groupOpModeC3 = new TableLayoutGroup
			{
				Controls = { cbMode2, lblOpModeC2 },
				Rows = { 3 },
			};
			groupOpModeC4 = new TableLayoutGroup
			{
				Controls = { cbMode3, lblOpModeC3 },
				Rows = { 4 },
			};
			groupByTime = new TableLayoutGroup
			{
				Controls = { lblByTime, lblSwitchTimeOn, dtpFrom, dtpTo, lblTo },
				Rows = { 5, 6 },
			};
			groupByEnvironmentBrightness = new TableLayoutGroup
			{
				Controls = { lblByEnvBrightness, lblTimeoutSync, cbxTimeoutSync, lblTimeoutSyncMin },
				Rows = { 7, 8 },
			};
			groupLightSwitch = new TableLayoutGroup
			{
				Controls = { lblLightSwitch, cbxLightSwitch },
				Rows = { 9, 10 },
			};

			m_tabPageChannels = new[] { tabPageChannel0, tabPageChannel1, tabPageChannel2, tabPageChannel3 };
			m_comboboxChannels = new[] { cbMode0, cbMode1, cbMode2, cbMode3 };
			m_tabPages = new[] { tabChannel0, tabChannel1, tabChannel2, tabChannel3 };
			m_OpModeCbxGroups = new[] { groupOpModeC1, groupOpModeC2, groupOpModeC3, groupOpModeC4 };
		}

		/// <summary>
		/// Binds display and value members of the mode comboboxes and fills the timeout combobox,
		/// keeping any earlier selection.
		/// </summary>
		private void LoadData()
		{
			// Runs again on the UI thread when called from another thread.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(LoadData));
				return;
			}

			isUpdating = true;

			foreach (var combobox in m_comboboxChannels)
			{
				combobox.DisplayMember = nameof(ComboboxItem<bool>.Name);
				combobox.ValueMember = nameof(ComboboxItem<bool>.Value);
			}

			// Rebinding clears the selection, so the previous item is taken first and put back
			// after binding.
			var prevCbxTimeoutSync = cbxTimeoutSync.SelectedItem;
			cbxTimeoutSync.DataSource = new List<ComboboxItem<int>>(s_timeoutSyncTimes);
			cbxTimeoutSync.DisplayMember = nameof(ComboboxItem<bool>.Name);
			cbxTimeoutSync.ValueMember = nameof(ComboboxItem<bool>.Value);
			cbxTimeoutSync.SelectedIndexChanged += CbxTimeoutSync_SelectedIndexChanged;
			cbxTimeoutSync.SelectedItem = prevCbxTimeoutSync;

			isUpdating = false;
		}

		/// <summary>
		/// With force, every action runs whatever the name. Both paths do nothing while
		/// EnableRefresh is false.
		/// </summary>
		private void RefreshProperty(string propertyName, bool force = false)
		{
			if (!EnableRefresh) return;
			if (force)
			{
				foreach (var action in UpdateTable.Select(pair => pair.Value))
				{
					InvokeActionIfRequired(action);
				}
			}
			else
			{
				foreach (var action in UpdateTable.Where(x => x.Key.Contains(propertyName)).Select(pair => pair.Value))
				{
					InvokeActionIfRequired(action);
				}
			}
		}

		/// <summary>
		/// RGBWAF support wins over color-temperature support. Outputs with neither, or with no EVG
		/// type, keep their current drop-down.
		/// </summary>
		private void RefreshColorDropDowns()
		{
			foreach (var channel in m_tabPageChannels)
			{
				if (channel.EvgType?.Functionalities.HasFlag(Dali2Functionalities.DT8RGBWAF) ?? false)
				{
					channel.ColorDropDown = new RGBWAFColorDropDown
					{
						Selector = RGBWAFSelector,
					};
				}
				else if (channel.EvgType?.Functionalities.HasFlag(Dali2Functionalities.DT8Tc) ?? false)
				{
					channel.ColorDropDown = new ColorWarmthColorDropDown
					{
						Selector = CWSelector,
					};
				}
			}
		}

		/// <summary>
		/// Builds the step list of one extra output. Time, days and calendar come from the
		/// channel-0 step at the same position; brightness comes from the extra step's arrays.
		/// Returns an empty list if either input is null, the counts differ, there are no steps, or
		/// the index is larger than the first extra step's array length.
		/// </summary>
		private List<LedOpModeDimItem> CombineToFullList(IEnumerable<LedOpModeDimItem> dimSteps, IEnumerable<ExtraChannelDimItem> xtraSteps, uint channel)
		{
			var list = new List<LedOpModeDimItem>();
			// Output numbers 1 to 3 map to array positions 0 to 2; output 2, for example, reads
			// element 1 of AddLedBrightness.
			var channelIndex = channel - 1;
			if (dimSteps is null || xtraSteps is null) return list;
			if (dimSteps.Count() != xtraSteps.Count()) return list;
			if (dimSteps.Count() <= 0) return list;
			if (channelIndex > xtraSteps.First().AddLedBrightness.Length) return list;

			for (int i = 0; i < dimSteps.Count(); i++)
			{
				var xtraStep = xtraSteps.ElementAt(i);
				var step = dimSteps.ElementAt(i);
				list.Add(new LedOpModeDimItem
				{
					LedBrightness = xtraStep.AddLedBrightness[channelIndex],
					MotionLedBrightness = xtraStep.AddMotionLedBrightness[channelIndex],
					Days = step.Days,
					TurnOnTime = step.TurnOnTime,
					TurnOffTime = step.TurnOffTime,
					DisableMotionDetection = xtraStep.AddMotionLedBrightness[channelIndex] == 254,
					CalendarId = step.CalendarId,
				});
			}

			return list;
		}

		/// <summary>
		/// Handler for the control's own PropertyChanged.
		/// </summary>
		private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RefreshProperty(e.PropertyName);
		}

		/// <summary>
		/// Merges the changed output's steps into the combined list by time window; senders of
		/// another type are ignored.
		/// </summary>
		private void TabPage_DimItemsChanged(object sender, List<LedOpModeDimItem> items)
		{
			if (!(sender is MultiChannelSingleTabPage channel)) return;

			m_combinedList.SetChannel(items, channel.ChannelIndex);
		}

		/// <summary>
		/// The combobox's position in m_comboboxChannels gives the output index.
		/// </summary>
		private void CbMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			var cbx = (PopupControl.ComboBox)sender;
			var channelIndex = Array.FindIndex(m_comboboxChannels, c => c == cbx);

			// During rebinding SelectedValue may not hold a mode, so the tab page changes only
			// when it does.
			if (cbx.SelectedValue is OperationModes mode)
			{
				m_tabPageChannels[channelIndex].Mode = mode;
			}
		}

		private void DtpFrom_ValueChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("TurnOnTime");
		}

		private void DtpTo_ValueChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("TurnOffTime");
		}

		private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("AstroClockSunriseOffset");
		}

		private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("AstroClockSunsetOffset");
		}

		/// <summary>
		/// Selected timeout in minutes, kept for SaveValues.
		/// </summary>
		private int m_timeoutSyncInMinutes;
		private void CbxTimeoutSync_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index -1 occurs while the DataSource is being replaced.
			if (cbxTimeoutSync.SelectedIndex == -1) return;
			m_timeoutSyncInMinutes = (int)cbxTimeoutSync.SelectedValue;
			NotifyPropertyChanged("TimoutBrightnessSynchronization");
		}

		/// <summary>
		/// Turns a tab page's property names into the control's aggregate names, so the UpdateTable
		/// keys match.
		/// </summary>
		private void TabPageChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(MultiChannelSingleTabPage.Mode):
					NotifyPropertyChanged(nameof(Modes));
					break;
				// A state change is reported as a brightness change, since both end up in
				// BaseBrightnesses.
				case nameof(MultiChannelSingleTabPage.BaseState):
				case nameof(MultiChannelSingleTabPage.BaseBrightness):
					NotifyPropertyChanged(nameof(BaseBrightnesses));
					break;
				case nameof(MultiChannelSingleTabPage.BaseMotionState):
				case nameof(MultiChannelSingleTabPage.BaseMotionBrightness):
					NotifyPropertyChanged(nameof(BaseMotionBrightnesses));
					break;
				case nameof(MultiChannelSingleTabPage.BrightnessSwitchOnPoint):
					NotifyPropertyChanged(nameof(EnvBrightnessOn));
					break;
				case nameof(MultiChannelSingleTabPage.BrightnessSwitchOffPoint):
					NotifyPropertyChanged(nameof(EnvBrightnessOff));
					break;
				case nameof(MultiChannelSingleTabPage.ProfileMode):
					NotifyPropertyChanged(nameof(DimmProfileModes));
					break;
				// The literal "Steps" matches the key of the step-limit action.
				case nameof(MultiChannelSingleTabPage.Steps):
					NotifyPropertyChanged("Steps");
					break;
				case nameof(MultiChannelSingleTabPage.ChannelColors):
					NotifyPropertyChanged(nameof(ChannelColors));
					break;
				case nameof(MultiChannelSingleTabPage.ChannelDescription):
					NotifyPropertyChanged(nameof(ChannelDescriptions));
					break;
			}
		}

		/// <summary>
		/// Same two notifications as the EnableLightSwitch setter, for changes made in the UI.
		/// </summary>
		private void CbxLightSwitch_CheckedChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged(nameof(EnableLightSwitch));
			NotifyPropertyChanged(nameof(DimmProfileModes));
		}

		/// <summary>
		/// Posts the action to the UI thread asynchronously when needed, so an off-thread caller
		/// returns before it runs.
		/// </summary>
		private void InvokeActionIfRequired(Action action)
		{
			if (InvokeRequired)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// Distributes device steps to the outputs. Output 0 gets the channel-0 steps as they are;
		/// outputs 1 to 3 get rows built by CombineToFullList. In both cases, rows with a
		/// brightness of 254 are dropped.
		/// </summary>
		public void LoadDimSteps(IEnumerable<LedOpModeDimItem> dimSteps, IEnumerable<ExtraChannelDimItem> xtraSteps)
		{
			// Gives each step the calendar whose assignment points at the step's position, or null
			// when none does.
			if (CalendarConfig != null)
				foreach (var step in dimSteps.Select((step, i) => (i, step)))
				{
					var item = step.step;
					// OfType to a nullable type lets FirstOrDefault return null instead of a
					// default assignment.
					var calendarAssignment = CalendarConfig.Assignments.OfType<CalendarAssignment?>().FirstOrDefault(ass => ass.Value.DimmProfileIndex == step.Item1);
					item.CalendarId = calendarAssignment?.CalendarId;
				}

			foreach (var channel in m_tabPageChannels)
			{
				if (channel.ChannelIndex == 0)
				{
					channel.LoadDimSteps(dimSteps.Where(x => x.LedBrightness != 254));
				}
				else
				{
					// The output index is passed as the output number; CombineToFullList subtracts
					// one.
					channel.LoadDimSteps(CombineToFullList(dimSteps, xtraSteps, (uint)channel.ChannelIndex).Where(x => x.LedBrightness != 254));
				}
			}
		}

		/// <summary>
		/// Fails when the merged list holds more distinct windows than MaxSteps. In that case it
		/// shows a message and returns empty lists, so callers must check the result.
		/// </summary>
		public bool SaveDimSteps(out IEnumerable<LedOpModeDimItem> dimSteps, out IEnumerable<ExtraChannelDimItem> xtraSteps)
		{
			if (m_combinedList.ItemCount > MaxSteps)
			{
				MessageBox.Show("Too many steps defined. Remove some or try using the same time ranges across the outputs.", "Invalid configuration detected",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				dimSteps = new List<LedOpModeDimItem>(0);
				xtraSteps = new List<ExtraChannelDimItem>(0);
				return false;
			}
				
			dimSteps = m_combinedList.GetChannel0();
			xtraSteps = m_combinedList.GetChannel1to3();
			
			return true;
		}

		/// <summary>
		/// Expects CalendarConfig to be set. Each assignment takes its index from the step's
		/// position in the merged channel-0 list.
		/// </summary>
		public void SaveCalendarAssignments()
		{
			var oldAssignments = CalendarConfig.Assignments.ToHashSet();
			CalendarConfig.Assignments = m_combinedList.GetChannel0()
				.Select((step, i) => (i, step))
				.Where(step => step.step.CalendarId.HasValue)
				.Select(step => new CalendarAssignment
				{
					CalendarId = step.step.CalendarId.Value,
					DimmProfileIndex = (byte)step.i
				}).ToList();
			// OR-ing keeps an earlier Changed flag; the flag is only raised when the assignment
			// set actually differs.
			CalendarConfig.Changed |= !oldAssignments.SetEquals(CalendarConfig.Assignments);
		}

		/// <summary>
		/// Writes output 0 into the main fields and outputs 1 to 3 into XtraChannels. The existing
		/// length of each XtraChannels array limits how many values are taken.
		/// </summary>
		public void SaveValues(BridaLio.OperationMode.LedOperationMode ledOperationMode)
		{
			ledOperationMode.ProfileMode = DimmProfileModes.First();

			ledOperationMode.BaseLedBrightness = BaseBrightnesses.First();
			ledOperationMode.MotionLedBrightness = BaseMotionBrightnesses.First();
			
			ledOperationMode.Mode = Modes.First();
			ledOperationMode.EnvBrightnessOn = BridaLio.Sensors.BrightnessSensor.LuxToValue(EnvBrightnessOn.First());
			ledOperationMode.EnvBrightnessOff = BridaLio.Sensors.BrightnessSensor.LuxToValue(EnvBrightnessOff.First());
			ledOperationMode.ChannelDescription = ChannelDescriptions.First();

			// Without XtraChannels only output 0 is saved.
			if (ledOperationMode.XtraChannels != null)
			{
				ledOperationMode.XtraChannels.ProfileMode = DimmProfileModes.Skip(1).Take(ledOperationMode.XtraChannels.ProfileMode.Length).ToArray();

				ledOperationMode.XtraChannels.BaseLedBrightness = BaseBrightnesses.Skip(1).Take(ledOperationMode.XtraChannels.BaseLedBrightness.Length).ToArray();
				ledOperationMode.XtraChannels.MotionLedBrightness = BaseMotionBrightnesses.Skip(1).Take(ledOperationMode.XtraChannels.MotionLedBrightness.Length).ToArray();

				ledOperationMode.XtraChannels.Mode = Modes.Skip(1).Take(ledOperationMode.XtraChannels.Mode.Length).ToArray();
				ledOperationMode.XtraChannels.EnvBrightnessOn = EnvBrightnessOn.Skip(1).Take(ledOperationMode.XtraChannels.EnvBrightnessOn.Length).Select(BridaLio.Sensors.BrightnessSensor.LuxToValue).ToArray();
				ledOperationMode.XtraChannels.EnvBrightnessOff = EnvBrightnessOff.Skip(1).Take(ledOperationMode.XtraChannels.EnvBrightnessOff.Length).Select(BridaLio.Sensors.BrightnessSensor.LuxToValue).ToArray();
				ledOperationMode.XtraChannels.ChannelDescription = ChannelDescriptions.Skip(1).Take(ledOperationMode.XtraChannels.ChannelDescription.Length).ToArray();
			}

			ledOperationMode.TimeTurnOnTime = dtpFrom.Value.ToTimeSpan();
			ledOperationMode.TimeTurnOffTime = dtpTo.Value.ToTimeSpan();

			// A "-" selection has value 0 and gives a zero timeout.
			ledOperationMode.EnvBrightnessSyncTimeout = TimeSpan.FromMinutes(m_timeoutSyncInMinutes);

			// On failure, ExtDimItems keeps its old content and XtraChannels is dropped, but
			// colors and calendar assignments below are still written.
			if (SaveDimSteps(out var dimSteps, out var xtraSteps))
			{
				ledOperationMode.ExtDimItems.Clear();
				ledOperationMode.ExtDimItems.AddRange(dimSteps);

				if (ledOperationMode.XtraChannels != null)
				{
					ledOperationMode.XtraChannels.DimItems.Clear();
					ledOperationMode.XtraChannels.DimItems.AddRange(xtraSteps);
				}
			}
			else
			{
				ledOperationMode.XtraChannels = null;
			}
			ledOperationMode.ChannelColors = ChannelColors;
			// Missing capabilities count as calendar support.
			if ((Capabilities?.SupportsCalendar ?? true) && CalendarConfig != null) SaveCalendarAssignments();
		}

		/// <summary>
		/// Runs every UpdateTable action, gated by EnableRefresh, and then each tab page's own
		/// refresh.
		/// </summary>
		public void ForceRefresh()
		{
			RefreshProperty(null, true);

			foreach (var tabPage in m_tabPageChannels)
			{
				tabPage.ForceRefresh();
			}
		}

		/// <summary>
		/// Sets a public property chosen by a lambda such as c =&gt; c.MaxSteps, then runs the
		/// UpdateTable actions listing that name. This covers updates that notifications would not
		/// deliver while isUpdating is set. Unlike RefreshProperty, it ignores EnableRefresh.
		/// </summary>
		public bool ForceUpdatePublic<T>(Expression<Func<MultiChannelControl, T>> selector, T value)
		{
			// This is necessary because we're doing reflection on our
			// own propertyand thus updates required at control level
			// also need to happen as well
			if (InvokeRequired)
			{
				BeginInvoke(new Action(() => ForceUpdatePublic(selector, value)));
				return (bool)Invoke(new Func<Expression<Func<MultiChannelControl, T>>, T, bool>(ForceUpdatePublic), selector, value);
			}

			//Property is getting along with selector
			//This is reflection code
			try
			{
				PropertyInfo property;

				// A lambda on a value-type property can come wrapped in a conversion node, so the
				// member is taken from its operand.
				var memberExpression = selector.Body as MemberExpression;
				if (memberExpression == null && selector.Body is UnaryExpression u)
				{
					memberExpression = u.Operand as MemberExpression;
				}

				// Fields and other members are rejected with false.
				if (!(memberExpression?.Member is PropertyInfo)) return false;
				property = (PropertyInfo)memberExpression.Member;

				// Only a public setter is found; read-only properties and non-public setters give
				// false.
				var setter = property.GetSetMethod();

				if (setter == null) return false;

				setter.Invoke(this, new object[] { value });

				foreach (var action in UpdateTable.Where(pair => pair.Key.Contains(property.Name)).Select(pair => pair.Value))
				{
					InvokeActionIfRequired(action);
				}

				return true;
			}
			catch
			{
				// Any exception from the setter or the actions is turned into false.
				return false;
			}
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabChannel1;
		private System.Windows.Forms.TabPage tabChannel2;
		private System.Windows.Forms.TabPage tabChannel3;
		private System.Windows.Forms.TabPage tabGlobalSettings;
		private System.Windows.Forms.TabPage tabChannel0;
		private MultiChannelSingleTabPage tabPageChannel0;
		private DoubleBufferedTableLayoutPanel tableLayoutGlobalSettings;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblByTime;
		private System.Windows.Forms.Label lblSwitchTimeOn;
		private System.Windows.Forms.Label lblOpModeC0;
		private System.Windows.Forms.Label lblOperatingMode;
		private System.Windows.Forms.Label lblOpModeC1;
		private System.Windows.Forms.Label lblOpModeC2;
		private System.Windows.Forms.Label lblOpModeC3;
		private PopupControl.ComboBox cbMode0;
		private PopupControl.ComboBox cbMode1;
		private PopupControl.ComboBox cbMode2;
		private PopupControl.ComboBox cbMode3;
		private System.Windows.Forms.Label lblByEnvBrightness;
		private System.Windows.Forms.Label lblTimeoutSync;
		private MultiChannelSingleTabPage tabPageChannel1;
		private DoubleBufferedTableLayoutPanel tableLayoutPanel;
		private MultiChannelSingleTabPage multiChannelSingleTabPage1;
		private MultiChannelSingleTabPage multiChannelSingleTabPage2;
		private MultiChannelSingleTabPage tabPageChannel2;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel0;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
		private MultiChannelSingleTabPage tabPageChannel3;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
		private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel3;
		private PopupControl.ComboBox cbxTimeoutSync;
		private System.Windows.Forms.Label lblTimeoutSyncMin;
		private System.Windows.Forms.Label lblLightSwitch;
		private FlatCheckBox cbxLightSwitch;

		/// <summary>
		/// Disposes the designer component container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout code for the tab control. Tab page properties set here are set before the
		/// constructor subscribes to their events, so they raise nothing at this control level.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiChannelControl));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabGlobalSettings = new System.Windows.Forms.TabPage();
			this.tableLayoutGlobalSettings = new DoubleBufferedTableLayoutPanel(this.components);
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblByTime = new System.Windows.Forms.Label();
			this.lblSwitchTimeOn = new System.Windows.Forms.Label();
			this.lblOpModeC0 = new System.Windows.Forms.Label();
			this.lblOperatingMode = new System.Windows.Forms.Label();
			this.lblOpModeC1 = new System.Windows.Forms.Label();
			this.lblOpModeC2 = new System.Windows.Forms.Label();
			this.lblOpModeC3 = new System.Windows.Forms.Label();
			this.cbMode0 = new PopupControl.ComboBox();
			this.cbMode1 = new PopupControl.ComboBox();
			this.cbMode2 = new PopupControl.ComboBox();
			this.cbMode3 = new PopupControl.ComboBox();
			this.lblByEnvBrightness = new System.Windows.Forms.Label();
			this.lblTimeoutSync = new System.Windows.Forms.Label();
			this.cbxTimeoutSync = new PopupControl.ComboBox();
			this.lblTimeoutSyncMin = new System.Windows.Forms.Label();
			this.lblLightSwitch = new System.Windows.Forms.Label();
			this.cbxLightSwitch = new FlatCheckBox();
			this.tabChannel0 = new System.Windows.Forms.TabPage();
			this.tabPageChannel0 = new MultiChannelSingleTabPage();
			this.tabChannel1 = new System.Windows.Forms.TabPage();
			this.tabPageChannel1 = new MultiChannelSingleTabPage();
			this.tableLayoutPanel = new DoubleBufferedTableLayoutPanel(this.components);
			this.tabChannel2 = new System.Windows.Forms.TabPage();
			this.tabPageChannel2 = new MultiChannelSingleTabPage();
			this.doubleBufferedTableLayoutPanel0 = new DoubleBufferedTableLayoutPanel(this.components);
			this.doubleBufferedTableLayoutPanel1 = new DoubleBufferedTableLayoutPanel(this.components);
			this.multiChannelSingleTabPage1 = new MultiChannelSingleTabPage();
			this.tabChannel3 = new System.Windows.Forms.TabPage();
			this.tabPageChannel3 = new MultiChannelSingleTabPage();
			this.doubleBufferedTableLayoutPanel2 = new DoubleBufferedTableLayoutPanel(this.components);
			this.doubleBufferedTableLayoutPanel3 = new DoubleBufferedTableLayoutPanel(this.components);
			this.multiChannelSingleTabPage2 = new MultiChannelSingleTabPage();
			this.tabControl1.SuspendLayout();
			this.tabGlobalSettings.SuspendLayout();
			this.tableLayoutGlobalSettings.SuspendLayout();
			this.tabChannel0.SuspendLayout();
			this.tabChannel1.SuspendLayout();
			this.tabPageChannel1.SuspendLayout();
			this.tabChannel2.SuspendLayout();
			this.tabPageChannel2.SuspendLayout();
			this.tabChannel3.SuspendLayout();
			this.tabPageChannel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabGlobalSettings);
			this.tabControl1.Controls.Add(this.tabChannel0);
			this.tabControl1.Controls.Add(this.tabChannel1);
			this.tabControl1.Controls.Add(this.tabChannel2);
			this.tabControl1.Controls.Add(this.tabChannel3);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabGlobalSettings
			// 
			this.tabGlobalSettings.Controls.Add(this.tableLayoutGlobalSettings);
			resources.ApplyResources(this.tabGlobalSettings, "tabGlobalSettings");
			this.tabGlobalSettings.Name = "tabGlobalSettings";
			this.tabGlobalSettings.UseVisualStyleBackColor = true;
			// 
			// tableLayoutGlobalSettings
			// 
			resources.ApplyResources(this.tableLayoutGlobalSettings, "tableLayoutGlobalSettings");
			this.tableLayoutGlobalSettings.Controls.Add(this.dtpTo, 3, 6);
			this.tableLayoutGlobalSettings.Controls.Add(this.dtpFrom, 1, 6);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblTo, 2, 6);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblByTime, 0, 5);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblSwitchTimeOn, 0, 6);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblOpModeC0, 0, 1);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblOperatingMode, 0, 0);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblOpModeC1, 0, 2);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblOpModeC2, 0, 3);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblOpModeC3, 0, 4);
			this.tableLayoutGlobalSettings.Controls.Add(this.cbMode0, 1, 1);
			this.tableLayoutGlobalSettings.Controls.Add(this.cbMode1, 1, 2);
			this.tableLayoutGlobalSettings.Controls.Add(this.cbMode2, 1, 3);
			this.tableLayoutGlobalSettings.Controls.Add(this.cbMode3, 1, 4);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblByEnvBrightness, 0, 7);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblTimeoutSync, 0, 8);
			this.tableLayoutGlobalSettings.Controls.Add(this.cbxTimeoutSync, 1, 8);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblTimeoutSyncMin, 2, 8);
			this.tableLayoutGlobalSettings.Controls.Add(this.lblLightSwitch, 0, 9);
			this.tableLayoutGlobalSettings.Controls.Add(this.cbxLightSwitch, 0, 10);
			this.tableLayoutGlobalSettings.Name = "tableLayoutGlobalSettings";
			// 
			// dtpTo
			// 
			resources.ApplyResources(this.dtpTo, "dtpTo");
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.ShowUpDown = true;
			this.dtpTo.Value = new System.DateTime(2021, 6, 1, 22, 0, 0, 0);
			this.dtpTo.ValueChanged += new System.EventHandler(this.DtpTo_ValueChanged);
			// 
			// dtpFrom
			// 
			resources.ApplyResources(this.dtpFrom, "dtpFrom");
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.ShowUpDown = true;
			this.dtpFrom.Value = new System.DateTime(2021, 6, 1, 5, 0, 0, 0);
			this.dtpFrom.ValueChanged += new System.EventHandler(this.DtpFrom_ValueChanged);
			// 
			// lblTo
			// 
			resources.ApplyResources(this.lblTo, "lblTo");
			this.lblTo.Name = "lblTo";
			// 
			// lblByTime
			// 
			resources.ApplyResources(this.lblByTime, "lblByTime");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.lblByTime, 7);
			this.lblByTime.Name = "lblByTime";
			// 
			// lblSwitchTimeOn
			// 
			resources.ApplyResources(this.lblSwitchTimeOn, "lblSwitchTimeOn");
			this.lblSwitchTimeOn.Name = "lblSwitchTimeOn";
			// 
			// lblOpModeC0
			// 
			resources.ApplyResources(this.lblOpModeC0, "lblOpModeC0");
			this.lblOpModeC0.Name = "lblOpModeC0";
			// 
			// lblOperatingMode
			// 
			resources.ApplyResources(this.lblOperatingMode, "lblOperatingMode");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.lblOperatingMode, 7);
			this.lblOperatingMode.Name = "lblOperatingMode";
			// 
			// lblOpModeC1
			// 
			resources.ApplyResources(this.lblOpModeC1, "lblOpModeC1");
			this.lblOpModeC1.Name = "lblOpModeC1";
			// 
			// lblOpModeC2
			// 
			resources.ApplyResources(this.lblOpModeC2, "lblOpModeC2");
			this.lblOpModeC2.Name = "lblOpModeC2";
			// 
			// lblOpModeC3
			// 
			resources.ApplyResources(this.lblOpModeC3, "lblOpModeC3");
			this.lblOpModeC3.Name = "lblOpModeC3";
			// 
			// cbMode0
			// 
			resources.ApplyResources(this.cbMode0, "cbMode0");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.cbMode0, 5);
			this.cbMode0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMode0.FormattingEnabled = true;
			this.cbMode0.Name = "cbMode0";
			this.cbMode0.SelectedIndexChanged += new System.EventHandler(this.CbMode_SelectedIndexChanged);
			// 
			// cbMode1
			// 
			resources.ApplyResources(this.cbMode1, "cbMode1");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.cbMode1, 5);
			this.cbMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMode1.FormattingEnabled = true;
			this.cbMode1.Name = "cbMode1";
			this.cbMode1.SelectedIndexChanged += new System.EventHandler(this.CbMode_SelectedIndexChanged);
			// 
			// cbMode2
			// 
			resources.ApplyResources(this.cbMode2, "cbMode2");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.cbMode2, 5);
			this.cbMode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMode2.FormattingEnabled = true;
			this.cbMode2.Name = "cbMode2";
			this.cbMode2.SelectedIndexChanged += new System.EventHandler(this.CbMode_SelectedIndexChanged);
			// 
			// cbMode3
			// 
			resources.ApplyResources(this.cbMode3, "cbMode3");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.cbMode3, 5);
			this.cbMode3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMode3.FormattingEnabled = true;
			this.cbMode3.Name = "cbMode3";
			this.cbMode3.SelectedIndexChanged += new System.EventHandler(this.CbMode_SelectedIndexChanged);
			// 
			// lblByEnvBrightness
			// 
			resources.ApplyResources(this.lblByEnvBrightness, "lblByEnvBrightness");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.lblByEnvBrightness, 7);
			this.lblByEnvBrightness.Name = "lblByEnvBrightness";
			// 
			// lblTimeoutSync
			// 
			resources.ApplyResources(this.lblTimeoutSync, "lblTimeoutSync");
			this.lblTimeoutSync.Name = "lblTimeoutSync";
			// 
			// cbxTimeoutSync
			// 
			this.cbxTimeoutSync.FormattingEnabled = true;
			resources.ApplyResources(this.cbxTimeoutSync, "cbxTimeoutSync");
			this.cbxTimeoutSync.Name = "cbxTimeoutSync";
			// 
			// lblTimeoutSyncMin
			// 
			resources.ApplyResources(this.lblTimeoutSyncMin, "lblTimeoutSyncMin");
			this.lblTimeoutSyncMin.Name = "lblTimeoutSyncMin";
			// 
			// lblLightSwitch
			// 
			resources.ApplyResources(this.lblLightSwitch, "lblLightSwitch");
			this.tableLayoutGlobalSettings.SetColumnSpan(this.lblLightSwitch, 7);
			this.lblLightSwitch.Name = "lblLightSwitch";
			// 
			// cbxLightSwitch
			// 
			resources.ApplyResources(this.cbxLightSwitch, "cbxLightSwitch");
			this.cbxLightSwitch.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutGlobalSettings.SetColumnSpan(this.cbxLightSwitch, 3);
			this.cbxLightSwitch.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxLightSwitch.DisabledForeColor = System.Drawing.Color.Gray;
			this.cbxLightSwitch.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.cbxLightSwitch.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.cbxLightSwitch.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.cbxLightSwitch.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.cbxLightSwitch.Name = "cbxLightSwitch";
			this.cbxLightSwitch.UseVisualStyleBackColor = false;
			this.cbxLightSwitch.CheckedChanged += new System.EventHandler(this.CbxLightSwitch_CheckedChanged);
			// 
			// tabChannel0
			// 
			this.tabChannel0.Controls.Add(this.tabPageChannel0);
			resources.ApplyResources(this.tabChannel0, "tabChannel0");
			this.tabChannel0.Name = "tabChannel0";
			this.tabChannel0.UseVisualStyleBackColor = true;
			// 
			// tabPageChannel0
			// 
			this.tabPageChannel0.BaseBrightness = ((byte)(0));
			this.tabPageChannel0.BaseMotionBrightness = ((byte)(0));
			this.tabPageChannel0.BaseMotionState = false;
			this.tabPageChannel0.BaseState = false;
			this.tabPageChannel0.BrightnessSwitchOffPoint = ((uint)(66u));
			this.tabPageChannel0.BrightnessSwitchOnPoint = ((uint)(66u));
			this.tabPageChannel0.ChannelColors = null;
			this.tabPageChannel0.ChannelDescription = default(ChannelOutputDescription);
			this.tabPageChannel0.ChannelIndex = 0;
			this.tabPageChannel0.ColorDropDown = null;
			this.tabPageChannel0.DeviceCapabilities = null;
			this.tabPageChannel0.EnableRefresh = false;
			this.tabPageChannel0.EvgType = null;
			resources.ApplyResources(this.tabPageChannel0, "tabPageChannel0");
			this.tabPageChannel0.MaxSteps = 0;
			this.tabPageChannel0.Mode = OperationModes.Off;
			this.tabPageChannel0.Name = "tabPageChannel0";
			this.tabPageChannel0.ProfileMode = OpModeProfileModes.DimItems;
			this.tabPageChannel0.ShowByAmbientLight = false;
			this.tabPageChannel0.ShowMotionSteps = false;
			this.tabPageChannel0.ViewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
			// 
			// tabChannel1
			// 
			this.tabChannel1.Controls.Add(this.tabPageChannel1);
			resources.ApplyResources(this.tabChannel1, "tabChannel1");
			this.tabChannel1.Name = "tabChannel1";
			this.tabChannel1.UseVisualStyleBackColor = true;
			// 
			// tabPageChannel1
			// 
			this.tabPageChannel1.BaseBrightness = ((byte)(0));
			this.tabPageChannel1.BaseMotionBrightness = ((byte)(0));
			this.tabPageChannel1.BaseMotionState = false;
			this.tabPageChannel1.BaseState = false;
			this.tabPageChannel1.BrightnessSwitchOffPoint = ((uint)(66u));
			this.tabPageChannel1.BrightnessSwitchOnPoint = ((uint)(66u));
			this.tabPageChannel1.ChannelColors = null;
			this.tabPageChannel1.ChannelDescription = default(ChannelOutputDescription);
			this.tabPageChannel1.ChannelIndex = 1;
			this.tabPageChannel1.ColorDropDown = null;
			this.tabPageChannel1.Controls.Add(this.tableLayoutPanel);
			this.tabPageChannel1.DeviceCapabilities = null;
			this.tabPageChannel1.EnableRefresh = false;
			this.tabPageChannel1.EvgType = null;
			resources.ApplyResources(this.tabPageChannel1, "tabPageChannel1");
			this.tabPageChannel1.MaxSteps = 0;
			this.tabPageChannel1.Mode = OperationModes.Off;
			this.tabPageChannel1.Name = "tabPageChannel1";
			this.tabPageChannel1.ProfileMode = OpModeProfileModes.DimItems;
			this.tabPageChannel1.ShowByAmbientLight = false;
			this.tabPageChannel1.ShowMotionSteps = false;
			this.tabPageChannel1.ViewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// tabChannel2
			// 
			this.tabChannel2.Controls.Add(this.tabPageChannel2);
			this.tabChannel2.Controls.Add(this.multiChannelSingleTabPage1);
			resources.ApplyResources(this.tabChannel2, "tabChannel2");
			this.tabChannel2.Name = "tabChannel2";
			this.tabChannel2.UseVisualStyleBackColor = true;
			// 
			// tabPageChannel2
			// 
			this.tabPageChannel2.BaseBrightness = ((byte)(0));
			this.tabPageChannel2.BaseMotionBrightness = ((byte)(0));
			this.tabPageChannel2.BaseMotionState = false;
			this.tabPageChannel2.BaseState = false;
			this.tabPageChannel2.BrightnessSwitchOffPoint = ((uint)(66u));
			this.tabPageChannel2.BrightnessSwitchOnPoint = ((uint)(66u));
			this.tabPageChannel2.ChannelColors = null;
			this.tabPageChannel2.ChannelDescription = default(ChannelOutputDescription);
			this.tabPageChannel2.ChannelIndex = 2;
			this.tabPageChannel2.ColorDropDown = null;
			this.tabPageChannel2.Controls.Add(this.doubleBufferedTableLayoutPanel0);
			this.tabPageChannel2.Controls.Add(this.doubleBufferedTableLayoutPanel1);
			this.tabPageChannel2.DeviceCapabilities = null;
			this.tabPageChannel2.EnableRefresh = false;
			this.tabPageChannel2.EvgType = null;
			resources.ApplyResources(this.tabPageChannel2, "tabPageChannel2");
			this.tabPageChannel2.MaxSteps = 0;
			this.tabPageChannel2.Mode = OperationModes.Off;
			this.tabPageChannel2.Name = "tabPageChannel2";
			this.tabPageChannel2.ProfileMode = OpModeProfileModes.DimItems;
			this.tabPageChannel2.ShowByAmbientLight = false;
			this.tabPageChannel2.ShowMotionSteps = false;
			this.tabPageChannel2.ViewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
			// 
			// doubleBufferedTableLayoutPanel0
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel0, "object_8a06aa33_c3e2_4cf5_a255_6c715314efd7");
			this.doubleBufferedTableLayoutPanel0.Name = "object_8a06aa33_c3e2_4cf5_a255_6c715314efd7";
			// 
			// doubleBufferedTableLayoutPanel1
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
			this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
			// 
			// multiChannelSingleTabPage1
			// 
			this.multiChannelSingleTabPage1.BaseBrightness = ((byte)(0));
			this.multiChannelSingleTabPage1.BaseMotionBrightness = ((byte)(0));
			this.multiChannelSingleTabPage1.BaseMotionState = false;
			this.multiChannelSingleTabPage1.BaseState = false;
			this.multiChannelSingleTabPage1.BrightnessSwitchOffPoint = ((uint)(66u));
			this.multiChannelSingleTabPage1.BrightnessSwitchOnPoint = ((uint)(66u));
			this.multiChannelSingleTabPage1.ChannelColors = null;
			this.multiChannelSingleTabPage1.ChannelDescription = default(ChannelOutputDescription);
			this.multiChannelSingleTabPage1.ChannelIndex = 0;
			this.multiChannelSingleTabPage1.ColorDropDown = null;
			this.multiChannelSingleTabPage1.DeviceCapabilities = null;
			this.multiChannelSingleTabPage1.EnableRefresh = false;
			this.multiChannelSingleTabPage1.EvgType = null;
			resources.ApplyResources(this.multiChannelSingleTabPage1, "multiChannelSingleTabPage1");
			this.multiChannelSingleTabPage1.MaxSteps = 0;
			this.multiChannelSingleTabPage1.Mode = OperationModes.Off;
			this.multiChannelSingleTabPage1.Name = "multiChannelSingleTabPage1";
			this.multiChannelSingleTabPage1.ProfileMode = OpModeProfileModes.DimItems;
			this.multiChannelSingleTabPage1.ShowByAmbientLight = false;
			this.multiChannelSingleTabPage1.ShowMotionSteps = false;
			this.multiChannelSingleTabPage1.ViewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
			// 
			// tabChannel3
			// 
			this.tabChannel3.Controls.Add(this.tabPageChannel3);
			this.tabChannel3.Controls.Add(this.multiChannelSingleTabPage2);
			resources.ApplyResources(this.tabChannel3, "tabChannel3");
			this.tabChannel3.Name = "tabChannel3";
			this.tabChannel3.UseVisualStyleBackColor = true;
			// 
			// tabPageChannel3
			// 
			this.tabPageChannel3.BaseBrightness = ((byte)(0));
			this.tabPageChannel3.BaseMotionBrightness = ((byte)(0));
			this.tabPageChannel3.BaseMotionState = false;
			this.tabPageChannel3.BaseState = false;
			this.tabPageChannel3.BrightnessSwitchOffPoint = ((uint)(66u));
			this.tabPageChannel3.BrightnessSwitchOnPoint = ((uint)(66u));
			this.tabPageChannel3.ChannelColors = null;
			this.tabPageChannel3.ChannelDescription = default(ChannelOutputDescription);
			this.tabPageChannel3.ChannelIndex = 3;
			this.tabPageChannel3.ColorDropDown = null;
			this.tabPageChannel3.Controls.Add(this.doubleBufferedTableLayoutPanel2);
			this.tabPageChannel3.Controls.Add(this.doubleBufferedTableLayoutPanel3);
			this.tabPageChannel3.DeviceCapabilities = null;
			this.tabPageChannel3.EnableRefresh = false;
			this.tabPageChannel3.EvgType = null;
			resources.ApplyResources(this.tabPageChannel3, "tabPageChannel3");
			this.tabPageChannel3.MaxSteps = 0;
			this.tabPageChannel3.Mode = OperationModes.Off;
			this.tabPageChannel3.Name = "tabPageChannel3";
			this.tabPageChannel3.ProfileMode = OpModeProfileModes.DimItems;
			this.tabPageChannel3.ShowByAmbientLight = false;
			this.tabPageChannel3.ShowMotionSteps = false;
			this.tabPageChannel3.ViewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
			// 
			// doubleBufferedTableLayoutPanel2
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
			this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
			// 
			// doubleBufferedTableLayoutPanel3
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel3, "doubleBufferedTableLayoutPanel3");
			this.doubleBufferedTableLayoutPanel3.Name = "doubleBufferedTableLayoutPanel3";
			// 
			// multiChannelSingleTabPage2
			// 
			this.multiChannelSingleTabPage2.BaseBrightness = ((byte)(0));
			this.multiChannelSingleTabPage2.BaseMotionBrightness = ((byte)(0));
			this.multiChannelSingleTabPage2.BaseMotionState = false;
			this.multiChannelSingleTabPage2.BaseState = false;
			this.multiChannelSingleTabPage2.BrightnessSwitchOffPoint = ((uint)(66u));
			this.multiChannelSingleTabPage2.BrightnessSwitchOnPoint = ((uint)(66u));
			this.multiChannelSingleTabPage2.ChannelColors = null;
			this.multiChannelSingleTabPage2.ChannelDescription = default(ChannelOutputDescription);
			this.multiChannelSingleTabPage2.ChannelIndex = 0;
			this.multiChannelSingleTabPage2.ColorDropDown = null;
			this.multiChannelSingleTabPage2.DeviceCapabilities = null;
			this.multiChannelSingleTabPage2.EnableRefresh = false;
			this.multiChannelSingleTabPage2.EvgType = null;
			resources.ApplyResources(this.multiChannelSingleTabPage2, "multiChannelSingleTabPage2");
			this.multiChannelSingleTabPage2.MaxSteps = 0;
			this.multiChannelSingleTabPage2.Mode = OperationModes.Off;
			this.multiChannelSingleTabPage2.Name = "multiChannelSingleTabPage2";
			this.multiChannelSingleTabPage2.ProfileMode = OpModeProfileModes.DimItems;
			this.multiChannelSingleTabPage2.ShowByAmbientLight = false;
			this.multiChannelSingleTabPage2.ShowMotionSteps = false;
			this.multiChannelSingleTabPage2.ViewMode = MultiChannelSingleTabPage.ViewChannelMode.Inactive;
			// 
			// MultiChannelControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tabControl1);
			this.Name = "MultiChannelControl";
			resources.ApplyResources(this, "$this");
			this.tabControl1.ResumeLayout(false);
			this.tabGlobalSettings.ResumeLayout(false);
			this.tableLayoutGlobalSettings.ResumeLayout(false);
			this.tableLayoutGlobalSettings.PerformLayout();
			this.tabChannel0.ResumeLayout(false);
			this.tabChannel1.ResumeLayout(false);
			this.tabPageChannel1.ResumeLayout(false);
			this.tabChannel2.ResumeLayout(false);
			this.tabPageChannel2.ResumeLayout(false);
			this.tabChannel3.ResumeLayout(false);
			this.tabPageChannel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Holds one entry per distinct time window (on time, off time, days and calendar id). Each
		/// entry carries the channel-0 settings plus one value set per extra output, so outputs
		/// sharing a window share one device step.
		/// </summary>
		private class CombinedBrightnessItemList
		{
			/// <summary>
			/// Its order is the step order used for the device and for calendar assignment indexes.
			/// </summary>
			readonly List<CombinedBrightnessItem> DimmItems = new List<CombinedBrightnessItem>();

			public int ItemCount => DimmItems.Count;

			/// <summary>
			/// Two flags are inverted on the way out: DisableMotionDetection from
			/// MotionBrightnessEnabled, and MotionLedBrightnessEnabled from
			/// MotionBrightnessAttached.
			/// </summary>
			public List<LedOpModeDimItem> GetChannel0()
			{
				var channel0 = new List<LedOpModeDimItem>();
				foreach (var item in DimmItems)
				{
					channel0.Add(new LedOpModeDimItem
					{
						TurnOnTime = item.Channel0AndTime.TurnOnTime,
						TurnOffTime = item.Channel0AndTime.TurnOffTime,
						LedBrightness = item.Channel0AndTime.Brightness,
						MotionLedBrightness = item.Channel0AndTime.MotionBrightness,
						DisableMotionDetection = !item.Channel0AndTime.MotionBrightnessEnabled,
						MotionLedBrightnessEnabled = !item.Channel0AndTime.MotionBrightnessAttached,
						Days = item.Channel0AndTime.Days,
						CalendarId = item.Channel0AndTime.CalendarId,
					});
				}
				return channel0;
			}

			/// <summary>
			/// Each row has three-element arrays in output order 1, 2, 3, aligned by position with
			/// GetChannel0.
			/// </summary>
			public List<ExtraChannelDimItem> GetChannel1to3()
			{
				var channel1to3 = new List<ExtraChannelDimItem>(ItemCount);
				if (ItemCount <= 0) return channel1to3;

				foreach (var item in DimmItems)
				{
					channel1to3.Add(new ExtraChannelDimItem
					{
						AddLedBrightness = new[]{
							item.Channel1.Brightness,
							item.Channel2.Brightness,
							item.Channel3.Brightness },
						AddMotionLedBrightness = new[]{
							item.Channel1.MotionBrightness,
							item.Channel2.MotionBrightness,
							item.Channel3.MotionBrightness },
					});
				}

				return channel1to3;
			}

			/// <summary>
			/// Channel numbers outside 0 to 3 change nothing.
			/// </summary>
			public void SetChannel(List<LedOpModeDimItem> items, int channel)
			{
				switch (channel)
				{
					case 0:
						SetChannel0(items);
						break;
					case 1:
						SetChannel1(items);
						break;
					case 2:
						SetChannel2(items);
						break;
					case 3:
						SetChannel3(items);
						break;
				}
			}

			/// <summary>
			/// Ordered merge with a cursor. Each incoming step is searched from the cursor onward;
			/// a miss inserts a new entry at the cursor. A hit marks the entries skipped before it
			/// as unused by output 0, updates the match, and moves the cursor past it. Example:
			/// windows A,B,C and input B,D give A,B,D,C, with A and C unused by output 0.
			/// </summary>
			private void SetChannel0(List<LedOpModeDimItem> list)
			{
				var index = 0;
				foreach (var item in list)
				{
					// The search only looks forward from the cursor, so the merge relies on each
					// output's list following the same order.
					var itemIndex = DimmItems.FindIndex(index, x =>
					{
						if (x.Channel0AndTime.TurnOnTime == item.TurnOnTime &&
							x.Channel0AndTime.TurnOffTime == item.TurnOffTime &&
							x.Channel0AndTime.Days == item.Days &&
							x.Channel0AndTime.CalendarId == item.CalendarId) return true;
						return false;
					});
					// A new window carries only output 0's values; the extra outputs start
					// deactivated.
					if (itemIndex < 0)
					{
						DimmItems.Insert(index, new CombinedBrightnessItem
						{
							Channel0AndTime = new BrightnessItem
							{
								TurnOnTime = item.TurnOnTime,
								TurnOffTime = item.TurnOffTime,
								Brightness = item.LedBrightness,
								MotionBrightness = item.MotionLedBrightness,
								Days = item.Days,
								CalendarId = item.CalendarId,
							},
							Channel1 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
							Channel2 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
							Channel3 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
						});
						index++;
					}
					else
					{
						// Entries between the cursor and the match are absent from this output's
						// list, so output 0's use of them is switched off.
						foreach (var i in Enumerable.Range(index, itemIndex - index))
						{
							var x = DimmItems[i];
							x.Channel0AndTime.BrightnessEnabled = false;
							x = DimmItems[i];
							x.Channel0AndTime.MotionBrightnessAttached = true;
						}
						var curItem = DimmItems[itemIndex];
						curItem.Channel0AndTime.Brightness = item.LedBrightness;
						curItem = DimmItems[itemIndex];
						curItem.Channel0AndTime.MotionBrightness = item.MotionLedBrightness;
						index = itemIndex + 1;
					}
				}
				foreach (var i in Enumerable.Range(index, DimmItems.Count - index))
				{
					var x = DimmItems[i];
					x.Channel0AndTime.BrightnessEnabled = false;
					x = DimmItems[i];
					x.Channel0AndTime.MotionBrightnessAttached = true;
				}
				// Drops entries that no output uses anymore.
				ClearUnusedSteps();
			}
			/// <summary>
			/// Same merge as SetChannel0, but it writes the output 1 values. Entries skipped or
			/// left over have output 1 set to brightness 254 and motion 255.
			/// </summary>
			private void SetChannel1(List<LedOpModeDimItem> list)
			{
				var index = 0;
				foreach (var item in list)
				{
					var itemIndex = DimmItems.FindIndex(index, x =>
					{
						if (x.Channel0AndTime.TurnOnTime == item.TurnOnTime &&
							x.Channel0AndTime.TurnOffTime == item.TurnOffTime &&
							x.Channel0AndTime.Days == item.Days &&
							x.Channel0AndTime.CalendarId == item.CalendarId) return true;
						return false;
					});
					// New windows created by an extra output start with channel-0 brightness
					// disabled and motion attached.
					if (itemIndex < 0)
					{
						DimmItems.Insert(index, new CombinedBrightnessItem
						{
							Channel0AndTime = new BrightnessItem
							{
								TurnOnTime = item.TurnOnTime,
								TurnOffTime = item.TurnOffTime,
								BrightnessEnabled = false,
								MotionBrightnessAttached = true,
								Days = item.Days,
								CalendarId = item.CalendarId,
							},
							Channel1 = new AdditionalBrightnessItem(item.LedBrightness, item.MotionLedBrightness),
							Channel2 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
							Channel3 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
						});
						index++;
					}
					else
					{
						foreach (var i in Enumerable.Range(index, itemIndex - index))
						{
							var x = DimmItems[i];
							x.Channel1.Brightness = 254;
							x = DimmItems[i];
							x.Channel1.MotionBrightness = 255;
						}
						var curItem = DimmItems[itemIndex];
						curItem.Channel1.Brightness = item.LedBrightness;
						curItem = DimmItems[itemIndex];
						curItem.Channel1.MotionBrightness = item.MotionLedBrightness;
						index = itemIndex + 1;
					}
				}
				foreach (var i in Enumerable.Range(index, DimmItems.Count - index))
				{
					var x = DimmItems[i];
					x.Channel1.Brightness = 254;
					x = DimmItems[i];
					x.Channel1.MotionBrightness = 255;
				}
				ClearUnusedSteps();
			}
			/// <summary>
			/// Same merge as SetChannel1, writing output 2 values.
			/// </summary>
			private void SetChannel2(List<LedOpModeDimItem> list)
			{
				var index = 0;
				foreach (var item in list)
				{
					var itemIndex = DimmItems.FindIndex(index, x =>
					{
						if (x.Channel0AndTime.TurnOnTime == item.TurnOnTime &&
							x.Channel0AndTime.TurnOffTime == item.TurnOffTime &&
							x.Channel0AndTime.Days == item.Days &&
							x.Channel0AndTime.CalendarId == item.CalendarId) return true;
						return false;
					});
					if (itemIndex < 0)
					{
						DimmItems.Insert(index, new CombinedBrightnessItem
						{
							Channel0AndTime = new BrightnessItem
							{
								TurnOnTime = item.TurnOnTime,
								TurnOffTime = item.TurnOffTime,
								BrightnessEnabled = false,
								MotionBrightnessAttached = true,
								Days = item.Days,
								CalendarId = item.CalendarId,
							},
							Channel1 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
							Channel2 = new AdditionalBrightnessItem(item.LedBrightness, item.MotionLedBrightness),
							Channel3 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
						});
						index++;
					}
					else
					{
						foreach (var i in Enumerable.Range(index, itemIndex - index))
						{
							var x = DimmItems[i];
							x.Channel2.Brightness = 254;
							x = DimmItems[i];
							x.Channel2.MotionBrightness = 255;
						}
						var curItem = DimmItems[itemIndex];
						curItem.Channel2.Brightness = item.LedBrightness;
						curItem = DimmItems[itemIndex];
						curItem.Channel2.MotionBrightness = item.MotionLedBrightness;
						index = itemIndex + 1;
					}
				}
				foreach (var i in Enumerable.Range(index, DimmItems.Count - index))
				{
					var x = DimmItems[i];
					x.Channel2.Brightness = 254;
					x = DimmItems[i];
					x.Channel2.MotionBrightness = 255;
				}
				ClearUnusedSteps();
			}
			/// <summary>
			/// Same merge as SetChannel1, writing output 3 values.
			/// </summary>
			private void SetChannel3(List<LedOpModeDimItem> list)
			{
				var index = 0;
				foreach (var item in list)
				{
					var itemIndex = DimmItems.FindIndex(index, x =>
					{
						if (x.Channel0AndTime.TurnOnTime == item.TurnOnTime &&
							x.Channel0AndTime.TurnOffTime == item.TurnOffTime &&
							x.Channel0AndTime.Days == item.Days &&
							x.Channel0AndTime.CalendarId == item.CalendarId) return true;
						return false;
					});
					if (itemIndex < 0)
					{
						DimmItems.Insert(index, new CombinedBrightnessItem
						{
							Channel0AndTime = new BrightnessItem
							{
								TurnOnTime = item.TurnOnTime,
								TurnOffTime = item.TurnOffTime,
								BrightnessEnabled = false,
								MotionBrightnessAttached = true,
								Days = item.Days,
								CalendarId = item.CalendarId,
							},
							Channel1 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
							Channel2 = new AdditionalBrightnessItem((byte)AdditionalBrightnessItem.SpecialValues.Deactivated), // We have moved most of the settings to channel 0 from channels 1-3. 
							Channel3 = new AdditionalBrightnessItem(item.LedBrightness, item.MotionLedBrightness),
						});
						index++;
					}
					else
					{
						foreach (var i in Enumerable.Range(index, itemIndex - index))
						{
							var x = DimmItems[i];
							x.Channel3.Brightness = 254;
							x = DimmItems[i];
							x.Channel3.MotionBrightness = 255;
						}
						var curItem = DimmItems[itemIndex];
						curItem.Channel3.Brightness = item.LedBrightness;
						curItem = DimmItems[itemIndex];
						curItem.Channel3.MotionBrightness = item.MotionLedBrightness;
						index = itemIndex + 1;
					}
				}
				foreach (var i in Enumerable.Range(index, DimmItems.Count - index))
				{
					var x = DimmItems[i];
					x.Channel3.Brightness = 254;
					x = DimmItems[i];
					x.Channel3.MotionBrightness = 255;
				}
				ClearUnusedSteps();
			}

			/// <summary>
			/// Collects into unused every entry where any output still has brightness or motion
			/// settings. When fewer entries qualify than exist, DimmItems is replaced by that
			/// collection; otherwise it stays as it is.
			/// </summary>
			private void ClearUnusedSteps()
			{
				if (DimmItems.Count <= 0) return;
				var unused = new List<CombinedBrightnessItem>();
				foreach (var item in DimmItems)
				{
					// An entry qualifies through channel-0 brightness, an extra output that is not
					// deactivated, detached channel-0 motion, or extra-output motion that is
					// neither deactivated nor the base value.
					if (item.Channel0AndTime.BrightnessEnabled ||
						!item.Channel1.IsDeactivated ||
						!item.Channel2.IsDeactivated ||
						!item.Channel3.IsDeactivated ||
						(item.Channel0AndTime.MotionBrightnessEnabled && !item.Channel0AndTime.MotionBrightnessAttached) ||
						(!item.Channel1.IsMotionDeactivated && !item.Channel1.IsBaseMotionBrightness) ||
						(!item.Channel2.IsMotionDeactivated && !item.Channel2.IsBaseMotionBrightness) ||
						(!item.Channel3.IsMotionDeactivated && !item.Channel3.IsBaseMotionBrightness)
					) unused.Add(item);
				}
				// Replacing only when counts differ keeps DimmItems unchanged when every entry
				// qualifies.
				if (DimmItems.Count != unused.Count)
				{
					DimmItems.Clear();
					DimmItems.AddRange(unused);
				}
			}
		}
	}
}
