/*
 * Finds a serial-connected access point device, loads its settings into tabbed controls, tracks
 * which settings the user edits, and writes back only those. Showing the form refreshes the status
 * and starts a thread-pool scan of COM ports. While idle, a 5-second timer retries the scan. A
 * manual port choice stops the scan and probes one port. Setting ComPortSelectionState to
 * Connected triggers LoadData, which fills the controls and clears all change flags. Edit handlers
 * set ChangedState and a per-area flag, and Save runs the flagged writes inside a progress dialog.
 * The UI thread and the scan thread share ioHub.DataLink, lightSwitchBox, abortScanning and
 * scanFinishedEvent.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceManagement;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.DataLink;
using BridaLio.Utils;
using SLedConfigurator.FirmwareUpdate;
using SLedConfigurator.FirmwareManagement;
using BridaLio.APLightSwitch;
using evraZo;
using evraZo.WinForms;
using evraZo.WinForms.Progress;
using System.Collections.Generic;
using evneRo;
using System.Drawing;
using Resources = SLedConfigurator.Properties.Resources;

namespace SLedConfigurator.LightSwitchBoxConfig
    {
    /// <summary>
    /// The dialog for managing a light switch box.
    /// </summary>
    public partial class LightSwitchBoxConfigDialog : Form
        {
        /// <summary>
        /// Number of switch-group checkboxes. The create, load and read-back loops all use it as
        /// their bound, and map index i to ManualOverrideSwitchGroups[i] and Select(i).
        /// </summary>
        private const int CHECKBOX_COUNT = 64;
        /// <summary>
        /// Passed to ResetDynReplyTimeout before each port probe, both in the automatic scan and in
        /// manual selection.
        /// </summary>
        private const int DYN_PACKAGE_TIMEOUT = 300;
        /// <summary>
        /// Volatile because the UI thread writes it and the scan thread reads it. The scan checks
        /// it only before each port, so a probe already under way runs to its end.
        /// </summary>
        private volatile bool abortScanning = false;

        /// <summary>
        /// Starting at ScanningIdle is what lets the first BeginComPortScan, called from Shown,
        /// start a scan.
        /// </summary>
        private ComPortSelectionStates comPortSelectionState = ComPortSelectionStates.ScanningIdle;
        /// <summary>
        /// All device traffic goes through this hub. Its DataLink is swapped by the scan and by
        /// manual selection, and cleared when the form closes.
        /// </summary>
        private IOHub ioHub = new IOHub();
        /// <summary>
        /// Created once in Initialize and kept across reconnects. Only the data link under it
        /// changes.
        /// </summary>
        private slControlDevice lightSwitchBox;
        /// <summary>
        /// Each flag marks one area edited since the last load or successful save. Save writes only
        /// the areas whose flag is set, and setting ChangedState to false clears all of them.
        /// </summary>
        private bool wirelessChannelChanged = false;
        private bool wirelessPinChanged = false;
        private bool groupsChanged = false;
        private bool constantBrightnessChanged = false;
        private bool pValueOfPidControllerChanged = false;
        private bool switchModeChanged = false;
        private bool onOffBrightnessChanged = false;
        private bool autoDeactivationStateChanged = false;
        private bool retriggerStateChanged = false;
        private bool timeoutValueChanged = false;
        private bool broadcastRfChannelsChanged = false;
        private bool modeChanged = false;
        private string selectedComPort;
        /// <summary>
        /// Handed to the device in Initialize and disposed in FormClosed.
        /// </summary>
        private DeviceRefreshScheduler refreshManager = new DeviceRefreshScheduler(1);
        /// <summary>
        /// Starts signalled so that the waits in manual selection and FormClosed return at once if
        /// no scan has run. ScanComPorts resets it at its start and sets it again in its finally
        /// block.
        /// </summary>
        private ManualResetEventSlim scanFinishedEvent = new ManualResetEventSlim(true);
        /// <summary>
        /// Filled by CreateSwitchGroupCheckBoxes and shown inside panChecks.
        /// </summary>
        private FlatCheckBox[] checkboxes = new FlatCheckBox[CHECKBOX_COUNT];
        /// <summary>
        /// Never added to the form. It holds tpgOnOffMode while that page is removed from tpcTabs
        /// for devices without light switch box configuration support.
        /// </summary>
        private FlatTabControl HiddenTabs = new FlatTabControl();
        private bool IsConnected { get { return this.comPortSelectionState == ComPortSelectionStates.Connected; } }

        /// <summary>
        /// The setter does nothing when the value is unchanged. Otherwise it refreshes the status
        /// UI and, on entering Connected, loads with force=true. The scan thread calls this setter,
        /// so UpdateComPortStatus and LoadData each re-post themselves to the UI thread.
        /// </summary>
        private ComPortSelectionStates ComPortSelectionState
            {
            get { return this.comPortSelectionState; }
            set
                {
                if (value != this.comPortSelectionState)
                    {
                    this.comPortSelectionState = value;
                    this.UpdateComPortStatus();
                    if (value == ComPortSelectionStates.Connected)
                        {
                        this.LoadData(true);
                        }
                    }
                }
            }

        /// <summary>
        /// Backed by btnApply.Enabled, so the getter reports whether Apply is enabled. Setting true
        /// while disconnected leaves Apply disabled, and later reads return false. Setting false
        /// also clears every per-area flag.
        /// </summary>
        private bool ChangedState
            {
            get { return this.btnApply.Enabled; }
            set
                {
                this.btnApply.Enabled = value && this.IsConnected;
                if (!value)
                    {
                    this.wirelessChannelChanged = false;
                    this.wirelessPinChanged = false;
                    this.groupsChanged = false;
                    this.constantBrightnessChanged = false;
                    this.pValueOfPidControllerChanged = false;
                    this.switchModeChanged = false;
                    this.onOffBrightnessChanged = false;
                    this.autoDeactivationStateChanged = false;
                    this.retriggerStateChanged = false;
                    this.timeoutValueChanged = false;
                    this.broadcastRfChannelsChanged = false;
                    this.modeChanged = false;
                    }
                }
            }

        /// <summary>
        /// A change refreshes the port button text, which shows this name.
        /// </summary>
        private string SelectedComPort
            {
            get { return this.selectedComPort; }
            set
                {
                if (value != this.selectedComPort)
                    {
                    this.selectedComPort = value;
                    this.UpdateComPortStatus();
                    }
                }
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="LightSwitchBoxConfigDialog"/> class.
        /// </summary>
        public LightSwitchBoxConfigDialog()
            {
            // InitializeComponent must run first, because Initialize uses the designer controls:
            // the channel combo box and the width of panChecks.
            this.InitializeComponent();
            this.Initialize();
            HiddenTabs.Visible = false;
            }

        /// <summary>
        /// Fills the channel list, builds the group checkboxes, then creates the device and binds
        /// it, so the bound labels show its properties.
        /// </summary>
        private void Initialize()
            {
            // Replaces the resource items loaded by the designer with one item per enum value.
            // LoadData and Save treat SelectedIndex as the channel's numeric value, which holds
            // while the enum values run from 0 without gaps.
            this.LoadWirelessChannelComboBox();
            this.CreateSwitchGroupCheckBoxes();
            // Created before any port is open. No traffic happens until a scan or manual selection
            // assigns ioHub.DataLink.
            this.lightSwitchBox = new slControlDevice(0xF0000001u, HWDeviceTypes.Unknown, null, this.ioHub);
            this.lightSwitchBox.RefreshManager = this.refreshManager;
            this.bindingSource.DataSource = this.lightSwitchBox;
            }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="force">If set to <c>true</c> data is loaded from device.</param>
        private void LoadData(bool force = false)
            {
            // Reached from the scan thread through the ComPortSelectionState setter, so the call
            // is re-posted to the UI thread.
            if (this.InvokeRequired)
                {
                this.BeginInvoke((Action)(() => this.LoadData(force)));
                return;
                }

            // For devices reporting SupportsSerialCRC, this raises the limit on the current data
            // link from the 1 set when the port was opened.
            if (this.lightSwitchBox.Capabilities.SupportsSerialCRC)
                {
                ((SLedDefaultFramingDataLink)this.ioHub.DataLink).MaxSupportedProtocolVersion = 255;
                }

            // Refreshes the listed property groups. Connecting passes force=true, and the return
            // from the firmware dialog passes false.
            this.lightSwitchBox.RefreshDeviceProperties(BridaLio.DeviceProperties.DeviceName | 
                                                              BridaLio.DeviceProperties.ManualOverrideSwitchGroups |
                                                              BridaLio.DeviceProperties.APLightSwitchConfig | BridaLio.DeviceProperties.SensorConfig |
                                                              BridaLio.DeviceProperties.APLightSwitchBoxConfig,
                                                              force);

            this.txbDeviceName.Text = this.lightSwitchBox.Name;

            WirelessChannels rfChannel;
            this.lightSwitchBox.GetWirelessChannel(out rfChannel);
            // The enum value is used directly as the combo index, matching the item order built in
            // LoadWirelessChannelComboBox.
            this.cboWirelessChannel.SelectedIndex = (int)rfChannel;

            ushort wippin;
            this.lightSwitchBox.GetWirelessPassword(out wippin);
            // A PIN of 0 means disabled: the box is unchecked and the text is empty. A PIN of 1234
            // gives a checked box and the text "1234".
            this.ckbWirelessPinCodeEnabled.Checked = wippin != 0;
            this.txbWirelessPin.Text = wippin != 0 ? wippin.ToString() : "";

            this.LoadSwitchGroupCheckBoxes();
            this.LoadConstantBrightnessConfig();

            // The on/off tab controls are filled only for devices that support this configuration.
            // Otherwise they keep their earlier values.
            if (this.lightSwitchBox.Capabilities.SupportsLightSwitchBoxConfiguration)
                {
                    // Clamped because nupBrightness has no Maximum set and so keeps the
                    // NumericUpDown default of 100, and assigning above it throws. A stored 150
                    // shows as 100.
                    this.nupBrightness.Value = this.lightSwitchBox.LightSwitchBoxConfiguration.Brightness > 100 ? 100 : this.lightSwitchBox.LightSwitchBoxConfiguration.Brightness;
                    this.chkbAutoDeactivation.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.DeactivationTimeout != 0;
                    this.UpdateOnOffModeControls();
                    this.chkbRetrigger.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.RetriggerAtKeypress;
                    this.nupTimeout.Value = this.lightSwitchBox.LightSwitchBoxConfiguration.DeactivationTimeout;
                    // Each of the eight broadcast channel boxes mirrors IsChannelActivated for its
                    // channel.
                    this.chkbChannel0.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel0);
                    this.chkbChannel1.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel1);
                    this.chkbChannel2.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel2);
                    this.chkbChannel3.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel3);
                    this.chkbChannel4.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel4);
                    this.chkbChannel5.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel5);
                    this.chkbChannel6.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel6);
                    this.chkbChannel7.Checked = this.lightSwitchBox.LightSwitchBoxConfiguration.IsChannelActivated(WirelessChannels.Channel7);

                    // Fix or Flashing
                    if (this.lightSwitchBox.Capabilities.SupportsDifferentLightSwitchOnModes)
                        {
                        // The Fix/Flashing radios appear only with this capability. Any stored
                        // Mode other than Flashing shows as Fix.
                        this.rbFixBrightness.Visible = true;
                        this.rbFlashing.Visible = true;
                        if (this.lightSwitchBox.LightSwitchBoxConfiguration.Mode == (byte)LightSwitchMode.Flashing)
                           this.rbFlashing.Checked = true;
                        else
                           this.rbFixBrightness.Checked = true;
                    }
                    else
                    {
                        this.rbFixBrightness.Visible = false;
                        this.rbFlashing.Visible = false;
                    }
                }

            // Shown only when the device firmware is older than the version
            // FirmwareDownloadController offers for the AccessPoint class.
            this.btnFWUpdate.Visible = (this.lightSwitchBox.FirmwareVersion < FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.AccessPoint, HWDeviceTypes.Unknown, ExternalDeviceType.Unknown).Version);

            // Constant brightness wins. Light switch only mode counts as on/off only when the gateway
            // light switch is enabled. Anything else shows as disabled.
            if (this.lightSwitchBox.APLightSwitchMode == APLightSwitchModes.ConstantBrightnessControl)
                {
                this.rbSwitchModeConstantBrightness.Checked = true;
                }
            else if (this.lightSwitchBox.APLightSwitchMode == APLightSwitchModes.LightSwitchOnly &&
                this.lightSwitchBox.IsGatewayLightSwitchEnabled)
                {
                this.rbSwitchModeOnOff.Checked = true;
                }
            else
                {
                this.rbSwitchModeDisabled.Checked = true;
                }

            // Runs after the mode radio is set, because page enabling depends on it. It also adds
            // or removes the on/off page by capability.
            this.UpdateTabPagesEnabled();
            // Clears the flags that the programmatic control changes above raised through their
            // handlers, so a fresh load does not count as an edit.
            this.ChangedState = false;
            }

        /// <summary>
        /// Saves the current settings to the device.
        /// </summary>
        /// <returns>True if configuration was saved successfully.</returns>
        private bool Save()
            {
            // Stays None if an exception is thrown, so Save returns false and the change flags
            // remain set for a retry.
            DialogResult res = DialogResult.None;
            try
                {
                var device = this.lightSwitchBox;
                string name = this.txbDeviceName.Text;
                // Yields 0 when the PIN is disabled or empty, and typing "0" also yields 0. A
                // value above 65535, such as "70000", makes ushort.Parse throw OverflowException,
                // which the catch below reports.
                ushort wifipin = this.ckbWirelessPinCodeEnabled.Checked ? (this.txbWirelessPin.Text.Length > 0 ? ushort.Parse(this.txbWirelessPin.Text) : (ushort)0) : (ushort)0;
                WirelessChannels rfChannel = (WirelessChannels)(byte)this.cboWirelessChannel.SelectedIndex;
                ManualOverrideSwitchGroupSelection groups = GetSelectedSwitchGroups();
                bool constantBrightnessEnabled = this.rbSwitchModeConstantBrightness.Checked;
                bool onOffMode = this.rbSwitchModeOnOff.Checked;
                ushort constantBrightness = (ushort)this.nudConstantBrightnessTargetValue.Value;
                byte pValueOfPidController = (byte)this.nudPvalueOfPidController.Value;

                // Built fresh each time. It is sent only when a flag on the on/off tab is set, so
                // unset fields never reach the device otherwise.
                LightSwitchBoxConfiguration config = new LightSwitchBoxConfiguration();

                if (this.lightSwitchBox.Capabilities.SupportsLightSwitchBoxConfiguration)
                    {
                        // The casts fit: nupBrightness runs 0..100 and nupTimeout at most 32767.
                        config.Brightness = (byte)this.nupBrightness.Value;
                        config.RetriggerAtKeypress = this.chkbRetrigger.Checked;
                        config.DeactivationTimeout = (ushort)this.nupTimeout.Value;
                        config.ActivateChannel(WirelessChannels.Channel0, this.chkbChannel0.Checked);
                        config.ActivateChannel(WirelessChannels.Channel1, this.chkbChannel1.Checked);
                        config.ActivateChannel(WirelessChannels.Channel2, this.chkbChannel2.Checked);
                        config.ActivateChannel(WirelessChannels.Channel3, this.chkbChannel3.Checked);
                        config.ActivateChannel(WirelessChannels.Channel4, this.chkbChannel4.Checked);
                    config.ActivateChannel(WirelessChannels.Channel5, this.chkbChannel5.Checked);
                    config.ActivateChannel(WirelessChannels.Channel6, this.chkbChannel6.Checked);
                    config.ActivateChannel(WirelessChannels.Channel7, this.chkbChannel7.Checked);
                        // Without this capability the mode is always FixBrightness.
                        if (this.lightSwitchBox.Capabilities.SupportsDifferentLightSwitchOnModes)
                        {
                            if (this.rbFlashing.Checked)
                            config.Mode = (byte)LightSwitchMode.Flashing;
                        else
                            config.Mode = (byte)LightSwitchMode.FixBrightness;
                        }
                    else
                        {
                        config.Mode = (byte)LightSwitchMode.FixBrightness;
                        }
                    }

                // Runs the writes behind a progress dialog. Only a DialogResult of OK counts as
                // success.
                res = ProgressDialog.ExecuteTaskAndShow(this, Resources.SavingConfig, ProgressDialog.IconTypes.Save, new Action(() =>
                    {
                        // The name is written on every save, whether or not it changed.
                        device.Name = name;
                        if (this.wirelessPinChanged)
                        {
                            device.SetWirelessPassword(wifipin);
                        }

                        if (this.wirelessChannelChanged)
                        {
                            device.SetWirelessChannel(rfChannel);
                        }

                        // The three radios map onto two device properties. Constant gives
                        // ConstantBrightnessControl with the gateway switch enabled. On/off gives
                        // LightSwitchOnly with it enabled. Disabled gives LightSwitchOnly with it
                        // off. LoadData reads them back the same way.
                        if (this.switchModeChanged)
                        {
                            if (constantBrightnessEnabled)
                            {
                                device.APLightSwitchMode = APLightSwitchModes.ConstantBrightnessControl;
                                device.IsGatewayLightSwitchEnabled = true;
                            }
                            else
                            {
                                device.APLightSwitchMode = APLightSwitchModes.LightSwitchOnly;
                                device.IsGatewayLightSwitchEnabled = onOffMode;
                            }
                        }

                        // Runs after the switch-mode block and sets APLightSwitchMode again from
                        // the same radio, so the two blocks agree. It then sends the lux target
                        // and the P value together.
                        if (constantBrightnessChanged || pValueOfPidControllerChanged)
                        {
                            device.APLightSwitchMode = constantBrightnessEnabled ? APLightSwitchModes.ConstantBrightnessControl : APLightSwitchModes.LightSwitchOnly;
                            device.APConstantBrightnessConfig = new APConstantBrightnessConfig(constantBrightness, pValueOfPidController);
                        }

                        if (this.groupsChanged)
                        {
                            // Passes the device's current Ignore... settings back unchanged, so
                            // only the group selection changes.
                            device.SetManualOverrideSwitchGroups(groups, device.IgnoreLightSwitchIfOpModeNotActiveForDimmInterface, device.IgnoreLightSwitchIfOpModeNotActiveForExtSwitch);
                        }

                        if (this.lightSwitchBox.Capabilities.SupportsLightSwitchBoxConfiguration)
                        {
                            if (this.onOffBrightnessChanged || this.autoDeactivationStateChanged || 
                            this.retriggerStateChanged || this.timeoutValueChanged || 
                            this.broadcastRfChannelsChanged || this.modeChanged)
                            {
                                device.LightSwitchBoxConfiguration = config;
                            }
                        }
                    }));
                }
            catch (Exception ex)
                {
                // Covers errors both from reading the controls and from the device writes.
                MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            if (res == DialogResult.OK)
                {
                // Success clears the flags and disables Apply.
                this.ChangedState = false;
                }

            return res == DialogResult.OK;
            }

        private void btnApply_Click(object sender, EventArgs e)
            {
            // The result is ignored because Save already reports failures itself.
            this.Save();
            }

        /// <summary>
        /// Saves only when Apply is enabled. A failed save leaves DialogResult unset, so the dialog
        /// stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
            {
            bool closeDialog = true;
            if (this.ChangedState)
                {
                closeDialog = this.Save();
                }

            if (closeDialog)
                {
                this.DialogResult = DialogResult.OK;
                }
            }

        private void btnFWUpdate_Click(object sender, EventArgs e)
            {
            FirmwareUpdateDialog dialog = new FirmwareUpdateDialog(lightSwitchBox, FirmwareUpdateContext.FirmwareType.AllFiles);
            dialog.ShowDialog(this);
            // Reloads from cached properties, with force=false, after the update dialog closes.
            LoadData(false);
            }

        private void timRefreshSensors_Tick(object sender, EventArgs e)
            {
                // Fires every 10 s and only while connected. It queues a low-priority
                // EnvBrightness refresh, which lblCurrentBrightness shows through the binding.
                if (this.IsConnected)
                {
                this.lightSwitchBox.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.EnvBrightness, DeviceRefreshScheduler.TaskPriority.RefreshLow, true);
                }
            }

        /// <summary>
        /// Re-posts itself to the UI thread when called from the scan. When disconnected it returns
        /// to the info tab, disables all tabs and discards pending changes. It then sets the port
        /// button text for the state.
        /// </summary>
        private void UpdateComPortStatus()
            {
            if (this.InvokeRequired)
                {
                this.BeginInvoke((Action)this.UpdateComPortStatus);
                return;
                }

            bool newConnectionState = this.IsConnected;
            this.btnOK.Enabled = newConnectionState;
            if (!newConnectionState)
                {
                this.tpcTabs.SelectedTab = this.tpgDeviceInfo;
                }

            this.tpcTabs.Enabled = newConnectionState;
            if (!newConnectionState)
                {
                this.ChangedState = false;
                }

            switch (this.ComPortSelectionState)
                {
                case ComPortSelectionStates.Connected:
                    this.btnComPortSelection.Text = string.Format(Resources.PortSelectionStatusConnected, this.SelectedComPort ?? "");
                    // Connected stops the retry timer.
                    this.timCheckComPort.Stop();
                    break;

                case ComPortSelectionStates.Scanning:
                    // Uses "-" while no port has been tried yet.
                    this.btnComPortSelection.Text = string.Format(Resources.PortSelectionStatusScanning, this.SelectedComPort ?? "-");
                    break;

                case ComPortSelectionStates.ScanningIdle:
                    this.btnComPortSelection.Text = Resources.PortSelectionStatusIdle;
                    this.timCheckComPort.Stop();
                    // Stop then Start restarts the 5-second interval, so the next scan is a full
                    // interval away.
                    this.timCheckComPort.Start();
                    break;

                case ComPortSelectionStates.ManuallySelected:
                    break;
                }
            }

        /// <summary>
        /// Starts only from ScanningIdle, so no scan begins while scanning, connected or probing
        /// manually. The state changes before queueing, so a second tick sees Scanning.
        /// </summary>
        private void BeginComPortScan()
            {
            if (this.ComPortSelectionState == ComPortSelectionStates.ScanningIdle)
                {
                this.ComPortSelectionState = ComPortSelectionStates.Scanning;
                this.abortScanning = false;
                ThreadPool.QueueUserWorkItem(s => this.ScanComPorts());
                }
            }

        /// <summary>
        /// Scans the COM ports until a supported light switch box is found.
        /// </summary>
        private void ScanComPorts()
            {
                // Reset so that waiters block until the finally block sets the event again.
                this.scanFinishedEvent.Reset();

            try
                {
                if (this.abortScanning)
                    {
                    return;
                    }

                // try to connect to an existing COM port
                foreach (var port in ComPortFinder.EnumComPorts(null, new string[] { "fenvozo", "iLight" }).OrderBy(k => k.Manufacturer == "FTDI" ? 0 : 1))
                    {
                    if (this.abortScanning)
                        {
                        return;
                        }

                    try
                        {
                        SerialDataLink newLink = new SerialDataLink(port.Name);

                        // Each probe starts at protocol version 1. LoadData may raise it after
                        // connecting.
                        newLink.MaxSupportedProtocolVersion = 1;
                        newLink.Open();
                        try
                            {
                            // The link must be on the hub before probing, because the device talks
                            // through the hub.
                            this.ioHub.DataLink = newLink;
                            this.SelectedComPort = port.Name;
                            this.lightSwitchBox.SetIsOnline(); // initialize communication

                            this.lightSwitchBox.ResetDynReplyTimeout(DYN_PACKAGE_TIMEOUT);
                            BridaLio.DeviceProperties result;
                            // test if it is a light switch box
                            if (this.lightSwitchBox.RefreshDeviceProperties(BridaLio.DeviceProperties.StaticDataMin, true, false, out result) &&
                                EnumExtensions.AllFlagsSet(result, BridaLio.DeviceProperties.StaticDataMin) &&
                                this.lightSwitchBox.HWDeviceClass == HWDeviceClasses.AccessPoint)
                                {
                                this.SelectedComPort = port.Name;
                                // Setting Connected here, on the scan thread, triggers the status
                                // update and LoadData, which both marshal to the UI thread.
                                this.ComPortSelectionState = ComPortSelectionStates.Connected;
                                return; // success
                                }

                            // Clearing the hub's link makes the finally block below close this
                            // port.
                            this.ioHub.DataLink = null; // Reset
                            }
                        finally
                            {
                            // if connection did not succeed, close port again
                            if (this.ioHub.DataLink != newLink)
                                {
                                // Closes the port whenever the hub no longer holds it, which
                                // covers a failed probe and an exception.
                                newLink.Close();
                                newLink.Dispose();
                                }
                            }
                        }
                    catch (Exception ex)
                        {
                        // A failure on one port is logged, and the loop goes on to the next.
                        Logging.Log.Exception(ex);
                        }
                    }

                // No port matched. Going back to idle restarts the timer through
                // UpdateComPortStatus, so another scan follows after 5 s.
                this.ioHub.DataLink = null;
                this.ComPortSelectionState = ComPortSelectionStates.ScanningIdle;
                }
            finally
                {
                // Always set, so waiters unblock even when an abort ends the scan early.
                this.scanFinishedEvent.Set();
                }
            }

        private void timCheckComPort_Tick(object sender, EventArgs e)
            {
            // Does nothing unless the state is ScanningIdle.
            this.BeginComPortScan();
            }

        private void btnComPortSelection_Click(object sender, EventArgs e)
            {
            // Stops further ports from being tried and stops new timed scans while the port dialog
            // is open.
            this.abortScanning = true;
            this.timCheckComPort.Stop();
            SerialPortSelectionDialog dialog = new SerialPortSelectionDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                {
                var portName = dialog.SelectedPort.Name;

                // wait until scanning has stopped
                this.abortScanning = true;
                // Blocks the UI thread until the scan ends. The scan only uses BeginInvoke, which
                // does not wait for the UI thread.
                this.scanFinishedEvent.Wait();

                // Any current link is closed, even a connected one, before the chosen port is
                // tried.
                if (this.ioHub != null && this.ioHub.DataLink != null)
                    {
                    this.ioHub.DataLink.Close();
                    this.ioHub.DataLink.Dispose();
                    this.ioHub.DataLink = null;
                    }

                // connect
                this.ComPortSelectionState = ComPortSelectionStates.ManuallySelected;
                try
                    {
                    ProgressDialog.ExecuteTaskAndShow(this, Resources.CheckingComPort, ProgressDialog.IconTypes.Connect,
                        new Action(() =>
                            {
                            SerialDataLink newLink = new SerialDataLink(portName);

                            newLink.MaxSupportedProtocolVersion = 1;
                            newLink.Open();
                            try
                                {
                                this.ioHub.DataLink = newLink;
                                this.lightSwitchBox.SetIsOnline(); // initialize communication

                                this.lightSwitchBox.ResetDynReplyTimeout(DYN_PACKAGE_TIMEOUT);
                                BridaLio.DeviceProperties result;
                                // This path requires the specific HWDeviceType
                                // iLightAccessPointMSX, where the automatic scan accepts any
                                // AccessPoint class.
                                if (this.lightSwitchBox.RefreshDeviceProperties(BridaLio.DeviceProperties.StaticDataMin, true, false, out result) &&
                                    EnumExtensions.AllFlagsSet(result, BridaLio.DeviceProperties.StaticDataMin) &&
                                    this.lightSwitchBox.HWDeviceType == HWDeviceTypes.iLightAccessPointMSX)
                                    {
                                    this.SelectedComPort = portName;
                                    this.ComPortSelectionState = ComPortSelectionStates.Connected;
                                    // success
                                    return;
                                    }

                                this.ioHub.DataLink = null; // RESET
                                // A wrong device returns to idle here. An exception instead leaves
                                // ManuallySelected, which the check below handles.
                                this.ComPortSelectionState = ComPortSelectionStates.ScanningIdle;
                                }
                            finally
                                {
                                // if connection did not succeed, close port again
                                if (this.ioHub.DataLink != newLink)
                                    {
                                    newLink.Close();
                                    newLink.Dispose();
                                    }
                                }
                            }));
                    }
                catch (Exception ex)
                    {
                    MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                // No link after the probe means it failed. The message shows the idle status text.
                if (this.ioHub.DataLink == null)
                    {
                    this.ComPortSelectionState = ComPortSelectionStates.ScanningIdle;
                    MessageBox.Show(this, Resources.PortSelectionStatusIdle, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            // If the dialog was cancelled, the aborted scan may still be running, so wait before
            // reading the state.
            this.scanFinishedEvent.Wait();
            // An abort returns from ScanComPorts before it leaves Scanning, so the state is
            // corrected here.
            if (this.ComPortSelectionState == ComPortSelectionStates.Scanning)
                {
                this.ComPortSelectionState = ComPortSelectionStates.ScanningIdle;
                }

            if (this.ComPortSelectionState == ComPortSelectionStates.ScanningIdle)
                {
                // Resumes the timed retries that were stopped on entry.
                this.timCheckComPort.Start();
                }
            }

        private void LightSwitchBoxConfigDialog_Shown(object sender, EventArgs e)
            {
            // Sets the initial status text and timer state, then starts the first scan.
            this.UpdateComPortStatus();
            this.BeginComPortScan();
            }

        private void txbDeviceName_TextChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            }

        private void LoadWirelessChannelComboBox()
            {
            this.cboWirelessChannel.BeginUpdate();
            try
                {
                this.cboWirelessChannel.Items.Clear();
                foreach (WirelessChannels channel in Enum.GetValues(typeof(WirelessChannels)))
                    {
                    // Each item reads as the channel number and its frequency, for example "0: "
                    // followed by the GHz text.
                    this.cboWirelessChannel.Items.Add(string.Format("{0}: {1}", (int)channel, channel.GetFrequencyStringGHz()));
                    }
                }
            finally
                {
                this.cboWirelessChannel.EndUpdate();
                }
            }

        private void cboWirelessChannel_SelectedIndexChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.wirelessChannelChanged = true;
            }

        private void txbWirelessPin_TextChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.wirelessPinChanged = true;
            }

        private void ckbWirelessPinCodeEnabled_CheckedChanged(object sender, EventArgs e)
            {
            // Disabling the PIN disables its show toggle too.
            this.txbWirelessPin.Enabled = this.ckbWirelessPinCodeEnabled.Checked;
            this.ckbShowWirelessPin.Enabled = this.ckbWirelessPinCodeEnabled.Checked;
            this.ChangedState = true;
            this.wirelessPinChanged = true;
            }

        private void ckbShowWirelessPin_CheckedChanged(object sender, EventArgs e)
            {
            // '\0' shows the PIN as plain text, and '*' masks it.
            this.txbWirelessPin.PasswordChar = this.ckbShowWirelessPin.Checked ? '\0' : '*';
            }

        private void txbWirelessPin_KeyPress(object sender, KeyPressEventArgs e)
            {
            // Lets only digits and control keys such as backspace through.
            if (!Char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                {
                e.Handled = true;
                }
            }

        private void rbSwitchModeDisabled_CheckedChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.switchModeChanged = true;
            }

        private void rbSwitchModeOnOff_CheckedChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.switchModeChanged = true;
            this.UpdateTabPagesEnabled();
            }

        private void rbSwitchModeConstantBrightness_CheckedChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.switchModeChanged = true;
            this.UpdateTabPagesEnabled();
            }

        private void tbSwitchModeBrightness_ValueChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.switchModeChanged = true;
            this.UpdateTabPagesEnabled();
            }

        /// <summary>
        /// The constant brightness page is enabled only in constant mode. The groups page is
        /// enabled in on/off or constant mode. The on/off page stays in tpcTabs only with the
        /// capability, and is enabled only in on/off mode. The index checks keep the add and remove
        /// repeatable on every load and radio change.
        /// </summary>
        private void UpdateTabPagesEnabled()
            {
            this.tpgConstantBrightness.Enabled = this.rbSwitchModeConstantBrightness.Checked;
            this.tpgSwitchGroups.Enabled = this.rbSwitchModeOnOff.Checked || this.rbSwitchModeConstantBrightness.Checked;

            if(this.lightSwitchBox.Capabilities.SupportsLightSwitchBoxConfiguration)
            {
                this.tpgOnOffMode.Enabled = this.rbSwitchModeOnOff.Checked;
                if (this.tpcTabs.TabPages.IndexOf(this.tpgOnOffMode) < 0)
                    {
                    this.tpcTabs.TabPages.Add(this.tpgOnOffMode);
                    }
                if (HiddenTabs.TabPages.IndexOf(tpgOnOffMode) >= 0)
                    {
                    HiddenTabs.TabPages.Remove(tpgOnOffMode);
                    }
            }
            else
            {
                if (HiddenTabs.TabPages.IndexOf(tpgOnOffMode) < 0)
                {
                    HiddenTabs.TabPages.Add(tpgOnOffMode);
                }
                if (this.tpcTabs.TabPages.IndexOf(this.tpgOnOffMode) >= 0)
                {
                    this.tpcTabs.TabPages.Remove(this.tpgOnOffMode);
                }
            }
            }

        /// <summary>
        /// The checkboxes sit at x=4, 24 px apart and 36 px narrower than the panel. Index 2
        /// becomes "Group 3" at y=48, and index 0 also carries the factory default text. They hook
        /// Click rather than CheckedChanged, so setting Checked in code does not flag a change.
        /// </summary>
        private void CreateSwitchGroupCheckBoxes()
            {
            // event handler
            EventHandler anyGrpChg = (s, e) =>
                {
                this.ChangedState = true;
                this.groupsChanged = true;
                };

            for (int i = 0; i < CHECKBOX_COUNT; i++)
                {
                FlatCheckBox chk = new FlatCheckBox();
                chk.AutoSize = false;
                chk.Size = new System.Drawing.Size(this.panChecks.ClientRectangle.Width - 36, 24);
                if (i == 0)
                    {
                    // Group 1
                    chk.Text = string.Format("{0} {1} ({2})", Resources.Group, i + 1, Resources.FactoryDefault);
                    }
                else
                    {
                    chk.Text = string.Format("{0} {1}", Resources.Group, i + 1);
                    }

                chk.Location = new System.Drawing.Point(4, i * 24);
                chk.Click += anyGrpChg;

                this.checkboxes[i] = chk;
                }

            this.panChecks.Controls.AddRange(this.checkboxes);
            }

        private void LoadSwitchGroupCheckBoxes()
            {
            var groups = this.lightSwitchBox.ManualOverrideSwitchGroups;
            for (int i = 0; i < CHECKBOX_COUNT; i++)
                {
                // Uses the selection's indexer, with bit i for checkbox i.
                this.checkboxes[i].Checked = groups[i];
                }
            }

        private ManualOverrideSwitchGroupSelection GetSelectedSwitchGroups()
            {
            // Starts from None. Select returns the updated value, which is assigned back each
            // time.
            ManualOverrideSwitchGroupSelection groups = ManualOverrideSwitchGroupSelection.None;
            for (int i = 0; i < CHECKBOX_COUNT; i++)
                {
                if (this.checkboxes[i].Checked)
                    {
                    groups = groups.Select(i);
                    }
                }

            return groups;
            }

        /// <summary>
        /// Sets the flags itself, because setting Checked in code fires no Click.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
            {
            for (int i = 0; i < this.checkboxes.Length; i++)
                {
                this.checkboxes[i].Checked = true;
                }

            this.ChangedState = true;
            this.groupsChanged = true;
            }

        private void btnNone_Click(object sender, EventArgs e)
            {
            for (int i = 0; i < this.checkboxes.Length; i++)
                {
                this.checkboxes[i].Checked = false;
                }

            this.ChangedState = true;
            this.groupsChanged = true;
            }

        /// <summary>
        /// Stops the timer, aborts the scan and waits for it to end before closing the link. This
        /// order keeps the scan thread from using the hub after it is disposed.
        /// </summary>
        private void LightSwitchBoxConfigDialog_FormClosed(object sender, FormClosedEventArgs e)
            {
            this.timCheckComPort.Enabled = false;
            this.abortScanning = true;
            this.scanFinishedEvent.Wait();

            // dispose IOHub to close serial port
            if (this.ioHub != null)
                {
                if (this.ioHub.DataLink != null)
                    {
                    this.ioHub.DataLink.Close();
                    this.ioHub.DataLink.Dispose();
                    this.ioHub.DataLink = null;
                    }

                this.ioHub.Dispose();
                this.ioHub = null;
                }

            if (this.refreshManager != null)
                {
                this.refreshManager.Dispose();
                this.refreshManager = null;
                }
            }

        private void LoadConstantBrightnessConfig()
            {
            // A null config loads 0 into both fields.
            var constBrightnessConfig = this.lightSwitchBox.APConstantBrightnessConfig;
            // The value must lie within 0..65000, the designer's range, or the assignment throws.
            this.nudConstantBrightnessTargetValue.Value = constBrightnessConfig?.TargetBrightnessLux ?? 0;
            // The range is 0..255, which matches the byte cast in Save.
            this.nudPvalueOfPidController.Value = constBrightnessConfig?.ControlParameter ?? 0;
            }

        private void nudConstantBrightnessTargetValue_ValueChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.constantBrightnessChanged = true;
            }

        private void nudConstantBrightnessTargetValue_ValueChanged(object sender, KeyPressEventArgs e)
            {
            this.ChangedState = true;
            this.pValueOfPidControllerChanged = true;
            }

        private void nudPvalueOfPidController_ValueChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.pValueOfPidControllerChanged = true;
            }

        private void nudPvalueOfPidController_ValueChanged(object sender, KeyPressEventArgs e)
            {
            this.ChangedState = true;
            this.constantBrightnessChanged = true;
            }

        private void nupBrightness_ValueChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.onOffBrightnessChanged = true;
            }

        private void nupBrightness_ValueChanged(object sender, KeyPressEventArgs e)
            {
            this.ChangedState = true;
            this.onOffBrightnessChanged = true;
            }

        private void nupTimeout_ValueChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.timeoutValueChanged = true;
            }

        /// <summary>
        /// Marks a change on any key press, before the typed value is committed.
        /// </summary>
        private void nupTimeout_KeyPress(object sender, KeyPressEventArgs e)
            {
            this.ChangedState = true;
            this.timeoutValueChanged = true;
            }

        private void chkbAutoDeactivation_CheckedChanged(object sender, EventArgs e)
            {
            this.UpdateOnOffModeControls();
            this.ChangedState = true;
            this.autoDeactivationStateChanged = true;
            }

        /// <summary>
        /// While disabled, Minimum drops to 0 and the value is forced to 0, which LoadData reads
        /// back as auto deactivation off. When enabled, Minimum 1 raises a value of 0 to 1, as
        /// NumericUpDown does whenever Minimum passes Value.
        /// </summary>
        private void UpdateOnOffModeControls()
            {
            this.nupTimeout.Enabled = this.chkbAutoDeactivation.Checked;
            this.chkbRetrigger.Enabled = this.chkbAutoDeactivation.Checked;
            if (!this.nupTimeout.Enabled)
                {
                this.nupTimeout.Minimum = 0;
                this.nupTimeout.Value = 0;
                }
            else
                {
                this.nupTimeout.Minimum = 1;
                }
            }

        private void chkbRetrigger_CheckedChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.retriggerStateChanged = true;
            }

        /// <summary>
        /// Shared by all eight broadcast channel checkboxes.
        /// </summary>
        private void chkbChannel_CheckedChanged(object sender, EventArgs e)
            {
            this.ChangedState = true;
            this.broadcastRfChannelsChanged = true;
            }

        /// <summary>
        /// Shared by the Fix and Flashing radios.
        /// </summary>
        private void RbLightSwitchMode_CheckedChanged(object sender, EventArgs e)
            {
            this.modeChanged = true;
            this.ChangedState = true;
            }

        /// <summary>
        /// ScanningIdle waits for the timer. Scanning means the background scan is running.
        /// ManuallySelected covers a manual probe. Connected means a device answered.
        /// </summary>
        private enum ComPortSelectionStates
            {
            ScanningIdle,
            Scanning,
            ManuallySelected,
            Connected
            }
    }
}
