/*
 * Shows one device group: its name, device count, energy figures, a pie chart of saved energy, a
 * map, and buttons that open dialogs acting on every device in the group. Assigning Group moves
 * the PropertyChanged subscription to the new group, points the binding source at it, and
 * recomputes the chart and the dirty-measurement warning, so labels and chart follow the group's
 * own property changes. Bulk actions check for an empty group, show a settings dialog, then add
 * one TaskProgressDialog task per device; the ExecuteTask handler receives each device as
 * task.Item. Warning and chart updates marshal themselves onto the UI thread with BeginInvoke.
 */
using GMap.NET;
using evraZo.WinForms;
using evraZo.WinForms.LedOperationMode;
using evraZo.WinForms.LightSwitch;
using iLightUIHelper;
using SLedConfigurator.Export;
using SLedConfigurator.FirmwareUpdate;
using SLedConfigurator.GPS;
using SLedConfigurator.Map;
using SLedConfigurator.NeighborDevices;
using SLedConfigurator.PowerGraph;
using SLedConfigurator.Properties;
using SLedConfigurator.TaskProgress;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;
using DotSpatial.Positioning;
using SLedConfigurator.LoadSaveConfiguration;
using SLedConfigurator.Brandings;
using BridaLio;
using BridaLio.DeviceList;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using evneRo;
using System.Threading;

namespace SLedConfigurator.GroupProperties
{
    using Resources = SLedConfigurator.Properties.Resources;

    public partial class GroupPropertiesControl : UserControl
	{
        /// <summary>
        /// Current group; the Group setter keeps the PropertyChanged handler attached to this
        /// instance alone.
        /// </summary>
        private slControlGroupTreeNode group;
        private bool serviceMode;
        /// <summary>
        /// Backing value read by UpdateDirtyMeasurmentWarningVisibility, possibly later on the UI
        /// thread, so the latest value written wins.
        /// </summary>
        private bool showDirtyMeasurmentsWarning;
        /// <summary>
        /// Count of one: RefreshMeasurements takes it with Wait(0) and the queued task releases it
        /// in finally, so at most one refresh is pending and extra clicks are dropped.
        /// </summary>
        private SemaphoreSlim refreshSemaphore = new SemaphoreSlim(1);

        public slControlGroupTreeNode Group
		{
			get { return group; }
			set
			{
				// Assigning the same reference does nothing, which avoids attaching the handler
				// twice.
				if (group != value)
				{
                    // Closes an open rename without saving, so typed text is never written to the
                    // newly assigned group.
                    CancelGroupNameChange();
					if (group != null) group.PropertyChanged -= group_PropertyChanged;
					group = value;
					map.SelectedGroup = value;
                    // Runs for null as well; with no group the chart shows 0 saved and 100
                    // remaining.
                    RefreshSavedEnergyChart();
					// With null, the binding source and warning state are left as they were.
					if (group != null)
					{
						iLightGroupBindingSource.DataSource = group;
						ShowDirtyMeasurmentsWarning = !Group.AllDevicesOnline || !Group.AllDevicesSupportEnergyMeasurment;
						group.PropertyChanged += group_PropertyChanged;
					}
				}
			}
		}

        /// <summary>
        /// In service mode the power-profile button is shown and the panel is 40 pixels taller (322
        /// versus 282) to fit it.
        /// </summary>
        public bool ServiceMode
        {
            get { return serviceMode; }
            set 
            { 
                serviceMode = value;
                btnUploadPowerProfile.Visible = serviceMode;
                xpPanel2.Height = serviceMode ? 322 : 282;
            }
        }

