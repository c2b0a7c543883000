using System.Windows.Forms;
using BridaLio;
using BridaLio.Sensors;

namespace evraZo.WinForms.RalabMotionDetector
{
    /// <summary>
    /// Edits the configuration of a Ralab radar motion sensor; OK writes it to the sensor. The
    /// adaptive margins and filters are service settings. Without such a sensor the dialog disposes
    /// itself.
    /// </summary>
    public class RalabMotionDetectorConfigurationDialog : ConfigTableDialog
    {
        private readonly RalabMotionSensor sensor;
        private readonly RalabMotionSensorConfig config;
        private readonly NumericUpDown nudSensitivity, nudSensorHeight, nudSwitchOffTime, nudAverageSpeedCount, nudApproachingScale, nudRecedingScale, nudMargin1, nudMargin2, nudMargin3;
        private readonly ComboBox cboMode, cboDirection;
        private readonly CheckBox ckbApproaching, ckbReceding, ckbPersons, ckbBicycles, ckbMotorbikes, ckbCars, ckbTrucks, ckbUndefined, ckbQuasiStatic, ckbNoiseCancelation;

        public RalabMotionDetectorConfigurationDialog(slControlDevice device, bool serviceMode = false)
        {
            sensor = device?.ExternalDevice as RalabMotionSensor;
            config = sensor?.Config?.Clone();
            if (config == null)
            {
                Dispose();
                return;
            }

            Text = "Radar motion detector";
            nudSensitivity = AddNumber("Sensitivity [%]", (decimal)config.UISensitivityPercentage, 0, 100, 1);
            cboMode = AddChoice("Mode", config.UIMode);
            cboDirection = AddChoice("Direction of sense", config.UIDirectionOfSense);
            ckbApproaching = AddCheck("Approaching", config.UIApproachingEnabled);
            ckbReceding = AddCheck("Receding", config.UIRecedingEnabled);
            ckbPersons = AddCheck("Detect persons", config.DetectPersons);
            ckbBicycles = AddCheck("Detect bicycles", config.DetectBicycles);
            ckbMotorbikes = AddCheck("Detect motorbikes", config.DetectMotorbikes);
            ckbCars = AddCheck("Detect cars", config.DetectCars);
            ckbTrucks = AddCheck("Detect trucks", config.DetectTrucks);
            ckbUndefined = AddCheck("Detect undefined", config.DetectUndefines);
            nudSensorHeight = AddNumber("Sensor height", config.SensorHeight, 0, 255);
            nudSwitchOffTime = AddNumber("Switch off time", config.SwitchOffTime, 0, 255);
            nudAverageSpeedCount = AddNumber("Average speed count", config.AverageSpeedCount, 0, 255);
            nudApproachingScale = AddNumber("Approaching length scale", (decimal)config.UIApproachingLengthScale, 0, 25.5m, 1);
            nudRecedingScale = AddNumber("Receding length scale", (decimal)config.UIRecedingLengthScale, 0, 25.5m, 1);
            nudMargin1 = AddNumber("Adaptive margin 1", config.UIAdaptiveMargin1, 0, 2550);
            nudMargin2 = AddNumber("Adaptive margin 2", config.UIAdaptiveMargin2, 0, 2550);
            nudMargin3 = AddNumber("Adaptive margin 3", config.UIAdaptiveMargin3, 0, 2550);
            ckbQuasiStatic = AddCheck("Quasi static", config.QuasiStatic);
            ckbNoiseCancelation = AddCheck("Adaptive noise cancelation", config.AdaptiveNoiseCancelation);
            nudMargin1.Increment = nudMargin2.Increment = nudMargin3.Increment = 10;
            nudMargin1.Enabled = nudMargin2.Enabled = nudMargin3.Enabled = ckbQuasiStatic.Enabled = ckbNoiseCancelation.Enabled = serviceMode;
        }

        protected override bool Apply()
        {
            config.UISensitivityPercentage = (float)nudSensitivity.Value;
            config.UIMode = (RalabMotionSensorConfig.DetectionModes)cboMode.SelectedItem;
            config.UIDirectionOfSense = (RalabMotionSensorConfig.DirOfSense)cboDirection.SelectedItem;
            config.UIApproachingEnabled = ckbApproaching.Checked;
            config.UIRecedingEnabled = ckbReceding.Checked;
            config.DetectPersons = ckbPersons.Checked;
            config.DetectBicycles = ckbBicycles.Checked;
            config.DetectMotorbikes = ckbMotorbikes.Checked;
            config.DetectCars = ckbCars.Checked;
            config.DetectTrucks = ckbTrucks.Checked;
            config.DetectUndefines = ckbUndefined.Checked;
            config.SensorHeight = (byte)nudSensorHeight.Value;
            config.SwitchOffTime = (byte)nudSwitchOffTime.Value;
            config.AverageSpeedCount = (byte)nudAverageSpeedCount.Value;
            config.UIApproachingLengthScale = (float)nudApproachingScale.Value;
            config.UIRecedingLengthScale = (float)nudRecedingScale.Value;
            config.UIAdaptiveMargin1 = (ushort)nudMargin1.Value;
            config.UIAdaptiveMargin2 = (ushort)nudMargin2.Value;
            config.UIAdaptiveMargin3 = (ushort)nudMargin3.Value;
            config.QuasiStatic = ckbQuasiStatic.Checked;
            config.AdaptiveNoiseCancelation = ckbNoiseCancelation.Checked;
            sensor.Config = config;
            return true;
        }
    }
}
