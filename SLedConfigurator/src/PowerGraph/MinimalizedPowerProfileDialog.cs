using System;
using System.Windows.Forms;
using BridaLio;
using evraZo.WinForms;

namespace SLedConfigurator.PowerGraph
{
    /// <summary>
    /// The power profile of a switch device: the power of the device itself and of the consumer on
    /// each switch, in watt. OK writes it to the device; read only, it only shows it.
    /// </summary>
    public class MinimalizedPowerProfileDialog : ConfigTableDialog
    {
        private readonly slControlDevice device;
        private readonly MinimalizedPowerProfile profile;
        private readonly NumericUpDown[] nudPowers;

        public MinimalizedPowerProfileDialog(slControlDevice device)
        {
            this.device = device;
            profile = device.MinimalizedPowerProfile.Clone();
            Text = device.Name;

            nudPowers = new NumericUpDown[profile.PowerConsumptionInWatt.Length];
            for (int i = 0; i < nudPowers.Length; i++)
            {
                string consumer = Enum.GetName(typeof(MinimalizedPowerProfile.Consumer), i) ?? i.ToString();
                nudPowers[i] = AddNumber($"{consumer} [W]", (decimal)profile.PowerConsumptionInWatt[i], 0, 10000, 1);
            }
        }

        protected override bool Apply()
        {
            for (int i = 0; i < nudPowers.Length; i++)
                profile.PowerConsumptionInWatt[i] = (float)nudPowers[i].Value;
            device.MinimalizedPowerProfile = profile;
            return true;
        }
    }
}