        /// <summary>
        /// Only two kinds of change matter: device online or energy-support flags recompute the
        /// warning, and SavedEnergyPercent redraws the chart; every other property is ignored here.
        /// </summary>
        private void group_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(slControlGroupTreeNode.AllDevicesOnline) || e.PropertyName == nameof(slControlGroupTreeNode.AllDevicesSupportEnergyMeasurment))
			{
				ShowDirtyMeasurmentsWarning = !Group.AllDevicesOnline || !Group.AllDevicesSupportEnergyMeasurment;
				return;
			}
            if (e.PropertyName == nameof(slControlGroupTreeNode.SavedEnergyPercent))
            {
                RefreshSavedEnergyChart();
                return;
            }
		}

		/// <summary>
		/// Every assignment refreshes the visible warning, even when the value does not change.
		/// </summary>
		private bool ShowDirtyMeasurmentsWarning
		{
			get { return showDirtyMeasurmentsWarning; }
			set
			{
				showDirtyMeasurmentsWarning = value;
				UpdateDirtyMeasurmentWarningVisibility();
			}
		}

		public GroupPropertiesControl()
		{
			InitializeComponent();
			// ServiceMode is set after InitializeComponent because its setter touches the button
			// and panel created there.
			DeviceProperties.DevicePropertiesControl.EnableFormatting(this);
			ServiceMode = false;
		}

		/// <summary>
		/// Off the UI thread it posts itself again with BeginInvoke and returns; the UI-thread run
		/// shows or hides the warning icon and text and sets the panel to 274 or 240 pixels.
		/// </summary>
		private void UpdateDirtyMeasurmentWarningVisibility()
		{
			if (InvokeRequired)
			{
				BeginInvoke((Action)delegate ()
				{
					UpdateDirtyMeasurmentWarningVisibility();
				});
				return;
			}
			pictureBox2.Visible = showDirtyMeasurmentsWarning;
			textBox1.Visible = showDirtyMeasurmentsWarning;
			this.xpPanel1.Height = showDirtyMeasurmentsWarning ? 274 : 240;
		}
        
		private void btnUpdateFirmware_Click(object sender, EventArgs e)
		{
			UpdateFirmware();
		}
        
		private void btnUploadSettings_Click(object sender, EventArgs e)
		{
			UploadSettings();
		}

        /// <summary>
        /// Writes the two points of the pie series built in InitializeComponent: point 0 is the
        /// saved percentage and point 1 the remainder, so 35 becomes slices of 35 and 65.
        /// </summary>
        private void RefreshSavedEnergyChart()
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action)delegate ()
                {
                    RefreshSavedEnergyChart();
                });
                return;
            }

            // NaN stands for no group here and is drawn like a missing value.
            float val = Group != null ? Group.SavedEnergyPercent : float.NaN;

            // NaN becomes 0 and either infinity becomes 100, so the pie always gets finite
            // numbers.
            if (float.IsNaN(val)) val = 0;
            else if (float.IsInfinity(val)) val = 100;

            chartSavedEnergy.Series[0].Points[0].YValues[0] = val;
            chartSavedEnergy.Series[0].Points[1].YValues[0] = 100 - val;
            // Requests a repaint so the edited Y values are drawn.
            chartSavedEnergy.Invalidate();
        }

        /// <summary>
        /// Passes all devices of the group with the all-files firmware type; a dialog already
        /// disposed after construction is not shown.
        /// </summary>
        private void UpdateFirmware()
		{
			FirmwareUpdateDialog form = new FirmwareUpdateDialog(group.TotalDevices, FirmwareUpdateContext.FirmwareType.AllFiles);
			if (form.IsDisposed)
				return;
			form.ShowDialog(ParentForm);
		}

		private void UploadSettings()
		{
			// Same pattern as UpdateFirmware, loading configuration onto every device of the
			// group.
			LoadDeviceConfigurationDialog form = new LoadDeviceConfigurationDialog(group.TotalDevices, false);
            if (form.IsDisposed) return;
		    form.ShowDialog(ParentForm);
		}
		
		private void btnRefreshMeasurements_Click(object sender, EventArgs e)
		{
			RefreshMeasurements();
		}
        
		/// <summary>
		/// The group is copied to a local so the queued task works on the group selected at click
		/// time even if Group changes before it runs.
		/// </summary>
		public void RefreshMeasurements()
		{
			var group = Group;
			if (group == null)
				return;
            if (refreshSemaphore.Wait(0))
            {
                // The work runs in the device refresh manager's queue at user-action priority in
                // the low quota group, not on the UI thread.
                Singleton<SLedApplicationController>.Instance.KnownDevicesManager.RefreshManager.EnqueueTask(() =>
                {
                    try
                    {
                        group.RefreshDevicesPowerUsage(out var failReason);
                        // A fail reason above zero shows the warning; the setter marshals to the
                        // UI thread itself.
                        ShowDirtyMeasurmentsWarning = failReason > 0;
                    }
                    catch (Exception exp)
                    {
                        // The message box is posted to the UI thread because this code runs in the
                        // refresh queue.
                        this.BeginInvoke((Action)(() =>
                        {
                            MessageBox.Show(this, exp.Message);
                        }));
                    }
                    finally
                    {
                        refreshSemaphore.Release();
                    }
                }, BridaLio.DeviceManagement.DeviceRefreshScheduler.TaskPriority.UserAction, BridaLio.DeviceManagement.DeviceRefreshScheduler.TaskQuotaGroups.Low);
            }
		}
        
		/// <summary>
		/// Refuses an empty group, asks for confirmation, then runs one task per device.
		/// </summary>
		public void ResetEnergyUsageCounter()
		{
			if (Group.TotalDeviceCount == 0)
			{
				MessageBox.Show(this, Resources.NoDevicesSelected_Text, Resources.NoDevicesSelected_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (MessageBox.Show(this, GlobalStrings.DeviceResetEnergyUsageMsgBox_Question, GlobalStrings.DeviceResetEnergyUsageMsgBox_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				TaskProgressDialog dlg = new TaskProgressDialog();
				dlg.Text = Resources.ResetEnergyUsageProgressDialog_Text;
				dlg.ExecuteTask += delegate(TaskManager s, Task task)
				{
					slControlDevice device = (slControlDevice)task.Item;
					// Devices without energy usage support fail their task; the others are reset
					// by ResetLedEnergyUsage, or by ResetCounters when extended counters are
					// supported, and a false result fails the task.
					if (!device.Capabilities.SupportsEnergyUsage)
					{
						task.SetStateFailed(Resources.ResetEnergyUsage_ErrorMsg_EnergyUsageNotSupported);
					}
					else
					{
						if (!device.Capabilities.SupportsExtendedCounters)
						{
							if (!device.ResetLedEnergyUsage())
							{
								task.SetStateFailed(Resources.ResetEnergyUsage_ErrorMsg_DeviceDoesNotAnswer);
							}
						}
						else if (!device.ResetCounters(true, true, false))
						{
							task.SetStateFailed(Resources.ResetEnergyUsage_ErrorMsg_DeviceDoesNotAnswer);
						}
					}
					// Reached on every path, failed or not, so each device's measurements are
					// re-read after the attempt.
					device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.Measurements, true);
				};
				foreach (var device in Group.TotalDevices)
				{
					dlg.AddNewTask(device).SupportsTaskProgress = false;
				}
				if (dlg.IsDisposed)
					return;
				dlg.ShowDialog();
			}
		}
		
		private void btnResetEnergyUsageCounter_Click(object sender, EventArgs e)
		{
			ResetEnergyUsageCounter();
		}

        private void btnUploadPowerProfile_Click(object sender, EventArgs e)
        {
            UploadPowerProfile();
        }

        /// <summary>
        /// Public entry point, so the service-mode check here also gates callers that bypass the
        /// hidden button.
        /// </summary>
        public void UploadPowerProfile()
        {
            if (!serviceMode)
                return;

            slControlDevice[] devices = group.TotalDevices;
            if (devices.Length == 0)
            {
                MessageBox.Show(this, Resources.NoDevicesSelected_Text, Resources.NoDevicesSelected_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            PowerGraphDialog dlg = new PowerGraphDialog(devices);
            // The dialog is told to load the current profile and hides its reset button.
            dlg.ForceLoadProfile = true;
            dlg.ShowResetButton = false;
            if (dlg.IsDisposed)
                return;

            dlg.ShowDialog(this);
        }

        /// <summary>
        /// On OK every device gets its own copy of the dialog's mode, trimmed to what that device
        /// supports. The info-message checkbox choice is saved whether or not the dialog was
        /// confirmed.
        /// </summary>
        private void SetOperationModes()
        {
            if (group.TotalDevices.Length == 0)
            {
                MessageBox.Show(this, Resources.NoDevicesSelected_Text, Resources.NoDevicesSelected_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            LedOperationModeDialog dlg = new LedOperationModeDialog();
            dlg.ShowNotSavedWarning = false;
            dlg.ShowOkCancelButton = true;
            dlg.ShowGroupOpModeInfo = Settings.Default.ShowGroupOpModeInfoMsgBox;
            if (!dlg.IsDisposed && dlg.ShowDialog(ParentForm) == DialogResult.OK)
            {
                TaskProgressDialog pdlg = new TaskProgressDialog();
                pdlg.Text = Resources.SetLedOperationModeProgressDialog_Text;
                pdlg.ExecuteTask += delegate (TaskManager s, Task task)
                {
                    var dev = (slControlDevice)task.Item;
                    // Cloning per device keeps one device's adjustments out of the dialog's shared
                    // mode and out of later devices.
                    var mode = dlg.LedOperationMode.Clone();
                    // A null device counts as supporting every feature with one channel.
                    bool supportsSpecMode = dev?.Capabilities.SupportsLedOpMotionVolumeControl ?? true;
                    bool supportsLSMode = dev?.Capabilities.SupportsLedOpLightSwitchMode ?? true;
                    bool supportsTunnel = dev?.Capabilities.SupportsBrightnessTunnelMode ?? true;
                    bool supportsSmartWire = dev?.Capabilities.SupportsSmartWireOpModes ?? true;
                    bool isRcSwitch = dev != null && dev.HWDeviceType.IsRcSwitch();
                    bool supportsExtSwitch = dev?.Capabilities.SupportsExtSwitch ?? true;
                    int maxChannels = dev?.Capabilities.SupportedChannelCount ?? 1;
                    // Snapshot of channel modes taken before XtraChannels is adjusted: index 0 is
                    // the main Mode and indices 1 to 3 are XtraChannels.Mode[0..2]; with one
                    // channel or no extra channels it holds only the main mode.
                    var opModes = maxChannels == 1 || mode.XtraChannels == null ?
                        new[] { mode.Mode } :
                        new[] { mode.Mode, mode.XtraChannels.Mode[0], mode.XtraChannels.Mode[1], mode.XtraChannels.Mode[2] };
                    // Single-channel devices lose the extra channels; a multi-channel device
                    // receiving a mode without them gets three Manual channels.
                    if (maxChannels == 1)
                        mode.XtraChannels = null;
                    else if (maxChannels > 1 && mode.XtraChannels == null)
                        mode.XtraChannels = new ExtraChannelAdditions
                        {
                            Mode = Enumerable.Repeat(OperationModes.Manual, 3).ToArray(),
                        };
                    // Each snapshot entry in a smart-wire mode becomes Manual on the matching
                    // channel: index 0 on Mode, index i on XtraChannels.Mode[i - 1].
                    if (!supportsSmartWire)
                    {
                        foreach (var sw in Enumerable.Range(0, opModes.Length).Where(i => opModes[i].IsSmartWireMode()))
                        {
                            if (sw == 0)
                                mode.Mode = OperationModes.Manual;
                            else
                                mode.XtraChannels.Mode[sw - 1] = OperationModes.Manual;
                        }
                    }
                    // Same mapping as the smart-wire step, for tunnel modes.
                    if (!supportsTunnel)
                    {
                        foreach (var sw in Enumerable.Range(0, opModes.Length).Where(i => opModes[i].IsTunnelMode()))
                        {
                            if (sw == 0)
                                mode.Mode = OperationModes.Manual;
                            else
                                mode.XtraChannels.Mode[sw - 1] = OperationModes.Manual;
                        }
                    }
                    if (isRcSwitch)
                    {
                        //remote switch does not support special motion/volume mode and not brightness above 1%
                        foreach (var i in Enumerable.Range(0, opModes.Length))
                        {
                            // Channels in a smart-wire mode keep their brightness values.
                            if (opModes[i].IsSmartWireMode())
                                continue;

                            if (i == 0)
                            {
                                // Only values above 1 and up to 100 are lowered to 1: 50 becomes
                                // 1, while 0 or values above 100 stay unchanged.
                                if (mode.BaseLedBrightness > 1 && mode.BaseLedBrightness <= 100)
                                {
                                    mode.BaseLedBrightness = 1;
                                }
                                if (mode.MotionLedBrightness > 1 && mode.MotionLedBrightness <= 100)
                                {
                                    mode.MotionLedBrightness = 1;
                                }
                                continue;
                            }
                            if (mode.XtraChannels.BaseLedBrightness[i - 1] > 1 && mode.XtraChannels.BaseLedBrightness[i - 1] <= 100)
                                mode.XtraChannels.BaseLedBrightness[i - 1] = 1;
                            if (mode.XtraChannels.MotionLedBrightness[i - 1] > 1 && mode.XtraChannels.MotionLedBrightness[i - 1] <= 100)
                                mode.XtraChannels.MotionLedBrightness[i - 1] = 1;
                        }
                    }
                    // The dialog's external switch mode is used only when it is set and the device
                    // supports it; otherwise Default is written.
                    if (dlg.ExtSwitchOperationMode != null && supportsExtSwitch)
                    {
                        dev.ExtSwitchOperationMode = dlg.ExtSwitchOperationMode;
                    }
                    else
                    {
                        dev.ExtSwitchOperationMode = ExtSwitchOperationMode.Default;
                    }
                    if (!supportsLSMode)
                        mode.LightSwitchConfig = null;
                    if (!supportsSpecMode)
                        mode.MotionVolumeControl = null;
                    // Written last so the device receives the fully adjusted mode in one
                    // assignment.
                    dev.LedOperationMode = mode;
                };
                foreach (var device in Group.TotalDevices)
                {
                    pdlg.AddNewTask(device).SupportsTaskProgress = false;
                }
                if (pdlg.IsDisposed)
                    return;
                pdlg.ShowDialog();
            }
            // Persists the dialog's show-info checkbox only when the user changed it.
            if (dlg.ShowGroupOpModeInfo != Settings.Default.ShowGroupOpModeInfoMsgBox)
            {
                Settings.Default.ShowGroupOpModeInfoMsgBox = dlg.ShowGroupOpModeInfo;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// The device's two existing ignore-light-switch flags are passed back unchanged, so only
        /// the switch group selection changes.
        /// </summary>
        private void SetManualOverrideSwitchGroups()
        {
            if (group.TotalDevices.Length == 0)
            {
                MessageBox.Show(this, Resources.NoDevicesSelected_Text, Resources.NoDevicesSelected_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DeviceManualOverrideSwitchGroupsDialog dlg = new DeviceManualOverrideSwitchGroupsDialog();
            dlg.ShowOkCancelButton = true;
            dlg.ShowGroupInfo = Settings.Default.ShowGroupManualOverrideSwitchInfoMsgBox;
            if (!dlg.IsDisposed && dlg.ShowDialog(ParentForm) == DialogResult.OK)
            {
                TaskProgressDialog pdlg = new TaskProgressDialog();
                pdlg.Text = Resources.SetLedOperationModeProgressDialog_Text;
                pdlg.ExecuteTask += delegate(TaskManager s, Task task)
                {
                    var dev = (slControlDevice)task.Item;
                    // A false result is turned into an exception with the device-does-not-answer
                    // message instead of SetStateFailed.
                    if (!dev.SetManualOverrideSwitchGroups(dlg.GroupSelection, dev.IgnoreLightSwitchIfOpModeNotActiveForDimmInterface, dev.IgnoreLightSwitchIfOpModeNotActiveForExtSwitch))
                    {
                        throw new Exception(Resources.ResetEnergyUsage_ErrorMsg_DeviceDoesNotAnswer);
                    }
                };
                foreach (var device in Group.TotalDevices)
                {
                    pdlg.AddNewTask(device).SupportsTaskProgress = false;
                }
                if (pdlg.IsDisposed)
                    return;
                pdlg.ShowDialog();
            }
            if (dlg.ShowGroupInfo != Settings.Default.ShowGroupManualOverrideSwitchInfoMsgBox)
            {
                Settings.Default.ShowGroupManualOverrideSwitchInfoMsgBox = dlg.ShowGroupInfo;
                Settings.Default.Save();
            }
        }

        private void btnExportEnergyData_Click(object sender, EventArgs e)
        {
            ExportGroupEnergyData();
        }

        private void ExportGroupEnergyData()
        {
            // Exports the whole group's energy data; a dialog disposed after construction is not
            // shown.
            ExportGroupDataDialog dlg = new ExportGroupDataDialog(Group);
            if (dlg.IsDisposed)
                return;

            dlg.ShowDialog(this);
        }

        private void GroupPropertiesControl_Load(object sender, EventArgs e)
        {
            // The map's device list is set at load time, not in the designer, where it is null.
            this.map.DeviceList = Singleton<SLedApplicationController>.Instance.KnownDevices;
            // label2's resource text serves as the format string filled with the product name.
            label2.Text = string.Format(label2.Text, Branding.ProductName);
            GPSController.PositionChanged += GPSController_PositionChanged;
            // Called once directly so the map shows the current position before any change event
            // arrives.
            GPSController_PositionChanged(new PositionEventArgs(GPSController.Position));
        }

        private void GPSController_PositionChanged(PositionEventArgs e)
        {
            // An invalid fix clears the map position with PointLatLng.Empty.
            if (!e.Position.IsInvalid)
            {
                map.CurrentPosition = new PointLatLng(e.Position.Latitude.DecimalDegrees, e.Position.Longitude.DecimalDegrees);
            }
            else
            {
                map.CurrentPosition = PointLatLng.Empty;
            }
        }

        /// <summary>
        /// Enters rename mode: the name button gives way to a prefilled, fully selected text box
        /// with OK and cancel buttons.
        /// </summary>
        private void btnGroupName_Click(object sender, EventArgs e)
        {
            if (Group == null) return;
            txbGroupName.Visible = true;
            btnGroupName.Visible = false;
            btnNameOk.Visible = true;
            btnNameCancel.Visible = true;
            txbGroupName.Text = Group.Name;
            txbGroupName.SelectAll();
            txbGroupName.Focus();
        }

        private void txbGroupName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter accepts and Escape cancels; both mark the key handled, other keys fall
            // through.
            if ((e.KeyChar == '\r') || (e.KeyChar == (char)Keys.Escape))
            {
                if (e.KeyChar == '\r')
                {
                    AcceptGroupNameChange();
                    e.Handled = true;
                }
                else if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelGroupNameChange();
                    e.Handled = true;
                }
            }
            
            // Raises this control's own KeyPress event with the same arguments.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Leaves rename mode and stores the trimmed text as the group name; an empty result is
        /// stored as typed.
        /// </summary>
        private void AcceptGroupNameChange()
        {
            txbGroupName.Visible = false;
            btnGroupName.Visible = true;
            btnNameOk.Visible = false;
            btnNameCancel.Visible = false;
            // set group name
            Group.Name = txbGroupName.Text.Trim();
        }

        /// <summary>
        /// Only restores the visibility of the rename controls; the group name is untouched, which
        /// lets the Group setter call it safely.
        /// </summary>
        private void CancelGroupNameChange()
        {
            txbGroupName.Visible = false;
            btnGroupName.Visible = true;
            btnNameOk.Visible = false;
            btnNameCancel.Visible = false;
        }

        private void btnNameOk_Click(object sender, EventArgs e)
        {
            AcceptGroupNameChange();
        }

        private void btnNameCancel_Click(object sender, EventArgs e)
        {
            CancelGroupNameChange();
        }

        private void btnAutoSetNeighbors_Click(object sender, EventArgs e)
        {
            // Runs the automatic neighbor wizard on the current group, skipping it if the dialog
            // is already disposed.
            AutoNeighborDevicesWizard dlg = new AutoNeighborDevicesWizard(Group);
            if (dlg.IsDisposed)
                return;

            dlg.ShowDialog(this);
        }

        private void btnOperationMode_Click(object sender, EventArgs e)
        {
            SetOperationModes();
        }

        private void btnManualOverrideSwitchGroups_Click(object sender, EventArgs e)
        {
            SetManualOverrideSwitchGroups();
        }
    }
}
