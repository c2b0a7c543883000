/*
 * Loads the stored application settings into a tabbed dialog, tracks which groups of controls the
 * user edits, and writes back only those groups. SettingsDialog_Load fills every control from
 * Properties.Settings.Default while isLoading is set. It then clears the per-group change flags
 * that the controls' own change events raised during the fill. Each change handler sets its
 * group's flag and calls UpdateApplyButtonState, so the Apply button follows the flags. Save runs
 * from Apply, or from OK when Apply is enabled; it persists the flagged groups, pushes TTL,
 * wireless channel and auto-update into the running application, and clears the flags. Password
 * and channel buttons work outside this flag scheme: they open wizards or dialogs and then re-read
 * the stored state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Positioning;
using GMap.Net.Extensions.Markers;
using BridaLio;
using SLedConfigurator.GPS;
using SLedConfigurator.WirelessChannelMigration;
using SLedConfigurator.WirelessPasswordMigration;
using Utils = BridaLio.Utils;

namespace SLedConfigurator
{
    public partial class SettingsDialog : Form
    {
        /// <summary>
        /// Chooses the tab the constructor opens on. The constructor maps each value to a tab by
        /// case, not by index.
        /// </summary>
        public enum SettingsPage
        {
            General = 0,
            Connection = 1,
            Security = 2,
            Map = 3,
            GPSReceiver = 4,
        }

        /// <summary>
        /// Each ...Changed flag marks one settings group as edited since load or the last save.
        /// Save writes only flagged groups and clears each flag it handles, and
        /// UpdateApplyButtonState enables Apply while any of them is set.
        /// </summary>
        private bool saveMainWindowStateChanged;

        private bool languageChanged;

        private bool ttlChanged;

        private bool connectionChanged;

        private bool gpsChanged;

        private bool channelChanged;

        private bool autoUpdateChanged;

        private bool autoDownloadFirmwareChanged;

        private bool deviceListChanged;

        /// <summary>
        /// Set only by the reset button and read by no control; when saved it switches all four
        /// info message-box settings back on.
        /// </summary>
        private bool resetInfoStatesChanged;

        private bool mapMarkerChanged;

        private bool mapAutoPositionChanged;

        private bool autoDetectKnownProblemsChanged;

        /// <summary>
        /// True while SettingsDialog_Load fills the controls. Their change events still set flags
        /// then, but UpdateApplyButtonState does nothing until the load finishes and the flags have
        /// been cleared.
        /// </summary>
        private bool isLoading;

        private NmeaInterpreter nmeaInterpreter=new NmeaInterpreter();

        /// <summary>
        /// Wraps a culture for the language combo box. ToString returns the native name, which is
        /// both the text the list shows and the key it is sorted by.
        /// </summary>
        private class LanguageItem
        {
            public readonly System.Globalization.CultureInfo Culture;

            public LanguageItem(System.Globalization.CultureInfo culture)
            {
                this.Culture = culture;
            }

            public override string ToString()
            {
                return this.Culture.NativeName;
            }
        }

        //
        // Constructor
        //
        public SettingsDialog(SettingsPage activePage)
        {
            // Text comes from the resources as a format string; string.Format fills its
            // placeholder with the branding's application name, which needs InitializeComponent to
            // have applied the resources first.
            this.InitializeComponent();
            this.Text = string.Format(this.Text, Brandings.Branding.ApplicationName);

            // A value outside the enum matches no case, so the designer's SelectedIndex 0 (the
            // General tab) stays selected.
            switch (activePage)
            {
                case SettingsPage.General:
                    this.tabControl1.SelectedTab = this.tabPage1;
                    break;
                case SettingsPage.Connection:
                    this.tabControl1.SelectedTab = this.tabPage2;
                    break;
                case SettingsPage.Security:
                    this.tabControl1.SelectedTab = this.tabSecurity;
                    break;
                case SettingsPage.Map:
                    this.tabControl1.SelectedTab = this.tabMap;
                    break;
                case SettingsPage.GPSReceiver:
                    this.tabControl1.SelectedTab = this.tabPage3;
                    break;
            }

            // These are static detection events whose handlers check InvokeRequired, so they may
            // run off the UI thread. Both handlers marshal themselves back with Invoke, so they are
            // taken off when the dialog closes.
            Devices.DeviceDetected += Devices_DeviceDetected;
            Devices.DeviceDetectionCompleted += Devices_DeviceDetectionCompleted;
            // The Devices events are static, so without this removal they would keep a reference
            // to the dialog after it closes.
            this.FormClosed += (s, e) =>
            {
                Devices.DeviceDetected -= Devices_DeviceDetected;
                Devices.DeviceDetectionCompleted -= Devices_DeviceDetectionCompleted;
            };
        }

        //
        // Helper methods
        //

        private void UpdateApplyButtonState()
        {
            // During load every control assignment fires a change handler; returning here leaves
            // the button alone until the single call at the end of SettingsDialog_Load.
            if (this.isLoading) return;

            // resetInfoStatesChanged counts as well, so pressing the reset button alone enables
            // Apply.
            this.btnApply.Enabled = this.ttlChanged ||
                                    this.connectionChanged ||
                                    this.languageChanged ||
                                    this.gpsChanged ||
                                    this.channelChanged ||
                                    this.autoUpdateChanged ||
                                    this.autoDownloadFirmwareChanged ||
                                    this.autoDetectKnownProblemsChanged ||
                                    this.deviceListChanged ||
                                    this.resetInfoStatesChanged ||
                                    this.saveMainWindowStateChanged ||
                                    this.mapMarkerChanged ||
                                    this.mapAutoPositionChanged;
        }

        /// <summary>
        /// Item 0 is the Automatic entry and item n stands for channel n - 1. Save,
        /// SettingsDialog_Load and StartChannelMigrationWizard all rely on this offset.
        /// </summary>
        private void LoadWirelessChannelComboBox()
        {
            this.cboWirelessChannel.BeginUpdate();
            try
            {
                this.cboWirelessChannel.Items.Clear();
                this.cboWirelessChannel.Items.Add(GlobalStrings.WirelessChannel_Automatic);
                // With a connected dongle the count comes from its reported capabilities;
                // otherwise it is the number of WirelessChannels enum members. For a count of 4
                // the box gets Automatic plus entries for channels 0 to 3, each showing the index
                // and its frequency in GHz.
                var channels = Utils.Singleton<SLedApplicationController>.Instance.IOController.IsConnected
                    ? Utils.Singleton<SLedApplicationController>.Instance.USBDongle.Capabilities.SupportedWirelessChannels
                    : Enum.GetValues(typeof(WirelessChannels)).Length;
                for (int i = 0; i < channels; i++)
                {
                    this.cboWirelessChannel.Items.Add($@"{i}: {((WirelessChannels)((byte)i)).GetFrequencyStringGHz()}");
                }                
            }
            finally
            {
                this.cboWirelessChannel.EndUpdate();
            }
        }

        /// <summary>
        /// Fills the language box with the supported neutral cultures and preselects the current UI
        /// language, falling back to English when it is not listed.
        /// </summary>
        private void LoadLanguageComboBox()
        {
            // We wish to support only certain languages. All cultures are listed (the filter below
            // keeps the supported neutral ones): Mono lists no installed Win32 cultures.
            var cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);
            var currentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // For simplicity, en-GB is treated as en
            var english = new System.Globalization.CultureInfo("en");
            if (currentCulture.Name == "en-GB") currentCulture = english;
            LanguageItem equalItem = null, englishItem = null;

            // Only neutral cultures (a language without a region, such as "de") are kept, so
            // regional variants never appear as separate entries.
            var filteredList = from c in cultures
                where c.IsNeutralCulture
                select c;

            // Supported languages
            var enabledLanguages = new List<string>
            {
                "DE",
                "RU",
                "EN",
                "RO",
                "FR",
                "PL",
                "ES",
                "IT",
            };

            var cList = new List<LanguageItem>();
            foreach(var c in filteredList)
            {
                // Matches on the uppercased two-letter ISO code, so "de" passes through "DE".
                if (!enabledLanguages.Contains(c.TwoLetterISOLanguageName.ToUpperInvariant()))
                    continue;

                var item = new LanguageItem(c);
                cList.Add(item);

                // Only an exact name match counts. A regional current culture such as "de-DE"
                // matches no neutral entry and ends on the English fallback; en-GB was mapped to
                // "en" above so it does match.
                if(c.Name == currentCulture.Name)
                    equalItem = item;

                if (c.Name == english.Name)
                    englishItem = item;
            }

            cList.Sort((i1, i2) => i1.ToString().CompareTo(i2.ToString()));
            this.cboLanguage.Items.AddRange(cList.ToArray());
            // Assigning SelectedItem fires cboLanguage_SelectedIndexChanged, which sets
            // languageChanged; the assignment right after decides the real value. When the UI
            // language was not found, the flag stays true, so Apply is enabled after load and
            // saving stores English.
            if(equalItem != null)
            {
                this.cboLanguage.SelectedItem = equalItem;
                this.languageChanged = false;
            }
            else
            {
                this.cboLanguage.SelectedItem = englishItem;
                this.languageChanged = true;
            }
        }

        /// <summary>
        /// Lists the serial port names the system reports. No port is selected here;
        /// SettingsDialog_Load picks one afterwards.
        /// </summary>
        private void LoadGPSComPortComboBox()
        {
            this.cboGPSReceiverPort.BeginUpdate();
            this.cboGPSReceiverPort.Items.Clear();

            this.cboGPSReceiverPort.Items.AddRange(SerialPort.GetPortNames());

            this.cboGPSReceiverPort.EndUpdate();
        }

        /// <summary>
        /// The stored setting is cast to the marker collection type and selected. If it is not one
        /// of the three items added, the selection stays null and BubbleDefault is used. The flag
        /// is cleared because the SelectedItem assignments fire SelectedIndexChanged.
        /// </summary>
        private void LoadMapDeviceMarkerComboBox()
        {
            this.cboMapDeviceMarkers.BeginUpdate();
            this.cboMapDeviceMarkers.Items.Clear();

            this.cboMapDeviceMarkers.Items.Add(iLightMapDeviceMarkerCollection.BubbleDefault);
            this.cboMapDeviceMarkers.Items.Add(iLightMapDeviceMarkerCollection.Circle);
            this.cboMapDeviceMarkers.Items.Add(iLightMapDeviceMarkerCollection.CircleSmall);

            this.cboMapDeviceMarkers.EndUpdate();
            this.cboMapDeviceMarkers.SelectedItem = (iLightMapDeviceMarkerCollection)Properties.Settings.Default.MapMarker_Devices;
            if (this.cboMapDeviceMarkers.SelectedItem == null)
            {
                this.cboMapDeviceMarkers.SelectedItem = iLightMapDeviceMarkerCollection.BubbleDefault;
            }
            this.mapMarkerChanged = false;
        }
        /// <summary>
        /// Same pattern as the device-marker box, but with single icons: Person small and large,
        /// crosshairs in two sizes with and without red, and a small USB stick. The small Person
        /// icon is the fallback when the stored icon is not matched.
        /// </summary>
        private void LoadMapLocalPositionMarkerComboBox()
        {
            this.cboMapLocalPositionMarker.BeginUpdate();
            this.cboMapLocalPositionMarker.Items.Clear();

            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.Person(MarkerSizes.Small));
            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.Person(MarkerSizes.Large));

            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.CrossHair(MarkerSizes.Small));
            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.CrossHair(MarkerSizes.Small, MarkerColors.Red));
            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.CrossHair(MarkerSizes.Medium));
            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.CrossHair(MarkerSizes.Medium, MarkerColors.Red));

            this.cboMapLocalPositionMarker.Items.Add(iLightMarkerIcon.USBStick(MarkerSizes.Small));

            this.cboMapLocalPositionMarker.EndUpdate();
            this.cboMapLocalPositionMarker.SelectedItem = (iLightMarkerIcon)Properties.Settings.Default.MapMarker_LocalPosition;
            if (this.cboMapLocalPositionMarker.SelectedItem == null)
            {
                this.cboMapLocalPositionMarker.SelectedItem = iLightMarkerIcon.Person(MarkerSizes.Small);
            }
            this.mapMarkerChanged = false;
        }

        /// <summary>
        /// Writes every flagged group to Properties.Settings.Default, clearing each flag first, and
        /// pushes some values into the running application. It then persists the settings and
        /// refreshes Apply, which ends disabled because all thirteen flags are now false. Returns
        /// true; btnOK_Click closes the dialog only on a true result.
        /// </summary>
        private bool Save()
        {
            if (this.languageChanged)
            {
                this.languageChanged = false;
                Properties.Settings.Default.Language = ((LanguageItem)this.cboLanguage.SelectedItem).Culture.Name;
                // The UI culture is switched to the chosen language only while the restart notice
                // is shown, so the notice can appear in that language. It is then restored, so the
                // rest of the running UI is not re-localized here.
                var oldCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ((LanguageItem)this.cboLanguage.SelectedItem).Culture;
                MessageBox.Show(this, GlobalStrings.RestartToApplyLanguageMsgBox_Msg, GlobalStrings.RestartToApplyLanguageMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Threading.Thread.CurrentThread.CurrentUICulture = oldCulture;
            }
                
            if (this.saveMainWindowStateChanged)
            {
                this.saveMainWindowStateChanged = false;
                Properties.Settings.Default.SaveMainWindowState = this.ckbSaveMainWindowState.Checked;
            }

            if (this.resetInfoStatesChanged)
            {
                this.resetInfoStatesChanged = false;
                Properties.Settings.Default.ShowAutoUpdaterInfoMsgBox = true;
                Properties.Settings.Default.ShowGroupOpModeInfoMsgBox = true;
                Properties.Settings.Default.ShowVersionInfoMsgBox = true;
                Properties.Settings.Default.ShowGroupManualOverrideSwitchInfoMsgBox = true;
            }

            if (this.ttlChanged)
            {
                this.ttlChanged = false;
                // nudTTL is limited to 0 to 255, so Convert.ToByte cannot overflow. The value goes
                // both into settings and directly into the IO controller's MaxTTL.
                Properties.Settings.Default.MaxTTL = Convert.ToByte(this.nudTTL.Value);
                Utils.Singleton<SLedApplicationController>.Instance.IOController.MaxTTL = Properties.Settings.Default.MaxTTL;
            }

            if (this.connectionChanged)
            {
                this.connectionChanged = false;
                Properties.Settings.Default.AutoConnect = this.ckbAutoConnect.Checked;
            }

            if (this.gpsChanged)
            {
                this.gpsChanged = false;
                Properties.Settings.Default.AutoConnectGPS = this.ckbGPSConnectAtStartup.Checked;
                // With no port selected, for example when the system lists no serial ports, the
                // stored port is kept unchanged.
                if (this.cboGPSReceiverPort.SelectedItem != null)
                {
                    Properties.Settings.Default.GPSComPort = (string)this.cboGPSReceiverPort.SelectedItem;
                }
                // Save user type selection
                if (this.rbGPSTypeNMEA.Checked)
                {
                    GPSController.InterfaceType = GPSController.GPSInterfaceType.NmeaComPort;
                }
                else if (this.rbGPSTypeWinLocationAPI.Checked)
                {
                    GPSController.InterfaceType = GPSController.GPSInterfaceType.WindowsLocationAPI;
                }else
                {
                    GPSController.InterfaceType = GPSController.GPSInterfaceType.None;
                }
                // The type is set on the static GPSController and stored by enum name, which
                // SettingsDialog_Load parses back ignoring case. When neither radio is checked,
                // None is stored.
                Properties.Settings.Default.GPSReceiverInterfaceType = Enum.GetName(typeof(GPSController.GPSInterfaceType), GPSController.InterfaceType);
            }

            if (this.mapMarkerChanged)
            {
                this.mapMarkerChanged = false;
                // Both marker selections are saved together because one flag covers both boxes.
                Properties.Settings.Default.MapMarker_Devices = (iLightMapDeviceMarkerCollection)this.cboMapDeviceMarkers.SelectedItem;
                Properties.Settings.Default.MapMarker_LocalPosition = (iLightMarkerIcon)this.cboMapLocalPositionMarker.SelectedItem;
            }

            if (this.mapAutoPositionChanged)
            {
                this.mapAutoPositionChanged = false;
                Properties.Settings.Default.MapAutoPosition = this.ckbMapAutoPosition.Checked;
            }

            if (this.channelChanged)
            {
                this.channelChanged = false;
                // Index 0 (Automatic) keeps the last explicit channel in settings; any other index
                // n stores channel n - 1, so index 3 stores channel 2. The controller then
                // receives that retained channel together with AutoDetectWirelessChannel.
                if (this.cboWirelessChannel.SelectedIndex == 0)
                {
                    Properties.Settings.Default.AutoWirelessChannel = true;
                    // leave Properties.Settings.Default.WirelessChannel as is.
                }
                else
                {
                    Properties.Settings.Default.AutoWirelessChannel = false;
                    Properties.Settings.Default.WirelessChannel = (byte) (this.cboWirelessChannel.SelectedIndex  - 1);
                }

                Utils.Singleton<SLedApplicationController>.Instance.WirelessChannel = (WirelessChannels) Properties.Settings.Default.WirelessChannel;
                Utils.Singleton<SLedApplicationController>.Instance.AutoDetectWirelessChannel = Properties.Settings.Default.AutoWirelessChannel;
                
                // Since devices are not accessible anymore (wrong channel), needs to be removed
                this.ClearDeviceList();
            }

            if (this.autoUpdateChanged)
            {
                this.autoUpdateChanged = false;
                Properties.Settings.Default.AutoUpdateCheck = this.ckbAutoUpdateEnabled.Checked;
                // The auto-update controller is refreshed only after the new value is in the
                // settings.
                AutoUpdate.AutoUpdateController.Instance.RefreshState();
            }

            if (this.autoDownloadFirmwareChanged)
            {
                this.autoDownloadFirmwareChanged = false;
                Properties.Settings.Default.AutoDownloadFirmware = this.ckbAutoDownloadFirmware.Checked;
            }

            if (this.deviceListChanged)
            {
                this.deviceListChanged = false;
                Properties.Settings.Default.ShowInRangeGroup = this.ckbDeviceListShowInRange.Checked;
                Properties.Settings.Default.ShowOnlineDevicesGroup = this.ckbDeviceListShowOnlineDevices.Checked;
                // The radio pair is stored as one boolean: true sorts by reception quality, false
                // sorts alphabetically.
                Properties.Settings.Default.SortRSSIRatherThanName = this.frbReceptionQuality.Checked;
            }
            if (this.autoDetectKnownProblemsChanged)
            {
                this.autoDetectKnownProblemsChanged = false;
                Properties.Settings.Default.AutoDetectKnownProblems = this.ckbAutoDetectKnownProblems.Checked;
            }

            this.UpdateApplyButtonState();
            // Persists the settings to storage on every call, whichever groups were flagged.
            Properties.Settings.Default.Save();
            return true;
        }

        /// <summary>
        /// Runs the password migration wizard modally and refreshes the lock icon and label
        /// whatever the outcome. The return value tells whether the wizard ended with OK; the
        /// button handler ignores it.
        /// </summary>
        private bool StartPasswordMigrationWizard()
        {
            MigrateWirelessPasswordWizard wiz = new MigrateWirelessPasswordWizard();
            bool completed = wiz.ShowDialog(this) == DialogResult.OK;
            this.RefreshSystemPasswordState();
            return completed;
        }

        /// <summary>
        /// Only an OK result applies the entered password; cancelling leaves settings and devices
        /// untouched.
        /// </summary>
        private void ShowPasswordChangeDialog()
        {
            WirelessPasswordMigration.ChangePasswordDialog dlg = new ChangePasswordDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetSystemPassword(dlg.Password);
            }
        }

        /// <summary>
        /// Removes from KnownDevices every device that is neither pinned nor present in
        /// KnownDevicesTree, so pinned and tree-listed devices stay. Called after a channel change
        /// is saved and before a password is set.
        /// </summary>
        private void ClearDeviceList()
        {
            foreach (slControlDeviceListItem deviceListItem in Utils.Singleton<SLedApplicationController>.Instance.KnownDevicesManager.KnownDevices)
            {
                if (!deviceListItem.IsPinned &&
                    !Utils.Singleton<SLedApplicationController>.Instance.KnownDevicesManager.KnownDevicesTree.ContainsDevice(deviceListItem))
                {              
                    Utils.Singleton<SLedApplicationController>.Instance.KnownDevicesManager.KnownDevices.Remove(deviceListItem);
                }
            }
        }

        /// <summary>
        /// Creates a WirelessPassword object in settings if there is none, prunes the device list,
        /// then lets SystemPasswordHelper set the password with retry on failure. The wait cursor
        /// is restored in finally even if the helper throws.
        /// </summary>
        private void SetSystemPassword(UInt16 password)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (Properties.Settings.Default.SystemPassword == null)
                {
                    Properties.Settings.Default.SystemPassword = new BridaLio.Configuration.WirelessPassword();
                }

                ClearDeviceList();

                SystemPasswordHelper.SetSystemPassword(this, password, true, SystemPasswordDialogArguments.RetryOnFailure);
                this.RefreshSystemPasswordState();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The lock icon, label and Clear button reflect whether a password is set; a null password
        /// object counts as not set, which also disables Clear.
        /// </summary>
        private void RefreshSystemPasswordState()
        {
            if ((Properties.Settings.Default.SystemPassword != null) && Properties.Settings.Default.SystemPassword.HasPassword)
            {
                this.picSystemPasswordState.Image = Pictures.LockClosed16;
                this.lblSystemPasswordState.Text = GlobalStrings.Settings_SystemPasswordSet;
                this.btnClearSystemPassword.Enabled = true;
            }
            else
            {
                this.picSystemPasswordState.Image = Pictures.LockOpen16;
                this.lblSystemPasswordState.Text = GlobalStrings.Settings_SystemPasswordNotSet;
                this.btnClearSystemPassword.Enabled = false;
            }
        }

        /// <summary>
        /// After the wizard closes, the channel box is re-synced from the stored settings with the
        /// same index mapping as SettingsDialog_Load. channelChanged is then reset so this
        /// programmatic selection does not count as a pending edit.
        /// </summary>
        private bool StartChannelMigrationWizard()
        {
            var wiz = new MigrateWirelessChannelWizard();
            var completed = wiz.ShowDialog(this) == DialogResult.OK;
            if(Properties.Settings.Default.AutoWirelessChannel)
            {
                this.cboWirelessChannel.SelectedIndex = 0; // Automatic
            }
            else 
            {
                // Index is the stored channel + 1, and stored channels above 3 show as Automatic:
                // stored 2 gives index 3, stored 5 gives index 0.
                this.cboWirelessChannel.SelectedIndex = (Properties.Settings.Default.WirelessChannel > 3) ? 0 : (Properties.Settings.Default.WirelessChannel + 1);
            }
            
            // Reset gui change marker
            this.channelChanged = false;
            this.UpdateApplyButtonState();
            return completed;
        }

        //
        // GUI Events
        //

        private void SettingsDialog_Load(object sender, EventArgs e)
        {
            // isLoading is set before any control is touched and cleared in finally, so an
            // exception during load does not leave UpdateApplyButtonState switched off.
            this.isLoading = true;
            try
            {
                this.AutoScaleDimensions = new SizeF(96F, 96F);
                // General Settings
                this.LoadLanguageComboBox();
                // Each assignment in this method fires the control's change handler, which sets
                // its flag; resetting the flag right after keeps loaded values from counting as
                // user edits.
                this.ckbSaveMainWindowState.Checked = Properties.Settings.Default.SaveMainWindowState;
                this.saveMainWindowStateChanged = false;

                // Connection Settings
                this.ckbAutoConnect.Checked = Properties.Settings.Default.AutoConnect;
                this.connectionChanged = false;


                // Expert Settings
                this.nudTTL.Value = Properties.Settings.Default.MaxTTL;
                this.ttlChanged = false;

                // GPS Receiver
                this.LoadGPSComPortComboBox();
                // Select last used type
                GPSController.GPSInterfaceType lastUsedGPSConnectionType = GPSController.GPSInterfaceType.None;
                // TryParse ignores case, and an unreadable stored value falls back to NmeaComPort.
                // A stored None leaves both type radios unchecked below, overriding the designer's
                // default check on the Windows Location API radio.
                if (!System.Enum.TryParse(Properties.Settings.Default.GPSReceiverInterfaceType, true, out lastUsedGPSConnectionType))
                {
                    lastUsedGPSConnectionType = GPSController.GPSInterfaceType.NmeaComPort; // Default value in case nothing could be read
                }

                this.ckbGPSConnectAtStartup.Checked = Properties.Settings.Default.AutoConnectGPS;
                if (!string.IsNullOrEmpty(Properties.Settings.Default.GPSComPort))
                {
                    var items = this.cboGPSReceiverPort.Items;
                    // Stored port and list entries are compared after uppercasing and trimming,
                    // and an entry matches when it contains the stored text. The first match is
                    // selected; if none matches, nothing is selected.
                    var ids = Properties.Settings.Default.GPSComPort.ToUpper().Trim();
                    for (var i = 0; i < items.Count; i++)
                    {
                        var item = ((string)items[i]).ToUpper().Trim();

                        if (!item.Contains(ids)) continue;

                        this.cboGPSReceiverPort.SelectedIndex = i;
                        break;
                    }
                }

                // Set last selected receiver type
                this.rbGPSTypeWinLocationAPI.Checked = (lastUsedGPSConnectionType == GPSController.GPSInterfaceType.WindowsLocationAPI);
                // Setting this radio fires rbGPSTypeNMEA_CheckedChanged, which also enables or
                // disables the port box, found-device list and scan button to match; gpsChanged is
                // reset afterwards.
                this.rbGPSTypeNMEA.Checked = (lastUsedGPSConnectionType == GPSController.GPSInterfaceType.NmeaComPort);
                this.gpsChanged = false;

                // Channel Settings
                this.LoadWirelessChannelComboBox();
                // Uses the same mapping as StartChannelMigrationWizard: Automatic at index 0,
                // index = channel + 1, and stored channels above 3 shown as Automatic.
                if (Properties.Settings.Default.AutoWirelessChannel)
                {
                    this.cboWirelessChannel.SelectedIndex = 0; // Automatic
                }
                else
                {
                    this.cboWirelessChannel.SelectedIndex = (Properties.Settings.Default.WirelessChannel > 3) ? 0 : (Properties.Settings.Default.WirelessChannel + 1);
                }
                this.channelChanged = false;

                // Updates
                this.ckbAutoUpdateEnabled.Checked = Properties.Settings.Default.AutoUpdateCheck;
                this.autoUpdateChanged = false;
                this.ckbAutoDownloadFirmware.Checked = Properties.Settings.Default.AutoDownloadFirmware;
                this.autoDownloadFirmwareChanged = false;
                this.ckbAutoDetectKnownProblems.Checked = Properties.Settings.Default.AutoDetectKnownProblems;
                this.autoDetectKnownProblemsChanged = false;

                // Behaviour
                this.ckbDeviceListShowInRange.Checked = Properties.Settings.Default.ShowInRangeGroup;
                this.ckbDeviceListShowOnlineDevices.Checked = Properties.Settings.Default.ShowOnlineDevicesGroup;
                // Both radios are set explicitly. Each assignment fires Sorting_CheckedChanged,
                // and deviceListChanged is cleared afterwards.
                if (Properties.Settings.Default.SortRSSIRatherThanName)
                {
                    this.frbAlphabetically.Checked = false;
                    this.frbReceptionQuality.Checked = true;
                }
                else
                {
                    this.frbAlphabetically.Checked = true;
                    this.frbReceptionQuality.Checked = false;
                }
                this.deviceListChanged = false;

                // Map Settings
                this.LoadMapDeviceMarkerComboBox();
                this.LoadMapLocalPositionMarkerComboBox();
                this.ckbMapAutoPosition.Checked = Properties.Settings.Default.MapAutoPosition;
                this.mapAutoPositionChanged = false;

                 // Security
                this.RefreshSystemPasswordState();
            }
            finally
            {
                this.isLoading = false;
            }

            // This is the only Apply-state update for the load. It disables Apply unless the
            // language fallback left languageChanged set.
            this.UpdateApplyButtonState();
        }

        private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.languageChanged = true;
            this.UpdateApplyButtonState();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            this.Save();
        }
        

        /// <summary>
        /// With Apply disabled nothing is pending and the dialog closes with OK directly. Otherwise
        /// Save runs first, and the dialog stays open if it returns false.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled)
            {
                if (this.Save())
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Stay open
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;               
            }
        }

        // Connection Settings

        private void ckbAutoConnect_CheckedChanged(object sender, EventArgs e)
        {
            this.connectionChanged = true;
            this.UpdateApplyButtonState();
        }
        
        // Expert Settings

        private void nudTTL_ValueChanged(object sender, EventArgs e)
        {
            this.ttlChanged = true;
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// The flag is set before the value, so it holds even when the value is already 100 and
        /// ValueChanged does not fire. When ValueChanged does fire, its handler refreshes the Apply
        /// state.
        /// </summary>
        private void btnRestoreExpertDefaults_Click(object sender, EventArgs e)
        {
            this.ttlChanged = true;
            this.nudTTL.Value = 100;
        }

        /// <summary>
        /// Starts DotSpatial device detection for serial devices only, with Bluetooth connections
        /// and detection turned off. The scan button stays disabled until
        /// Devices_DeviceDetectionCompleted re-enables it, and Devices_DeviceDetected appends each
        /// found device.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DotSpatial.Positioning.Devices.AllowBluetoothConnections = false;
            DotSpatial.Positioning.Devices.AllowSerialConnections = true;
            DotSpatial.Positioning.Devices.IsBluetoothDetectionEnabled = false;
            DotSpatial.Positioning.Devices.BeginDetection();
            this.btnGPSStartScan.Enabled = false;
        }

        private void Devices_DeviceDetectionCompleted(object sender, EventArgs e)
        {
            // When raised on a detection thread, the handler re-enters itself through Invoke,
            // which waits until the UI thread has run it; the second call passes the check and
            // re-enables the scan button.
            if (this.InvokeRequired)
            {
                // Invoke on UI thread
                this.Invoke(new Action(() => { this.Devices_DeviceDetectionCompleted(sender, e); }));
                return;
            }
            btnGPSStartScan.Enabled = true;
        }

        private void Devices_DeviceDetected(object sender, DeviceEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke on UI thread
                this.Invoke(new Action(() => { this.Devices_DeviceDetected(sender, e); }));
                return;
            }

            // This dialog never clears the list, so each scan adds to earlier results.
            lstGPSFoundDevices.Items.Add(e.Device);          
        }

        private void nudTTL_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only set to changed on digits (the NumericUpDown has a bug that mostly on switch to the tab and on silly keypresses in the control this is fired even when nothing changed)
            if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                this.ttlChanged = true;
                this.UpdateApplyButtonState();
            }
        }

        private void ckbGPSConnectAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            this.gpsChanged = true;
            this.UpdateApplyButtonState();
        }

        private void cboGPSReceiverPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.gpsChanged = true;
            this.UpdateApplyButtonState();
        }

        private void lstGPSFoundDevices_SelectedValueChanged(object sender, EventArgs e)
        {
            // A found device can be applied only in NMEA mode and only while one is selected.
            btnSelectGPSReceiver.Enabled = (lstGPSFoundDevices.SelectedItem != null) && (rbGPSTypeNMEA.Checked);
        }

        private void btnSelectGPSReceiver_Click(object sender, EventArgs e)
        {
            // Only SerialDevice entries are applied: the first port entry whose uppercased name
            // contains the device's port is selected, which sets gpsChanged through the combo box
            // handler. If no entry matches, the selection is unchanged.
            var serialDevice = this.lstGPSFoundDevices.SelectedItem as SerialDevice;
            if (serialDevice != null)
            {
                for (int i = 0; i < this.cboGPSReceiverPort.Items.Count; i++)
                {
                    if (((string) this.cboGPSReceiverPort.Items[i]).ToUpper().Contains(serialDevice.Port.ToUpper()))
                    {
                        this.cboGPSReceiverPort.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        private void btnStartPasswordMigrationWizard_Click(object sender, EventArgs e)
        {
            this.StartPasswordMigrationWizard();
        }

        private void btnChangeSystemPassword_Click(object sender, EventArgs e)
        {
            this.ShowPasswordChangeDialog();
        }

        private void cboWirelessChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires for the programmatic selections in SettingsDialog_Load and
            // StartChannelMigrationWizard; both reset channelChanged afterwards.
            this.channelChanged = true;
            this.UpdateApplyButtonState();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.StartChannelMigrationWizard();
        }

        private void ckbAutoUpdateEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.autoUpdateChanged = true;
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// Disposed explicitly, since a form shown with ShowDialog is only hidden when it closes.
        /// </summary>
        private void btnMapPrefetch_Click(object sender, EventArgs e)
        {
            var dlg = new Map.PrefetchMapDialog();
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        /// <summary>
        /// Fires on both check and uncheck, so switching type either way updates the NMEA-only
        /// controls. The Windows Location API radio's own handler only marks gpsChanged.
        /// </summary>
        private void rbGPSTypeNMEA_CheckedChanged(object sender, EventArgs e)
        {
            this.cboGPSReceiverPort.Enabled = this.rbGPSTypeNMEA.Checked;
            this.lstGPSFoundDevices.Enabled = this.rbGPSTypeNMEA.Checked;
            this.btnGPSStartScan.Enabled = this.rbGPSTypeNMEA.Checked;
            this.btnSelectGPSReceiver.Enabled = (this.lstGPSFoundDevices.SelectedItem != null) && (this.rbGPSTypeNMEA.Checked);
            this.gpsChanged = true;
            this.UpdateApplyButtonState();
        }

        private void rbGPSTypeWinLocationAPI_CheckedChanged(object sender, EventArgs e)
        {
            this.gpsChanged = true;
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// Keeps at least one of the two device-list groups shown. Unchecking the last checked box
        /// turns the other one back on, and that nested CheckedChanged takes the else branch and
        /// sets deviceListChanged. For example, with Online already off, unchecking InRange turns
        /// Online back on.
        /// </summary>
        private void ckbDeviceListShowInRange_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ckbDeviceListShowInRange.Checked && !this.ckbDeviceListShowOnlineDevices.Checked)
            {
                this.ckbDeviceListShowOnlineDevices.Checked = true;
            }
            else
            {
                this.deviceListChanged = true;
            }
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// Mirror of the handler above with the two boxes swapped.
        /// </summary>
        private void ckbDeviceListShowOnlineDevices_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ckbDeviceListShowInRange.Checked && !this.ckbDeviceListShowOnlineDevices.Checked)
            {
                this.ckbDeviceListShowInRange.Checked = true;
            }
            else
            {
                this.deviceListChanged = true;
            }
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// Shared by both sort radios, so one switch fires it twice (one radio unchecks, the other
        /// checks), setting the same flag.
        /// </summary>
        private void Sorting_CheckedChanged(object sender, EventArgs e)
        {
            this.deviceListChanged = true;
            this.UpdateApplyButtonState();
        }

        private void btnResetInfoStates_Click(object sender, EventArgs e)
        {
            this.resetInfoStatesChanged = true;
            this.UpdateApplyButtonState();
        }

        private void ckbSaveMainWindowState_CheckedChanged(object sender, EventArgs e)
        {
            this.saveMainWindowStateChanged = true;
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// Draws the image at xOffset, vertically centered, then advances xOffset by the image
        /// width so successive images sit side by side. With a 24-pixel-high item and a 16-pixel
        /// image, it is drawn at Top + 4.
        /// </summary>
        private void DrawComboBoxImage(Graphics g, Image image, Rectangle bounds, ref int xOffset)
        {
            g.DrawImage(image, bounds.Left + xOffset, bounds.Top + ((bounds.Height - image.Height) / 2));
            xOffset += image.Width;
        }
        /// <summary>
        /// The text fills the rest of the item to the right of xOffset, left-aligned and vertically
        /// centered; the brush and StringFormat are disposed on each call.
        /// </summary>
        private void DrawComboBoxString(Graphics g, string text, Rectangle bounds, int xOffset, Font font, Color color)
        {
            Rectangle textBounds = new Rectangle(bounds.Left + xOffset, bounds.Top, bounds.Width - xOffset, bounds.Height);
            using(var brush = new SolidBrush(color))
            {
                using (StringFormat stringFormat = new StringFormat())
                {
                    // Vertically centered and left aligned
                    stringFormat.LineAlignment = StringAlignment.Center;
                    g.DrawString(text, font, brush, textBounds, stringFormat);
                }
            }
        }

        /// <summary>
        /// Draws each icon of the collection left to right from x = 2, then the collection name 2
        /// pixels after the last icon. An index outside the item list, such as -1, draws nothing.
        /// </summary>
        private void cboMapDeviceMarkers_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Bounds check
            int markerNum = e.Index;
            if ((markerNum < 0) || (markerNum >= this.cboMapDeviceMarkers.Items.Count)) return;

            // Detect right item
            var marker = (this.cboMapDeviceMarkers.Items[e.Index]) as iLightMapDeviceMarkerCollection;
            if (marker == null) return;

            // Draw all icons in a row
            int preXOffset = 2;
            foreach (iLightMarkerIcon icon in marker.Items.Values)
            {
                DrawComboBoxImage(e.Graphics, icon.Image, e.Bounds, ref preXOffset);
            }

            // Add some space between and render description of marker
            DrawComboBoxString(e.Graphics, marker.Name, e.Bounds, preXOffset + 2, e.Font, e.ForeColor);
            // Draw default focus rectangle if needed (dialogue inherits standard control = native look is kept)
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// Single-icon version: one image from x = 2, then the icon's Id as text.
        /// </summary>
        private void cboMapLocalPositionMarker_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Bounds check
            int markerNum = e.Index;
            if ((markerNum < 0) || (markerNum >= this.cboMapLocalPositionMarker.Items.Count)) return;

            // Detect right item
            var marker = (iLightMarkerIcon)(this.cboMapLocalPositionMarker.Items[e.Index]);
            if (marker == null) return;

            // Draw image of this marker
            int preXOffset = 2;
            DrawComboBoxImage(e.Graphics, marker.Image, e.Bounds, ref preXOffset);

            // Add some space between and render description of marker
            DrawComboBoxString(e.Graphics, marker.Id, e.Bounds, preXOffset + 2, e.Font, e.ForeColor);
            // Draw default focus rectangle if needed (dialogue inherits standard control = native look is kept)
            e.DrawFocusRectangle();
        }

        private void cboMapDeviceMarkers_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mapMarkerChanged = true;
            this.UpdateApplyButtonState();
        }
        private void cboMapLocalPositionMarker_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mapMarkerChanged = true;
            this.UpdateApplyButtonState();
        }

        private void ckbMapAutoPosition_CheckedChanged(object sender, EventArgs e)
        {
            this.mapAutoPositionChanged = true;
            this.UpdateApplyButtonState();
        }

        /// <summary>
        /// With OwnerDrawVariable each item's height is requested here. A collection's row is as
        /// tall as its tallest icon, so icons of 16 and 24 pixels give 24; a collection with no
        /// icons gets height 0.
        /// </summary>
        private void cboMapDeviceMarkers_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Bounds check
            int markerNum = e.Index;
            if ((markerNum < 0) || (markerNum >= this.cboMapDeviceMarkers.Items.Count)) return;

            // Detect right item
            var marker = ((iLightMapDeviceMarkerCollection)this.cboMapDeviceMarkers.Items[e.Index]);
            if (marker == null) return;

            // Update height
            int calculatedHeight = 0;
            foreach (var icon in marker.Items.Values)
            {
                calculatedHeight = Math.Max(calculatedHeight, icon.Image.Height);
            }
            e.ItemHeight = calculatedHeight;
        }
        /// <summary>
        /// The row height is this icon's image height.
        /// </summary>
        private void cboMapLocalPositionMarker_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Bounds check
            int markerNum = e.Index;
            if ((markerNum < 0) || (markerNum >= this.cboMapLocalPositionMarker.Items.Count)) return;

            // Detect right item
            var marker = ((iLightMarkerIcon)this.cboMapLocalPositionMarker.Items[e.Index]);
            if (marker == null) return;

            // Update height
            e.ItemHeight = marker.Image.Height;
        }

        /// <summary>
        /// The default button is No (Button2), so pressing Enter does not clear anything. Only Yes
        /// passes WirelessPassword.None to SetSystemPassword, which also prunes the device list.
        /// </summary>
        private void btnClearSystemPassword_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(this, GlobalStrings.MsgBox_Text_ClearSystemPassword, GlobalStrings.MsgBox_Caption_ClearSystemPassword,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result != System.Windows.Forms.DialogResult.Yes) return;

            this.SetSystemPassword(BridaLio.Configuration.WirelessPassword.None);
        }

        private void ckbAutoDetectKnownProblems_CheckedChanged(object sender, EventArgs e)
        {
            this.autoDetectKnownProblemsChanged = true;
            this.UpdateApplyButtonState();
        }

        private void ckbAutoDownloadFirmware_CheckedChanged(object sender, EventArgs e)
        {
            this.autoDownloadFirmwareChanged = true;
            this.UpdateApplyButtonState();
        }
    }

    
}
