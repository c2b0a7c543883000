using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;
using evraZo.WinForms.Progress;

namespace SLedConfigurator.LoadSaveConfiguration
{
    using Properties = iLightDeviceConfiguration.Properties;
    using DeviceProperties = BridaLio.DeviceProperties;
    using Resources = SLedConfigurator.Properties.Resources;

    /// <summary>
    /// Saves chosen properties of a device to a configuration file (*.iLightConfig) that
    /// LoadDeviceConfigurationDialog uploads again. The power profile, radar and light switch
    /// input settings are offered in service mode only, as on loading.
    /// </summary>
    public class SaveDeviceConfigurationDialog : Form
    {
        private readonly slControlDevice device;
        private CheckedListBox lstProperties;
        private TextBox txbConfigName;
        private TextBox txbConfigDescription;

        public SaveDeviceConfigurationDialog(slControlDevice device, bool serviceMode = false)
        {
            this.device = device;
            this.Text = "Save device configuration";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 330);

            this.txbConfigName = new TextBox { Name = "txbConfigName", Location = new Point(100, 12), Size = new Size(248, 20), Text = device.Name };
            this.txbConfigDescription = new TextBox { Name = "txbConfigDescription", Location = new Point(100, 40), Size = new Size(248, 50), Multiline = true };
            this.lstProperties = new CheckedListBox { Name = "lstProperties", Location = new Point(12, 100), Size = new Size(336, 180), CheckOnClick = true };
            foreach (Properties p in new[] { Properties.DeviceName, Properties.OperationMode, Properties.MotionVolumeControl, Properties.NeighborDevices,
                Properties.ManualOverrideSwitchGroups, Properties.BrightnessSensor, Properties.ExternalInputConfig })
            {
                if (this.Has(p))
                    this.lstProperties.Items.Add(p, true);
            }
            if (serviceMode)
            {
                foreach (Properties p in new[] { Properties.PowerProfile, Properties.RadarConfiguration, Properties.LightSwitchInputs })
                {
                    if (this.Has(p))
                        this.lstProperties.Items.Add(p, true);
                }
            }
            var btnSave = new Button { Name = "btnSave", Text = "Save...", Location = new Point(192, 292), Size = new Size(75, 25) };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(273, 292), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnSave.Click += (s, e) => this.SaveConfiguration();

            this.Controls.Add(new Label { Text = "Name:", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "Description:", Location = new Point(12, 43), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.txbConfigName, this.txbConfigDescription, this.lstProperties, btnSave, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// The device properties each choice is read from; the external inputs load themselves
        /// when read.
        /// </summary>
        private static readonly Dictionary<Properties, DeviceProperties> Sources = new Dictionary<Properties, DeviceProperties>
        {
            { Properties.DeviceName, DeviceProperties.DeviceName },
            { Properties.OperationMode, DeviceProperties.LedOperationMode },
            { Properties.MotionVolumeControl, DeviceProperties.LedOperationMode },
            { Properties.NeighborDevices, DeviceProperties.NeighborDevices },
            { Properties.ManualOverrideSwitchGroups, DeviceProperties.ManualOverrideSwitchGroups },
            { Properties.BrightnessSensor, DeviceProperties.SensorConfig | DeviceProperties.LedOperationMode },
            { Properties.ExternalInputConfig, DeviceProperties.None },
            { Properties.PowerProfile, DeviceProperties.PowerProfile },
            { Properties.RadarConfiguration, DeviceProperties.ExternalDeviceAll },
            { Properties.LightSwitchInputs, DeviceProperties.SensorConfig },
        };

        /// <summary>
        /// A choice is offered only where the device has what it is read from.
        /// </summary>
        private bool Has(Properties p)
        {
            return p == Properties.ExternalInputConfig ? this.device.Capabilities.SupportsExternalInputsGen2 : this.device.SupportedProperties.HasFlag(Sources[p]);
        }

        public Properties SelectedProperties
        {
            get
            {
                var props = Properties.None;
                foreach (Properties p in this.lstProperties.CheckedItems)
                {
                    props |= p;
                }
                return props;
            }
        }

        private void SaveConfiguration()
        {
            using (var dlg = new SaveFileDialog { Filter = "Device configuration (*.iLightConfig)|*.iLightConfig", FileName = this.txbConfigName.Text })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    var config = new iLightDeviceConfiguration();
                    // The chosen properties are loaded from the device first (with the external
                    // switch mode that goes with the operation mode), then read.
                    var props = this.SelectedProperties;
                    var load = props.HasFlag(Properties.OperationMode) ? DeviceProperties.ExtSwitchOperationMode : DeviceProperties.None;
                    foreach (var source in Sources)
                        load |= props.HasFlag(source.Key) ? source.Value : DeviceProperties.None;
                    ProgressDialog.ExecuteTaskAndShow(this, Resources.Tree_DeviceDescription_LoadingData, ProgressDialog.IconTypes.Device, () =>
                    {
                        if (!this.device.RefreshDeviceProperties(load, true))
                            throw new DeviceNotRespondingException(this.device);
                        config.Read(this.device, props);
                    });
                    config.ConfigurationName = this.txbConfigName.Text;
                    config.Description = this.txbConfigDescription.Text;
                    config.Save(dlg.FileName);
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, GlobalStrings.ExceptionMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
