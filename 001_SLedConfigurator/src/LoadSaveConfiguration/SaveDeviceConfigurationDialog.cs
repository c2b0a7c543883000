using System;
using System.Drawing;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;

namespace SLedConfigurator.LoadSaveConfiguration
{
    using Properties = iLightDeviceConfiguration.Properties;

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
                this.lstProperties.Items.Add(p, true);
            }
            if (serviceMode)
            {
                foreach (Properties p in new[] { Properties.PowerProfile, Properties.RadarConfiguration, Properties.LightSwitchInputs })
                {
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
                    config.Read(this.device, this.SelectedProperties);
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
