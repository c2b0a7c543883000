using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;

namespace evraZo.WinForms.NoiseLevelSensor
{
    /// <summary>
    /// Edits the sensitivity of the noise level sensor of a device (0 to 100 %); OK writes it to
    /// the device. Without a sensitivity read from the device the dialog disposes itself.
    /// </summary>
    public class NoiseLevelSensorConfigDialog : ConfigTableDialog
    {
        private readonly slControlDevice device;
        private readonly SensorSensitivityConfig config;
        private readonly NumericUpDown nudSensitivity;

        public NoiseLevelSensorConfigDialog(slControlDevice device)
        {
            this.device = device;
            config = device?.SensorSensitivity;
            if (config == null)
            {
                Dispose();
                return;
            }

            Text = "Noise level sensor";
            nudSensitivity = AddNumber("Sensitivity [%]", config.Sensitivity, 0, 100);
        }

        protected override bool Apply()
        {
            device.SensorSensitivity = new SensorSensitivityConfig(config.Mode, (byte)nudSensitivity.Value);
            return true;
        }
    }
}
