using System.Windows.Forms;
using BridaLio;
using BridaLio.Sensors;

namespace evraZo.WinForms.AselightMotionDetector
{
    /// <summary>
    /// Edits the configuration of an ASELight motion sensor; OK writes it to the sensor. The
    /// number of sensor heads is a service setting. Without such a sensor the dialog disposes
    /// itself.
    /// </summary>
    public class AselightMotionDetectorConfigDialog : ConfigTableDialog
    {
        private readonly ASELightMotionSensor sensor;
        private readonly ASELightMotionSensorConfig config;
        private readonly NumericUpDown nudNumberOfSensors, nudMain, nudRight;

        public AselightMotionDetectorConfigDialog(slControlDevice device, bool serviceMode = false)
        {
            sensor = device?.ExternalDevice as ASELightMotionSensor;
            config = sensor?.Config?.Clone();
            if (config == null)
            {
                Dispose();
                return;
            }

            Text = "ASELight motion detector";
            nudNumberOfSensors = AddNumber("Number of sensors", config.NumberOfSensors, 1, 3);
            nudNumberOfSensors.Enabled = serviceMode;
            nudMain = AddNumber("Sensitivity main sensor", config.SensitivityMainSensor, 0, 255);
            nudRight = AddNumber("Sensitivity right sensor", config.SensitivityRightSensor, 0, 255);
        }

        protected override bool Apply()
        {
            config.NumberOfSensors = (byte)nudNumberOfSensors.Value;
            config.SensitivityMainSensor = (byte)nudMain.Value;
            config.SensitivityRightSensor = (byte)nudRight.Value;
            sensor.Config = config;
            return true;
        }
    }
}
