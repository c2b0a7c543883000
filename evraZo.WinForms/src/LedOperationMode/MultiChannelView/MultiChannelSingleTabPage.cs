/*
 * Edits one output channel's operating-mode settings on a tab: setting rows in a table, one of
 * three step graphs or a colour volume control in its last row, and colour settings when colouring
 * applies. Properties store values and raise PropertyChanged, and the page handles its own event
 * by running every UpdateTable entry whose key lists that name; these entries show, hide and fill
 * the controls. No entry runs until the host sets EnableRefresh, and ForceRefresh then runs them
 * all. Edits flow back through handlers into BaseValues or ChannelColors, and BaseValues forwards
 * them to every graph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using evraZo.WinForms.LedOperationMode.FourChannelDimGraph;
using evraZo.WinForms.LedOperationMode.MotionVolume;
using evraZo.WinForms.LedOperationMode.Shared;
using evraZo.WinForms.LedOperationMode.SmartWireGraph;
using evraZo.WinForms.LedOperationMode.SwitchesGraph;
using evneRo;
using evneRo.Colors;
using PopupControl;
using BridaLio;
using BridaLio.Calendar;
using BridaLio.Colors;
using BridaLio.OperationMode;
using static BridaLio.slControlDevice;
using BridaLio.TeltaDor.Commands;

namespace evraZo.WinForms.LedOperationMode.MultiChannelView
{

    /// <summary>
    /// Serves as its own listener: This_PropertyChanged passes every name the page raises into
    /// RefreshProperty, so each setter's notification also drives the UI update entries.
    /// </summary>
    public class MultiChannelSingleTabPage : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives a list copy of the current graph's steps.
        /// </summary>
        public delegate void DimItemsChangedEventHandler(object sender,
                                                         List<LedOpModeDimItem> items);


        public enum HardwareType
        {
            Unknown,
            Hub,
            Switch
        }

        /// <summary>
        /// Only Inactive has no graph.
        /// </summary>
        public enum ViewChannelMode
        {
            /// <summary>
            /// No base row and no graph are shown in this view, and CurrentGraphControl keeps the
            /// graph that was current before.
            /// </summary>
            Inactive,

            /// <summary>
            /// Uses the percent slider in row 3 and the dim graph.
            /// </summary>
            Brightness,

            /// <summary>
            /// Uses the on/off combo in row 2 and the switch graph, and the value is stored as byte
            /// 0 or 1.
            /// </summary>
            State,

            /// <summary>
            /// Uses the scene combo in row 6 and the SmartWire graph, and the brightness byte
            /// carries the scene index.
            /// </summary>
            SmartWire
        }

        /// <summary>
        /// Row height handed to every TableLayoutGroup, so all setting rows share it.
        /// </summary>
        private static readonly int MAX_TABLE_ROW_HEIGHT = 34;
        /// <summary>
        /// Index 0 is on and index 1 is off. The state combos map SelectedIndex back through this
        /// order.
        /// </summary>
        private static readonly ICollection<ComboboxItem<bool>> BaseStateCbxValues =
            new[]
            {
                new ComboboxItem<bool>("DASLEDANZEIGE_ONSTATUS", true),
                new ComboboxItem<bool>("DASLEDANZEIGE_OFFSTATUS", false)
            };

        /// <summary>
        /// Base value for the current view: brightness, on/off state or scene index.
        /// </summary>
        private readonly BaseValues m_baseValue = new BaseValues();

        /// <summary>
        /// Motion counterpart of m_baseValue, with the same byte rules.
        /// </summary>
        private readonly BaseValues m_baseMotionValue = new BaseValues();

        /// <summary>
        /// Maps integer keys to the channel descriptions listed for them. The keys are not
        /// consecutive, so reading through the indexer throws KeyNotFoundException for a missing
        /// key such as 2, and TryGetValue avoids that.
        /// </summary>
        private static readonly Dictionary<int, ChannelOutputDescription[]> SmartWireFilters = new()
        {
            { 0, new[] { ChannelOutputDescription.Undefined } },
            { 1, new[] { ChannelOutputDescription.Relay } },
            { 4, new[] { ChannelOutputDescription.ColorRed, ChannelOutputDescription.ColorGreen, ChannelOutputDescription.ColorBlue ,ChannelOutputDescription.ColorWhite} },
            { 8, new[] { ChannelOutputDescription.RGBW_Red, ChannelOutputDescription.RGBW_Green, ChannelOutputDescription.RGBW_Blue ,ChannelOutputDescription.RGBW_White, ChannelOutputDescription.Dim0_10_Volt, ChannelOutputDescription.Multi_Dim_Volt, ChannelOutputDescription.Relay, } },
            { 12, new[] { ChannelOutputDescription.Relay } }
        };

        /// <summary>
        /// Pairs of display text and value for the channel descriptions, in the order a combo bound
        /// to this list shows them.
        /// </summary>
        private static readonly List<ComboboxItem<ChannelOutputDescription>> SmartWireFunctionalities =
            new()
            {
                new ComboboxItem<ChannelOutputDescription>(Resources.UNDEFINED, ChannelOutputDescription.Undefined),
                new ComboboxItem<ChannelOutputDescription>(Resources.COLORRED, ChannelOutputDescription.ColorRed),
                new ComboboxItem<ChannelOutputDescription>(Resources.COLORGREEN, ChannelOutputDescription.ColorGreen),
                new ComboboxItem<ChannelOutputDescription>(Resources.COLORBLUE, ChannelOutputDescription.ColorBlue),
                new ComboboxItem<ChannelOutputDescription>(Resources.COLORWHITE, ChannelOutputDescription.ColorWhite),
                new ComboboxItem<ChannelOutputDescription>(Resources.RGBW_RED, ChannelOutputDescription.RGBW_Red),
                new ComboboxItem<ChannelOutputDescription>(Resources.RGBW_GREEN, ChannelOutputDescription.RGBW_Green),
                new ComboboxItem<ChannelOutputDescription>(Resources.RGBW_BLUE, ChannelOutputDescription.RGBW_Blue),
                new ComboboxItem<ChannelOutputDescription>(Resources.RGBW_WHITE, ChannelOutputDescription.RGBW_White),
                new ComboboxItem<ChannelOutputDescription>(Resources.DIM_0_10_VOLT, ChannelOutputDescription.Dim0_10_Volt),
                new ComboboxItem<ChannelOutputDescription>(Resources.DIM_0_10_VOLT, ChannelOutputDescription.Multi_Dim_Volt),
                new ComboboxItem<ChannelOutputDescription>(Resources.SMART_WIRE_RELAY, ChannelOutputDescription.Relay),
                new ComboboxItem<ChannelOutputDescription>(Resources.JALOUSIE_UP, ChannelOutputDescription.BlindUp),
                new ComboboxItem<ChannelOutputDescription>(Resources.JALOUSIE_DOWN, ChannelOutputDescription.BlindDown)
            };
        /// <summary>
        /// Sixteen scenes, labelled from 1 but valued from 0: the first entry shows the SCENE
        /// prefix with "1" and has value 0.
        /// </summary>
        public static readonly List<ComboboxItemEx<byte>> SmartWireScenes = Enumerable.Range(0, 16).Select(i => new ComboboxItemEx<byte>($"{Resources.SCENE}{i + 1}", (byte)i)).ToList();
        /// <summary>
        /// ModeLightSwitch is removed from the combo when the device reports no motion volume
        /// control.
        /// </summary>
        public static readonly List<ComboboxItem<OpModeProfileModes>> DimProfileModes =
            new()
            {
                new ComboboxItem<OpModeProfileModes>(Resources.PROFILE_MODE_3_ITEMS, OpModeProfileModes.DimItems),
                new ComboboxItem<OpModeProfileModes>(Resources.PROFILE_MODE_4_ITEMS, OpModeProfileModes.Mode4Items),
                new ComboboxItem<OpModeProfileModes>(Resources.PROFILE_MODE_LIGHT_SWITCH, OpModeProfileModes.LightSwitchMode)
            };

        /// <summary>
        /// Created in InitializeGraphs rather than by the designer. That is why these four fields
        /// are not readonly and stay null until that call, which the constructor makes right after
        /// InitializeComponent.
        /// </summary>
        private SmartWireGraphTabControl smartWireGraphTabControl;

        private FourChannelDimGraphTabControl dimGraphTabControl;

        private SwitchGraphTabControl switchGraphTabControl;

        /// <summary>
        /// Takes the graph cell in the light-switch profile when colours are visible. It edits the
        /// colour indexes kept in ChannelColors.VolumeControlColors.
        /// </summary>
        private ColoringMotionVolumeControl coloringMotionVolumeControl;

        /// <summary>
        /// Each group couples a label and its editor with fixed table rows, so one Visible
        /// assignment shows or hides the whole row.
        /// </summary>
        private readonly TableLayoutGroup m_groupDimProfile;

        private readonly TableLayoutGroup m_groupBaseState;

        private readonly TableLayoutGroup m_groupBaseBrightness;

        private readonly TableLayoutGroup m_groupSmartWireScene;

        private readonly TableLayoutGroup m_groupMotionBaseState;

        private readonly TableLayoutGroup m_groupMotionBaseBrightness;

        private readonly TableLayoutGroup m_groupSmartWireMotionScene;

        private readonly TableLayoutGroup m_groupSmartWireFunction;

        /// <summary>
        /// Covers two rows, one for the switch-on point and one for the switch-off point.
        /// </summary>
        private readonly TableLayoutGroup m_groupByAmbientLight;

        private readonly TableLayoutGroup m_groupColorFading;

        /// <summary>
        /// Covers row 0, the colouring check box, whose visibility depends only on EvgType.
        /// </summary>
        private readonly TableLayoutGroup m_groupEnableColor;

        /// <summary>
        /// Filled in the constructor. The ViewMode entry, the placement entry and the
        /// CurrentGraphControl getter read it to find the graph for a view.
        /// </summary>
        private readonly Dictionary<ViewChannelMode, IGraphControl> m_viewModeGraphControls;

        /// <summary>
        /// Sends page-wide settings to all three graphs at once: base and motion brightness, the
        /// motion flag, step limits, colours, calendar and loaded steps.
        /// </summary>
        private readonly GraphControlCollection m_graphCollection;

        /// <summary>
        /// The colour pickers beside the base and motion brightness rows, shown and hidden
        /// together.
        /// </summary>
        private readonly ICollection<Control> colorControls;

        /// <summary>
        /// Starts as Inactive, the enum's first value, so the placement entry shows no graph until
        /// a view is set.
        /// </summary>
        private ViewChannelMode m_viewMode;

        private OperationModes m_mode = OperationModes.Unknown;

        /// <summary>
        /// Backing field for CurrentGraphControl. It is null until the getter's fallback or the
        /// ViewMode entry picks a graph.
        /// </summary>
        private IGraphControl m_currentGraphControl;

        /// <summary>
        /// Backing field of ShowMotionSteps. The setter also copies the flag into every graph.
        /// </summary>
        private bool m_showMotionSteps;

        private bool m_showByAmbientLight;

        /// <summary>
        /// Null means no capabilities are known, and the refresh entries then treat every feature
        /// as supported.
        /// </summary>
        private DeviceCapabilities m_deviceCapabilities;

        /// <summary>
        /// Same value the dim profile combo falls back to.
        /// </summary>
        private OpModeProfileModes m_dimProfile = OpModeProfileModes.DimItems;

        /// <summary>
        /// Filled on the first read of UpdateTable and kept for the life of the page.
        /// </summary>
        private Dictionary<string[], Action> m_updateTable;

        private int m_channelIndex;

        /// <summary>
        /// After the ColorDropDown entry runs, this one instance serves both pickers, every graph
        /// and the volume control.
        /// </summary>
        private IColorDropDown m_colorDropDown;

        /// <summary>
        /// May stay null. The colour handlers and several entries return early while it is null.
        /// </summary>
        private ChannelColorConfig m_channelColors;

        private EvgTypeFunction m_evgType;

        /// <summary>
        /// Together with EvgType, this decides IsColorVisible. Changing it can also seed colours
        /// and toggle the colouring check box.
        /// </summary>
        private ChannelOutputDescription m_channelDescription;
        /// <summary>
        /// Owns the designer's double-buffered panels and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main layout: setting rows 0 to 11 in three columns, and row 12 for a graph or the volume
        /// control spanning all three columns.
        /// </summary>
        private DoubleBufferedTableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// On/off combo in cell (1,2), bound to its own copy of BaseStateCbxValues. Its handler is
        /// attached in the constructor, not in the designer.
        /// </summary>
        private PopupControl.ComboBox cbBaseState;
        private System.Windows.Forms.Label lblBaseState;
        private Label lblBaseBrightness;
        /// <summary>
        /// Percent slider 0..100 in cell (1,3). Its edits go straight into m_baseValue.
        /// </summary>
        private MediaSlider.MediaSlider msBaseBrightness;
        private Label lblMotionBaseState;
        private Label lblMotionBrightness;
        /// <summary>
        /// Motion on/off combo in cell (1,4). The designer attaches its SelectedIndexChanged
        /// handler.
        /// </summary>
        private PopupControl.ComboBox cbMotionBaseState;
        /// <summary>
        /// Motion percent slider 0..100 in cell (1,5). The designer attaches its handler after
        /// setting its value.
        /// </summary>
        private MediaSlider.MediaSlider msBaseMotionBrightness;
        private Label lblScene;
        private Label lblMotionScene;
        private Label lblFunction;
        /// <summary>
        /// The scene combos sit in cells (1,6) and (1,7), each bound to its own copy of
        /// SmartWireScenes.
        /// </summary>
        private PopupControl.ComboBox cbxScene;
        private PopupControl.ComboBox cbxMotionScene;
        /// <summary>
        /// Function combo in cell (1,8), in a row that starts hidden.
        /// </summary>
        private PopupControl.ComboBox cbxFunction;
        private Label lblSwitchOn;
        private Label lblSwitchOff;
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
        /// <summary>
        /// Switch-on text box. It and msSwitchOn rewrite each other, and key presses are limited to
        /// digits.
        /// </summary>
        private TextBox tbxSwitchOn;
        private TextBox tbxSwitchOff;
        private Label lblOnLux;
        private Label lblOffLux;
        /// <summary>
        /// Switch-on slider 0..1720, beside its text box in the panel of row 9.
        /// </summary>
        private MediaSlider.MediaSlider msSwitchOn;
        /// <summary>
        /// Switch-off slider with the same range, in the panel of row 10. The text handlers keep it
        /// at or above the on slider.
        /// </summary>
        private MediaSlider.MediaSlider msSwitchOff;
        private Label lblDimProfile;
        /// <summary>
        /// Profile combo in cell (1,1), spanning two columns. The DeviceCapabilities entry replaces
        /// its list.
        /// </summary>
        private PopupControl.ComboBox cbxDimProfile;
        /// <summary>
        /// Holds the base colour picker and sits in cell (2,3), beside the base brightness slider.
        /// </summary>
        private DoubleBufferedTableLayoutPanel tblColorBase;
        private Label lblColorBase;
        private EditableDisplayColor clrBase;
        /// <summary>
        /// Holds the motion colour picker and sits in cell (2,5), beside the motion brightness
        /// slider.
        /// </summary>
        private DoubleBufferedTableLayoutPanel tblColorMotion;
        private Label lblColorMotion;
        private EditableDisplayColor clrMotion;
        /// <summary>
        /// Fading step slider 0..15, which is also the key range of s_fadingTimes.
        /// </summary>
        private MediaSlider.MediaSlider msColorFading;
        private Label lblColorFading;
        private Label lblEnableColor;
        /// <summary>
        /// Colouring check box in cell (1,0). Its CheckedChanged sets ChannelDescription.
        /// </summary>
        private FlatCheckBox chkColoringFunctionality;
        /// <summary>
        /// Shows the fading time in seconds for the current slider position.
        /// </summary>
        private Label lblColorFadingValue;
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel3;

        /// <summary>
        /// Raised for the host and also, through the page's own subscription, for the refresh
        /// entries.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with a new list each time a graph reports changed steps, relays or pages.
        /// </summary>
        public event DimItemsChangedEventHandler DimItemsChanged;

        /// <summary>
        /// With CallerMemberName, the setters call this without an argument and get their own name.
        /// An explicit name is passed where another property is announced.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// InitializeGraphs must run before the subscriptions and the maps below, which all
        /// reference the graphs. Nothing refreshes during construction because EnableRefresh starts
        /// false.
        /// </summary>
        public MultiChannelSingleTabPage()
        {
            // Creates the designer controls, which the groups below refer to.
            InitializeComponent();
            InitializeGraphs();

            // Every NotifyPropertyChanged on this page also reaches RefreshProperty through this
            // handler.
            PropertyChanged += This_PropertyChanged;
            // These two handlers forward writes to either BaseValues to all graphs, whichever
            // editor made them.
            m_baseValue.PropertyChanged += BaseValue_PropertyChanged;
            m_baseMotionValue.PropertyChanged += BaseMotionValue_PropertyChanged;
            // Hooked here rather than in the designer. The motion state combo uses
            // SelectedIndexChanged from the designer instead.
            cbBaseState.SelectedValueChanged += CbBaseState_SelectedValueChanged;

            // The motion slider's handler comes from the designer. Both sliders end in their own
            // BaseValues.
            msBaseBrightness.ValueChanged += MsBaseBrightness_ValueChanged;

            // One handler serves all three graphs and reads sender to find which one changed.
            dimGraphTabControl.PropertyChanged += IGraphControl_PropertyChanged;

            switchGraphTabControl.PropertyChanged += IGraphControl_PropertyChanged;

            smartWireGraphTabControl.PropertyChanged += IGraphControl_PropertyChanged;

            // Only colour index edits from the volume control are taken up, as its handler shows.
            coloringMotionVolumeControl.PropertyChanged += ColoringMotionVolumeControl_PropertyChanged;

            // Rows 0 to 11 hold the setting groups, and row 12 is left for a graph or the volume
            // control.
            m_groupEnableColor = new TableLayoutGroup
            {
                Controls = { lblEnableColor, chkColoringFunctionality },
                Rows = { 0 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            // Row 1, the profile combo. The second DeviceCapabilities entry hides it when both
            // profile features are reported unsupported.
            m_groupDimProfile = new TableLayoutGroup
            {
                Controls = { lblDimProfile, cbxDimProfile },
                Rows = { 1 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            // Row 2, shown only in State view.
            m_groupBaseState = new TableLayoutGroup
            {
                Controls = { lblBaseState, cbBaseState },
                Rows = { 2 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            // Row 3, shown only in Brightness view. tblColorBase in column 2 of this row is not
            // part of the group and follows colour visibility instead.
            m_groupBaseBrightness = new TableLayoutGroup
            {
                Controls = { lblBaseBrightness, msBaseBrightness },
                Rows = { 3 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            // Rows 4 and 5 are the motion counterparts of rows 2 and 3, shown by the motion row
            // entry.
            m_groupMotionBaseState = new TableLayoutGroup
            {
                Controls = { lblMotionBaseState, cbMotionBaseState },
                Rows = { 4 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            m_groupMotionBaseBrightness = new TableLayoutGroup
            {
                Controls = { lblMotionBrightness, msBaseMotionBrightness },
                Rows = { 5 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            // Rows 6 and 7 hold the scene combos for the SmartWire view.
            m_groupSmartWireScene = new TableLayoutGroup
            {
                Controls = { lblScene, cbxScene },
                Rows = { 6 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            m_groupSmartWireMotionScene = new TableLayoutGroup
            {
                Controls = { lblMotionScene, cbxMotionScene },
                Rows = { 7 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel
            };
            m_groupSmartWireFunction = new TableLayoutGroup
            {
                Controls = { lblFunction, cbxFunction },
                Rows = { 8 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel,
                Visible = false
            };
            // Starts hidden. The ShowByAmbientLight entry shows both switch-point rows once
            // refresh is on.
            m_groupByAmbientLight = new TableLayoutGroup
            {
                Controls = { lblSwitchOn, tbxSwitchOn, msSwitchOn, lblSwitchOff, tbxSwitchOff, msSwitchOff },
                Rows = { 9, 10 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel,
                Visible = false
            };

            // Starts hidden. The colour visibility entry shows it together with the colour panels.
            m_groupColorFading = new TableLayoutGroup
            {
                Controls = { lblColorFading, lblColorFadingValue, msColorFading },
                Rows = { 11 },
                TableRowHeight = MAX_TABLE_ROW_HEIGHT,
                Parent = tableLayoutPanel,
                Visible = false
            };


            // Inactive has no entry, so callers check for it before indexing.
            m_viewModeGraphControls = new Dictionary<ViewChannelMode, IGraphControl>
            {
                { ViewChannelMode.Brightness, dimGraphTabControl },
                { ViewChannelMode.State, switchGraphTabControl },
                { ViewChannelMode.SmartWire, smartWireGraphTabControl }
            };
            // Holds all three graphs. Settings that apply to the whole page go through it rather
            // than through CurrentGraphControl.
            m_graphCollection = new GraphControlCollection
            {
                GraphControls = { dimGraphTabControl, switchGraphTabControl, smartWireGraphTabControl }
            };

            // Both colour panels sit in column 2 beside the brightness sliders, and the colour
            // visibility entry toggles them together.
            colorControls = new List<Control>
            {
                tblColorBase,
                tblColorMotion
            };

            // The switch and SmartWire graphs take the dim graph's size. The switch graph shows a
            // single relay, matching the single channel this page edits.
            switchGraphTabControl.Size = dimGraphTabControl.Size;
            switchGraphTabControl.MaxNumberOfRelays = 1;
            smartWireGraphTabControl.Size = dimGraphTabControl.Size;

            // Binds the combos before any refresh, so the DeviceCapabilities entry finds a bound
            // profile list to filter.
            LoadData();
        }

        /// <summary>
        /// Builds the three graphs and the volume control in code. None of them is added to the
        /// table here; the placement entries add at most one to cell (0,12) when refresh runs.
        /// </summary>
        private void InitializeGraphs()
        {
            // Docked to fill, so whichever graph is placed fills cell (0,12) across its
            // three-column span.
            smartWireGraphTabControl = new SmartWireGraphTabControl
            {
                Name = "smartWireGraphTabControl",
                Dock = DockStyle.Fill
            };
            dimGraphTabControl = new FourChannelDimGraphTabControl
            {
                Name = "dimGraphTabControl",
                Dock = DockStyle.Fill
            };
            switchGraphTabControl = new SwitchGraphTabControl
            {
                Name = "switchGraphTabControl",
                Dock = DockStyle.Fill
            };
            // Also docked to fill, since it shares cell (0,12) with the graphs.
            coloringMotionVolumeControl = new ColoringMotionVolumeControl
            {
                Name = "coloringMotionVolumeControl",
                Dock = DockStyle.Fill
            };
        }

        /// <summary>
        /// Maps property names to the UI updates they require. Keys are string arrays compared by
        /// reference, so two entries may list the same names; both "DeviceCapabilities" entries
        /// coexist. Lookups go through RefreshProperty's Contains, not the indexer. The table is
        /// built on first use, after the constructor has created every control the lambdas touch.
        /// </summary>
        private Dictionary<string[], Action> UpdateTable => m_updateTable ??= new Dictionary<string[], Action>
                                                                              {
                                                                                  {
                                                                                      new[] { "ViewMode" },
                                                                                      () =>
                                                                                      {
                                                                                          // Each base row shows only in its own view, so at
                                                                                          // most one is visible, and Inactive hides all three.
                                                                                          m_groupBaseState.Visible =
                                                                                              ViewChannelMode.State ==
                                                                                              ViewMode;
                                                                                          m_groupBaseBrightness.Visible =
                                                                                              ViewChannelMode.Brightness ==
                                                                                              ViewMode;
                                                                                          m_groupSmartWireScene
                                                                                              .Visible =
                                                                                              ViewChannelMode.SmartWire ==
                                                                                              ViewMode;

                                                                                          // Inactive has no entry in m_viewModeGraphControls
                                                                                          // and the indexer would throw, so the previous graph
                                                                                          // stays current.
                                                                                          if (ViewMode !=
                                                                                              ViewChannelMode.Inactive)
                                                                                              CurrentGraphControl =
                                                                                                  m_viewModeGraphControls[
                                                                                                      ViewMode];
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[]
                                                                                      {
                                                                                          "ViewMode",
                                                                                          "ShowMotionSteps",
                                                                                          "ProfileMode"
                                                                                      }, () =>
                                                                                      {
                                                                                          // The light-switch profile has no motion step, so
                                                                                          // the motion rows stay hidden whatever
                                                                                          // ShowMotionSteps says.
                                                                                          bool showMotion =
                                                                                              ProfileMode !=
                                                                                              OpModeProfileModes
                                                                                                  .LightSwitchMode;

                                                                                          // Each motion row needs a profile other than light
                                                                                          // switch, ShowMotionSteps on, and its own view.
                                                                                          // Example: Brightness view, profile DimItems and
                                                                                          // motion steps on show only the motion brightness
                                                                                          // row.
                                                                                          m_groupMotionBaseState
                                                                                                  .Visible =
                                                                                              showMotion &&
                                                                                              ShowMotionSteps && ViewChannelMode.State == ViewMode;
                                                                                          m_groupMotionBaseBrightness
                                                                                                  .Visible =
                                                                                              showMotion &&
                                                                                              ShowMotionSteps && ViewChannelMode.Brightness == ViewMode;
                                                                                          m_groupSmartWireMotionScene
                                                                                                  .Visible =
                                                                                              showMotion &&
                                                                                              ShowMotionSteps && ViewChannelMode.SmartWire == ViewMode;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "ShowByAmbientLight" }, () =>
                                                                                      {
                                                                                          m_groupByAmbientLight.Visible =
                                                                                              ShowByAmbientLight;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "DeviceCapabilities" },
                                                                                      () =>
                                                                                      {
                                                                                          // Replacing DataSource resets the selection, so the
                                                                                          // previous value is put back, or Mode3Items when
                                                                                          // nothing was selected. Without capabilities,
                                                                                          // ModeLightSwitch stays in the list.
                                                                                          object value =
                                                                                              cbxDimProfile.SelectedValue;
                                                                                          // Null capabilities or a true
                                                                                          // SupportsLedOpMotionVolumeControl keep all three
                                                                                          // profiles. Only an explicit false drops the
                                                                                          // light-switch entry.
                                                                                          cbxDimProfile.DataSource =
                                                                                              DimProfileModes.Where(item =>
                                                                                                                        item
                                                                                                                            .Value !=
                                                                                                                        OpModeProfileModes
                                                                                                                            .LightSwitchMode ||
                                                                                                                        (DeviceCapabilities?.SupportsLedOpMotionVolumeControl ??
                                                                                                                         true)).ToList();
                                                                                          cbxDimProfile.SelectedValue =
                                                                                              value ??
                                                                                              OpModeProfileModes
                                                                                                  .DimItems;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "DeviceCapabilities" },
                                                                                      () =>
                                                                                      {
                                                                                          // Null capabilities count as supporting both
                                                                                          // features. The row is hidden only when both flags
                                                                                          // are explicitly false.
                                                                                          bool dimProfileGroupVisible = DeviceCapabilities?.SupportsLedOpLightSwitchMode != false || DeviceCapabilities?.SupportsLedOpMotionVolumeControl != false;

                                                                                          // Example: light switch false and motion volume true
                                                                                          // keep the row, because one supported feature is
                                                                                          // enough.
                                                                                          m_groupDimProfile.Visible =
                                                                                              dimProfileGroupVisible;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[]
                                                                                      {
                                                                                          "ViewMode", "ShowMotionSteps",
                                                                                          "BaseState", "BaseBrightness",
                                                                                          "BaseMotionState",
                                                                                          "BaseMotionBrightness"
                                                                                      }, () =>
                                                                                      {
                                                                                          // Pushes the stored values into whichever editors
                                                                                          // the view shows. Motion editors are written only
                                                                                          // with ShowMotionSteps, since their rows are hidden
                                                                                          // otherwise.
                                                                                          switch (ViewMode)
                                                                                          {
                                                                                              case ViewChannelMode.Brightness:
                                                                                                  // Writing the slider can raise its ValueChanged,
                                                                                                  // which writes the same byte back into m_baseValue.
                                                                                                  // BaseValues returns early when the previous write
                                                                                                  // was also a brightness write with that byte.
                                                                                                  msBaseBrightness.Value =
                                                                                                      m_baseValue
                                                                                                          .Brightness;

                                                                                                  if (ShowMotionSteps)
                                                                                                      msBaseMotionBrightness
                                                                                                              .Value =
                                                                                                          m_baseMotionValue
                                                                                                              .Brightness;

                                                                                                  break;
                                                                                              case ViewChannelMode.State:
                                                                                                  // A bool always matches one of the two items, so
                                                                                                  // FirstOrDefault here never yields null. Selecting
                                                                                                  // the item raises SelectedValueChanged, which writes
                                                                                                  // the State back into m_baseValue.
                                                                                                  cbBaseState
                                                                                                          .SelectedItem =
                                                                                                      BaseStateCbxValues
                                                                                                          .FirstOrDefault(cbx => cbx.Value == m_baseValue.State);

                                                                                                  if (ShowMotionSteps)
                                                                                                      cbMotionBaseState
                                                                                                              .SelectedItem =
                                                                                                          BaseStateCbxValues
                                                                                                              .FirstOrDefault(cbx => cbx.Value == m_baseMotionValue.State);

                                                                                                  break;
                                                                                              // In SmartWire view the brightness byte holds a
                                                                                              // scene index 0..15, and any other value shows the
                                                                                              // first scene. Example: brightness 40 selects the
                                                                                              // first scene, value 0.
                                                                                              case ViewChannelMode
                                                                                                  .SmartWire:
                                                                                                  cbxScene.SelectedItem =
                                                                                                      SmartWireScenes
                                                                                                          .FirstOrDefault(cbx => cbx.Value == m_baseValue.Brightness) ??
                                                                                                      SmartWireScenes
                                                                                                          .First();

                                                                                                  // The motion scene follows the same fallback to the
                                                                                                  // first scene. With motion steps off, the motion
                                                                                                  // combo keeps whatever it showed.
                                                                                                  if (ShowMotionSteps)
                                                                                                      cbxMotionScene
                                                                                                              .SelectedItem =
                                                                                                          SmartWireScenes
                                                                                                              .FirstOrDefault(cbx => cbx.Value == m_baseMotionValue.Brightness) ??
                                                                                                          SmartWireScenes
                                                                                                              .First();

                                                                                                  break;
                                                                                          }
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[]
                                                                                      {
                                                                                          "CurrentGraphControl",
                                                                                          "ProfileMode", "ViewMode"
                                                                                      }, () =>
                                                                                      {
                                                                                          // Places at most one graph in cell (0,12), spanning
                                                                                          // three columns. A graph is shown only when all of
                                                                                          // these hold: it is both CurrentGraphControl and the
                                                                                          // graph mapped to ViewMode, the view is not
                                                                                          // Inactive, and the profile is not light switch. The
                                                                                          // Inactive test comes first, so the indexer never
                                                                                          // sees Inactive.
                                                                                          foreach (
                                                                                              IGraphControl graphControl
                                                                                              in
                                                                                              m_graphCollection
                                                                                                  .GraphControls)
                                                                                          {
                                                                                              // Graphs are visited in the collection's order: dim,
                                                                                              // switch, SmartWire.
                                                                                              Control control =
                                                                                                  graphControl.Control;

                                                                                              bool isVisible = ProfileMode !=
                                                                                                               OpModeProfileModes.LightSwitchMode &&
                                                                                                               ViewMode != ViewChannelMode.Inactive &&
                                                                                                               ReferenceEquals(graphControl, CurrentGraphControl) &&
                                                                                                               ReferenceEquals(graphControl, m_viewModeGraphControls[ViewMode]);

                                                                                              // The loop ends at the first graph already in the
                                                                                              // panel. That graph stays if it is still visible;
                                                                                              // otherwise it is removed, and the replacement is
                                                                                              // added the next time this entry runs.
                                                                                              if (tableLayoutPanel
                                                                                                  .Contains(control))
                                                                                              {
                                                                                                  if (isVisible)
                                                                                                      break;

                                                                                                  tableLayoutPanel
                                                                                                      .Controls
                                                                                                      .Remove(
                                                                                                          control);

                                                                                                  // Example: switching from Brightness to State needs
                                                                                                  // two runs. ViewMode and the CurrentGraphControl
                                                                                                  // change made by the view entry each trigger one.
                                                                                                  // The run that finds the dim graph in the panel
                                                                                                  // removes it, and a later run adds the switch graph.
                                                                                                  return;
                                                                                              }

                                                                                              // A graph outside the panel only has its Visible
                                                                                              // flag updated, and the one that qualifies is then
                                                                                              // added.
                                                                                              graphControl.Visible =
                                                                                                  isVisible;

                                                                                              if (!isVisible) continue;

                                                                                              // Row 12 is shared with coloringMotionVolumeControl.
                                                                                              // Graphs need a profile other than light switch and
                                                                                              // that control needs light switch, so the two never
                                                                                              // claim the cell together.
                                                                                              tableLayoutPanel.Controls
                                                                                                  .Add(control, 0, 12);
                                                                                              // Spanning three columns gives the graph the full
                                                                                              // table width.
                                                                                              tableLayoutPanel
                                                                                                  .SetColumnSpan(
                                                                                                      control, 3);
                                                                                          }
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "ColorDropDown" },
                                                                                      () =>
                                                                                      {
                                                                                          // The same drop-down instance goes to both pickers,
                                                                                          // every graph and the volume control, so they all
                                                                                          // read colours from one source.
                                                                                          clrBase.DropDown =
                                                                                              ColorDropDown;
                                                                                          clrMotion.DropDown =
                                                                                              ColorDropDown;
                                                                                          m_graphCollection.ColorDropDown =
                                                                                              ColorDropDown;
                                                                                          coloringMotionVolumeControl.ColorDropDown =
                                                                                              ColorDropDown;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "ChannelDescription" },
                                                                                      () =>
                                                                                      {
                                                                                          // Seeds colours only for a colouring channel that
                                                                                          // has no config yet and a known drop-down. Base,
                                                                                          // motion and every per-step colour start at the
                                                                                          // drop-down default, with one entry per current
                                                                                          // step. Assigning ChannelColors raises ChannelColors
                                                                                          // and DimItemColors, which run those entries.
                                                                                          if (ChannelDescription
                                                                                              .IsColoringDescription() &&
                                                                                              ChannelColors ==
                                                                                              null &&
                                                                                              ColorDropDown != null)
                                                                                              ChannelColors =
                                                                                                  new ChannelColorConfig
                                                                                                  {
                                                                                                      BaseColor =
                                                                                                          ColorDropDown
                                                                                                              .DefaultValue,
                                                                                                      MotionColor =
                                                                                                          ColorDropDown
                                                                                                              .DefaultValue,
                                                                                                      DimItemColors =
                                                                                                          Enumerable
                                                                                                              .Repeat(new ColorDimProfile
                                                                                                                      {
                                                                                                                          BaseColor = ColorDropDown.DefaultValue,
                                                                                                                          MotionColor = ColorDropDown.DefaultValue
                                                                                                                      },
                                                                                                                      Steps
                                                                                                                          .Count())
                                                                                                              .ToArray()
                                                                                                  };

                                                                                          // Changing Checked raises CheckedChanged, which
                                                                                          // writes ChannelDescription back from EvgType.
                                                                                          chkColoringFunctionality
                                                                                                  .Checked =
                                                                                              ChannelDescription
                                                                                                  .IsColoringDescription();
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "ChannelColors" }, () =>
                                                                                      {
                                                                                          if (ChannelColors == null)
                                                                                              return;

                                                                                          clrBase.SelectedValue =
                                                                                              ChannelColors.BaseColor;
                                                                                          clrMotion.SelectedValue =
                                                                                              ChannelColors.MotionColor;

                                                                                          // FadingTime is a step from 0 to 15, the range of
                                                                                          // msColorFading.
                                                                                          msColorFading.Value =
                                                                                              ChannelColors
                                                                                                  .FadingTime;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "DimItemColors" },
                                                                                      () =>
                                                                                      {
                                                                                          // Copies per-step colours onto the graph's steps by
                                                                                          // position and stops at the shorter of the two. Null
                                                                                          // steps keep their colours. The edited steps are
                                                                                          // reloaded through LoadDimSteps so every graph shows
                                                                                          // them.
                                                                                          if (ChannelColors?
                                                                                                    .DimItemColors ==
                                                                                              null)
                                                                                              return;

                                                                                          IEnumerable<LedOpModeDimItem>
                                                                                              dimSteps =
                                                                                                  CurrentGraphControl
                                                                                                      .SaveDimSteps();

                                                                                          ColorDimProfile[] dimItemColors =
                                                                                              ChannelColors
                                                                                                  .DimItemColors;

                                                                                          for (int index = 0;
                                                                                               index < dimItemColors.Length;
                                                                                               index++)
                                                                                          {
                                                                                              // Example: five colour entries and three steps
                                                                                              // update steps 0, 1 and 2, and the loop then stops.
                                                                                              if (dimSteps
                                                                                                      .Count() <=
                                                                                                  index)
                                                                                                  break;

                                                                                              LedOpModeDimItem item =
                                                                                                  dimSteps
                                                                                                      .ElementAt(
                                                                                                          index);

                                                                                              if (item == null)
                                                                                                  continue;

                                                                                              item.ColorIndexBrightness =
                                                                                                  dimItemColors[index]
                                                                                                      .BaseColor;
                                                                                              item.ColorIndexMotion =
                                                                                                  dimItemColors[index]
                                                                                                      .MotionColor;
                                                                                          }

                                                                                          LoadDimSteps(dimSteps);
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "VolumeControlColors" },
                                                                                      () =>
                                                                                      {
                                                                                          if (ChannelColors?.VolumeControlColors == null)
                                                                                              return;

                                                                                          coloringMotionVolumeControl.ColorIndexes = ChannelColors.VolumeControlColors;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "EvgType", "ChannelDescription" },
                                                                                      () =>
                                                                                      {
                                                                                          // Colour rows, the fading row and graph colours need
                                                                                          // both an EVG type with colouring and a colouring
                                                                                          // channel description.
                                                                                          bool isVisible = IsColorVisible;

                                                                                          m_groupColorFading.Visible = isVisible;
                                                                                          // Tells every graph whether to show per-step
                                                                                          // colours.
                                                                                          m_graphCollection.ShowColor = isVisible;

                                                                                          foreach (Control colorControl in colorControls)
                                                                                              colorControl.Visible = isVisible;
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "ChannelDescription", "Steps" },
                                                                                      () =>
                                                                                      {
                                                                                          // Rebuilds DimItemColors from the current steps
                                                                                          // whenever the steps or the description change, so
                                                                                          // it keeps one entry per step. Each stored index
                                                                                          // passes through the drop-down's ValidateValue.
                                                                                          if (ChannelColors == null || ColorDropDown == null)
                                                                                              return;

                                                                                          // Example: three steps give three entries, each
                                                                                          // holding that step's two colour indexes after
                                                                                          // ValidateValue. Assigning the array does not go
                                                                                          // through the page's ChannelColors setter, so no
                                                                                          // further entry runs.
                                                                                          ChannelColors.DimItemColors = Steps.Select(item =>
                                                                                                                                         new ColorDimProfile
                                                                                                                                         {
                                                                                                                                             BaseColor =
                                                                                                                                                 ColorDropDown.ValidateValue(item.ColorIndexBrightness),
                                                                                                                                             MotionColor =
                                                                                                                                                 ColorDropDown.ValidateValue(item.ColorIndexMotion)
                                                                                                                                         }).ToArray();
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "ProfileMode", "EvgType", "ChannelDescription" },
                                                                                      () =>
                                                                                      {
                                                                                          // Counterpart of the graph placement above. The
                                                                                          // volume control takes cell (0,12) only in the
                                                                                          // light-switch profile with colours visible. If it
                                                                                          // is already in the panel, this run can only remove
                                                                                          // it.
                                                                                          bool visible = ProfileMode == OpModeProfileModes.LightSwitchMode && IsColorVisible;

                                                                                          if (tableLayoutPanel.Contains(coloringMotionVolumeControl))
                                                                                          {
                                                                                              if (!visible)
                                                                                                  tableLayoutPanel.Controls.Remove(coloringMotionVolumeControl);

                                                                                              return;
                                                                                          }

                                                                                          // Visible is set only while the control is outside
                                                                                          // the panel.
                                                                                          coloringMotionVolumeControl.Visible = visible;

                                                                                          if (!visible)
                                                                                              return;

                                                                                          // Same cell and span as the graphs.
                                                                                          tableLayoutPanel.Controls.Add(coloringMotionVolumeControl, 0, 12);
                                                                                          tableLayoutPanel.SetColumnSpan(coloringMotionVolumeControl, 3);
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "EvgType" },
                                                                                      () =>
                                                                                      {
                                                                                          // Depends only on the EVG type, so colouring can be
                                                                                          // switched on for a channel whose description is not
                                                                                          // yet a colouring one.
                                                                                          m_groupEnableColor.Visible = EvgType != null && EvgType.Functionalities.IsColoringFunctionality();
                                                                                      }
                                                                                  },
                                                                                  {
                                                                                      new[] { "BaseBrightness" },
                                                                                      () =>
                                                                                      {
                                                                                          // Reads m_baseValue's byte, so in State view the
                                                                                          // volume control receives 0 or 1 instead of a
                                                                                          // percentage.
                                                                                          coloringMotionVolumeControl.BaseBrightness = BaseBrightness;
                                                                                      }
                                                                                  }
                                                                              };

        /// <summary>
        /// Off by default; while off, property changes update no controls.
        /// </summary>
        public bool EnableRefresh { get; set; }


        /// <summary>
        /// Lazily picks the graph for the current view mode. While Inactive it falls back to the
        /// first mapped graph, the dim graph. The fallback goes through the setter, so reading this
        /// property can raise PropertyChanged.
        /// </summary>
        private IGraphControl CurrentGraphControl
        {
            get
            {
                // Once set, the field is returned as it is. Only the ViewMode entry replaces it
                // afterwards.
                if (m_currentGraphControl != null)
                    return m_currentGraphControl;

                // TryGetValue keeps Inactive from throwing here, unlike the indexer used by the
                // refresh entries.
                CurrentGraphControl = m_viewModeGraphControls.TryGetValue(m_viewMode, out IGraphControl control)
                                              ? control
                                              : m_viewModeGraphControls.First().Value;

                return m_currentGraphControl;
            }
            // A new graph raises CurrentGraphControl, which runs the placement entry.
            set
            {
                // Assigning the same graph raises nothing, so the placement entry does not run
                // again.
                if (ReferenceEquals(value, m_currentGraphControl)) return;

                m_currentGraphControl = value;

                // CallerMemberName supplies CurrentGraphControl, the name the placement entry is
                // keyed on.
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Reads through CurrentGraphControl, so it can pick a graph as a side effect.
        /// </summary>
        public IEnumerable<LedOpModeDimItem> Steps => CurrentGraphControl?.SaveDimSteps() ?? Enumerable.Empty<LedOpModeDimItem>();

        public int ChannelIndex
        {
            get => m_channelIndex;
            set
            {
                if (value == m_channelIndex) return;

                m_channelIndex = value;
                NotifyPropertyChanged();
            }
        }

        public ViewChannelMode ViewMode
        {
            get => m_viewMode;
            set
            {
                // Raising ViewMode runs four entries: base rows, motion rows, the value push and
                // graph placement.
                if (value == m_viewMode) return;

                m_viewMode = value;
                NotifyPropertyChanged();
            }
        }

        public OperationModes Mode
        {
            get => m_mode;
            set
            {
                if (value == m_mode) return;

                m_mode = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Only this base setter skips unchanged values here. The other base setters always notify
        /// and leave filtering to BaseValues.
        /// </summary>
        public byte BaseBrightness
        {
            // Reads the shared byte, so after a State write it is 0 or 1.
            get => m_baseValue.Brightness;
            set
            {
                if (m_baseValue.Brightness == value) return;

                m_baseValue.Brightness = value;


                NotifyPropertyChanged();
            }
        }

        public bool BaseState
        {
            get => m_baseValue.State;
            set
            {
                // Stores 1 or 0 in the byte shared with brightness, so BaseBrightness reads the
                // same number afterwards.
                m_baseValue.State = value;

                NotifyPropertyChanged();
            }
        }

        public bool BaseMotionState
        {
            get => m_baseMotionValue.State;
            set
            {
                // Uses the same shared byte for motion: true makes BaseMotionBrightness read 1.
                m_baseMotionValue.State = value;

                NotifyPropertyChanged();
            }
        }

        public byte BaseMotionBrightness
        {
            get => m_baseMotionValue.Brightness;
            set
            {
                // BaseValues drops values above 100, yet this notification still fires, and the
                // value push entry writes the old byte back to the slider.
                m_baseMotionValue.Brightness = value;

                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The graphs get the flag before the notification, so the refresh entries see it applied.
        /// </summary>
        public bool ShowMotionSteps
        {
            get => m_showMotionSteps;
            set
            {
                m_showMotionSteps = value;
                m_graphCollection.ShowMotionSteps = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Reads from the current graph but writes to every graph.
        /// </summary>
        public int MaxSteps
        {
            get => CurrentGraphControl.MaxStepsCount;
            set => m_graphCollection.MaxStepsCount = value;
        }

        public bool ShowByAmbientLight
        {
            get => m_showByAmbientLight;
            set
            {
                if (value == m_showByAmbientLight) return;

                m_showByAmbientLight = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Parses the text box, which TextBox_KeyPress and TextBox_TextChanged keep to digits
        /// within 0..1720.
        /// </summary>
        public uint BrightnessSwitchOnPoint
        {
            // Convert.ToUInt32 throws FormatException for empty or non-numeric text. The
            // TextChanged handler replaces such text as soon as it appears.
            get => Convert.ToUInt32(tbxSwitchOn.Text);
            // Writing the text runs TbxSwitchOn_TextChanged, which clamps to 1720 and moves the
            // slider. If the slider moves, its handler writes the text back and raises
            // BrightnessSwitchOnPoint.
            set => tbxSwitchOn.Text = value.ToString();
        }

        public uint BrightnessSwitchOffPoint
        {
            get => Convert.ToUInt32(tbxSwitchOff.Text);
            // Same path for the switch-off box, which can also pull the on slider down.
            set => tbxSwitchOff.Text = value.ToString();
        }

        /// <summary>
        /// m_dimProfile is updated before the combo box. The combo's SelectedValueChanged calls
        /// back into this setter and then stops at the equality check.
        /// </summary>
        public OpModeProfileModes ProfileMode
        {
            get => m_dimProfile;
            set
            {
                if (value == m_dimProfile) return;

                m_dimProfile = value;
                cbxDimProfile.SelectedValue = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Compared by reference: changing flags on the same instance does not refresh. Assign a
        /// new instance or call ForceRefresh.
        /// </summary>
        public DeviceCapabilities DeviceCapabilities
        {
            get => m_deviceCapabilities;
            set
            {
                if (ReferenceEquals(value, m_deviceCapabilities)) return;

                m_deviceCapabilities = value;

                NotifyPropertyChanged();
            }
        }



        public IColorDropDown ColorDropDown
        {
            get => m_colorDropDown;
            set
            {
                // A new drop-down runs only the ColorDropDown entry. Colours are seeded only when
                // ChannelDescription changes later, so the drop-down has to be set before the
                // description for seeding to happen.
                if (ReferenceEquals(value, m_colorDropDown)) return;

                m_colorDropDown = value;

                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Compared by reference too, so code that edits the config in place raises
        /// nameof(ChannelColors) itself. Also raises DimItemColors so step colours are reapplied to
        /// the graphs.
        /// </summary>
        public ChannelColorConfig ChannelColors
        {
            get => m_channelColors;
            set
            {
                if (ReferenceEquals(value, m_channelColors)) return;

                m_channelColors = value;

                NotifyPropertyChanged();
                NotifyPropertyChanged("DimItemColors");
            }
        }

        public EvgTypeFunction EvgType
        {
            get => m_evgType;
            set
            {
                // A new EvgType reruns the colour visibility, volume control placement and
                // enable-colour entries.
                if (ReferenceEquals(value, m_evgType)) return;

                m_evgType = value;

                NotifyPropertyChanged();
            }
        }

        public ChannelOutputDescription ChannelDescription
        {
            get => m_channelDescription;
            set
            {
                // A new description can seed ChannelColors, set the colouring check box, rebuild
                // DimItemColors, and update colour visibility and the volume control.
                if (value == m_channelDescription) return;

                m_channelDescription = value;

                NotifyPropertyChanged();
            }
        }

        public CalendarConfig CalendarConfig
        {
            // Write-only, and passed straight to every graph without any refresh entry.
            set => m_graphCollection.CalendarConfig = value;
        }

        public bool ShowCalendar
        {
            // Also write-only, and passed to every graph directly.
            set => m_graphCollection.ShowCalendar = value;
        }

        /// <summary>
        /// Needs both the EVG type's functionalities and the channel description. The enable-colour
        /// row tests only the first of these.
        /// </summary>
        public bool IsColorVisible => EvgType != null && EvgType.Functionalities.IsColoringFunctionality() && ChannelDescription.IsColoringDescription();

        public GraphDimStepList MotionVolumeSteps
        {
            // Write-only. It goes straight to the volume control and raises nothing on this page.
            set => coloringMotionVolumeControl.Steps = value;
        }

        /// <summary>
        /// Marshals to the UI thread first. Each combo gets its own copy of the list, because
        /// combos bound to one list in the same BindingContext share the current position, and
        /// picking one scene would move the other. cbxFunction gets display and value members but
        /// no items here.
        /// </summary>
        private void LoadData()
        {
            if (InvokeRequired)
            {
                // Queued to the UI thread, so this call returns before the combos are bound.
                BeginInvoke(new Action(LoadData));
                return;
            }
            // The new list keeps the order of BaseStateCbxValues, which the index handlers rely
            // on.
            cbBaseState.DataSource = BaseStateCbxValues.ToList();
            cbBaseState.DisplayMember = "Name";
            cbBaseState.ValueMember = "Value";

            cbMotionBaseState.DataSource = BaseStateCbxValues.ToList();
            cbMotionBaseState.DisplayMember = "Name";
            cbMotionBaseState.ValueMember = "Value";

            cbxScene.DataSource = SmartWireScenes.ToList();
            cbxScene.DisplayMember = nameof(ComboboxItemEx<byte>.Name);
            cbxScene.ValueMember = nameof(ComboboxItemEx<byte>.Value);

            cbxMotionScene.DataSource = SmartWireScenes.ToList();
            cbxMotionScene.DisplayMember = nameof(ComboboxItemEx<byte>.Name);
            cbxMotionScene.ValueMember = nameof(ComboboxItemEx<byte>.Value);

            cbxFunction.DisplayMember = nameof(ComboboxItem<ChannelOutputDescription>.Name);
            cbxFunction.ValueMember = nameof(ComboboxItem<ChannelOutputDescription>.Value);

            // The full list. The DeviceCapabilities entry later replaces it with a filtered copy.
            cbxDimProfile.DataSource = DimProfileModes.ToList();
            cbxDimProfile.DisplayMember = "Name";
            cbxDimProfile.ValueMember = "Value";
        }


        /// <summary>
        /// Does nothing until EnableRefresh is true. With force, the name is ignored and every
        /// entry runs. Otherwise only entries listing the name run, so a null name runs nothing.
        /// </summary>
        private void RefreshProperty(string propertyName, bool force = false)
        {
            if (!EnableRefresh)
                return;

            if (force)
            {
                // Runs every entry once, whatever its key lists.
                foreach (Action action in UpdateTable.Select(pair => pair.Value))
                    InvokeActionIfRequired(action);
            }
            else
            {
                // A raised name runs every entry whose key lists it. Example: ShowMotionSteps runs
                // the motion row entry and the value push entry.
                foreach (Action action in UpdateTable
                                         .Where(x => x.Key.Contains(propertyName))
                                         .Select(pair => pair.Value))
                    InvokeActionIfRequired(action);
            }
        }

        /// <summary>
        /// Calls from other threads are queued with BeginInvoke and run after the caller has
        /// returned.
        /// </summary>
        private void InvokeActionIfRequired(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names raised while EnableRefresh is false arrive here too, and RefreshProperty drops
            // them.
            RefreshProperty(e.PropertyName);
        }

        /// <summary>
        /// The combo holds a copy of BaseStateCbxValues in the same order, so its index picks the
        /// matching value.
        /// </summary>
        private void CbBaseState_SelectedValueChanged(object sender, EventArgs e)
        {
            // -1 means the combo has no selection, so there is no value to map.
            if (cbBaseState.SelectedIndex == -1)
                return;

            // Writes the BaseValues field directly, which bypasses the BaseState property and this
            // page's PropertyChanged. Only the graphs hear of the change.
            m_baseValue.State = BaseStateCbxValues.ElementAt(cbBaseState.SelectedIndex).Value;
        }

        private void MsBaseBrightness_ValueChanged(object sender, EventArgs e)
        {
            // The slider's 0..100 range fits a byte. As with the state combo, the page property is
            // bypassed and only the graphs are told.
            m_baseValue.Brightness = (byte)msBaseBrightness.Value;
        }

        /// <summary>
        /// Fires for both Brightness and State writes, so after a State write the graphs receive 0
        /// or 1.
        /// </summary>
        private void BaseValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            m_graphCollection.BaseBrightness = m_baseValue.Brightness;
        }

        private void BaseMotionValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Example: a motion State write of true gives every graph motion brightness 1.
            m_graphCollection.BaseMotionBrightness = m_baseMotionValue.Brightness;
        }

        /// <summary>
        /// Only the three graphs subscribe here, so sender is always one of them. Step changes go
        /// to the host as a copied list, and the Steps notification rebuilds DimItemColors; the
        /// graph's own property name is not re-raised. A brightness change from a graph is copied
        /// into this page before the name is passed on.
        /// </summary>
        private void IGraphControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IGraphControl graphControl = sender as IGraphControl;

            switch (e.PropertyName)
            {
                case "Pages_Days":
                case "RelayItems":
                case "DimItems":
                    // ToList gives the host a separate list built from the graph's current steps.
                    DimItemsChanged?.Invoke(this, graphControl.SaveDimSteps().ToList());

                    // Runs the entry that rebuilds DimItemColors from the steps.
                    NotifyPropertyChanged(nameof(Steps));

                    return;
                case nameof(IGraphControl.BaseBrightness):
                    // Goes through the page setter so m_baseValue follows. The setter skips an
                    // unchanged byte, but the name is still raised below.
                    BaseBrightness = graphControl.BaseBrightness;
                    break;
                case nameof(IGraphControl.BaseMotionBrightness):
                    // The motion setter has no equality check, so this write always notifies once
                    // before the name is raised again below.
                    BaseMotionBrightness = graphControl.BaseMotionBrightness;
                    break;
            }

            // Every other name, and the two brightness names, is raised again as this page's own.
            NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Only ColorIndexes matters. ChannelColors is modified in place and then announced.
        /// </summary>
        private void ColoringMotionVolumeControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ColoringMotionVolumeControl.ColorIndexes))
                return;

            ChannelColors.VolumeControlColors = coloringMotionVolumeControl.ColorIndexes;

            // Raising ChannelColors reruns only the picker and fading entry, not the
            // VolumeControlColors entry.
            NotifyPropertyChanged(nameof(ChannelColors));
        }

        private void MsBaseMotionBrightness_ValueChanged(object sender, EventArgs e)
        {
            // Bypasses BaseMotionBrightness, so only the graphs are told.
            m_baseMotionValue.Brightness = (byte)msBaseMotionBrightness.Value;
        }

        /// <summary>
        /// SelectedIndex is -1 while the combo is rebound or cleared.
        /// </summary>
        private void CbMotionBaseState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMotionBaseState.SelectedIndex == -1)
                return;

            m_baseMotionValue.State = BaseStateCbxValues.ElementAt(cbMotionBaseState.SelectedIndex).Value;
        }


        /// <summary>
        /// The index equals the scene byte because SmartWireScenes holds the values 0..15 in order.
        /// </summary>
        private void CbxScene_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxScene.SelectedIndex == -1)
                return;

            // Example: the fourth item, labelled with 4, writes scene byte 3.
            m_baseValue.Brightness = SmartWireScenes.ElementAt(cbxScene.SelectedIndex).Value;
        }

        /// <summary>
        /// Same index-to-scene mapping for the motion scene.
        /// </summary>
        private void CbxMotionScene_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxMotionScene.SelectedIndex == -1)
                return;

            m_baseMotionValue.Brightness = SmartWireScenes.ElementAt(cbxMotionScene.SelectedIndex).Value;
        }


        /// <summary>
        /// Only digits and control characters (backspace, clipboard shortcuts) get through. Pasted
        /// text is not filtered here; TextBox_TextChanged handles it.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }

        /// <summary>
        /// Normalises a numeric text box. A parsed number is clamped to 0..max. Text that does not
        /// parse (empty, pasted letters) falls back to the last accepted text kept in Tag, or to
        /// "0" when there is none. Example with max 1720: "2000" becomes "1720", and clearing a box
        /// that last held "66" puts "66" back. Writing a different Text raises TextChanged again,
        /// and that second pass finds valid text.
        /// </summary>
        private int TextBox_TextChanged(object sender, EventArgs e, int max)
        {
            TextBox textBox = sender as TextBox;

            // Only text boxes are handled, and any other sender yields -1.
            if (textBox == null)
                return -1;

            string newText = textBox.Text;

            // Negative numbers can arrive only by paste, since key presses allow digits only.
            if (int.TryParse(newText, out int value))
            {
                if (value < 0)
                    newText = "0";
                else if (value > max)
                    newText = max.ToString();
            }
            else if (textBox.Tag != null)
            {
                newText = (string)textBox.Tag;
            }
            else
                newText = "0";

            // On the second pass the text is already valid and the same text is written back,
            // which ends the round trip.
            textBox.Text = newText;
            // Tag remembers the last accepted text for the fallback above.
            textBox.Tag = newText;

            // newText always parses here: it passed TryParse, came from ToString, or is text
            // accepted earlier.
            return int.Parse(newText);
        }

        /// <summary>
        /// The switch points are kept with off &gt;= on, so raising the on point pushes the off
        /// slider up. Example: with on 66 and off 102, typing 150 for on moves off to 150. 1720 is
        /// the maximum of both sliders.
        /// </summary>
        private void TbxSwitchOn_TextChanged(object sender, EventArgs e)
        {
            int value = TextBox_TextChanged(sender, e, 1720);

            // Moving the slider raises MsSwitchOn_ValueChanged, which rewrites the text and
            // notifies the host.
            msSwitchOn.Value = value;

            if (msSwitchOff.Value < value)
                msSwitchOff.Value = value;
        }

        /// <summary>
        /// Mirror rule: lowering the off point below the on point pulls the on slider down to it.
        /// </summary>
        private void TbxSwitchOff_TextChanged(object sender, EventArgs e)
        {
            int value = TextBox_TextChanged(sender, e, 1720);

            // Example: with on at 66, typing 40 for off moves both sliders to 40.
            msSwitchOff.Value = value;

            if (msSwitchOn.Value > value)
                msSwitchOn.Value = value;
        }

        /// <summary>
        /// The slider writes its value back into the text box so both show the same number. The
        /// host is then told the switch-on point changed.
        /// </summary>
        private void MsSwitchOn_ValueChanged(object sender, EventArgs e)
        {
            tbxSwitchOn.Text = ((MediaSlider.MediaSlider)sender).Value.ToString();

            // The host hears of the change only through slider moves. Typing reaches here because
            // the text handler moves the slider.
            NotifyPropertyChanged(nameof(BrightnessSwitchOnPoint));
        }

        /// <summary>
        /// Same round trip for the switch-off point.
        /// </summary>
        private void MsSwitchOff_ValueChanged(object sender, EventArgs e)
        {
            tbxSwitchOff.Text = ((MediaSlider.MediaSlider)sender).Value.ToString();

            NotifyPropertyChanged(nameof(BrightnessSwitchOffPoint));
        }

        /// <summary>
        /// While nothing is selected, or before ValueMember is set, SelectedValue is null or the
        /// item object. Only an actual enum value is accepted.
        /// </summary>
        private void CbxDimProfile_SelectedValueChanged(object sender, EventArgs e)
        {
            OpModeProfileModes profileMode;

            if (cbxDimProfile.SelectedIndex != -1 && cbxDimProfile.SelectedValue is OpModeProfileModes)
                profileMode = (OpModeProfileModes)cbxDimProfile.SelectedValue;
            else
                return;

            ProfileMode = profileMode;
        }


        /// <summary>
        /// Ignored while no colour config exists. The designer's initial SelectedValue of 0 is
        /// assigned before this handler is attached.
        /// </summary>
        private void EditableDisplayColor_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ChannelColors is null)
                return;

            // The reference comparison tells the two pickers apart, and any other sender is
            // ignored.
            if (sender == clrBase)
                ChannelColors.BaseColor = clrBase.SelectedValue;
            else if (sender == clrMotion)
                ChannelColors.MotionColor = clrMotion.SelectedValue;
            else
                return;

            // Runs the ChannelColors entry, which writes both pickers and the fading slider again
            // from the config.
            NotifyPropertyChanged(nameof(ChannelColors));
        }

        /// <summary>
        /// Sends the steps to all graphs, not only the current one.
        /// </summary>
        public void LoadDimSteps(IEnumerable<LedOpModeDimItem> dimSteps)
        {
            m_graphCollection.LoadDimSteps(dimSteps);
        }

        /// <summary>
        /// Still needs EnableRefresh. Runs every entry, so values set while refresh was off reach
        /// the controls.
        /// </summary>
        public void ForceRefresh()
        {
            RefreshProperty(null, true);
        }

        private void TbxColorFading_TextChanged(object sender, EventArgs e)
        {
            int value = TextBox_TextChanged(sender, e, 255);

            msColorFading.Value = value;
        }

        /// <summary>
        /// The slider position is the fading step (0..15). It is stored as a byte in
        /// ChannelColors.FadingTime and shown as seconds through s_fadingTimes. Expects
        /// ChannelColors to be assigned before the slider is moved.
        /// </summary>
        private void MsColorFading_ValueChanged(object sender, EventArgs e)
        {
            // The 0..15 range keeps the byte a valid key of s_fadingTimes.
            byte value = (byte)msColorFading.Value;

            lblColorFadingValue.Text = s_fadingTimes[value];

            ChannelColors.FadingTime = value;

            // ChannelColors was changed in place, so its setter would not notify. This call runs
            // the ChannelColors refresh entry and tells the host.
            NotifyPropertyChanged(nameof(ChannelColors));
        }

        /// <summary>
        /// Step i maps to 0.5 * 2^(i/2) seconds, so every two steps double the time. In the current
        /// culture's format: 0 -&gt; "0.5 s", 1 -&gt; "0.7 s", 2 -&gt; "1 s", 4 -&gt; "2 s", 15
        /// -&gt; "90.5 s". Keys 0..15 match the range of msColorFading, so every slider position
        /// has a label.
        /// </summary>
        private static readonly IDictionary<byte, string> s_fadingTimes = Enumerable.Range(0, 16)
                                                                                    .ToDictionary(i => (byte)i, i => (0.5 * Math.Sqrt(Math.Pow(2, i))).ToString("0.# s"));

        /// <summary>
        /// Unchecking, or having no EVG type, sets the channel to Undefined, which hides the colour
        /// controls.
        /// </summary>
        private void CbxColoringFunctionality_CheckedChanged(object sender, EventArgs e)
        {
            // Writing ChannelDescription reruns its entries, including the one that sets Checked.
            // An unchanged description stops at the setter's equality check.
            ChannelDescription = chkColoringFunctionality.Checked && EvgType != null
                                         ? EvgType.Functionalities.ToOutputDescription()
                                         : ChannelOutputDescription.Undefined;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the designer's double-buffered panels, before the
            // base control disposes its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer values such as slider positions 40, 66, 102 and 4 are assigned before their
        /// ValueChanged handlers are attached. They reach neither the text boxes nor ChannelColors.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiChannelSingleTabPage));
            this.tableLayoutPanel = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.chkColoringFunctionality = new FlatCheckBox();
            this.lblEnableColor = new System.Windows.Forms.Label();
            this.lblColorFading = new System.Windows.Forms.Label();
            this.tblColorMotion = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblColorMotion = new System.Windows.Forms.Label();
            this.clrMotion = new evneRo.Colors.EditableDisplayColor();
            this.lblBaseBrightness = new System.Windows.Forms.Label();
            this.lblBaseState = new System.Windows.Forms.Label();
            this.cbBaseState = new PopupControl.ComboBox();
            this.msBaseBrightness = new MediaSlider.MediaSlider();
            this.lblMotionBaseState = new System.Windows.Forms.Label();
            this.lblMotionBrightness = new System.Windows.Forms.Label();
            this.cbMotionBaseState = new PopupControl.ComboBox();
            this.msBaseMotionBrightness = new MediaSlider.MediaSlider();
            this.lblScene = new System.Windows.Forms.Label();
            this.lblMotionScene = new System.Windows.Forms.Label();
            this.lblFunction = new System.Windows.Forms.Label();
            this.cbxScene = new PopupControl.ComboBox();
            this.cbxMotionScene = new PopupControl.ComboBox();
            this.cbxFunction = new PopupControl.ComboBox();
            this.lblSwitchOn = new System.Windows.Forms.Label();
            this.lblSwitchOff = new System.Windows.Forms.Label();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.msSwitchOn = new MediaSlider.MediaSlider();
            this.lblOnLux = new System.Windows.Forms.Label();
            this.tbxSwitchOn = new System.Windows.Forms.TextBox();
            this.doubleBufferedTableLayoutPanel2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.msSwitchOff = new MediaSlider.MediaSlider();
            this.lblOffLux = new System.Windows.Forms.Label();
            this.tbxSwitchOff = new System.Windows.Forms.TextBox();
            this.cbxDimProfile = new PopupControl.ComboBox();
            this.lblDimProfile = new System.Windows.Forms.Label();
            this.tblColorBase = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblColorBase = new System.Windows.Forms.Label();
            this.clrBase = new evneRo.Colors.EditableDisplayColor();
            this.doubleBufferedTableLayoutPanel3 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblColorFadingValue = new System.Windows.Forms.Label();
            this.msColorFading = new MediaSlider.MediaSlider();
            this.tableLayoutPanel.SuspendLayout();
            this.tblColorMotion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msBaseBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msBaseMotionBrightness)).BeginInit();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msSwitchOn)).BeginInit();
            this.doubleBufferedTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msSwitchOff)).BeginInit();
            this.tblColorBase.SuspendLayout();
            this.doubleBufferedTableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msColorFading)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.chkColoringFunctionality, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblEnableColor, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblColorFading, 0, 11);
            this.tableLayoutPanel.Controls.Add(this.tblColorMotion, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.lblBaseBrightness, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.lblBaseState, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.cbBaseState, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.msBaseBrightness, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblMotionBaseState, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.lblMotionBrightness, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.cbMotionBaseState, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.msBaseMotionBrightness, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.lblScene, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.lblMotionScene, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.lblFunction, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.cbxScene, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.cbxMotionScene, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.cbxFunction, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.lblSwitchOn, 0, 9);
            this.tableLayoutPanel.Controls.Add(this.lblSwitchOff, 0, 10);
            this.tableLayoutPanel.Controls.Add(this.doubleBufferedTableLayoutPanel1, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.doubleBufferedTableLayoutPanel2, 1, 10);
            this.tableLayoutPanel.Controls.Add(this.cbxDimProfile, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblDimProfile, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tblColorBase, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.doubleBufferedTableLayoutPanel3, 1, 11);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // chkColoringFunctionality
            // 
            resources.ApplyResources(this.chkColoringFunctionality, "chkColoringFunctionality");
            this.chkColoringFunctionality.BackColor = System.Drawing.Color.Transparent;
            this.chkColoringFunctionality.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkColoringFunctionality.DisabledForeColor = System.Drawing.Color.Gray;
            this.chkColoringFunctionality.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.chkColoringFunctionality.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.chkColoringFunctionality.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.chkColoringFunctionality.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.chkColoringFunctionality.Name = "chkColoringFunctionality";
            this.chkColoringFunctionality.UseVisualStyleBackColor = false;
            this.chkColoringFunctionality.CheckedChanged += new System.EventHandler(this.CbxColoringFunctionality_CheckedChanged);
            // 
            // lblEnableColor
            // 
            resources.ApplyResources(this.lblEnableColor, "lblEnableColor");
            this.lblEnableColor.Name = "lblEnableColor";
            // 
            // lblColorFading
            // 
            resources.ApplyResources(this.lblColorFading, "lblColorFading");
            this.lblColorFading.Name = "lblColorFading";
            // 
            // tblColorMotion
            // 
            resources.ApplyResources(this.tblColorMotion, "tblColorMotion");
            this.tblColorMotion.Controls.Add(this.lblColorMotion, 1, 0);
            this.tblColorMotion.Controls.Add(this.clrMotion, 2, 0);
            this.tblColorMotion.Name = "tblColorMotion";
            // 
            // lblColorMotion
            // 
            resources.ApplyResources(this.lblColorMotion, "lblColorMotion");
            this.lblColorMotion.Name = "lblColorMotion";
            // 
            // clrMotion
            // 
            resources.ApplyResources(this.clrMotion, "clrMotion");
            this.clrMotion.BackColor = System.Drawing.Color.Transparent;
            this.clrMotion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clrMotion.DisabledForeColor = System.Drawing.Color.Gray;
            this.clrMotion.DropDown = null;
            this.clrMotion.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.clrMotion.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.clrMotion.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.clrMotion.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.clrMotion.Name = "clrMotion";
            this.clrMotion.SelectedValue = ((byte)(0));
            this.clrMotion.UseVisualStyleBackColor = false;
            this.clrMotion.SelectedValueChanged += new System.EventHandler(this.EditableDisplayColor_SelectedValueChanged);
            // 
            // lblBaseBrightness
            // 
            resources.ApplyResources(this.lblBaseBrightness, "lblBaseBrightness");
            this.lblBaseBrightness.Name = "lblBaseBrightness";
            // 
            // lblBaseState
            // 
            resources.ApplyResources(this.lblBaseState, "lblBaseState");
            this.lblBaseState.Name = "lblBaseState";
            // 
            // cbBaseState
            // 
            resources.ApplyResources(this.cbBaseState, "cbBaseState");
            this.cbBaseState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaseState.FormattingEnabled = true;
            this.cbBaseState.Name = "cbBaseState";
            // 
            // msBaseBrightness
            // 
            resources.ApplyResources(this.msBaseBrightness, "msBaseBrightness");
            this.msBaseBrightness.Animated = false;
            this.msBaseBrightness.AnimationSize = 0.2F;
            this.msBaseBrightness.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.msBaseBrightness.BackColor = System.Drawing.Color.Transparent;
            this.msBaseBrightness.BackGroundImage = null;
            this.msBaseBrightness.ButtonAccentColor = System.Drawing.Color.DimGray;
            this.msBaseBrightness.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.msBaseBrightness.ButtonColor = System.Drawing.Color.DimGray;
            this.msBaseBrightness.ButtonCornerRadius = ((uint)(2u));
            this.msBaseBrightness.ButtonSize = new System.Drawing.Size(10, 16);
            this.msBaseBrightness.ButtonStyle = MediaSlider.MediaSlider.ButtonType.LinesHorizontal;
            this.msBaseBrightness.ContextMenuStrip = null;
            this.msBaseBrightness.HideButtonIfDisabled = false;
            this.msBaseBrightness.LargeChange = 10;
            this.msBaseBrightness.Maximum = 100;
            this.msBaseBrightness.Minimum = 0;
            this.msBaseBrightness.Name = "msBaseBrightness";
            this.msBaseBrightness.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.msBaseBrightness.ShowButtonOnHover = false;
            this.msBaseBrightness.ShowValueText = true;
            this.msBaseBrightness.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.msBaseBrightness.SmallChange = 1;
            this.msBaseBrightness.SmoothScrolling = true;
            this.msBaseBrightness.TickColor = System.Drawing.Color.DarkGray;
            this.msBaseBrightness.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.msBaseBrightness.TickType = MediaSlider.MediaSlider.TickMode.BottomRight;
            this.msBaseBrightness.TrackBorderColor = System.Drawing.Color.DimGray;
            this.msBaseBrightness.TrackDepth = 12;
            this.msBaseBrightness.TrackFillColor = System.Drawing.SystemColors.ControlLight;
            this.msBaseBrightness.TrackProgressColor = System.Drawing.Color.Gold;
            this.msBaseBrightness.TrackShadow = true;
            this.msBaseBrightness.TrackShadowColor = System.Drawing.Color.Silver;
            this.msBaseBrightness.TrackStyle = MediaSlider.MediaSlider.TrackType.CornerRectangle;
            this.msBaseBrightness.Value = 40;
            this.msBaseBrightness.ValueTextFormat = "{0} %";
            this.msBaseBrightness.WideTrackClickArea = true;
            // 
            // lblMotionBaseState
            // 
            resources.ApplyResources(this.lblMotionBaseState, "lblMotionBaseState");
            this.lblMotionBaseState.Name = "lblMotionBaseState";
            // 
            // lblMotionBrightness
            // 
            resources.ApplyResources(this.lblMotionBrightness, "lblMotionBrightness");
            this.lblMotionBrightness.Name = "lblMotionBrightness";
            // 
            // cbMotionBaseState
            // 
            resources.ApplyResources(this.cbMotionBaseState, "cbMotionBaseState");
            this.cbMotionBaseState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMotionBaseState.FormattingEnabled = true;
            this.cbMotionBaseState.Name = "cbMotionBaseState";
            this.cbMotionBaseState.SelectedIndexChanged += new System.EventHandler(this.CbMotionBaseState_SelectedIndexChanged);
            // 
            // msBaseMotionBrightness
            // 
            resources.ApplyResources(this.msBaseMotionBrightness, "msBaseMotionBrightness");
            this.msBaseMotionBrightness.Animated = false;
            this.msBaseMotionBrightness.AnimationSize = 0.2F;
            this.msBaseMotionBrightness.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.msBaseMotionBrightness.BackColor = System.Drawing.Color.Transparent;
            this.msBaseMotionBrightness.BackGroundImage = null;
            this.msBaseMotionBrightness.ButtonAccentColor = System.Drawing.Color.DimGray;
            this.msBaseMotionBrightness.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.msBaseMotionBrightness.ButtonColor = System.Drawing.Color.DimGray;
            this.msBaseMotionBrightness.ButtonCornerRadius = ((uint)(2u));
            this.msBaseMotionBrightness.ButtonSize = new System.Drawing.Size(10, 16);
            this.msBaseMotionBrightness.ButtonStyle = MediaSlider.MediaSlider.ButtonType.LinesHorizontal;
            this.msBaseMotionBrightness.ContextMenuStrip = null;
            this.msBaseMotionBrightness.HideButtonIfDisabled = false;
            this.msBaseMotionBrightness.LargeChange = 10;
            this.msBaseMotionBrightness.Maximum = 100;
            this.msBaseMotionBrightness.Minimum = 0;
            this.msBaseMotionBrightness.Name = "msBaseMotionBrightness";
            this.msBaseMotionBrightness.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.msBaseMotionBrightness.ShowButtonOnHover = false;
            this.msBaseMotionBrightness.ShowValueText = true;
            this.msBaseMotionBrightness.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.msBaseMotionBrightness.SmallChange = 1;
            this.msBaseMotionBrightness.SmoothScrolling = true;
            this.msBaseMotionBrightness.TickColor = System.Drawing.Color.DarkGray;
            this.msBaseMotionBrightness.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.msBaseMotionBrightness.TickType = MediaSlider.MediaSlider.TickMode.BottomRight;
            this.msBaseMotionBrightness.TrackBorderColor = System.Drawing.Color.DimGray;
            this.msBaseMotionBrightness.TrackDepth = 12;
            this.msBaseMotionBrightness.TrackFillColor = System.Drawing.SystemColors.ControlLight;
            this.msBaseMotionBrightness.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(255)))));
            this.msBaseMotionBrightness.TrackShadow = true;
            this.msBaseMotionBrightness.TrackShadowColor = System.Drawing.Color.Silver;
            this.msBaseMotionBrightness.TrackStyle = MediaSlider.MediaSlider.TrackType.CornerRectangle;
            this.msBaseMotionBrightness.Value = 40;
            this.msBaseMotionBrightness.ValueTextFormat = "{0} %";
            this.msBaseMotionBrightness.WideTrackClickArea = true;
            this.msBaseMotionBrightness.ValueChanged += new System.EventHandler(this.MsBaseMotionBrightness_ValueChanged);
            // 
            // lblScene
            // 
            resources.ApplyResources(this.lblScene, "lblScene");
            this.lblScene.Name = "lblScene";
            // 
            // lblMotionScene
            // 
            resources.ApplyResources(this.lblMotionScene, "lblMotionScene");
            this.lblMotionScene.Name = "lblMotionScene";
            // 
            // lblFunction
            // 
            resources.ApplyResources(this.lblFunction, "lblFunction");
            this.lblFunction.Name = "lblFunction";
            // 
            // cbxScene
            // 
            resources.ApplyResources(this.cbxScene, "cbxScene");
            this.cbxScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxScene.FormattingEnabled = true;
            this.cbxScene.Name = "cbxScene";
            this.cbxScene.SelectedIndexChanged += new System.EventHandler(this.CbxScene_SelectedIndexChanged);
            // 
            // cbxMotionScene
            // 
            resources.ApplyResources(this.cbxMotionScene, "cbxMotionScene");
            this.cbxMotionScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMotionScene.FormattingEnabled = true;
            this.cbxMotionScene.Name = "cbxMotionScene";
            this.cbxMotionScene.SelectedIndexChanged += new System.EventHandler(this.CbxMotionScene_SelectedIndexChanged);
            // 
            // cbxFunction
            // 
            resources.ApplyResources(this.cbxFunction, "cbxFunction");
            this.cbxFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFunction.FormattingEnabled = true;
            this.cbxFunction.Name = "cbxFunction";
            // 
            // lblSwitchOn
            // 
            resources.ApplyResources(this.lblSwitchOn, "lblSwitchOn");
            this.lblSwitchOn.Name = "lblSwitchOn";
            // 
            // lblSwitchOff
            // 
            resources.ApplyResources(this.lblSwitchOff, "lblSwitchOff");
            this.lblSwitchOff.Name = "lblSwitchOff";
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.tableLayoutPanel.SetColumnSpan(this.doubleBufferedTableLayoutPanel1, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.msSwitchOn, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblOnLux, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbxSwitchOn, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // msSwitchOn
            // 
            resources.ApplyResources(this.msSwitchOn, "msSwitchOn");
            this.msSwitchOn.Animated = false;
            this.msSwitchOn.AnimationSize = 0.2F;
            this.msSwitchOn.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.msSwitchOn.BackColor = System.Drawing.Color.Transparent;
            this.msSwitchOn.BackGroundImage = null;
            this.msSwitchOn.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.msSwitchOn.ButtonBorderColor = System.Drawing.Color.Black;
            this.msSwitchOn.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.msSwitchOn.ButtonCornerRadius = ((uint)(4u));
            this.msSwitchOn.ButtonSize = new System.Drawing.Size(12, 12);
            this.msSwitchOn.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Circle;
            this.msSwitchOn.ContextMenuStrip = null;
            this.msSwitchOn.HideButtonIfDisabled = false;
            this.msSwitchOn.LargeChange = 2;
            this.msSwitchOn.Maximum = 1720;
            this.msSwitchOn.Minimum = 0;
            this.msSwitchOn.Name = "msSwitchOn";
            this.msSwitchOn.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.msSwitchOn.ShowButtonOnHover = false;
            this.msSwitchOn.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.msSwitchOn.SmallChange = 1;
            this.msSwitchOn.SmoothScrolling = true;
            this.msSwitchOn.TickColor = System.Drawing.Color.DarkGray;
            this.msSwitchOn.TickStyle = System.Windows.Forms.TickStyle.None;
            this.msSwitchOn.TickType = MediaSlider.MediaSlider.TickMode.None;
            this.msSwitchOn.TrackBorderColor = System.Drawing.Color.DimGray;
            this.msSwitchOn.TrackDepth = 6;
            this.msSwitchOn.TrackFillColor = System.Drawing.Color.Transparent;
            this.msSwitchOn.TrackProgressColor = System.Drawing.Color.Green;
            this.msSwitchOn.TrackShadow = false;
            this.msSwitchOn.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.msSwitchOn.TrackStyle = MediaSlider.MediaSlider.TrackType.CornerRectangle;
            this.msSwitchOn.Value = 66;
            this.msSwitchOn.WideTrackClickArea = true;
            this.msSwitchOn.ValueChanged += new System.EventHandler(this.MsSwitchOn_ValueChanged);
            // 
            // lblOnLux
            // 
            resources.ApplyResources(this.lblOnLux, "lblOnLux");
            this.lblOnLux.Name = "lblOnLux";
            // 
            // tbxSwitchOn
            // 
            resources.ApplyResources(this.tbxSwitchOn, "tbxSwitchOn");
            this.tbxSwitchOn.Name = "tbxSwitchOn";
            this.tbxSwitchOn.TextChanged += new System.EventHandler(this.TbxSwitchOn_TextChanged);
            this.tbxSwitchOn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // doubleBufferedTableLayoutPanel2
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
            this.tableLayoutPanel.SetColumnSpan(this.doubleBufferedTableLayoutPanel2, 2);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.msSwitchOff, 2, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblOffLux, 1, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.tbxSwitchOff, 0, 0);
            this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
            // 
            // msSwitchOff
            // 
            resources.ApplyResources(this.msSwitchOff, "msSwitchOff");
            this.msSwitchOff.Animated = false;
            this.msSwitchOff.AnimationSize = 0.2F;
            this.msSwitchOff.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.msSwitchOff.BackColor = System.Drawing.Color.Transparent;
            this.msSwitchOff.BackGroundImage = null;
            this.msSwitchOff.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.msSwitchOff.ButtonBorderColor = System.Drawing.Color.Black;
            this.msSwitchOff.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.msSwitchOff.ButtonCornerRadius = ((uint)(4u));
            this.msSwitchOff.ButtonSize = new System.Drawing.Size(12, 12);
            this.msSwitchOff.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Circle;
            this.msSwitchOff.ContextMenuStrip = null;
            this.msSwitchOff.HideButtonIfDisabled = false;
            this.msSwitchOff.LargeChange = 2;
            this.msSwitchOff.Maximum = 1720;
            this.msSwitchOff.Minimum = 0;
            this.msSwitchOff.Name = "msSwitchOff";
            this.msSwitchOff.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.msSwitchOff.ShowButtonOnHover = false;
            this.msSwitchOff.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.msSwitchOff.SmallChange = 1;
            this.msSwitchOff.SmoothScrolling = true;
            this.msSwitchOff.TickColor = System.Drawing.Color.DarkGray;
            this.msSwitchOff.TickStyle = System.Windows.Forms.TickStyle.None;
            this.msSwitchOff.TickType = MediaSlider.MediaSlider.TickMode.None;
            this.msSwitchOff.TrackBorderColor = System.Drawing.Color.DimGray;
            this.msSwitchOff.TrackDepth = 6;
            this.msSwitchOff.TrackFillColor = System.Drawing.Color.Transparent;
            this.msSwitchOff.TrackProgressColor = System.Drawing.Color.Green;
            this.msSwitchOff.TrackShadow = false;
            this.msSwitchOff.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.msSwitchOff.TrackStyle = MediaSlider.MediaSlider.TrackType.CornerRectangle;
            this.msSwitchOff.Value = 102;
            this.msSwitchOff.WideTrackClickArea = true;
            this.msSwitchOff.ValueChanged += new System.EventHandler(this.MsSwitchOff_ValueChanged);
            // 
            // lblOffLux
            // 
            resources.ApplyResources(this.lblOffLux, "lblOffLux");
            this.lblOffLux.Name = "lblOffLux";
            // 
            // tbxSwitchOff
            // 
            resources.ApplyResources(this.tbxSwitchOff, "tbxSwitchOff");
            this.tbxSwitchOff.Name = "tbxSwitchOff";
            this.tbxSwitchOff.TextChanged += new System.EventHandler(this.TbxSwitchOff_TextChanged);
            this.tbxSwitchOff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // cbxDimProfile
            // 
            resources.ApplyResources(this.cbxDimProfile, "cbxDimProfile");
            this.tableLayoutPanel.SetColumnSpan(this.cbxDimProfile, 2);
            this.cbxDimProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDimProfile.FormattingEnabled = true;
            this.cbxDimProfile.Name = "cbxDimProfile";
            this.cbxDimProfile.SelectedValueChanged += new System.EventHandler(this.CbxDimProfile_SelectedValueChanged);
            // 
            // lblDimProfile
            // 
            resources.ApplyResources(this.lblDimProfile, "lblDimProfile");
            this.lblDimProfile.Name = "lblDimProfile";
            // 
            // tblColorBase
            // 
            resources.ApplyResources(this.tblColorBase, "tblColorBase");
            this.tblColorBase.Controls.Add(this.lblColorBase, 1, 0);
            this.tblColorBase.Controls.Add(this.clrBase, 2, 0);
            this.tblColorBase.Name = "tblColorBase";
            // 
            // lblColorBase
            // 
            resources.ApplyResources(this.lblColorBase, "lblColorBase");
            this.lblColorBase.Name = "lblColorBase";
            // 
            // clrBase
            // 
            resources.ApplyResources(this.clrBase, "clrBase");
            this.clrBase.BackColor = System.Drawing.Color.Transparent;
            this.clrBase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.clrBase.DisabledForeColor = System.Drawing.Color.Gray;
            this.clrBase.DropDown = null;
            this.clrBase.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.clrBase.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.clrBase.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.clrBase.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.clrBase.Name = "clrBase";
            this.clrBase.SelectedValue = ((byte)(0));
            this.clrBase.UseVisualStyleBackColor = false;
            this.clrBase.SelectedValueChanged += new System.EventHandler(this.EditableDisplayColor_SelectedValueChanged);
            // 
            // doubleBufferedTableLayoutPanel3
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel3, "doubleBufferedTableLayoutPanel3");
            this.tableLayoutPanel.SetColumnSpan(this.doubleBufferedTableLayoutPanel3, 2);
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.lblColorFadingValue, 0, 0);
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.msColorFading, 1, 0);
            this.doubleBufferedTableLayoutPanel3.Name = "doubleBufferedTableLayoutPanel3";
            // 
            // lblColorFadingValue
            // 
            resources.ApplyResources(this.lblColorFadingValue, "lblColorFadingValue");
            this.lblColorFadingValue.Name = "lblColorFadingValue";
            // 
            // msColorFading
            // 
            resources.ApplyResources(this.msColorFading, "msColorFading");
            this.msColorFading.Animated = false;
            this.msColorFading.AnimationSize = 0.2F;
            this.msColorFading.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.msColorFading.BackColor = System.Drawing.Color.Transparent;
            this.msColorFading.BackGroundImage = null;
            this.msColorFading.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.msColorFading.ButtonBorderColor = System.Drawing.Color.Black;
            this.msColorFading.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.msColorFading.ButtonCornerRadius = ((uint)(4u));
            this.msColorFading.ButtonSize = new System.Drawing.Size(12, 12);
            this.msColorFading.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Circle;
            this.doubleBufferedTableLayoutPanel3.SetColumnSpan(this.msColorFading, 2);
            this.msColorFading.ContextMenuStrip = null;
            this.msColorFading.HideButtonIfDisabled = false;
            this.msColorFading.LargeChange = 2;
            this.msColorFading.Maximum = 15;
            this.msColorFading.Minimum = 0;
            this.msColorFading.Name = "msColorFading";
            this.msColorFading.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.msColorFading.ShowButtonOnHover = false;
            this.msColorFading.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.msColorFading.SmallChange = 1;
            this.msColorFading.SmoothScrolling = true;
            this.msColorFading.TickColor = System.Drawing.Color.DarkGray;
            this.msColorFading.TickStyle = System.Windows.Forms.TickStyle.None;
            this.msColorFading.TickType = MediaSlider.MediaSlider.TickMode.None;
            this.msColorFading.TrackBorderColor = System.Drawing.Color.DimGray;
            this.msColorFading.TrackDepth = 6;
            this.msColorFading.TrackFillColor = System.Drawing.Color.Transparent;
            this.msColorFading.TrackProgressColor = System.Drawing.Color.Green;
            this.msColorFading.TrackShadow = false;
            this.msColorFading.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.msColorFading.TrackStyle = MediaSlider.MediaSlider.TrackType.CornerRectangle;
            this.msColorFading.Value = 4;
            this.msColorFading.WideTrackClickArea = true;
            this.msColorFading.ValueChanged += new System.EventHandler(this.MsColorFading_ValueChanged);
            // 
            // MultiChannelSingleTabPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "MultiChannelSingleTabPage";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tblColorMotion.ResumeLayout(false);
            this.tblColorMotion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msBaseBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.msBaseMotionBrightness)).EndInit();
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msSwitchOn)).EndInit();
            this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msSwitchOff)).EndInit();
            this.tblColorBase.ResumeLayout(false);
            this.tblColorBase.PerformLayout();
            this.doubleBufferedTableLayoutPanel3.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msColorFading)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds one channel value in a single byte that serves both as brightness (0..100) and as
        /// on/off state (0 or 1). Whichever property was written last decides what the byte means,
        /// and the other property reads the same byte. Example: Brightness = 40, then State = true
        /// stores 1, so Brightness now reads 1.
        /// </summary>
        private sealed class BaseValues : INotifyPropertyChanged
        {
            /// <summary>
            /// Records which property wrote last, which decides whether an equal write is skipped.
            /// </summary>
            private enum Mode
            {
                Brightness,
                State,
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private void NotifyPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Starts in State mode with value 100, so the first Brightness write notifies even
            /// when it writes 100.
            /// </summary>
            private Mode m_lastMode = Mode.State;

            /// <summary>
            /// 100 reads as full brightness and as on, so both getters start from a usable value.
            /// </summary>
            private byte m_value = 100;

            public byte Brightness
            {
                get => m_value;
                set
                {
                    // An unchanged value is skipped only when the previous write was also a
                    // brightness write. Switching from State to Brightness always notifies, even
                    // if the byte stays the same.
                    if (m_lastMode == Mode.Brightness && value == m_value) return;

                    // Values above 100 are ignored without a notification, and the previous value
                    // stays.
                    if (value < 0 || value > 100) return;

                    // The mode changes only after the range check passes, so a rejected value also
                    // keeps the last mode.
                    m_value = value;
                    m_lastMode = Mode.Brightness;

                    NotifyPropertyChanged(nameof(Brightness));
                }
            }

            public bool State
            {
                // Any brightness from 1 to 100 reads as on.
                get => m_value >= 1;
                set
                {
                    // true is stored as 1 and false as 0, which overwrites any brightness.
                    byte newValue = Convert.ToByte(value);

                    // Same rule as Brightness: an unchanged byte is skipped only after an earlier
                    // State write.
                    if (m_lastMode == Mode.State && newValue == m_value) return;

                    m_value = newValue;
                    m_lastMode = Mode.State;

                    // Example: State = false after Brightness 40 stores 0 and notifies State. A
                    // second State = false then returns early.
                    NotifyPropertyChanged(nameof(State));
                }
            }
        }
    }
}
