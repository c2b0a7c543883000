using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;

namespace evraZo.WinForms.DaliMotionSensor
{
    /// <summary>
    /// Edits the sensitivity of the DALI motion sensor of a device (0 to 100 %); OK writes it to
    /// the device. Without a sensitivity read from the device the dialog disposes itself.
    /// </summary>
    public class DaliMotionSensorConfigDialog : ConfigTableDialog
    {
        private readonly slControlDevice device;
        private readonly SensorSensitivityConfig config;
        private readonly NumericUpDown nudSensitivity;
        private readonly ComboBox cboMode;

        public DaliMotionSensorConfigDialog(slControlDevice device)
        {
            this.device = device;
            config = device?.SensorSensitivity;
            if (config == null)
            {
                Dispose();
                return;
            }

            Text = "DALI motion sensor";
            nudSensitivity = AddNumber("Sensitivity [%]", config.Sensitivity, 0, 100);
            cboMode = AddChoice("Mode", config.Mode);
        }

        protected override bool Apply()
        {
            device.SensorSensitivity = new SensorSensitivityConfig((SensorSensitivityMode)cboMode.SelectedItem, (byte)nudSensitivity.Value);
            return true;
        }
    }
}
