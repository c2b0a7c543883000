/*
 * Reads a saved device configuration file and writes the parts the user picks to one or more
 * devices. When the form loads it checks that devices were given and asks for a file at once. The
 * file is parsed either as a full configuration or as an operation-mode-only file, and a checkbox
 * tree gets one node for each property the file holds, with channel and motion-volume-control
 * children under the operation mode. The Load button turns the checked nodes into a Properties
 * flag set and runs UploadConfigToDevice for each device, inside a progress dialog. Device removal
 * in the known-devices manager is suppressed from construction until the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using evraZo;
using SLedConfigurator.TaskProgress;
using BridaLio;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using BridaLio.Utils;
using static BridaLio.DeviceConfiguration.iLightDeviceConfiguration;
using BridaLio.TeltaDor.Commands;

namespace SLedConfigurator.LoadSaveConfiguration
{
    using Properties = BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties;
    using Resources = SLedConfigurator.Properties.Resources;
    using Galvitor = BridaLio.Sensors.Galvitor;

    public partial class LoadDeviceConfigurationDialog : Form
    {
        /// <summary>
        /// Both public constructors chain here, so Devices is never null and device-removal
        /// suppression is begun exactly once per dialog; LoadDeviceConfigurationDialog_FormClosed
        /// ends it.
        /// </summary>
        private LoadDeviceConfigurationDialog()
        {
            Devices = new List<slControlDevice>();
            InitializeComponent();
            Singleton<BridaLio.SLedApplicationController>.Instance.KnownDevicesManager.BeginSuppressDeviceRemoving();
        }

        /// <summary>
        /// serviceMode also gates which nodes LoadPropertiesList offers: power profile, radar
        /// configuration and light switch inputs appear only when it is true.
        /// </summary>
        public LoadDeviceConfigurationDialog(slControlDevice device, bool serviceMode = false) : this()
        {
            this.Devices.Add(device);
            this.ServiceMode = serviceMode;
        }

        /// <summary>
        /// An empty sequence is accepted here; LoadDeviceConfigurationDialog_Load then shows an
        /// error and closes the form with Abort.
        /// </summary>
        public LoadDeviceConfigurationDialog(IEnumerable<slControlDevice> devices, bool serviceMode = false) : this()
        {
            this.Devices.AddRange(devices);
            this.ServiceMode = serviceMode;
        }

        /// <summary>
        /// Stays null until LoadConfigurationFile parses a file, and is replaced by each later
        /// file; every upload step reads from it.
        /// </summary>
        public BridaLio.DeviceConfiguration.iLightDeviceConfiguration Configuration { get; private set; }

        /// <summary>
        /// The setter is private, but the list itself can still be changed by callers before the
        /// dialog is shown.
        /// </summary>
        public List<slControlDevice> Devices { get; private set; }
        public bool ServiceMode { get; set; }

        /// <summary>
        /// Rebuilds the tree from Configuration by walking every Properties value and adding a node
        /// only for properties the file actually holds, some only in service mode; enum values
        /// without a case, such as None and MotionVolumeControl at top level, get no node of their
        /// own. It then checks and expands every node.
        /// </summary>
        private void LoadPropertiesList()
        {
            this.trvPropertiesToSave.BeginUpdate();
            // Clearing first means that picking another file replaces the list instead of
            // appending to it; it also removes the resource-defined nodes created in
            // InitializeComponent.
            this.trvPropertiesToSave.Nodes.Clear();

            foreach (BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties p in Enum.GetValues(typeof(BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties)))
            {
                switch (p)
                {
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.DeviceName:
                        // A null DeviceName gets no node, which is always the case after an
                        // .iLightOpMode file because only the name and operation mode are copied
                        // there.
                        if (this.Configuration.DeviceName != null)
                        {
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, this.Configuration.DeviceName));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.NeighborDevices:
                        if (this.Configuration.NeighborDevices != null)
                        {
                            // A node is shown when the list has entries or when the file flags it
                            // as intentionally empty; a non-null list with zero entries and no
                            // flag shows nothing.
                            if (this.Configuration.IsNeighborDeviceListEmpty || (this.Configuration.NeighborDevices.Count > 0))
                            {
                                this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, string.Format(GlobalStrings.NeighborDevices_ToString, this.Configuration.NeighborDevices.Count)));
                            }
                        }
                        else if (this.Configuration.IsNeighborDeviceListEmpty)
                        {
                            // No list but the empty flag set still gives a selectable node with a
                            // count of 0, and UploadConfigToDevice then writes an empty neighbour
                            // array.
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, string.Format(GlobalStrings.NeighborDevices_ToString, 0)));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.OperationMode:
                        if (this.Configuration.OperationMode != null)
                        {
                            var numChannels = this.Configuration.ChannelCount;
                            // maxChannelCount is the number of channels after the first: a
                            // ChannelCount of 4 gives 3, and 1 or 0 gives 0.
                            var maxChannelCount = numChannels > 1 ? (numChannels - 1) : 0;

                            // Channel 0's mode followed by at most maxChannelCount extra-channel
                            // modes; with XtraChannels null the array has one element. For
                            // example, ChannelCount 3 with four stored extra modes gives [Mode,
                            // x0, x1].
                            var opModes = new[] { this.Configuration.OperationMode.Mode }.Concat(this.Configuration.OperationMode.XtraChannels?.Mode.Take(maxChannelCount) ?? Enumerable.Empty<OperationModes>()).ToArray();
                            var profileModes = new[] { this.Configuration.OperationMode.ProfileMode }.Concat(this.Configuration.OperationMode.XtraChannels?.ProfileMode.Take(maxChannelCount) ?? Enumerable.Empty<OpModeProfileModes>()).ToArray();

                            // Indexes of channels whose mode is not inactive; the query is lazy
                            // and is re-evaluated each time HasChannelWithProfileMode runs.
                            var activeIndexes = Enumerable.Range(0, numChannels).Where(i => !opModes[i].IsInactiveMode());

                            // True when at least one active channel uses the given profile mode;
                            // inactive channels never count.
                            bool HasChannelWithProfileMode(OpModeProfileModes profileMode)
                            {
                                return activeIndexes.Any(i => profileModes[i] == profileMode);
                            }

                            // A single channel, or none, shows the whole operation mode as text;
                            // otherwise the parent shows the channel count and each channel gets
                            // its own display-only child.
                            if (numChannels <= 1)
                            {
                                var item = new PropertyListItem(p, this.Configuration.OperationMode.ToString());

                                // The motion-volume-control child appears only when the file holds
                                // that block and an active channel uses the VolumeControl profile,
                                // so it can be unchecked separately from the operation mode.
                                if (this.Configuration.OperationMode.MotionVolumeControl != null && HasChannelWithProfileMode(OpModeProfileModes.VolumeControl))
                                {
                                    item.Nodes.Add(new PropertyListItem(Properties.MotionVolumeControl, string.Empty));
                                }

                                this.trvPropertiesToSave.Nodes.Add(item);
                            }
                            else
                            {
                                var parentItem = new PropertyListItem(p, numChannels.ToString());

                                // Same rule as the single-channel branch; the child is added
                                // before the channel items, so it is listed first.
                                if (this.Configuration.OperationMode.MotionVolumeControl != null && HasChannelWithProfileMode(OpModeProfileModes.VolumeControl))
                                {
                                    parentItem.Nodes.Add(new PropertyListItem(Properties.MotionVolumeControl, string.Empty));
                                }

                                for (int i = 0; i < numChannels; i++)
                                {
                                    var opMode = i != 0 ? this.Configuration.OperationMode.XtraChannels.Mode[i - 1] : this.Configuration.OperationMode.Mode;
                                    // Channel items carry Property None, so GetSelectedProperties
                                    // never adds them, and trvPropertiesToSave_AfterCheck hides
                                    // their checkboxes; they only display each channel's settings.
                                    var channelItem = new PropertyListItem(i, this.Configuration.OperationMode.ChannelString(i));
                                    parentItem.Nodes.Add(channelItem);
                                }

                                this.trvPropertiesToSave.Nodes.Add(parentItem);
                            }
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.ManualOverrideSwitchGroups:
                        if (this.Configuration.ManualOverrideSwitchGroups != null)
                        {
                            // The node text shows how many switch groups are selected, taken from
                            // SelectCount.
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, string.Format(GlobalStrings.ManualOverrideSwitchGroups_ToString, this.Configuration.ManualOverrideSwitchGroups.SelectCount)));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.PowerProfile:
                        // Either the full or the minimalized profile is enough, but the node is
                        // offered only in service mode.
                        if (this.Configuration.PowerProfile != null || this.Configuration.MinimalizedPowerProfile != null)
                        {
                            if (this.ServiceMode)
                                this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, ""));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.RadarConfiguration:
                        // Offered only in service mode and when at least one of the three sensor
                        // configurations is present; the node text is the radar type.
                        if (ServiceMode && (this.Configuration.RadarSensorSettings?.RalabMotionSensorConfig != null || this.Configuration.RadarSensorSettings?.GalvitorMotionSensorConfig != null || this.Configuration.RadarSensorSettings?.QuazharMotionSensorConfig != null))
                        {
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, this.Configuration.RadarSensorSettings.RadarType.GetValueText()));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.BrightnessSensor:
                        if (this.Configuration.BrightnessSensorConfig != null)
                        {
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, ""));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.LightSwitchInputs:
                        // Light switch inputs follow the same service-mode rule as the power
                        // profile.
                        if (this.Configuration.LightSwitchInputConfig != null && ServiceMode)
                        {
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, ""));
                        }
                        break;
                    case BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.ExternalInputConfig:
                        if (this.Configuration.ExternalInputConfig != null)
                        {
                            this.trvPropertiesToSave.Nodes.Add(new PropertyListItem(p, ""));
                        }
                        break;
                    default:
                        break;
                }

            }
            // Every node starts checked, so pressing Load right away applies everything listed.
            // Setting Checked raises AfterCheck, which hides the channel checkboxes again.
            foreach (TreeNode node in this.trvPropertiesToSave.Nodes)
            {
                foreach (TreeNode subnode in node.Nodes)
                {
                    subnode.Checked = true;
                }

                node.Checked = true;
            }

            // ExpandAll makes the channel and motion-volume-control children visible without a
            // click; EndUpdate closes the BeginUpdate above and redraws once.
            this.trvPropertiesToSave.ExpandAll();
            this.trvPropertiesToSave.EndUpdate();


        }

        /// <summary>
        /// Lets the user pick a different file after the first one; cancelling the picker keeps the
        /// current file, fields and tree.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.txbFileName.Text = openFileDialog.FileName;
                LoadConfigurationFile();
            }

        }

        /// <summary>
        /// Children are set before their parent, in the same order LoadPropertiesList uses.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {

            foreach (TreeNode node in this.trvPropertiesToSave.Nodes)
            {
                foreach (TreeNode subnode in node.Nodes)
                {
                    subnode.Checked = true;
                }
                node.Checked = true;
            }
        }

        /// <summary>
        /// With everything unchecked GetSelectedProperties returns None, and a Load writes nothing
        /// to the devices.
        /// </summary>
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.trvPropertiesToSave.Nodes)
            {
                foreach (TreeNode subnode in node.Nodes)
                {
                    subnode.Checked = false;
                }
                node.Checked = false;
            }
        }

        /// <summary>
        /// Chooses the parser by file extension, compared case-insensitively through ToUpper. An
        /// .iLightConfig file loads a full configuration. An .iLightOpMode file loads only an
        /// operation mode and wraps it in a new configuration with just the name and operation mode
        /// copied. Any exception, whether from parsing or from filling the tree, is shown as a
        /// file-load error and the dialog stays open.
        /// </summary>
        private void LoadConfigurationFile()
        {
            try
            {
                switch (System.IO.Path.GetExtension(this.txbFileName.Text).ToUpper())
                {
                    case ".ILIGHTCONFIG":
                        this.Configuration = BridaLio.DeviceConfiguration.XmlConfiguration<BridaLio.DeviceConfiguration.iLightDeviceConfiguration>.LoadFromFile(txbFileName.Text);
                        break;
                    case ".ILIGHTOPMODE":
                        var opConfig = BridaLio.DeviceConfiguration.XmlConfiguration<BridaLio.DeviceConfiguration.LedOperationModeConfiguration>.LoadFromFile(txbFileName.Text);
                        this.Configuration = new BridaLio.DeviceConfiguration.iLightDeviceConfiguration();
                        this.Configuration.ConfigurationName = opConfig.Name;
                        this.Configuration.OperationMode = opConfig.OperationMode;
                        break;
                    default:
                        // An unknown extension shows an error and returns, leaving the text boxes
                        // and the tree from any earlier file.
                        MessageBox.Show(this, Resources.UnknownFileType_Text, Resources.UnknownFileType_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                }

                this.txbConfigDescription.Text = this.Configuration.Description;
                // The name box shows the file's DeviceName, not ConfigurationName, so it stays
                // empty after an .iLightOpMode file.
                this.txbConfigName.Text = this.Configuration.DeviceName;
                LoadPropertiesList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format(Resources.FileLoadException_Text, ex.Message), Resources.FileLoadException_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// Runs before the form is shown. With no devices it shows an error and sets Abort; if the
        /// user cancels the file picker it sets Cancel. Setting DialogResult on a modal form closes
        /// it, so in both cases the dialog closes straight away.
        /// </summary>
        private void LoadDeviceConfigurationDialog_Load(object sender, EventArgs e)
        {
            if (this.Devices.Count == 0)
            {
                MessageBox.Show(this, Resources.NoDevicesSelected_Title, Resources.NoDevicesSelected_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Abort;
                return;
            }

            if (this.openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            this.txbFileName.Text = this.openFileDialog.FileName;
            LoadConfigurationFile();
        }

        /// <summary>
        /// The dialog closes with OK only when ProgramConfig reports success; a declined SmartWire
        /// warning or a communication error keeps it open so the selection can be changed.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (ProgramConfig())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// ORs each checked top-level node's flag and, only under those nodes, each checked child
        /// that is not a channel item. A checked child under an unchecked parent is ignored: an
        /// unchecked OperationMode with MotionVolumeControl checked adds neither flag.
        /// </summary>
        private BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties GetSelectedProperties()
        {
            var props = BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.None;
            foreach (TreeNode node in this.trvPropertiesToSave.Nodes)
            {
                if (node.Checked)
                {
                    // Plain TreeNode entries, such as the resource-defined nodes left in place
                    // when no file has loaded, are skipped.
                    if (node is PropertyListItem item)
                    {
                        if (item.Property != Properties.None)
                        {
                            props |= item.Property;
                            foreach (var subNode in node.Nodes.OfType<PropertyListItem>())
                            {
                                if (subNode.Checked)
                                {
                                    if (!subNode.IsChannel)
                                    {
                                        if (subNode.Property != Properties.None)
                                            props |= subNode.Property;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return props;
        }

        /// <summary>
        /// Writes the selected parts of Configuration to one device, one property group at a time
        /// in a fixed order. Each group is checked against the device's capabilities and is either
        /// adapted, replaced by a default, or skipped with an information box. It is called from
        /// the progress dialogs' task callbacks, which is why the message helpers check
        /// InvokeRequired.
        /// </summary>
        private void UploadConfigToDevice(slControlDevice device, Properties props)
        {
            if ((props & Properties.DeviceName) > 0)
            {
                device.Name = this.Configuration.DeviceName;
            }

            if ((props & Properties.OperationMode) > 0)
            {
                // Each capability counts only when it is exactly true.
                var supportsMotionVolumeControl = device?.Capabilities.SupportsLedOpMotionVolumeControl == true;
                var supportsLightSwitchMode = device?.Capabilities.SupportsLedOpLightSwitchMode == true;
                var supportsTunnelMode = device?.Capabilities.SupportsBrightnessTunnelMode == true;
                var supportsSmartWire = device?.Capabilities.SupportsSmartWireOpModes == true;
                var isRCSwitch = device?.HWDeviceType.IsRcSwitch() == true;
                var supportsExtSwitch = device?.Capabilities.SupportsExtSwitch == true;
                var addMotionVolumeControl = (props & Properties.MotionVolumeControl) > 0;

                // numChannels is the device's channel count, while maxChannelCount is the file's;
                // activeIndexes is built from the file.
                var numChannels = device?.Capabilities.SupportedChannelCount ?? 1;
                var maxChannelCount = Configuration.ChannelCount;

                // Unlike in LoadPropertiesList, these arrays keep every stored extra-channel value
                // and are not trimmed to the channel count.
                var opModes = new[] { Configuration.OperationMode.Mode }.Concat(Configuration.OperationMode.XtraChannels?.Mode ?? Enumerable.Empty<OperationModes>()).ToArray();
                var profileModes = new[] { Configuration.OperationMode.ProfileMode }.Concat(Configuration.OperationMode.XtraChannels?.ProfileMode ?? Enumerable.Empty<OpModeProfileModes>()).ToArray();
                var activeIndexes = Enumerable.Range(0, maxChannelCount).Where(i => !opModes[i].IsInactiveMode());

                // This runs before the compatibility check below, so the Galvitor One volume control
                // flag is updated even when the operation mode itself is rejected. It is true when
                // any channel in the file uses the Motion profile, including inactive channels.
                if (device.Capabilities.SupportsExtGalvitorMotionSensor && device.ExternalDeviceHardwareType == ExternalDeviceType.GalvitorOne)
                {
                    if (((device?.ExternalDevice as Galvitor.GalvitorMotionSensor)?.Config.Clone() is Galvitor.GalvitorOneConfig config))
                    {
                        config.VolumeControl = profileModes.Contains(OpModeProfileModes.VolumeControl);
                        (device?.ExternalDevice as Galvitor.GalvitorMotionSensor).Config = config.Clone();
                    }
                }

                // The whole operation mode is rejected with an information box when an active
                // channel needs VolumeControl or LightSwitchMode without device support, or when
                // any channel, active or not, uses a tunnel mode the device lacks. The ExtSwitch
                // and other operation-mode steps in the else branch are then skipped too.
                if (!(supportsMotionVolumeControl) && (activeIndexes.Any(i => profileModes[i] == OpModeProfileModes.VolumeControl)) || (!supportsLightSwitchMode && activeIndexes.Any(i => profileModes[i] == OpModeProfileModes.LightSwitchMode)) || (!supportsTunnelMode && opModes.Any(OperationModeExtensions.IsTunnelMode)))
                {
                    ShowOperationModeMessageBox(device);
                }
                else
                {
                    // Works on a clone, so Configuration stays unchanged for the next device in
                    // the loop.
                    var operationMode = Configuration.OperationMode.Clone();
                    // A single-channel device drops the extra channels. A multi-channel device
                    // given a file without any gets three extra channels, all Off; a 4-channel
                    // device loaded with a single-channel file ends up with the file's channel 0
                    // and channels 1 to 3 Off.
                    if (numChannels == 1)
                    {
                        operationMode.XtraChannels = null;
                    }
                    else if (numChannels > 1)
                    {
                        if (operationMode.XtraChannels == null)
                        {
                            operationMode.XtraChannels = new ExtraChannelAdditions()
                            {
                                Mode = Enumerable.Repeat(OperationModes.Off, 3).ToArray()
                            };
                        }
                    }

                    // This step looks only at the first extra channel, which becomes Off when the
                    // device lacks SmartWire support.
                    if (!supportsSmartWire && operationMode.XtraChannels?.Mode.First().IsSmartWireMode() == true)
                    {
                        operationMode.XtraChannels.Mode[0] = OperationModes.Off;
                    }

                    // On an RC switch, each non-SmartWire channel with a base or motion brightness
                    // above 1 and up to 100 has it set to 1. For example, 50 becomes 1, while 0, 1
                    // and values above 100 pass unchanged.
                    if (isRCSwitch)
                    {
                        foreach (var i in Enumerable.Range(0, opModes.Length))
                        {
                            if (!opModes[i].IsSmartWireMode())
                            {
                                if (i == 0)
                                {
                                    if (operationMode.BaseLedBrightness > 1 && operationMode.BaseLedBrightness <= 100)
                                    {
                                        operationMode.BaseLedBrightness = 1;
                                    }

                                    if (operationMode.MotionLedBrightness > 1 && operationMode.MotionLedBrightness <= 100)
                                    {
                                        operationMode.MotionLedBrightness = 1;
                                    }
                                }
                                else if (operationMode.XtraChannels != null)
                                {
                                    if (operationMode.XtraChannels.BaseLedBrightness[i - 1] > 1 && operationMode.XtraChannels.BaseLedBrightness[i - 1] <= 100)
                                    {
                                        operationMode.XtraChannels.BaseLedBrightness[i - 1] = 1;
                                    }

                                    if (operationMode.XtraChannels.MotionLedBrightness[i - 1] > 1 && operationMode.XtraChannels.MotionLedBrightness[i - 1] <= 100)
                                    {
                                        operationMode.XtraChannels.MotionLedBrightness[i - 1] = 1;
                                    }
                                }
                            }
                        }
                    }

                    // The indexes come from the file's opModes, not from the clone. Index 0 maps
                    // to Mode and index i maps to XtraChannels.Mode[i - 1]; a single-channel
                    // device has no XtraChannels, and its extra channels are not written.
                    if (!supportsSmartWire)
                    {
                        foreach (var i in Enumerable.Range(0, opModes.Length).Where(i => opModes[i].IsSmartWireMode()))
                        {
                            if (i == 0)
                            {
                                operationMode.Mode = OperationModes.Off;
                            }
                            else if (operationMode.XtraChannels != null)
                            {
                                operationMode.XtraChannels.Mode[i - 1] = OperationModes.Off;
                            }
                        }
                    }

                    if (!supportsTunnelMode)
                    {
                        foreach (var i in Enumerable.Range(0, opModes.Length).Where(i => opModes[i].IsTunnelMode()))
                        {
                            if (i == 0)
                            {
                                operationMode.Mode = OperationModes.Off;
                            }
                            else if (operationMode.XtraChannels != null)
                            {
                                operationMode.XtraChannels.Mode[i - 1] = OperationModes.Off;
                            }
                        }
                    }

                    // The file's ExtSwitch mode is used only when the file has one and the device
                    // supports it; otherwise the device is reset to Default rather than keeping
                    // its previous value.
                    if ((Configuration.ExtSwitchOperationMode != null) && supportsExtSwitch) 
					{
						device.ExtSwitchOperationMode = Configuration.ExtSwitchOperationMode;
					} 
					else 
					{
						device.ExtSwitchOperationMode = BridaLio.ExtSwitchOperationMode.Default;
					}

					// A device without light-switch-mode support gets no LightSwitchConfig at all.
					if (!supportsLightSwitchMode)
					{
						operationMode.LightSwitchConfig = null;
					}

					// MotionVolumeControl survives only when its flag was selected and the device
					// supports it; otherwise it is removed from the clone.
					if (!addMotionVolumeControl || !supportsMotionVolumeControl || !((props & Properties.MotionVolumeControl) == Properties.MotionVolumeControl))
                    {
                        operationMode.MotionVolumeControl = null;
                    }

                    // The adjusted clone is assigned once, after every capability fix has been
                    // made.
                    device.LedOperationMode = operationMode;
                }
            }

            if ((props & Properties.NeighborDevices) > 0)
            {
                // The device's own address is removed from the list, so a file saved from or
                // shared by several devices never makes a device its own neighbour. A file that
                // flags an empty list holds none, and clears the device's neighbours.
                if (this.Configuration.NeighborDevices?.Contains(device.Address) == true)
                {
                    var neighbors = this.Configuration.NeighborDevices.ToList();
                    // List.Remove drops only the first occurrence, so an address stored twice in
                    // the file would still be left once.
                    neighbors.Remove(device.Address);
                    device.NeighborDevices = neighbors.ToArray();
                }
                else
                {
                    // A file without the device's own address is copied as is, and a null list
                    // with no flag still writes an empty array.
                    device.NeighborDevices = this.Configuration.NeighborDevices?.ToArray() ?? new uint[0];
                }
            }

            // The full profile is written when both the device and the file have one; otherwise
            // the minimalized profile is written when both have that. For example, a device with
            // only a minimalized profile and a file with only a full one gets the information box.
            if ((props & Properties.PowerProfile) > 0)
            {
                if (device.PowerProfile != null && this.Configuration.PowerProfile != null)
                {
                    device.PowerProfile = this.Configuration.PowerProfile;
                }
                else if (device.MinimalizedPowerProfile != null && this.Configuration.MinimalizedPowerProfile != null)
                {
                    device.MinimalizedPowerProfile = this.Configuration.MinimalizedPowerProfile;
                }
                else
                {
                    ShowPowerProfileMessageBox(device);
                }
            }

            // This flag is only selectable when the file holds switch groups, and the two ignore
            // flags from the file are passed along with them.
            if ((props & Properties.ManualOverrideSwitchGroups) > 0)
            {
                device.SetManualOverrideSwitchGroups(this.Configuration.ManualOverrideSwitchGroups, this.Configuration.IgnoreLightSwitchIfOpModeNotActiveForDimmInterface, this.Configuration.IgnoreLightSwitchIfOpModeNotActiveForExtSwitch);
            }

            // Only the sensor type actually attached to the device is written, and only with a
            // matching config from the file; a Ralab sensor also needs a classification and
            // compatible firmware. Any other case, including a device with no external sensor,
            // gets the information box.
            if ((props & Properties.RadarConfiguration) > 0)
            {
                var sensorSettingsSet = false;
                switch (device.ExternalDevice)
                {
                    case RalabMotionSensor ralabSensor:
                        if (Configuration.RadarSensorSettings.RalabMotionSensorConfig != null && Configuration.RadarSensorSettings.RalabMotionSensorClassification != null && ralabSensor.IsRalabFirmwareCompatibleWithConfig())
                        {
                            ralabSensor.Config = Configuration.RadarSensorSettings.RalabMotionSensorConfig;
                            ralabSensor.Classification = Configuration.RadarSensorSettings.RalabMotionSensorClassification;
                            sensorSettingsSet = true;
                        }
                        break;
                    case Galvitor.GalvitorMotionSensor galvitorSensor:
                        if (Configuration.RadarSensorSettings.GalvitorMotionSensorConfig != null)
                        {
                            galvitorSensor.Config = Configuration.RadarSensorSettings.GalvitorMotionSensorConfig;
                            sensorSettingsSet = true;
                        }
                        break;
                    case QuazharMotionSensor quazharSensor:
                        if (Configuration.RadarSensorSettings.QuazharMotionSensorConfig != null)
                        {
                            quazharSensor.Config = Configuration.RadarSensorSettings.QuazharMotionSensorConfig;
                            sensorSettingsSet = true;
                        }
                        break;
                    default:
                        break;
                }
                if (!sensorSettingsSet)
                {
                    ShowRadarSensorMessageBox(device);
                }
            }

            // The three brightness bits are cleared and then set again from the file, the two
            // disable bits only where the device supports them, while other SensorConfig bits are
            // kept. For example, a file with DisableLocalBrightnessSensor on a device without that
            // support leaves the bit cleared.
            if ((props & Properties.BrightnessSensor) == Properties.BrightnessSensor)
            {
                var sensorConfig = device.SensorConfig;
                var supportsDisableLocalEnvSensor = device?.Capabilities.SupportsDisablingLocalEnvBrightnessSensor ?? true;
                var supportsDisableLocalEnvSensorFilter = device?.Capabilities.SupportsDisablingLocalEnvBrightnessSensorFilter ?? true;

                sensorConfig &= ~DeviceSensorConfig.IsEnvBrightnessMaster;
                sensorConfig &= ~DeviceSensorConfig.DisableLocalBrightnessSensor;
                sensorConfig &= ~DeviceSensorConfig.DisableLocalEnvBrightnessFilter;

                if (this.Configuration.BrightnessSensorConfig.IsEnvBrightnessMaster)
                    sensorConfig |= DeviceSensorConfig.IsEnvBrightnessMaster;

                if (this.Configuration.BrightnessSensorConfig.DisableLocalBrightnessSensor && supportsDisableLocalEnvSensor)
                    sensorConfig |= DeviceSensorConfig.DisableLocalBrightnessSensor;

                if (this.Configuration.BrightnessSensorConfig.DisableLocalEnvBrightnessFilter && supportsDisableLocalEnvSensorFilter)
                    sensorConfig |= DeviceSensorConfig.DisableLocalEnvBrightnessFilter;

                device.SensorConfig = sensorConfig;

                // The sync timeout is stored in the device's current operation mode, which by now
                // includes any operation mode written above, so it is changed on a clone and
                // assigned back.
                if (device?.Capabilities.SupportsLocalEnvBrightnessSensorSyncTimeout ?? true)
                {
                    var opMode = device.LedOperationMode.Clone();
                    opMode.EnvBrightnessSyncTimeout = this.Configuration.BrightnessSensorConfig.EnvBrightnessSyncTimeout;
                    device.LedOperationMode = opMode;
                }
            }

            // Same clear-then-set pattern as the brightness bits: the gateway light switch bit is
            // set only on access-point class devices, and the switch-instead-of-button bit only
            // where supported.
            if ((props & Properties.LightSwitchInputs) == Properties.LightSwitchInputs)
            {
                var sensorConfig = device.SensorConfig;
                var isGateway = (device?.HWDeviceClass.HasFlag(HWDeviceClasses.AccessPoint)) ?? true;
                var supportsUseSwitchInsteadButton = device?.Capabilities.SupportsUsingSwitchInsteadButton ?? true;
                sensorConfig &= ~DeviceSensorConfig.GatewayLightSwitchEnabled;
                sensorConfig &= ~DeviceSensorConfig.UseSwitchInsteadButton;
                if (this.Configuration.LightSwitchInputConfig.GatewayLightSwitchEnabled && isGateway)
                    sensorConfig |= DeviceSensorConfig.GatewayLightSwitchEnabled;

                if (this.Configuration.LightSwitchInputConfig.UseSwitchInsteadButton && supportsUseSwitchInsteadButton)
                    sensorConfig |= DeviceSensorConfig.UseSwitchInsteadButton;
                device.SensorConfig = sensorConfig;
            }

            // Devices without gen-2 external input support are skipped silently; they get no
            // information box.
            if (props.HasFlag(Properties.ExternalInputConfig) && Configuration.ExternalInputConfig != null && device.Capabilities.SupportsExternalInputsGen2)
            {
                device.ExternalInputConfiguration = Configuration.ExternalInputConfig.Clone();
            }
        }

        /// <summary>
        /// If called off the UI thread, each message helper posts itself with BeginInvoke and
        /// returns at once, so the upload does not wait for the box; on the UI thread the box
        /// blocks until the user closes it.
        /// </summary>
        private void ShowOperationModeMessageBox(slControlDevice device)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ShowOperationModeMessageBox(device)));
                return;
            }
            MessageBox.Show(this, device.Name + ": " + Resources.InfoOperationMode_Text, Resources.InfoOperationMode_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowRadarSensorMessageBox(slControlDevice device)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ShowRadarSensorMessageBox(device)));
                return;
            }
            MessageBox.Show(this, device.Name + ": " + Resources.InfoRadarSensorType_Text, Resources.InfoRadarSensorType_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        private void ShowPowerProfileMessageBox(slControlDevice device)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ShowPowerProfileMessageBox(device)));
                return;
            }
            MessageBox.Show(this, device.Name + ": " + Resources.InfoPowerProfile_Text, Resources.InfoPowerProfile_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Uploads device configuration to at least one device.
        /// </summary>
        private bool ProgramConfig()
        {
            // Cursor.Current is restored in the outer finally on every return path, including the
            // early return after a declined warning.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var props = GetSelectedProperties();

                if (props.HasFlag(BridaLio.DeviceConfiguration.iLightDeviceConfiguration.Properties.OperationMode))
                {
                    // A warning appears only when the file's first extra channel is SmartWire and
                    // at least one device supports it; declining returns false before any device
                    // is touched.
                    if (Configuration?.OperationMode?.XtraChannels?.Mode?.First().IsSmartWireMode() == true)
                    {
                        if (Devices.Any(device => device?.Capabilities?.SupportsSmartWireOpModes == true))
                        {
                            if (MessageBox.Show(Resources.SmartWire_Warning, Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                            {
                                return false;
                            }
                        }
                    }
                }

                // With several devices, each device becomes its own task in a TaskProgressDialog
                // that runs UploadConfigToDevice; the method returns true once ShowDialog returns.
                if (Devices.Count > 1)
                {
                    TaskProgressDialog progressDialog = new TaskProgressDialog();
                    progressDialog.Text = Resources.SaveProgressDialog_Text;
                    progressDialog.ExecuteTask += (sender, task) =>
                    {
                        UploadConfigToDevice((slControlDevice)task.Item, props);
                    };
                    foreach (var dev in Devices)
                    {
                        progressDialog.AddNewTask(dev).SupportsTaskProgress = false;
                    }
                    progressDialog.ShowDialog();
                    return true;
                }
                else
                {
                    // A single device runs its upload as one task inside ExecuteTaskAndShow. An
                    // exception that escapes it is shown as a communication error and returns
                    // false, which keeps the dialog open.
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        evraZo.WinForms.Progress.ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingDeviceConfig, evraZo.WinForms.Progress.ProgressDialog.IconTypes.Device, () =>
                        {
                            foreach (var dev in Devices)
                            {
                                UploadConfigToDevice(dev, props);
                            }
                        });
                        return true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Ends the removal suppression begun in the private constructor, pairing one End with each
        /// Begin.
        /// </summary>
        private void LoadDeviceConfigurationDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            Singleton<BridaLio.SLedApplicationController>.Instance.KnownDevicesManager.EndSuppressDeviceRemoving();
        }

        /// <summary>
        /// After any check change, walks every top-level node and hides the checkboxes of all
        /// channel children again, so channel items never show a checkbox.
        /// </summary>
        private void trvPropertiesToSave_AfterCheck(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode n in this.trvPropertiesToSave.Nodes)
            {
                if (n.Nodes.Count > 0)
                {
                    foreach (var subNode in n.Nodes.OfType<PropertyListItem>())
                    {
                        if (subNode.IsChannel)
                        {
                            TreeNodeHelperInterop.HideCheckBox(this.trvPropertiesToSave, subNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears a tree node's state image through a raw Win32 TVM_SETITEM message; in a tree view
        /// with CheckBoxes enabled that state image is the checkbox.
        /// </summary>
        public class TreeNodeHelperInterop
        {
            private const int TVIF_STATE = 8;
            private const int TVIS_STATEIMAGEMASK = 61440;
            private const int TV_FIRST = 4352;
            private const int TVM_SETITEM = (TV_FIRST + 63);

            /// <summary>
            /// The field order follows the native TVITEM layout; with the TVIF_STATE mask only
            /// hItem, state and stateMask are read.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
            private struct TVITEM
            {
                public int mask;
                public IntPtr hItem;
                public int state;
                public int stateMask;
                [MarshalAs(UnmanagedType.LPTStr)]
                public string lpszText;
                public int cchTextMax;
                public int iImage;
                public int iSelectedImage;
                public int cChildren;
                public IntPtr lParam;
            }
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

            /// <summary>
            /// Both the tree view and the node need created window handles; state 0 under the
            /// state-image mask means no state image is shown.
            /// </summary>
            public static void HideCheckBox(TreeView tvw, TreeNode node)
            {
                TVITEM tvi = new TVITEM()
                {
                    hItem = node.Handle,
                    mask = TVIF_STATE,
                    stateMask = TVIS_STATEIMAGEMASK,
                    state = 0
                };
                SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
            }
        }

        /// <summary>
        /// A tree node that records which Properties flag, or which zero-based channel, it stands
        /// for, plus a display value; Text is computed once in the constructor from ToString.
        /// </summary>
        public class PropertyListItem : TreeNode
        {
            public Properties Property { get; }
            public string Value { get; }
            public int? Channel { get; }
            public bool IsChannel => this.Channel.HasValue;

            public PropertyListItem(Properties property, string value)
            {
                this.Property = property;
                this.Value = value;
                this.Channel = null;
                this.Text = ToString();
            }

            /// <summary>
            /// Channel nodes use Property None, so GetSelectedProperties never adds them to the
            /// flag set.
            /// </summary>
            public PropertyListItem(int channel, string value)
            {
                this.Property = Properties.None;
                this.Value = value;
                this.Channel = channel;
                this.Text = ToString();
            }

            /// <summary>
            /// Builds the label from a localized property name, or from a one-based channel label,
            /// then appends the value when there is one.
            /// </summary>
            public override string ToString()
            {
                string name;
                if (Property == Properties.None && this.Channel != null)
                {
                    // Channels are shown one-based: channel 0 appears as number 1.
                    name = $"{GlobalStrings.PropertyName_Channel} {this.Channel.Value + 1}";
                }
                else
                {
                    switch (this.Property)
                    {
                        case Properties.DeviceName:
                            name = GlobalStrings.PropertyName_DeviceName;
                            break;
                        case Properties.NeighborDevices:
                            name = GlobalStrings.PropertyName_NeighborDevices;
                            break;
                        case Properties.OperationMode:
                            name = GlobalStrings.PropertyName_LedOperationMode;
                            break;
                        case Properties.MotionVolumeControl:
                            name = GlobalStrings.ProeprtyName_MotionVolumeControl;
                            break;
                        case Properties.PowerProfile:
                            name = GlobalStrings.PropertyName_PowerProfile;
                            break;
                        case Properties.ManualOverrideSwitchGroups:
                            name = GlobalStrings.PropertyName_ManualOverrideSwitchGroups;
                            break;
                        case Properties.RadarConfiguration:
                            name = GlobalStrings.PropertyName_RadarConfiguration;
                            break;
                        case Properties.BrightnessSensor:
                            name = GlobalStrings.PropertyName_BrightnessSensor;
                            break;
                        case Properties.LightSwitchInputs:
                            name = GlobalStrings.PropertyName_LightSwitchInputs;
                            break;
                        case Properties.ExternalInputConfig:
                            name = GlobalStrings.PropertyName_ExternalInputConfig;
                            break;
                        default:
                            // Properties without a localized name fall back to the enum member
                            // name.
                            name = Enum.GetName(typeof(Properties), this.Property);
                            break;
                    }
                }

                // An empty value, as used for the motion-volume-control and sensor nodes, shows
                // only the name without a colon.
                if (!string.IsNullOrEmpty(this.Value))
                    name = name + ": " + this.Value;

                return name;
            }
        }
    }
}
