/*
 * Shows the four colour channels of an RGBW light and assigns the edited values back on Apply. The
 * constructor edits a clone of the light's configuration, so the light's own Config changes only
 * when Apply assigns that clone.
 */
using System.Windows.Forms;
using BridaLio;
using BridaLio.Sensors;

namespace evraZo.WinForms.RGBWLightController
{
    /// <summary>
    /// Edits the colour of an additional RGBW light (0 to 255 per channel); OK writes it to the
    /// light. Without such a light the dialog disposes itself.
    /// </summary>
    public class RGBWLightControllerConfigurationDialog : ConfigTableDialog
    {
        private readonly RgbwController sensor;
        private readonly RgbwControllerConfig config;
        private readonly NumericUpDown nudRed, nudGreen, nudBlue, nudWhite;

        public RGBWLightControllerConfigurationDialog(slControlDevice device)
        {
            sensor = device?.ExternalDevice as RgbwController;
            // A missing device, another kind of external device, or a null config leads to the
            // dispose branch, with the fields left null.
            config = sensor?.Config?.Clone();
            if (config == null)
            {
                Dispose();
                return;
            }

            Text = "RGBW light";
            // Each channel is limited to 0 to 255, so the byte casts in Apply keep every value
            // exactly.
            nudRed = AddNumber(Resources.RGBW_RED, config.Red, 0, 255);
            nudGreen = AddNumber(Resources.RGBW_GREEN, config.Green, 0, 255);
            nudBlue = AddNumber(Resources.RGBW_BLUE, config.Blue, 0, 255);
            nudWhite = AddNumber(Resources.RGBW_WHITE, config.White, 0, 255);
        }

        protected override bool Apply()
        {
            config.Red = (byte)nudRed.Value;
            config.Green = (byte)nudGreen.Value;
            config.Blue = (byte)nudBlue.Value;
            config.White = (byte)nudWhite.Value;
            sensor.Config = config;
            return true;
        }
    }
}
