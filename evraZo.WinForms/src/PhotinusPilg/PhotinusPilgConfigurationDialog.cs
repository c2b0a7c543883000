/*
 * Builds a form of check, number and choice rows from a copy of the solar charge controller's
 * configuration. The copy is edited in Apply and then assigned back to the sensor as a whole. The
 * device's external device must be a PhotinusPilg with a configuration; otherwise the constructor
 * disposes the dialog and adds no rows.
 */
using System.Windows.Forms;
using BridaLio;
using BridaLio.Sensors;

namespace evraZo.WinForms.PhotinusPilg
{
    /// <summary>
    /// Edits the configuration of a Photinus-PILG solar charge controller (voltages in volt); OK
    /// writes it to the controller. Without such a controller the dialog disposes itself.
    /// </summary>
    public class PhotinusPilgConfigurationDialog : ConfigTableDialog
    {
        private readonly BridaLio.Sensors.PhotinusPilg sensor;
        private readonly PhotinusPilgConfig config;
        private readonly CheckBox ckbAutomaticDimming;
        private readonly NumericUpDown nudDimmingVoltageLimit, nudDimmingPercentage, nudChargingPeak, nudChargingRestarts, nudTurnOffLightVoltage, nudRestartLightVoltage;
        private readonly ComboBox cboBelowZeroCharging, cboBatteryType;

        public PhotinusPilgConfigurationDialog(slControlDevice device)
        {
            sensor = device?.ExternalDevice as BridaLio.Sensors.PhotinusPilg;
            // A clone, so edits made in the form reach the sensor only through the assignment in
            // Apply.
            config = sensor?.Config?.Clone();
            if (config == null)
            {
                // Returning early leaves every control field null, which is why the caller must
                // not show a disposed dialog.
                Dispose();
                return;
            }

            Text = "Photinus-PILG";
            ckbAutomaticDimming = AddCheck("Automatic dimming", config.AutomaticDimming);
            // The voltage fields run from 0 to 6553. Their values are converted between the
            // config's float properties and decimal for the form.
            nudDimmingVoltageLimit = AddNumber("Automatic dimming below [V]", (decimal)config.UIAutomaticDimmingVoltageLimit, 0, 6553, 1);
            // The dimming share is limited to 1 to 20 percent.
            nudDimmingPercentage = AddNumber("Dimming [%]", config.DimmingPercentage, 1, 20);
            nudChargingPeak = AddNumber("Charging peak [V]", (decimal)config.UIChargingPeak, 0, 6553, 1);
            nudChargingRestarts = AddNumber("Charging restarts at [V]", (decimal)config.UIChargingRestarts, 0, 6553, 1);
            cboBelowZeroCharging = AddChoice("Charging below 0 °C", config.UIBelowZeroCharging);
            cboBatteryType = AddChoice("Battery type", config.UIBatteryType);
            nudTurnOffLightVoltage = AddNumber("Light off below [V]", (decimal)config.UITurnOffLightVoltage, 0, 6553, 1);
            nudRestartLightVoltage = AddNumber("Light on again at [V]", (decimal)config.UIRestartLightVoltage, 0, 6553, 1);
        }

        protected override bool Apply()
        {
            config.AutomaticDimming = ckbAutomaticDimming.Checked;
            config.UIAutomaticDimmingVoltageLimit = (float)nudDimmingVoltageLimit.Value;
            config.DimmingPercentage = (byte)nudDimmingPercentage.Value;
            config.UIChargingPeak = (float)nudChargingPeak.Value;
            config.UIChargingRestarts = (float)nudChargingRestarts.Value;
            // The choice rows hold values of these enum types, which are cast back here.
            config.UIBelowZeroCharging = (PhotinusPilgConfig.BelowZeroChargingState)cboBelowZeroCharging.SelectedItem;
            config.UIBatteryType = (PhotinusPilgConfig.BatteryTypes)cboBatteryType.SelectedItem;
            config.UITurnOffLightVoltage = (float)nudTurnOffLightVoltage.Value;
            config.UIRestartLightVoltage = (float)nudRestartLightVoltage.Value;
            // Assigning the whole object hands the edited copy to the sensor. Apply always reports
            // success.
            sensor.Config = config;
            return true;
        }
    }
}
