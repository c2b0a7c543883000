/*
 * Updates the environmental sensor section of the device properties control from the device's
 * current sensor status. Noise-level titles are stamped with the start of the current quarter
 * hour. The status's sensor type then picks which blocks are filled. One is a power meter block
 * with three phases of voltage, current, power and energy plus an alarm-code tooltip. The other is
 * an air-quality and particle block whose table rows are shown or collapsed per reading, counted,
 * and used to size the panel. When no reading row is left, both panels are hidden.
 */
using SLedConfigurator.Properties;

using BridaLio.Sensors;

using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SLedConfigurator.DeviceProperties
{
    public partial class DevicePropertiesControl : UserControl
    {
       
        #region Sensor

        /// <summary>
        /// Refreshes the device environmental sensor status.
        /// </summary>
        private void RefreshEnvironmentalSensorStatus()
        {
            // Sets row visibility
            void SetRowVisibility(Control control, bool show)
            {
                // Collapsing a row needs its RowStyle height changed, since hiding the labels
                // alone would leave an empty gap. The row index is looked up from a control placed
                // in that row, so callers pass the row's text label. Heights are absolute: 20 for
                // shown and 0 for hidden. The panel height formula at the end assumes exactly 20
                // per shown row.
                doubleBufferedTableLayoutPanel4.RowStyles[doubleBufferedTableLayoutPanel4.GetRow(control)].Height = show ? 20f : 0f;
            }

            //Title for noise level display
            if (panNoiseLevelSensor.Visible)
            {
                // The titles are set before the status null check below, so they update whenever
                // the noise panel is visible. Subtracting Minute modulo 15 rounds down to the
                // quarter hour. At 14:37:42 the remainder is 7, giving 14:30:42, which the HH:mm
                // format shows as 14:30. Seconds stay in the value but are not displayed.
                DateTime deviceTime = Device.DateTime;
                DateTime quarterHourStart = deviceTime.AddMinutes(-(deviceTime.Minute % 15));
                string quarterHourText = quarterHourStart.ToString(@"HH:mm");
                // The quarter-hour text is passed as the single format argument of each resource
                // string.
                lblMinNoiseLevelTitle.Text = string.Format(Strings.MinNoiseLevelTitle, quarterHourText);
                lblMaxNoiseLevelTitle.Text = string.Format(Strings.MaxNoiseLevelTitle, quarterHourText);
            }

            var environmentalSensorStatus = Device?.EnvironmentalSensorStatus;

            // Returns with nothing else changed when there is no device, no status, or a status
            // whose sensor type is null. The negated type pattern also binds the non-null type
            // used by both set lookups below.
            if (environmentalSensorStatus?.SensorType is not EnvironmentalSensorType type)
            {
                return;
            }

            // power meter sensor
            if (s_powerMeterSensorTypes.Contains(type))
            {
                // The power meter and air-quality blocks are tested with two separate ifs rather
                // than if/else, so a type found in both sets fills both. Each quantity requires at
                // least three entries, one per phase. With fewer, every label of that quantity is
                // blanked rather than partly filled, so a Voltages array of length 2 clears all
                // nine voltage labels. Only the first three entries are read when more exist.
                bool hasThreePhase = environmentalSensorStatus.Voltages.Length >= 3;

                lblPowerMeterIn1Voltage.Text = hasThreePhase ? environmentalSensorStatus.Voltages[0].Voltage.ToString() : "";
                lblPowerMeterIn1VoltageMin.Text = hasThreePhase ? environmentalSensorStatus.Voltages[0].VoltageMin.ToString() : "";
                lblPowerMeterIn1VoltageMax.Text = hasThreePhase ? environmentalSensorStatus.Voltages[0].VoltageMax.ToString() : "";

                lblPowerMeterIn2Voltage.Text = hasThreePhase ? environmentalSensorStatus.Voltages[1].Voltage.ToString() : "";
                lblPowerMeterIn2VoltageMin.Text = hasThreePhase ? environmentalSensorStatus.Voltages[1].VoltageMin.ToString() : "";
                lblPowerMeterIn2VoltageMax.Text = hasThreePhase ? environmentalSensorStatus.Voltages[1].VoltageMax.ToString() : "";

                lblPowerMeterIn3Voltage.Text = hasThreePhase ? environmentalSensorStatus.Voltages[2].Voltage.ToString() : "";
                lblPowerMeterIn3VoltageMin.Text = hasThreePhase ? environmentalSensorStatus.Voltages[2].VoltageMin.ToString() : "";
                lblPowerMeterIn3VoltageMax.Text = hasThreePhase ? environmentalSensorStatus.Voltages[2].VoltageMax.ToString() : "";

                // Currents, powers and energies are checked independently of voltages and of each
                // other, so one quantity can show while another is blank. Their values use default
                // ToString formatting with no unit appended.
                bool hasCurrents = environmentalSensorStatus.Currents.Length >= 3;
                lblPowerMeterIn1Current.Text = hasCurrents ? environmentalSensorStatus.Currents[0].ToString() : "";
                lblPowerMeterIn2Current.Text = hasCurrents ? environmentalSensorStatus.Currents[1].ToString() : "";
                lblPowerMeterIn3Current.Text = hasCurrents ? environmentalSensorStatus.Currents[2].ToString() : "";

                bool hasPowers = environmentalSensorStatus.Powers.Length >= 3;
                lblPowerMeterIn1Power.Text = hasPowers ? environmentalSensorStatus.Powers[0].ToString() : "";
                lblPowerMeterIn2Power.Text = hasPowers ? environmentalSensorStatus.Powers[1].ToString() : "";
                lblPowerMeterIn3Power.Text = hasPowers ? environmentalSensorStatus.Powers[2].ToString() : "";

                bool hasEnergies = environmentalSensorStatus.Energies.Length >= 3;
                lblPowerMeterIn1Energy.Text = hasEnergies ? environmentalSensorStatus.Energies[0].ToString() : "";
                lblPowerMeterIn2Energy.Text = hasEnergies ? environmentalSensorStatus.Energies[1].ToString() : "";
                lblPowerMeterIn3Energy.Text = hasEnergies ? environmentalSensorStatus.Energies[2].ToString() : "";

                // alarm code
                bool hasAlarmCode = environmentalSensorStatus.AlarmCode2 != null && environmentalSensorStatus.AlarmCode2 != 0;
                // A null or zero AlarmCode2 counts as no alarm. The flag drives the label, the
                // info icon and row 1 of the alarm table together. Convert.ToInt32 turns true into
                // 1, so the row is 20 pixels high when an alarm is set and 0 otherwise.
                label170.Visible = hasAlarmCode;
                pbPowerMeterAlarmCodeInfo.Visible = hasAlarmCode;
                doubleBufferedTableLayoutPanel17.RowStyles[1].Height = Convert.ToInt32(hasAlarmCode) * 20;
                if (hasAlarmCode)
                {
                    // The tooltip is a fixed legend of alarm bits, not a decoding of the current
                    // value. The same text is set whatever bits are on, and the user reads the
                    // code against the mask column. Bit 10 and bits 19 to 30 have no entry. The
                    // legend is rebuilt and reassigned on every refresh while an alarm is present.
                    var tooltipText = new StringBuilder();
                    tooltipText.AppendLine(@"Mask       │ Bit │ Name");
                    tooltipText.AppendLine(@"───────────┼─────┼─────────────────────────────");
                    tooltipText.AppendLine(@"0x00000001 │  0  │ Total power failure");
                    tooltipText.AppendLine(@"0x00000002 │  1  │ Power resumed");
                    tooltipText.AppendLine(@"0x00000004 │  2  │ Voltage failure L1");
                    tooltipText.AppendLine(@"0x00000008 │  3  │ Voltage failure L2");
                    tooltipText.AppendLine(@"0x00000010 │  4  │ Voltage failure L3");
                    tooltipText.AppendLine(@"0x00000020 │  5  │ Voltage L1 resumed");
                    tooltipText.AppendLine(@"0x00000040 │  6  │ Voltage L2 resumed");
                    tooltipText.AppendLine(@"0x00000080 │  7  │ Voltage L3 resumed");
                    tooltipText.AppendLine(@"0x00000100 │  8  │ Missing neutral");
                    tooltipText.AppendLine(@"0x00000200 │  9  │ Phase Asymmetry");
                    tooltipText.AppendLine(@"0x00000800 │ 11  │ Phase sequence incorrect");
                    tooltipText.AppendLine(@"0x00001000 │ 12  │ Unexpected consumption");
                    tooltipText.AppendLine(@"0x00002000 │ 13  │ Key exchanged");
                    tooltipText.AppendLine(@"0x00004000 │ 14  │ Bad voltage quality L1");
                    tooltipText.AppendLine(@"0x00008000 │ 15  │ Bad voltage quality L2");
                    tooltipText.AppendLine(@"0x00010000 │ 16  │ Bad voltage quality L3");
                    tooltipText.AppendLine(@"0x00020000 │ 17  │ External alarm");
                    tooltipText.AppendLine(@"0x00040000 │ 18  │ Local communication attempt");
                    tooltipText.AppendLine(@"0x80000000 │ 31  │ Disconnect/reconnect failure");
                    toolTipPowerMeterAlarmCode.SetToolTip(pbPowerMeterAlarmCodeInfo, tooltipText.ToString());
                }
            }

            // sensirion sensor
            if (s_sensirionSensorTypes.Contains(type))
            {
                // active rows
                int activeRows = 0;

                // carbon dioxid row active or not
                bool carbonDioxidActive = environmentalSensorStatus.CarbonDioxid.HasValue;
                // activeRows counts the table rows left visible, at most one per reading row, and
                // later decides whether the panel is hidden and how tall it is. Each optional
                // reading is shown when its nullable value HasValue, and its two labels and its
                // row all follow that same flag.
                lblCo2Concentration_Text.Visible = carbonDioxidActive;
                lblCo2Concentration_Value.Visible = carbonDioxidActive;
                SetRowVisibility(lblCo2Concentration_Text, carbonDioxidActive);
                activeRows += Convert.ToInt32(carbonDioxidActive);

                // temperature row active or not
                bool temperatureActive = environmentalSensorStatus.Temperature.HasValue;
                lblCo2SensorTemperature_Text.Visible = temperatureActive;
                lblCo2SensorTemperature_Value.Visible = temperatureActive;
                SetRowVisibility(lblCo2SensorTemperature_Text, temperatureActive);
                activeRows += Convert.ToInt32(temperatureActive);

                // humidity row active or not
                bool humidityActive = environmentalSensorStatus.Humidity.HasValue;
                lblCo2SensorHumidity_Text.Visible = humidityActive;
                lblCo2SensorHumidity_Value.Visible = humidityActive;
                SetRowVisibility(lblCo2SensorHumidity_Text, humidityActive);
                activeRows += Convert.ToInt32(humidityActive);

                // nox row active or not
                bool noxActive = environmentalSensorStatus.Nox.HasValue;
                lblCo2SensorNox_Text.Visible = noxActive;
                lblCo2SensorNox_Value.Visible = noxActive;
                SetRowVisibility(lblCo2SensorNox_Text, noxActive);
                activeRows += Convert.ToInt32(noxActive);

                // voc row active or not
                bool vocActive = environmentalSensorStatus.Voc.HasValue;
                lblCo2SensorVoc_Text.Visible = vocActive;
                lblCo2SensorVoc_Value.Visible = vocActive;
                SetRowVisibility(lblCo2SensorVoc_Text, vocActive);
                activeRows += Convert.ToInt32(vocActive);

                // typical particle size
                bool typicalParticleSizeActive = environmentalSensorStatus.ParticleMatterTypicalParticleSize.HasValue;
                // Only the visibility of the typical particle size labels is set here. The flag is
                // used again below to keep the shared 0.5 µm row open.
                lblTypicalParticleSize_Text.Visible = typicalParticleSizeActive;
                lblTypicalParticleSize_Value.Visible = typicalParticleSizeActive;

                // number concentration (particle size = 0.5 µm)
                var particleMatterSamples = environmentalSensorStatus.ParticleMatterSamples?.Cast<ParticleMatterSample?>();
                // Casting to the nullable type makes FirstOrDefault return null when no sample
                // matches, instead of a default struct, so a missing reading can be told apart by
                // HasValue. If ParticleMatterSamples is null, the whole chain yields null and
                // every particle reading stays hidden. Following the size comments, ParticleSize
                // is compared in tenths of a micrometre: 5 is 0.5 µm, 10 is 1 µm, and 25, 40 and
                // 100 are 2.5, 4 and 10 µm. The first matching sample wins when several share a
                // size.
                ParticleMatterSample? pms = particleMatterSamples?.FirstOrDefault(pms => pms is { NumberConcentration: not null } && pms?.ParticleSize == 5);
                // This flag controls visibility and whether the 0.5 µm value text is written.
                // The typical particle size labels share this table row, so the row stays
                // visible when either reading is present.
                bool numberConcentrationSize0_5Active = pms is not null;
                lblNumberConcentrationPM0_5_Text.Visible = numberConcentrationSize0_5Active;
                lblNumberConcentrationPM0_5_Value.Visible = numberConcentrationSize0_5Active;
                if (numberConcentrationSize0_5Active)
                {
                    lblNumberConcentrationPM0_5_Value.Text = $@"{pms?.NumberConcentration} #/cm³";
                }
                // For example, with a typical particle size but no 0.5 µm count, rowActive is
                // true. The row stays open and the 0.5 µm labels stay hidden.
                bool rowActive = numberConcentrationSize0_5Active || typicalParticleSizeActive;
                SetRowVisibility(lblNumberConcentrationPM0_5_Text, rowActive);
                activeRows += Convert.ToInt32(rowActive);

                // mass concentration (particle size = 1 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms.HasValue && pms.Value.MassConcentration.HasValue && pms.Value.ParticleSize == 10);
                bool massConcentrationSize1_0Active = pms.HasValue;
                lblMassConcentrationPM1_0_Text.Visible = massConcentrationSize1_0Active;
                lblMassConcentrationPM1_0_Value.Visible = massConcentrationSize1_0Active;
                if (massConcentrationSize1_0Active)
                {
                    lblMassConcentrationPM1_0_Value.Text = $@"{pms?.MassConcentration} μg/m³";
                }

                // number concentration (particle size = 1 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { NumberConcentration: not null } && pms?.ParticleSize == 10);
                bool numberConcentrationSize1_0Active = pms.HasValue;
                lblNumberConcentrationPM1_0_Text.Visible = numberConcentrationSize1_0Active;
                lblNumberConcentrationPM1_0_Value.Visible = numberConcentrationSize1_0Active;
                if (numberConcentrationSize1_0Active)
                {
                    lblNumberConcentrationPM1_0_Value.Text = $@"{pms?.NumberConcentration} #/cm³";
                }
                rowActive = massConcentrationSize1_0Active || numberConcentrationSize1_0Active;
                SetRowVisibility(lblMassConcentrationPM1_0_Text, rowActive);
                activeRows += Convert.ToInt32(rowActive);

                // mass concentration (particle size = 2.5 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { MassConcentration: not null } && pms?.ParticleSize == 25);
                bool massConcentrationSize2_5Active = pms.HasValue;
                lblMassConcentrationPM2_5_Text.Visible = massConcentrationSize2_5Active;
                lblMassConcentrationPM2_5_Value.Visible = massConcentrationSize2_5Active;
                if (massConcentrationSize2_5Active)
                {
                    lblMassConcentrationPM2_5_Value.Text = $@"{pms?.MassConcentration} μg/m³";
                    // The tooltips and ShowTrafficLight are applied only inside the HasValue
                    // branch, and the null-forgiving operators rest on that check.
                    // ShowTrafficLight receives the mass concentration, a fixed second number
                    // (25.0 here, 40.0 for the 10 µm size), the icon and the value label. When the
                    // reading is absent, none of these calls is made.
                    ToolTipFineDust.SetToolTip(pb_MassConcPM2_5, Strings.ToolTipFineDust_Text);
                    ToolTipFineDust.SetToolTip(lblMassConcentrationPM2_5_Text, Strings.ToolTipFineDust_Text);
                    ToolTipFineDust.SetToolTip(lblMassConcentrationPM2_5_Value, Strings.ToolTipFineDust_Text);
                    ShowTrafficLight(pms!.Value.MassConcentration!.Value, 25.0f, pb_MassConcPM2_5, lblMassConcentrationPM2_5_Value);
                }

                // number concentration (particle size = 2.5 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { NumberConcentration: not null } && pms?.ParticleSize == 25);
                // The number concentration for 2.5 µm shares the row with the mass reading above.
                // It has no tooltip or ShowTrafficLight call.
                bool numberConcentrationSize2_5Active = pms.HasValue;
                lblNumberConcentrationPM2_5_Text.Visible = numberConcentrationSize2_5Active;
                lblNumberConcentrationPM2_5_Value.Visible = numberConcentrationSize2_5Active;
                if (numberConcentrationSize2_5Active)
                {
                    lblNumberConcentrationPM2_5_Value.Text = $@"{pms?.NumberConcentration} #/cm³";
                }
                rowActive = massConcentrationSize2_5Active || numberConcentrationSize2_5Active;
                SetRowVisibility(lblMassConcentrationPM2_5_Text, rowActive);
                activeRows += Convert.ToInt32(rowActive);

                // mass concentration (particle size = 4 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { MassConcentration: not null } && pms?.ParticleSize == 40);
                bool massConcentrationSize4_0Active = pms.HasValue;
                lblMassConcentrationPM4_0_Text.Visible = massConcentrationSize4_0Active;
                lblMassConcentrationPM4_0_Value.Visible = massConcentrationSize4_0Active;
                if (massConcentrationSize4_0Active)
                {
                    lblMassConcentrationPM4_0_Value.Text = $@"{pms?.MassConcentration} μg/m³";
                }

                // number concentration (particle size = 4 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { NumberConcentration: not null } && pms?.ParticleSize == 40);
                bool numberConcentrationSize4_0Active = pms.HasValue;
                lblNumberConcentrationPM4_0_Text.Visible = numberConcentrationSize4_0Active;
                lblNumberConcentrationPM4_0_Value.Visible = numberConcentrationSize4_0Active;
                if (numberConcentrationSize4_0Active)
                {
                    lblNumberConcentrationPM4_0_Value.Text = $@"{pms?.NumberConcentration} #/cm³";
                }
                // The same pairing rule as for 1 µm and 2.5 µm applies to the 4 µm row.
                rowActive = massConcentrationSize4_0Active || numberConcentrationSize4_0Active;
                SetRowVisibility(lblMassConcentrationPM4_0_Text, rowActive);
                activeRows += Convert.ToInt32(rowActive);

                // mass concentration (particle size = 10 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { MassConcentration: not null } && pms?.ParticleSize == 100);
                bool massConcentrationSize10Active = pms.HasValue;
                lblMassConcentrationPM10_Text.Visible = massConcentrationSize10Active;
                lblMassConcentrationPM10_Value.Visible = massConcentrationSize10Active;
                if (massConcentrationSize10Active)
                {
                    lblMassConcentrationPM10_Value.Text = $@"{pms?.MassConcentration} μg/m³";
                    ToolTipFineDust.SetToolTip(pb_MassConcPM10, Strings.ToolTipFineDust_Text);
                    ToolTipFineDust.SetToolTip(lblMassConcentrationPM10_Text, Strings.ToolTipFineDust_Text);
                    ToolTipFineDust.SetToolTip(lblMassConcentrationPM10_Value, Strings.ToolTipFineDust_Text);
                    ShowTrafficLight(pms!.Value.MassConcentration!.Value, 40.0f, pb_MassConcPM10, lblMassConcentrationPM10_Value);
                }

                // number concentration (particle size = 10 µm)
                pms = particleMatterSamples?.FirstOrDefault(pms => pms is { NumberConcentration: not null } && pms?.ParticleSize == 100);
                bool numberConcentrationSize10Active = pms.HasValue;
                lblNumberConcentrationPM10_Text.Visible = numberConcentrationSize10Active;
                lblNumberConcentrationPM10_Value.Visible = numberConcentrationSize10Active;
                if (numberConcentrationSize10Active)
                {
                    lblNumberConcentrationPM10_Value.Text = $@"{pms?.NumberConcentration} #/cm³";
                }
                // The 10 µm pair is the last row counted, so activeRows is final after this line.
                rowActive = massConcentrationSize10Active || numberConcentrationSize10Active;
                SetRowVisibility(lblMassConcentrationPM10_Text, rowActive);
                activeRows += Convert.ToInt32(rowActive);

                // hide panel if no rows are displayed
                if (activeRows == 0)
                {
                    // With no reading row at all, both the power meter and the air-quality panels
                    // are hidden. The button placement and height update below are skipped.
                    panPowerMeter.Hide();
                    panSensirionSensor.Hide();
                    return;
                }

                // BringToFront does not work. Remove and add control for correct display.
                var rowStyles = doubleBufferedTableLayoutPanel4.RowStyles;
                // The search covers every row style of the table, not only rows set in this
                // method. FirstOrDefault on the index range returns 0 when no row has a positive
                // height, so the button then falls back to row 0. Otherwise it is re-added in
                // column 6 of the first row with nonzero height, beside the first shown reading.
                var row = Enumerable.Range(0, rowStyles.Count).FirstOrDefault(i => rowStyles[i].Height > 0);
                doubleBufferedTableLayoutPanel4.Controls.Remove(btnRefreshCarbonDioxidSensor);
                doubleBufferedTableLayoutPanel4.Controls.Add(btnRefreshCarbonDioxidSensor, 6, row);
                // Height is a fixed 80 pixels plus 20 for each shown row, matching the 20-pixel
                // rows set by SetRowVisibility. For example, CO2, temperature and humidity alone
                // give activeRows 3 and a height of 140.
                panSensirionSensor.Height = 80 + ( activeRows * 20 );
            }
        }

        #endregion
    }
}
