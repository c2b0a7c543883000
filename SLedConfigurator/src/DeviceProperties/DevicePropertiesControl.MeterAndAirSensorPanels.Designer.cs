namespace SLedConfigurator.DeviceProperties
{
    public partial class DevicePropertiesControl : System.Windows.Forms.UserControl
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertiesControl));
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblAmbientBrightnessWest, 4, 2);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.label78, 5, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblAmbientBrightnessSouth, 4, 1);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblThebenTemperature, 1, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblThebenWind, 1, 1);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblThebenRain, 1, 2);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblAmbientBrightnessEast, 4, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.label97, 2, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.label98, 2, 1);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.label79, 5, 1);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.label96, 5, 2);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbItsRainy, 2, 2);
            this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
            // 
            // btnRefreshThebenWeatherStationSensor
            // 
            resources.ApplyResources(this.btnRefreshThebenWeatherStationSensor, "btnRefreshThebenWeatherStationSensor");
            this.btnRefreshThebenWeatherStationSensor.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshThebenWeatherStationSensor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshThebenWeatherStationSensor.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshThebenWeatherStationSensor.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshThebenWeatherStationSensor.Image = global::Pictures.refresh;
            this.btnRefreshThebenWeatherStationSensor.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshThebenWeatherStationSensor.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshThebenWeatherStationSensor.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshThebenWeatherStationSensor.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshThebenWeatherStationSensor.Name = "btnRefreshThebenWeatherStationSensor";
            this.doubleBufferedTableLayoutPanel2.SetRowSpan(this.btnRefreshThebenWeatherStationSensor, 2);
            this.btnRefreshThebenWeatherStationSensor.UseVisualStyleBackColor = false;
            this.btnRefreshThebenWeatherStationSensor.Click += new System.EventHandler(this.btnRefreshThebenWeatherStationSensor_Click);
            // 
            // lblAmbientBrightnessWest
            // 
            resources.ApplyResources(this.lblAmbientBrightnessWest, "lblAmbientBrightnessWest");
            this.lblAmbientBrightnessWest.Name = "lblAmbientBrightnessWest";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "BrightnessEast", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 Lux"));
            this.label78.Name = "label78";
            // 
            // lblAmbientBrightnessSouth
            // 
            resources.ApplyResources(this.lblAmbientBrightnessSouth, "lblAmbientBrightnessSouth");
            this.lblAmbientBrightnessSouth.Name = "lblAmbientBrightnessSouth";
            // 
            // lblThebenTemperature
            // 
            resources.ApplyResources(this.lblThebenTemperature, "lblThebenTemperature");
            this.lblThebenTemperature.Name = "lblThebenTemperature";
            // 
            // lblThebenWind
            // 
            resources.ApplyResources(this.lblThebenWind, "lblThebenWind");
            this.lblThebenWind.Name = "lblThebenWind";
            // 
            // lblThebenRain
            // 
            resources.ApplyResources(this.lblThebenRain, "lblThebenRain");
            this.lblThebenRain.Name = "lblThebenRain";
            // 
            // lblAmbientBrightnessEast
            // 
            resources.ApplyResources(this.lblAmbientBrightnessEast, "lblAmbientBrightnessEast");
            this.lblAmbientBrightnessEast.Name = "lblAmbientBrightnessEast";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "Temperature", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 °C"));
            this.label97.Name = "label97";
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "WindSpeed", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 m/s"));
            this.label98.Name = "label98";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "BrightnessSouth", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 Lux"));
            this.label79.Name = "label79";
            // 
            // label96
            // 
            resources.ApplyResources(this.label96, "label96");
            this.label96.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "BrightnessWest", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 Lux"));
            this.label96.Name = "label96";
            // 
            // ckbItsRainy
            // 
            this.ckbItsRainy.BackColor = System.Drawing.Color.Transparent;
            this.ckbItsRainy.CheckedImage = global::Pictures.check;
            this.ckbItsRainy.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.environmentalSensorStatusBindingSource, "Rain", true));
            this.ckbItsRainy.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            resources.ApplyResources(this.ckbItsRainy, "ckbItsRainy");
            this.ckbItsRainy.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbItsRainy.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbItsRainy.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.ckbItsRainy.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbItsRainy.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.ckbItsRainy.Name = "ckbItsRainy";
            this.ckbItsRainy.UncheckedImage = global::Pictures.crossGray16;
            this.ckbItsRainy.UseVisualStyleBackColor = false;
            // 
            // panSwitchOneMeter
            // 
            resources.ApplyResources(this.panSwitchOneMeter, "panSwitchOneMeter");
            this.panSwitchOneMeter.AnimationRate = 0;
            this.panSwitchOneMeter.BackColor = System.Drawing.Color.Transparent;
            this.panSwitchOneMeter.CaptionCornerType = UIComponents.CornerType.Top;
            this.panSwitchOneMeter.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panSwitchOneMeter.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
            this.panSwitchOneMeter.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panSwitchOneMeter.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panSwitchOneMeter.CollapsedGlyphs.Disabled = 1;
            this.panSwitchOneMeter.CollapsedGlyphs.Highlight = 0;
            this.panSwitchOneMeter.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panSwitchOneMeter.CollapsedGlyphs.Normal = 1;
            this.panSwitchOneMeter.CollapsedGlyphs.Pressed = 0;
            this.panSwitchOneMeter.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.panSwitchOneMeter.CurveRadius = 12;
            this.panSwitchOneMeter.ExpandedGlyphs.Disabled = 3;
            this.panSwitchOneMeter.ExpandedGlyphs.Highlight = 2;
            this.panSwitchOneMeter.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panSwitchOneMeter.ExpandedGlyphs.Normal = 3;
            this.panSwitchOneMeter.ExpandedGlyphs.Pressed = 2;
            this.panSwitchOneMeter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panSwitchOneMeter.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panSwitchOneMeter.ImageItems.Disabled = 0;
            this.panSwitchOneMeter.ImageItems.Highlight = 0;
            this.panSwitchOneMeter.ImageItems.ImageSet = this.imageSet1;
            this.panSwitchOneMeter.ImageItems.Normal = 0;
            this.panSwitchOneMeter.ImageItems.Pressed = 0;
            this.panSwitchOneMeter.Name = "panSwitchOneMeter";
            this.panSwitchOneMeter.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panSwitchOneMeter.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panSwitchOneMeter.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panSwitchOneMeter.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
            this.panSwitchOneMeter.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
            this.panSwitchOneMeter.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOApparentPower, 5, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnRefreshSwitchOneMeter, 6, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOVoltage, 2, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOVoltageTitle, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOCurrentTitle, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOFrequencyTitle, 1, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSORealPowerTitle, 1, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOReactivePowerTitle, 1, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOApparentPowerTitle, 4, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOPowerFactorTitle, 4, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOActiveEnergyImportTitle, 4, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOActiveEnergyExportTitle, 4, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOReactiveEnergyTitle, 4, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOCurrent, 2, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOFrequency, 2, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSORealPower, 2, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOReactivePower, 2, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOPowerFactor, 5, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOActiveEnergyImport, 5, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOActiveEnergyExport, 5, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSOReactiveEnergy, 5, 4);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // lblSOApparentPower
            // 
            resources.ApplyResources(this.lblSOApparentPower, "lblSOApparentPower");
            this.lblSOApparentPower.Name = "lblSOApparentPower";
            // 
            // btnRefreshSwitchOneMeter
            // 
            resources.ApplyResources(this.btnRefreshSwitchOneMeter, "btnRefreshSwitchOneMeter");
            this.btnRefreshSwitchOneMeter.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshSwitchOneMeter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshSwitchOneMeter.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshSwitchOneMeter.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshSwitchOneMeter.Image = global::Pictures.refresh;
            this.btnRefreshSwitchOneMeter.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshSwitchOneMeter.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshSwitchOneMeter.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshSwitchOneMeter.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshSwitchOneMeter.Name = "btnRefreshSwitchOneMeter";
            this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.btnRefreshSwitchOneMeter, 2);
            this.btnRefreshSwitchOneMeter.UseVisualStyleBackColor = false;
            this.btnRefreshSwitchOneMeter.Click += new System.EventHandler(this.btnRefreshSwitchOneMeter_Click);
            // 
            // lblSOVoltage
            // 
            resources.ApplyResources(this.lblSOVoltage, "lblSOVoltage");
            this.lblSOVoltage.Name = "lblSOVoltage";
            // 
            // lblSOVoltageTitle
            // 
            resources.ApplyResources(this.lblSOVoltageTitle, "lblSOVoltageTitle");
            this.lblSOVoltageTitle.Name = "lblSOVoltageTitle";
            // 
            // lblSOCurrentTitle
            // 
            resources.ApplyResources(this.lblSOCurrentTitle, "lblSOCurrentTitle");
            this.lblSOCurrentTitle.Name = "lblSOCurrentTitle";
            // 
            // lblSOFrequencyTitle
            // 
            resources.ApplyResources(this.lblSOFrequencyTitle, "lblSOFrequencyTitle");
            this.lblSOFrequencyTitle.Name = "lblSOFrequencyTitle";
            // 
            // lblSORealPowerTitle
            // 
            resources.ApplyResources(this.lblSORealPowerTitle, "lblSORealPowerTitle");
            this.lblSORealPowerTitle.Name = "lblSORealPowerTitle";
            // 
            // lblSOReactivePowerTitle
            // 
            resources.ApplyResources(this.lblSOReactivePowerTitle, "lblSOReactivePowerTitle");
            this.lblSOReactivePowerTitle.Name = "lblSOReactivePowerTitle";
            // 
            // lblSOApparentPowerTitle
            // 
            resources.ApplyResources(this.lblSOApparentPowerTitle, "lblSOApparentPowerTitle");
            this.lblSOApparentPowerTitle.Name = "lblSOApparentPowerTitle";
            // 
            // lblSOPowerFactorTitle
            // 
            resources.ApplyResources(this.lblSOPowerFactorTitle, "lblSOPowerFactorTitle");
            this.lblSOPowerFactorTitle.Name = "lblSOPowerFactorTitle";
            // 
            // lblSOActiveEnergyImportTitle
            // 
            resources.ApplyResources(this.lblSOActiveEnergyImportTitle, "lblSOActiveEnergyImportTitle");
            this.lblSOActiveEnergyImportTitle.Name = "lblSOActiveEnergyImportTitle";
            // 
            // lblSOActiveEnergyExportTitle
            // 
            resources.ApplyResources(this.lblSOActiveEnergyExportTitle, "lblSOActiveEnergyExportTitle");
            this.lblSOActiveEnergyExportTitle.Name = "lblSOActiveEnergyExportTitle";
            // 
            // lblSOReactiveEnergyTitle
            // 
            resources.ApplyResources(this.lblSOReactiveEnergyTitle, "lblSOReactiveEnergyTitle");
            this.lblSOReactiveEnergyTitle.Name = "lblSOReactiveEnergyTitle";
            // 
            // lblSOCurrent
            // 
            resources.ApplyResources(this.lblSOCurrent, "lblSOCurrent");
            this.lblSOCurrent.Name = "lblSOCurrent";
            // 
            // lblSOFrequency
            // 
            resources.ApplyResources(this.lblSOFrequency, "lblSOFrequency");
            this.lblSOFrequency.Name = "lblSOFrequency";
            // 
            // lblSORealPower
            // 
            resources.ApplyResources(this.lblSORealPower, "lblSORealPower");
            this.lblSORealPower.Name = "lblSORealPower";
            // 
            // lblSOReactivePower
            // 
            resources.ApplyResources(this.lblSOReactivePower, "lblSOReactivePower");
            this.lblSOReactivePower.Name = "lblSOReactivePower";
            // 
            // lblSOPowerFactor
            // 
            resources.ApplyResources(this.lblSOPowerFactor, "lblSOPowerFactor");
            this.lblSOPowerFactor.Name = "lblSOPowerFactor";
            // 
            // lblSOActiveEnergyImport
            // 
            resources.ApplyResources(this.lblSOActiveEnergyImport, "lblSOActiveEnergyImport");
            this.lblSOActiveEnergyImport.Name = "lblSOActiveEnergyImport";
            // 
            // lblSOActiveEnergyExport
            // 
            resources.ApplyResources(this.lblSOActiveEnergyExport, "lblSOActiveEnergyExport");
            this.lblSOActiveEnergyExport.Name = "lblSOActiveEnergyExport";
            // 
            // lblSOReactiveEnergy
            // 
            resources.ApplyResources(this.lblSOReactiveEnergy, "lblSOReactiveEnergy");
            this.lblSOReactiveEnergy.Name = "lblSOReactiveEnergy";
            // 
            // panPowerMeter
            // 
            resources.ApplyResources(this.panPowerMeter, "panPowerMeter");
            this.panPowerMeter.AnimationRate = 0;
            this.panPowerMeter.BackColor = System.Drawing.Color.Transparent;
            this.panPowerMeter.CaptionCornerType = UIComponents.CornerType.Top;
            this.panPowerMeter.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panPowerMeter.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
            this.panPowerMeter.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panPowerMeter.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panPowerMeter.CollapsedGlyphs.Disabled = 1;
            this.panPowerMeter.CollapsedGlyphs.Highlight = 0;
            this.panPowerMeter.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panPowerMeter.CollapsedGlyphs.Normal = 1;
            this.panPowerMeter.CollapsedGlyphs.Pressed = 0;
            this.panPowerMeter.Controls.Add(this.doubleBufferedTableLayoutPanel17);
            this.panPowerMeter.CurveRadius = 12;
            this.panPowerMeter.ExpandedGlyphs.Disabled = 3;
            this.panPowerMeter.ExpandedGlyphs.Highlight = 2;
            this.panPowerMeter.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panPowerMeter.ExpandedGlyphs.Normal = 3;
            this.panPowerMeter.ExpandedGlyphs.Pressed = 2;
            this.panPowerMeter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panPowerMeter.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panPowerMeter.ImageItems.Disabled = 0;
            this.panPowerMeter.ImageItems.Highlight = 0;
            this.panPowerMeter.ImageItems.ImageSet = this.imageSet1;
            this.panPowerMeter.ImageItems.Normal = 0;
            this.panPowerMeter.ImageItems.Pressed = 0;
            this.panPowerMeter.Name = "panPowerMeter";
            this.panPowerMeter.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panPowerMeter.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panPowerMeter.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panPowerMeter.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
            this.panPowerMeter.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
            this.panPowerMeter.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel17
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel17, "doubleBufferedTableLayoutPanel17");
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.btnRefreshPowerMeter, 6, 0);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.label168, 2, 0);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.label169, 1, 0);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.splitLine20, 0, 2);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.doubleBufferedTableLayoutPanel18, 1, 3);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.label170, 1, 1);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.label198, 2, 1);
            this.doubleBufferedTableLayoutPanel17.Controls.Add(this.pbPowerMeterAlarmCodeInfo, 3, 1);
            this.doubleBufferedTableLayoutPanel17.Name = "doubleBufferedTableLayoutPanel17";
            // 
            // btnRefreshPowerMeter
            // 
            resources.ApplyResources(this.btnRefreshPowerMeter, "btnRefreshPowerMeter");
            this.btnRefreshPowerMeter.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshPowerMeter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshPowerMeter.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshPowerMeter.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshPowerMeter.Image = global::Pictures.refresh;
            this.btnRefreshPowerMeter.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshPowerMeter.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshPowerMeter.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshPowerMeter.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshPowerMeter.Name = "btnRefreshPowerMeter";
            this.doubleBufferedTableLayoutPanel17.SetRowSpan(this.btnRefreshPowerMeter, 3);
            this.btnRefreshPowerMeter.UseVisualStyleBackColor = false;
            this.btnRefreshPowerMeter.Click += new System.EventHandler(this.btnRefreshPowerMeter_Click);
            // 
            // label168
            // 
            resources.ApplyResources(this.label168, "label168");
            this.label168.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "TimeStamp", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "G"));
            this.label168.Name = "label168";
            // 
            // label169
            // 
            resources.ApplyResources(this.label169, "label169");
            this.label169.Name = "label169";
            // 
            // splitLine20
            // 
            resources.ApplyResources(this.splitLine20, "splitLine20");
            this.doubleBufferedTableLayoutPanel17.SetColumnSpan(this.splitLine20, 6);
            this.splitLine20.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine20.Name = "splitLine20";
            // 
            // doubleBufferedTableLayoutPanel18
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel18, "doubleBufferedTableLayoutPanel18");
            this.doubleBufferedTableLayoutPanel17.SetColumnSpan(this.doubleBufferedTableLayoutPanel18, 6);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label171, 0, 1);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn1Voltage, 1, 1);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label172, 0, 2);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label173, 0, 3);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label174, 0, 4);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label175, 0, 5);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label176, 0, 6);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label177, 1, 0);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label178, 2, 0);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.label179, 3, 0);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn1VoltageMin, 1, 2);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn1VoltageMax, 1, 3);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn2Voltage, 2, 1);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn2VoltageMin, 2, 2);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn2VoltageMax, 2, 3);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn3Voltage, 3, 1);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn3VoltageMin, 3, 2);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn3VoltageMax, 3, 3);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn1Current, 1, 4);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn2Current, 2, 4);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn3Current, 3, 4);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn1Power, 1, 5);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn2Power, 2, 5);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn3Power, 3, 5);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn1Energy, 1, 6);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn2Energy, 2, 6);
            this.doubleBufferedTableLayoutPanel18.Controls.Add(this.lblPowerMeterIn3Energy, 3, 6);
            this.doubleBufferedTableLayoutPanel18.Name = "doubleBufferedTableLayoutPanel18";
            // 
            // label171
            // 
            resources.ApplyResources(this.label171, "label171");
            this.label171.Name = "label171";
            // 
            // lblPowerMeterIn1Voltage
            // 
            resources.ApplyResources(this.lblPowerMeterIn1Voltage, "lblPowerMeterIn1Voltage");
            this.lblPowerMeterIn1Voltage.Name = "lblPowerMeterIn1Voltage";
            // 
            // label172
            // 
            resources.ApplyResources(this.label172, "label172");
            this.label172.Name = "label172";
            // 
            // label173
            // 
            resources.ApplyResources(this.label173, "label173");
            this.label173.Name = "label173";
            // 
            // label174
            // 
            resources.ApplyResources(this.label174, "label174");
            this.label174.Name = "label174";
            // 
            // label175
            // 
            resources.ApplyResources(this.label175, "label175");
            this.label175.Name = "label175";
            // 
            // label176
            // 
            resources.ApplyResources(this.label176, "label176");
            this.label176.Name = "label176";
            // 
            // label177
            // 
            resources.ApplyResources(this.label177, "label177");
            this.label177.Name = "label177";
            // 
            // label178
            // 
            resources.ApplyResources(this.label178, "label178");
            this.label178.Name = "label178";
            // 
            // label179
            // 
            resources.ApplyResources(this.label179, "label179");
            this.label179.Name = "label179";
            // 
            // lblPowerMeterIn1VoltageMin
            // 
            resources.ApplyResources(this.lblPowerMeterIn1VoltageMin, "lblPowerMeterIn1VoltageMin");
            this.lblPowerMeterIn1VoltageMin.Name = "lblPowerMeterIn1VoltageMin";
            // 
            // lblPowerMeterIn1VoltageMax
            // 
            resources.ApplyResources(this.lblPowerMeterIn1VoltageMax, "lblPowerMeterIn1VoltageMax");
            this.lblPowerMeterIn1VoltageMax.Name = "lblPowerMeterIn1VoltageMax";
            // 
            // lblPowerMeterIn2Voltage
            // 
            resources.ApplyResources(this.lblPowerMeterIn2Voltage, "lblPowerMeterIn2Voltage");
            this.lblPowerMeterIn2Voltage.Name = "lblPowerMeterIn2Voltage";
            // 
            // lblPowerMeterIn2VoltageMin
            // 
            resources.ApplyResources(this.lblPowerMeterIn2VoltageMin, "lblPowerMeterIn2VoltageMin");
            this.lblPowerMeterIn2VoltageMin.Name = "lblPowerMeterIn2VoltageMin";
            // 
            // lblPowerMeterIn2VoltageMax
            // 
            resources.ApplyResources(this.lblPowerMeterIn2VoltageMax, "lblPowerMeterIn2VoltageMax");
            this.lblPowerMeterIn2VoltageMax.Name = "lblPowerMeterIn2VoltageMax";
            // 
            // lblPowerMeterIn3Voltage
            // 
            resources.ApplyResources(this.lblPowerMeterIn3Voltage, "lblPowerMeterIn3Voltage");
            this.lblPowerMeterIn3Voltage.Name = "lblPowerMeterIn3Voltage";
            // 
            // lblPowerMeterIn3VoltageMin
            // 
            resources.ApplyResources(this.lblPowerMeterIn3VoltageMin, "lblPowerMeterIn3VoltageMin");
            this.lblPowerMeterIn3VoltageMin.Name = "lblPowerMeterIn3VoltageMin";
            // 
            // lblPowerMeterIn3VoltageMax
            // 
            resources.ApplyResources(this.lblPowerMeterIn3VoltageMax, "lblPowerMeterIn3VoltageMax");
            this.lblPowerMeterIn3VoltageMax.Name = "lblPowerMeterIn3VoltageMax";
            // 
            // lblPowerMeterIn1Current
            // 
            resources.ApplyResources(this.lblPowerMeterIn1Current, "lblPowerMeterIn1Current");
            this.lblPowerMeterIn1Current.Name = "lblPowerMeterIn1Current";
            // 
            // lblPowerMeterIn2Current
            // 
            resources.ApplyResources(this.lblPowerMeterIn2Current, "lblPowerMeterIn2Current");
            this.lblPowerMeterIn2Current.Name = "lblPowerMeterIn2Current";
            // 
            // lblPowerMeterIn3Current
            // 
            resources.ApplyResources(this.lblPowerMeterIn3Current, "lblPowerMeterIn3Current");
            this.lblPowerMeterIn3Current.Name = "lblPowerMeterIn3Current";
            // 
            // lblPowerMeterIn1Power
            // 
            resources.ApplyResources(this.lblPowerMeterIn1Power, "lblPowerMeterIn1Power");
            this.lblPowerMeterIn1Power.Name = "lblPowerMeterIn1Power";
            // 
            // lblPowerMeterIn2Power
            // 
            resources.ApplyResources(this.lblPowerMeterIn2Power, "lblPowerMeterIn2Power");
            this.lblPowerMeterIn2Power.Name = "lblPowerMeterIn2Power";
            // 
            // lblPowerMeterIn3Power
            // 
            resources.ApplyResources(this.lblPowerMeterIn3Power, "lblPowerMeterIn3Power");
            this.lblPowerMeterIn3Power.Name = "lblPowerMeterIn3Power";
            // 
            // lblPowerMeterIn1Energy
            // 
            resources.ApplyResources(this.lblPowerMeterIn1Energy, "lblPowerMeterIn1Energy");
            this.lblPowerMeterIn1Energy.Name = "lblPowerMeterIn1Energy";
            // 
            // lblPowerMeterIn2Energy
            // 
            resources.ApplyResources(this.lblPowerMeterIn2Energy, "lblPowerMeterIn2Energy");
            this.lblPowerMeterIn2Energy.Name = "lblPowerMeterIn2Energy";
            // 
            // lblPowerMeterIn3Energy
            // 
            resources.ApplyResources(this.lblPowerMeterIn3Energy, "lblPowerMeterIn3Energy");
            this.lblPowerMeterIn3Energy.Name = "lblPowerMeterIn3Energy";
            // 
            // label170
            // 
            resources.ApplyResources(this.label170, "label170");
            this.label170.Name = "label170";
            // 
            // label198
            // 
            resources.ApplyResources(this.label198, "label198");
            this.label198.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "AlarmCode2", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "X8"));
            this.label198.Name = "label198";
            // 
            // pbPowerMeterAlarmCodeInfo
            // 
            resources.ApplyResources(this.pbPowerMeterAlarmCodeInfo, "pbPowerMeterAlarmCodeInfo");
            this.pbPowerMeterAlarmCodeInfo.Image = global::Pictures.info16;
            this.pbPowerMeterAlarmCodeInfo.Name = "pbPowerMeterAlarmCodeInfo";
            this.pbPowerMeterAlarmCodeInfo.TabStop = false;
            // 
            // panSensirionSensor
            // 
            resources.ApplyResources(this.panSensirionSensor, "panSensirionSensor");
            this.panSensirionSensor.AnimationRate = 0;
            this.panSensirionSensor.BackColor = System.Drawing.Color.Transparent;
            this.panSensirionSensor.CaptionCornerType = UIComponents.CornerType.Top;
            this.panSensirionSensor.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panSensirionSensor.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
            this.panSensirionSensor.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panSensirionSensor.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panSensirionSensor.CollapsedGlyphs.Disabled = 1;
            this.panSensirionSensor.CollapsedGlyphs.Highlight = 0;
            this.panSensirionSensor.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panSensirionSensor.CollapsedGlyphs.Normal = 1;
            this.panSensirionSensor.CollapsedGlyphs.Pressed = 0;
            this.panSensirionSensor.Controls.Add(this.doubleBufferedTableLayoutPanel4);
            this.panSensirionSensor.CurveRadius = 12;
            this.panSensirionSensor.ExpandedGlyphs.Disabled = 3;
            this.panSensirionSensor.ExpandedGlyphs.Highlight = 2;
            this.panSensirionSensor.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panSensirionSensor.ExpandedGlyphs.Normal = 3;
            this.panSensirionSensor.ExpandedGlyphs.Pressed = 2;
            this.panSensirionSensor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panSensirionSensor.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panSensirionSensor.ImageItems.Disabled = 0;
            this.panSensirionSensor.ImageItems.Highlight = 0;
            this.panSensirionSensor.ImageItems.ImageSet = this.imageSet1;
            this.panSensirionSensor.ImageItems.Normal = 0;
            this.panSensirionSensor.ImageItems.Pressed = 0;
            this.panSensirionSensor.Name = "panSensirionSensor";
            this.panSensirionSensor.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panSensirionSensor.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panSensirionSensor.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panSensirionSensor.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
            this.panSensirionSensor.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
            this.panSensirionSensor.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel4
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel4, "doubleBufferedTableLayoutPanel4");
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.btnRefreshCarbonDioxidSensor, 6, 0);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.pb_MassConcPM10, 0, 9);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.pb_MassConcPM2_5, 0, 7);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM10_Value, 5, 9);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM10_Text, 4, 9);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM10_Text, 1, 9);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM10_Value, 2, 9);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM4_0_Text, 1, 8);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM4_0_Text, 4, 8);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM2_5_Text, 4, 7);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2Concentration_Text, 1, 0);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM4_0_Value, 2, 8);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM0_5_Value, 5, 5);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM2_5_Text, 1, 7);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM1_0_Text, 4, 6);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorTemperature_Text, 1, 1);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM4_0_Value, 5, 8);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM2_5_Value, 5, 7);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM1_0_Text, 1, 6);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorHumidity_Text, 1, 2);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM1_0_Value, 2, 6);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorHumidity_Value, 2, 2);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblTypicalParticleSize_Text, 1, 5);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM1_0_Value, 5, 6);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorTemperature_Value, 2, 1);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblNumberConcentrationPM0_5_Text, 4, 5);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2Concentration_Value, 2, 0);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorNox_Text, 1, 3);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblTypicalParticleSize_Value, 2, 5);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorVoc_Text, 1, 4);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorNox_Value, 2, 3);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblCo2SensorVoc_Value, 2, 4);
            this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblMassConcentrationPM2_5_Value, 2, 7);
            this.doubleBufferedTableLayoutPanel4.Name = "doubleBufferedTableLayoutPanel4";
            // 
            // btnRefreshCarbonDioxidSensor
            // 
            resources.ApplyResources(this.btnRefreshCarbonDioxidSensor, "btnRefreshCarbonDioxidSensor");
            this.btnRefreshCarbonDioxidSensor.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshCarbonDioxidSensor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshCarbonDioxidSensor.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshCarbonDioxidSensor.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshCarbonDioxidSensor.Image = global::Pictures.refresh;
            this.btnRefreshCarbonDioxidSensor.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshCarbonDioxidSensor.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshCarbonDioxidSensor.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshCarbonDioxidSensor.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshCarbonDioxidSensor.Name = "btnRefreshCarbonDioxidSensor";
            this.doubleBufferedTableLayoutPanel4.SetRowSpan(this.btnRefreshCarbonDioxidSensor, 2);
            this.btnRefreshCarbonDioxidSensor.UseVisualStyleBackColor = false;
            this.btnRefreshCarbonDioxidSensor.Click += new System.EventHandler(this.btnRefreshCarbonDioxidSensor_Click);
            // 
            // pb_MassConcPM10
            // 
            resources.ApplyResources(this.pb_MassConcPM10, "pb_MassConcPM10");
            this.pb_MassConcPM10.Name = "pb_MassConcPM10";
            this.pb_MassConcPM10.TabStop = false;
            // 
            // pb_MassConcPM2_5
            // 
            resources.ApplyResources(this.pb_MassConcPM2_5, "pb_MassConcPM2_5");
            this.pb_MassConcPM2_5.Name = "pb_MassConcPM2_5";
            this.pb_MassConcPM2_5.TabStop = false;
            // 
            // lblNumberConcentrationPM10_Value
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM10_Value, "lblNumberConcentrationPM10_Value");
            this.lblNumberConcentrationPM10_Value.Name = "lblNumberConcentrationPM10_Value";
            // 
            // lblNumberConcentrationPM10_Text
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM10_Text, "lblNumberConcentrationPM10_Text");
            this.lblNumberConcentrationPM10_Text.Name = "lblNumberConcentrationPM10_Text";
            // 
            // lblMassConcentrationPM10_Text
            // 
            resources.ApplyResources(this.lblMassConcentrationPM10_Text, "lblMassConcentrationPM10_Text");
            this.lblMassConcentrationPM10_Text.Name = "lblMassConcentrationPM10_Text";
            // 
            // lblMassConcentrationPM10_Value
            // 
            resources.ApplyResources(this.lblMassConcentrationPM10_Value, "lblMassConcentrationPM10_Value");
            this.lblMassConcentrationPM10_Value.Name = "lblMassConcentrationPM10_Value";
            // 
            // lblMassConcentrationPM4_0_Text
            // 
            resources.ApplyResources(this.lblMassConcentrationPM4_0_Text, "lblMassConcentrationPM4_0_Text");
            this.lblMassConcentrationPM4_0_Text.Name = "lblMassConcentrationPM4_0_Text";
            // 
            // lblNumberConcentrationPM4_0_Text
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM4_0_Text, "lblNumberConcentrationPM4_0_Text");
            this.lblNumberConcentrationPM4_0_Text.Name = "lblNumberConcentrationPM4_0_Text";
            // 
            // lblNumberConcentrationPM2_5_Text
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM2_5_Text, "lblNumberConcentrationPM2_5_Text");
            this.lblNumberConcentrationPM2_5_Text.Name = "lblNumberConcentrationPM2_5_Text";
            // 
            // lblCo2Concentration_Text
            // 
            resources.ApplyResources(this.lblCo2Concentration_Text, "lblCo2Concentration_Text");
            this.lblCo2Concentration_Text.Name = "lblCo2Concentration_Text";
            // 
            // lblMassConcentrationPM4_0_Value
            // 
            resources.ApplyResources(this.lblMassConcentrationPM4_0_Value, "lblMassConcentrationPM4_0_Value");
            this.lblMassConcentrationPM4_0_Value.Name = "lblMassConcentrationPM4_0_Value";
            // 
            // lblNumberConcentrationPM0_5_Value
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM0_5_Value, "lblNumberConcentrationPM0_5_Value");
            this.lblNumberConcentrationPM0_5_Value.Name = "lblNumberConcentrationPM0_5_Value";
            // 
            // lblMassConcentrationPM2_5_Text
            // 
            resources.ApplyResources(this.lblMassConcentrationPM2_5_Text, "lblMassConcentrationPM2_5_Text");
            this.lblMassConcentrationPM2_5_Text.Name = "lblMassConcentrationPM2_5_Text";
            // 
            // lblNumberConcentrationPM1_0_Text
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM1_0_Text, "lblNumberConcentrationPM1_0_Text");
            this.lblNumberConcentrationPM1_0_Text.Name = "lblNumberConcentrationPM1_0_Text";
            // 
            // lblCo2SensorTemperature_Text
            // 
            resources.ApplyResources(this.lblCo2SensorTemperature_Text, "lblCo2SensorTemperature_Text");
            this.lblCo2SensorTemperature_Text.Name = "lblCo2SensorTemperature_Text";
            // 
            // lblNumberConcentrationPM4_0_Value
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM4_0_Value, "lblNumberConcentrationPM4_0_Value");
            this.lblNumberConcentrationPM4_0_Value.Name = "lblNumberConcentrationPM4_0_Value";
            // 
            // lblNumberConcentrationPM2_5_Value
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM2_5_Value, "lblNumberConcentrationPM2_5_Value");
            this.lblNumberConcentrationPM2_5_Value.Name = "lblNumberConcentrationPM2_5_Value";
            // 
            // lblMassConcentrationPM1_0_Text
            // 
            resources.ApplyResources(this.lblMassConcentrationPM1_0_Text, "lblMassConcentrationPM1_0_Text");
            this.lblMassConcentrationPM1_0_Text.Name = "lblMassConcentrationPM1_0_Text";
            // 
            // lblCo2SensorHumidity_Text
            // 
            resources.ApplyResources(this.lblCo2SensorHumidity_Text, "lblCo2SensorHumidity_Text");
            this.lblCo2SensorHumidity_Text.Name = "lblCo2SensorHumidity_Text";
            // 
            // lblMassConcentrationPM1_0_Value
            // 
            resources.ApplyResources(this.lblMassConcentrationPM1_0_Value, "lblMassConcentrationPM1_0_Value");
            this.lblMassConcentrationPM1_0_Value.Name = "lblMassConcentrationPM1_0_Value";
            // 
            // lblCo2SensorHumidity_Value
            // 
            resources.ApplyResources(this.lblCo2SensorHumidity_Value, "lblCo2SensorHumidity_Value");
            this.lblCo2SensorHumidity_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "Humidity", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 %"));
            this.lblCo2SensorHumidity_Value.Name = "lblCo2SensorHumidity_Value";
            // 
            // lblTypicalParticleSize_Text
            // 
            resources.ApplyResources(this.lblTypicalParticleSize_Text, "lblTypicalParticleSize_Text");
            this.lblTypicalParticleSize_Text.Name = "lblTypicalParticleSize_Text";
            // 
            // lblNumberConcentrationPM1_0_Value
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM1_0_Value, "lblNumberConcentrationPM1_0_Value");
            this.lblNumberConcentrationPM1_0_Value.Name = "lblNumberConcentrationPM1_0_Value";
            // 
            // lblCo2SensorTemperature_Value
            // 
            resources.ApplyResources(this.lblCo2SensorTemperature_Value, "lblCo2SensorTemperature_Value");
            this.lblCo2SensorTemperature_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "Temperature", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 °C"));
            this.lblCo2SensorTemperature_Value.Name = "lblCo2SensorTemperature_Value";
            // 
            // lblNumberConcentrationPM0_5_Text
            // 
            resources.ApplyResources(this.lblNumberConcentrationPM0_5_Text, "lblNumberConcentrationPM0_5_Text");
            this.lblNumberConcentrationPM0_5_Text.Name = "lblNumberConcentrationPM0_5_Text";
            // 
            // lblCo2Concentration_Value
            // 
            resources.ApplyResources(this.lblCo2Concentration_Value, "lblCo2Concentration_Value");
            this.lblCo2Concentration_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "CarbonDioxid", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.000 ppm"));
            this.lblCo2Concentration_Value.Name = "lblCo2Concentration_Value";
            // 
            // lblCo2SensorNox_Text
            // 
            resources.ApplyResources(this.lblCo2SensorNox_Text, "lblCo2SensorNox_Text");
            this.lblCo2SensorNox_Text.Name = "lblCo2SensorNox_Text";
            // 
            // lblTypicalParticleSize_Value
            // 
            resources.ApplyResources(this.lblTypicalParticleSize_Value, "lblTypicalParticleSize_Value");
            this.lblTypicalParticleSize_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "ParticleMatterTypicalParticleSize", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "0.000 μm"));
            this.lblTypicalParticleSize_Value.Name = "lblTypicalParticleSize_Value";
            // 
            // lblCo2SensorVoc_Text
            // 
            resources.ApplyResources(this.lblCo2SensorVoc_Text, "lblCo2SensorVoc_Text");
            this.lblCo2SensorVoc_Text.Name = "lblCo2SensorVoc_Text";
            // 
            // lblCo2SensorNox_Value
            // 
            resources.ApplyResources(this.lblCo2SensorNox_Value, "lblCo2SensorNox_Value");
            this.lblCo2SensorNox_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "Nox", true));
            this.lblCo2SensorNox_Value.Name = "lblCo2SensorNox_Value";
            // 
            // lblCo2SensorVoc_Value
            // 
            resources.ApplyResources(this.lblCo2SensorVoc_Value, "lblCo2SensorVoc_Value");
            this.lblCo2SensorVoc_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "Voc", true));
            this.lblCo2SensorVoc_Value.Name = "lblCo2SensorVoc_Value";
            // 
            // lblMassConcentrationPM2_5_Value
            // 
            resources.ApplyResources(this.lblMassConcentrationPM2_5_Value, "lblMassConcentrationPM2_5_Value");
            this.lblMassConcentrationPM2_5_Value.Name = "lblMassConcentrationPM2_5_Value";
            // 
            // panNoiseLevelSensor
            // 
            resources.ApplyResources(this.panNoiseLevelSensor, "panNoiseLevelSensor");
            this.panNoiseLevelSensor.AnimationRate = 0;
            this.panNoiseLevelSensor.BackColor = System.Drawing.Color.Transparent;
            this.panNoiseLevelSensor.CaptionCornerType = UIComponents.CornerType.Top;
            this.panNoiseLevelSensor.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panNoiseLevelSensor.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
            this.panNoiseLevelSensor.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panNoiseLevelSensor.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panNoiseLevelSensor.CollapsedGlyphs.Disabled = 1;
            this.panNoiseLevelSensor.CollapsedGlyphs.Highlight = 0;
            this.panNoiseLevelSensor.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panNoiseLevelSensor.CollapsedGlyphs.Normal = 1;
            this.panNoiseLevelSensor.CollapsedGlyphs.Pressed = 0;
            this.panNoiseLevelSensor.Controls.Add(this.tableNoiseLevel);
            this.panNoiseLevelSensor.CurveRadius = 12;
            this.panNoiseLevelSensor.ExpandedGlyphs.Disabled = 3;
            this.panNoiseLevelSensor.ExpandedGlyphs.Highlight = 2;
            this.panNoiseLevelSensor.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panNoiseLevelSensor.ExpandedGlyphs.Normal = 3;
            this.panNoiseLevelSensor.ExpandedGlyphs.Pressed = 2;
            this.panNoiseLevelSensor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panNoiseLevelSensor.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panNoiseLevelSensor.ImageItems.Disabled = 0;
            this.panNoiseLevelSensor.ImageItems.Highlight = 0;
            this.panNoiseLevelSensor.ImageItems.ImageSet = this.imageSet1;
            this.panNoiseLevelSensor.ImageItems.Normal = 0;
            this.panNoiseLevelSensor.ImageItems.Pressed = 0;
            this.panNoiseLevelSensor.Name = "panNoiseLevelSensor";
            this.panNoiseLevelSensor.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panNoiseLevelSensor.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
            this.panNoiseLevelSensor.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panNoiseLevelSensor.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
            this.panNoiseLevelSensor.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
            this.panNoiseLevelSensor.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tableNoiseLevel
            // 
            resources.ApplyResources(this.tableNoiseLevel, "tableNoiseLevel");
            this.tableNoiseLevel.Controls.Add(this.btnRefreshNoiseLevelSensor, 6, 0);
            this.tableNoiseLevel.Controls.Add(this.lblMaxNoiseLevel, 2, 2);
            this.tableNoiseLevel.Controls.Add(this.btnNoiseLevelSensorConfiguration, 0, 4);
            this.tableNoiseLevel.Controls.Add(this.lblMinNoiseLevel, 2, 1);
            this.tableNoiseLevel.Controls.Add(this.lblMinNoiseLevelTitle, 1, 1);
            this.tableNoiseLevel.Controls.Add(this.lblCurrentNoiseLevelTitle, 1, 0);
            this.tableNoiseLevel.Controls.Add(this.lblCurrentNoiseLevel, 2, 0);
            this.tableNoiseLevel.Controls.Add(this.splitLineNoiseLevel, 0, 3);
            this.tableNoiseLevel.Controls.Add(this.lblMaxNoiseLevelTitle, 1, 2);
            this.tableNoiseLevel.Name = "tableNoiseLevel";
            // 
            // btnRefreshNoiseLevelSensor
            // 
            resources.ApplyResources(this.btnRefreshNoiseLevelSensor, "btnRefreshNoiseLevelSensor");
            this.btnRefreshNoiseLevelSensor.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNoiseLevelSensor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshNoiseLevelSensor.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshNoiseLevelSensor.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshNoiseLevelSensor.Image = global::Pictures.refresh;
            this.btnRefreshNoiseLevelSensor.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshNoiseLevelSensor.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshNoiseLevelSensor.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshNoiseLevelSensor.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnRefreshNoiseLevelSensor.Name = "btnRefreshNoiseLevelSensor";
            this.tableNoiseLevel.SetRowSpan(this.btnRefreshNoiseLevelSensor, 2);
            this.btnRefreshNoiseLevelSensor.UseVisualStyleBackColor = false;
            this.btnRefreshNoiseLevelSensor.Click += new System.EventHandler(this.btnRefreshNoiseLevelSensor_Click);
            // 
            // lblMaxNoiseLevel
            // 
            resources.ApplyResources(this.lblMaxNoiseLevel, "lblMaxNoiseLevel");
            this.lblMaxNoiseLevel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "MaxNoise", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 dB(A)"));
            this.lblMaxNoiseLevel.Name = "lblMaxNoiseLevel";
            // 
            // btnNoiseLevelSensorConfiguration
            // 
            resources.ApplyResources(this.btnNoiseLevelSensorConfiguration, "btnNoiseLevelSensorConfiguration");
            this.btnNoiseLevelSensorConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.btnNoiseLevelSensorConfiguration.CanvasWidth = 2;
            this.tableNoiseLevel.SetColumnSpan(this.btnNoiseLevelSensorConfiguration, 7);
            this.btnNoiseLevelSensorConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNoiseLevelSensorConfiguration.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNoiseLevelSensorConfiguration.DescriptionIndentation = 8;
            this.btnNoiseLevelSensorConfiguration.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNoiseLevelSensorConfiguration.Image = global::Pictures.gear32;
            this.btnNoiseLevelSensorConfiguration.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnNoiseLevelSensorConfiguration.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnNoiseLevelSensorConfiguration.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnNoiseLevelSensorConfiguration.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnNoiseLevelSensorConfiguration.Name = "btnNoiseLevelSensorConfiguration";
            this.btnNoiseLevelSensorConfiguration.TextImageSpace = 6;
            this.btnNoiseLevelSensorConfiguration.UseVisualStyleBackColor = false;
            this.btnNoiseLevelSensorConfiguration.Click += new System.EventHandler(this.BtnNoiseLevelSensorConfiguration_Click);
            // 
            // lblMinNoiseLevel
            // 
            resources.ApplyResources(this.lblMinNoiseLevel, "lblMinNoiseLevel");
            this.lblMinNoiseLevel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "MinNoise", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 dB(A)"));
            this.lblMinNoiseLevel.Name = "lblMinNoiseLevel";
            // 
            // lblMinNoiseLevelTitle
            // 
            resources.ApplyResources(this.lblMinNoiseLevelTitle, "lblMinNoiseLevelTitle");
            this.lblMinNoiseLevelTitle.Name = "lblMinNoiseLevelTitle";
            // 
            // lblCurrentNoiseLevelTitle
            // 
            resources.ApplyResources(this.lblCurrentNoiseLevelTitle, "lblCurrentNoiseLevelTitle");
            this.lblCurrentNoiseLevelTitle.Name = "lblCurrentNoiseLevelTitle";
            // 
            // lblCurrentNoiseLevel
            // 
            resources.ApplyResources(this.lblCurrentNoiseLevel, "lblCurrentNoiseLevel");
            this.lblCurrentNoiseLevel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.environmentalSensorStatusBindingSource, "CurrentNoise", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 dB(A)"));
            this.lblCurrentNoiseLevel.Name = "lblCurrentNoiseLevel";
            // 
            // splitLineNoiseLevel
            // 
            resources.ApplyResources(this.splitLineNoiseLevel, "splitLineNoiseLevel");
            this.tableNoiseLevel.SetColumnSpan(this.splitLineNoiseLevel, 7);
            this.splitLineNoiseLevel.LineColor = System.Drawing.Color.DarkGray;
            this.splitLineNoiseLevel.Name = "splitLineNoiseLevel";
            // 
            // lblMaxNoiseLevelTitle
            // 
            resources.ApplyResources(this.lblMaxNoiseLevelTitle, "lblMaxNoiseLevelTitle");
            this.lblMaxNoiseLevelTitle.Name = "lblMaxNoiseLevelTitle";
            // 
            // panRgbwLight
            // 
            resources.ApplyResources(this.panRgbwLight, "panRgbwLight");
            this.panRgbwLight.AnimationRate = 0;
            this.panRgbwLight.BackColor = System.Drawing.Color.Transparent;
            this.panRgbwLight.CaptionCornerType = UIComponents.CornerType.Top;
        }
    }
}
