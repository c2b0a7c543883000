/*
 * Shows a Quazhar sensor's settings in a table and assigns the edited copy back to the sensor on
 * Apply. The constructor clones the sensor's configuration and adds one control for each setting.
 * Apply copies every control's value into the clone and assigns the clone to sensor.Config, so
 * nothing reaches the sensor before then. Passing serviceMode as true unlocks the four turtle
 * controls.
 */
using System.Windows.Forms;
using BridaLio;
using BridaLio.Sensors;

namespace evraZo.WinForms.QuazharMotionDetector
{
    /// <summary>
    /// Edits the configuration of a Quazhar radar motion sensor (values shown one-based as on the
    /// sensor's own tools); OK writes it to the sensor. Without such a sensor the dialog disposes
    /// itself.
    /// </summary>
    public class QuazharMotionDetectorConfigurationDialog : ConfigTableDialog
    {
        private readonly QuazharMotionSensor sensor;
        private readonly QuazharMotionSensorConfig config;
        private readonly NumericUpDown nudSensitivity, nudCrossTraffic, nudTurtleRedSensitivity, nudTurtleGreenSensitivity, nudImmunity;
        private readonly ComboBox cboDetectionMode, cboTurtleRedMode;
        private readonly CheckBox ckbCrossTraffic, ckbTurtleGreen;

        public QuazharMotionDetectorConfigurationDialog(slControlDevice device, bool serviceMode = false)
        {
            sensor = device?.ExternalDevice as QuazharMotionSensor;
            // A clone is edited so a cancelled dialog leaves sensor.Config untouched. A missing
            // device, a different kind of external device, or an absent config all lead to the
            // dispose branch, leaving the control fields null.
            config = sensor?.Config?.Clone();
            if (config == null)
            {
                Dispose();
                return;
            }

            Text = "Quazhar motion detector";
            // All ranges fit in a byte, so the casts in Apply keep the values exactly: sensitivity
            // is 1 to 16, cross traffic 2 to 11, immunity 1 to 7, and the turtle values 1 to 11.
            nudSensitivity = AddNumber("Sensitivity", config.UISensitivity, 1, 16);
            cboDetectionMode = AddChoice("Detection mode", config.UIDetectionMode);
            ckbCrossTraffic = AddCheck("Cross traffic suppression", config.UICrossTrafficSuppressionEnabled);
            nudCrossTraffic = AddNumber("Cross traffic suppression value", config.UICrossTrafficSuppressionValue, 2, 11);
            nudImmunity = AddNumber("Immunity", config.UIImmunity, 1, 7);
            // The turtle (slow object) settings are service settings.
            cboTurtleRedMode = AddChoice("Turtle red mode", config.UITurtleRedMode);
            nudTurtleRedSensitivity = AddNumber("Turtle red sensitivity", config.UITurtleRedSensitivity, 1, 11);
            ckbTurtleGreen = AddCheck("Turtle green mode", config.UITurtleGreenMode);
            nudTurtleGreenSensitivity = AddNumber("Turtle green sensitivity", config.UITurtleGreenSensitivity, 1, 11);
            // The turtle controls are still built when disabled, and Apply writes back their
            // unchanged values.
            cboTurtleRedMode.Enabled = nudTurtleRedSensitivity.Enabled = ckbTurtleGreen.Enabled = nudTurtleGreenSensitivity.Enabled = serviceMode;
        }

        protected override bool Apply()
        {
            config.UISensitivity = (byte)nudSensitivity.Value;
            config.UIDetectionMode = (QuazharMotionSensorConfig.DetectionModes)cboDetectionMode.SelectedItem;
            config.UICrossTrafficSuppressionEnabled = ckbCrossTraffic.Checked;
            // With suppression off, the stored value keeps what the sensor had, so turning
            // suppression on again later starts from that value.
            if (ckbCrossTraffic.Checked)
                config.UICrossTrafficSuppressionValue = (byte)nudCrossTraffic.Value;
            config.UIImmunity = (byte)nudImmunity.Value;
            config.UITurtleRedMode = (QuazharMotionSensorConfig.TurtleRedModes)cboTurtleRedMode.SelectedItem;
            config.UITurtleRedSensitivity = (byte)nudTurtleRedSensitivity.Value;
            config.UITurtleGreenMode = ckbTurtleGreen.Checked;
            config.UITurtleGreenSensitivity = (byte)nudTurtleGreenSensitivity.Value;
            // The whole clone is assigned in one step, after every field has been set.
            sensor.Config = config;
            return true;
        }
    }
}
