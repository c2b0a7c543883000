namespace SLedConfigurator.DeviceProperties
{
    partial class DevicePropertiesControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Suunnittelijan tukemiseen tarvittava metodi - älä muuta 
        /// tämän metodin sisältöä koodieditorissa.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertiesControl));
            this.panRgbwLight.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panRgbwLight.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panRgbwLight.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panRgbwLight.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panRgbwLight.CollapsedGlyphs.Disabled = 1;
            this.panRgbwLight.CollapsedGlyphs.Highlight = 0;
            this.panRgbwLight.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panRgbwLight.CollapsedGlyphs.Normal = 1;
            this.panRgbwLight.CollapsedGlyphs.Pressed = 0;
            this.panRgbwLight.Controls.Add(this.btnRgbwLightConfigurationDialog);
            this.panRgbwLight.CurveRadius = 12;
            this.panRgbwLight.ExpandedGlyphs.Disabled = 3;
            this.panRgbwLight.ExpandedGlyphs.Highlight = 2;
            this.panRgbwLight.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panRgbwLight.ExpandedGlyphs.Normal = 3;
            this.panRgbwLight.ExpandedGlyphs.Pressed = 2;
            this.panRgbwLight.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panRgbwLight.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panRgbwLight.ImageItems.Disabled = 0;
            this.panRgbwLight.ImageItems.Highlight = 0;
            this.panRgbwLight.ImageItems.ImageSet = this.imageSet1;
            this.panRgbwLight.ImageItems.Normal = 0;
            this.panRgbwLight.ImageItems.Pressed = 0;
            this.panRgbwLight.Name = "panRgbwLight";
            this.panRgbwLight.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panRgbwLight.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panRgbwLight.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panRgbwLight.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panRgbwLight.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panRgbwLight.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnRgbwLightConfigurationDialog
            // 
            resources.ApplyResources(this.btnRgbwLightConfigurationDialog, "btnRgbwLightConfigurationDialog");
            this.btnRgbwLightConfigurationDialog.BackColor = System.Drawing.Color.Transparent;
            this.btnRgbwLightConfigurationDialog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRgbwLightConfigurationDialog.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRgbwLightConfigurationDialog.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRgbwLightConfigurationDialog.Image = global::Pictures.gear32;
            this.btnRgbwLightConfigurationDialog.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRgbwLightConfigurationDialog.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRgbwLightConfigurationDialog.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRgbwLightConfigurationDialog.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRgbwLightConfigurationDialog.Name = "btnRgbwLightConfigurationDialog";
            this.btnRgbwLightConfigurationDialog.UseVisualStyleBackColor = false;
            this.btnRgbwLightConfigurationDialog.Click += new System.EventHandler(this.btnRgbwLightConfigurationDialog_Click);

            // 
            // panPhotinus
            // 
            resources.ApplyResources(this.panPhotinus, "panPhotinus");
            this.panPhotinus.AnimationRate = 0;
            this.panPhotinus.BackColor = System.Drawing.Color.Transparent;
            this.panPhotinus.CaptionCornerType = UIComponents.CornerType.BottomCenter;
            this.panPhotinus.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panPhotinus.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panPhotinus.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panPhotinus.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panPhotinus.CollapsedGlyphs.Disabled = 1;
            this.panPhotinus.CollapsedGlyphs.Highlight = 0;
            this.panPhotinus.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panPhotinus.CollapsedGlyphs.Normal = 1;
            this.panPhotinus.CollapsedGlyphs.Pressed = 0;
            this.panPhotinus.Controls.Add(this.doubleBufferedTableLayoutPanel14);
            this.panPhotinus.CurveRadius = 12;
            this.panPhotinus.ExpandedGlyphs.Disabled = 3;
            this.panPhotinus.ExpandedGlyphs.Highlight = 2;
            this.panPhotinus.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panPhotinus.ExpandedGlyphs.Normal = 3;
            this.panPhotinus.ExpandedGlyphs.Pressed = 2;
            this.panPhotinus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panPhotinus.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panPhotinus.ImageItems.Disabled = 0;
            this.panPhotinus.ImageItems.Highlight = 0;
            this.panPhotinus.ImageItems.ImageSet = this.imageSet1;
            this.panPhotinus.ImageItems.Normal = 0;
            this.panPhotinus.ImageItems.Pressed = 0;
            this.panPhotinus.Name = "panPhotinus";
            this.panPhotinus.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panPhotinus.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panPhotinus.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panPhotinus.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panPhotinus.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panPhotinus.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel14
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel14, "doubleBufferedTableLayoutPanel14");
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.btnRefreshPhotinusPilg, 6, 0);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblBatteryEnergyValue, 2, 1);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblBatteryEnergy, 1, 1);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblOneDayAgo, 4, 0);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblHighestBatteryVoltage1, 4, 1);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblLowestBatteryVoltage1, 4, 2);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblTwoDaysAgo, 4, 3);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblThreeDaysAgo, 4, 6);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblHighestBatteryVoltage2, 4, 4);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblLowestBatteryVoltage2, 4, 5);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblLowestBatteryVoltage3, 4, 8);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblHighestBatteryVoltage3, 4, 7);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblHighestBatteryVoltageValue1, 5, 1);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblLowestBatteryVoltageValue1, 5, 2);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblHighestBatteryVoltageValue2, 5, 4);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblLowestBatteryVoltageValue2, 5, 5);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblHighestBatteryVoltageValue3, 5, 7);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblLowestBatteryVoltageValue3, 5, 8);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.splitLine16, 0, 9);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.btnPhotinusPilgConfig, 0, 12);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblFullyCharged, 1, 8);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblOverdischarged, 1, 7);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPanelCurrent, 1, 6);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPanelVoltage, 1, 5);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblFullyChargedValue, 2, 8);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblOverdischargedValue, 2, 7);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPanelCurrentValue, 2, 6);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPanelVoltageValue, 2, 5);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblChargingCurrentValue, 2, 4);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblChargingVoltageValue, 2, 3);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblChargingCurrent, 1, 4);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblChargingVoltage, 1, 3);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblBatteryVoltage, 1, 2);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblBatteryVoltageValue, 2, 2);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPhotinusFWVersion, 1, 0);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPhotinusFWVersionValue, 2, 0);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPhotinusError, 1, 10);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.lblPhotinusErrorValue, 2, 10);
            this.doubleBufferedTableLayoutPanel14.Controls.Add(this.splitLine17, 0, 11);
            this.doubleBufferedTableLayoutPanel14.Name = "doubleBufferedTableLayoutPanel14";
            // 
            // btnRefreshPhotinusPilg
            // 
            resources.ApplyResources(this.btnRefreshPhotinusPilg, "btnRefreshPhotinusPilg");
            this.btnRefreshPhotinusPilg.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshPhotinusPilg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshPhotinusPilg.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshPhotinusPilg.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshPhotinusPilg.Image = global::Pictures.refresh;
            this.btnRefreshPhotinusPilg.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshPhotinusPilg.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshPhotinusPilg.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshPhotinusPilg.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshPhotinusPilg.Name = "btnRefreshPhotinusPilg";
            this.doubleBufferedTableLayoutPanel14.SetRowSpan(this.btnRefreshPhotinusPilg, 2);
            this.btnRefreshPhotinusPilg.UseVisualStyleBackColor = false;
            this.btnRefreshPhotinusPilg.Click += new System.EventHandler(this.btnRefreshPhotinusPilg_Click);

            // 
            // lblBatteryEnergyValue
            // 
            resources.ApplyResources(this.lblBatteryEnergyValue, "lblBatteryEnergyValue");
            this.lblBatteryEnergyValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "Energy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 Ah"));
            this.lblBatteryEnergyValue.Name = "lblBatteryEnergyValue";
            // 
            // photinusPilgStatusBindingSource
            // 
            this.photinusPilgStatusBindingSource.AllowNew = false;
            this.photinusPilgStatusBindingSource.DataMember = "Status";
            this.photinusPilgStatusBindingSource.DataSource = this.photinusPilgBindingSource;
            this.photinusPilgStatusBindingSource.CurrentChanged += new System.EventHandler(this.nordicSensorConverterStatusBindingSource_CurrentChanged);
            // 
            // photinusPilgBindingSource
            // 
            this.photinusPilgBindingSource.DataSource = typeof(BridaLio.Sensors.PhotinusPilg);
            // 
            // lblBatteryEnergy
            // 
            resources.ApplyResources(this.lblBatteryEnergy, "lblBatteryEnergy");
            this.lblBatteryEnergy.Name = "lblBatteryEnergy";
            // 
            // lblOneDayAgo
            // 
            resources.ApplyResources(this.lblOneDayAgo, "lblOneDayAgo");
            this.lblOneDayAgo.Name = "lblOneDayAgo";
            // 
            // lblHighestBatteryVoltage1
            // 
            resources.ApplyResources(this.lblHighestBatteryVoltage1, "lblHighestBatteryVoltage1");
            this.lblHighestBatteryVoltage1.Name = "lblHighestBatteryVoltage1";
            // 
            // lblLowestBatteryVoltage1
            // 
            resources.ApplyResources(this.lblLowestBatteryVoltage1, "lblLowestBatteryVoltage1");
            this.lblLowestBatteryVoltage1.Name = "lblLowestBatteryVoltage1";
            // 
            // lblTwoDaysAgo
            // 
            resources.ApplyResources(this.lblTwoDaysAgo, "lblTwoDaysAgo");
            this.lblTwoDaysAgo.Name = "lblTwoDaysAgo";
            // 
            // lblThreeDaysAgo
            // 
            resources.ApplyResources(this.lblThreeDaysAgo, "lblThreeDaysAgo");
            this.lblThreeDaysAgo.Name = "lblThreeDaysAgo";
            // 
            // lblHighestBatteryVoltage2
            // 
            resources.ApplyResources(this.lblHighestBatteryVoltage2, "lblHighestBatteryVoltage2");
            this.lblHighestBatteryVoltage2.Name = "lblHighestBatteryVoltage2";
            // 
            // lblLowestBatteryVoltage2
            // 
            resources.ApplyResources(this.lblLowestBatteryVoltage2, "lblLowestBatteryVoltage2");
            this.lblLowestBatteryVoltage2.Name = "lblLowestBatteryVoltage2";
            // 
            // lblLowestBatteryVoltage3
            // 
            resources.ApplyResources(this.lblLowestBatteryVoltage3, "lblLowestBatteryVoltage3");
            this.lblLowestBatteryVoltage3.Name = "lblLowestBatteryVoltage3";
            // 
            // lblHighestBatteryVoltage3
            // 
            resources.ApplyResources(this.lblHighestBatteryVoltage3, "lblHighestBatteryVoltage3");
            this.lblHighestBatteryVoltage3.Name = "lblHighestBatteryVoltage3";
            // 
            // lblHighestBatteryVoltageValue1
            // 
            resources.ApplyResources(this.lblHighestBatteryVoltageValue1, "lblHighestBatteryVoltageValue1");
            this.lblHighestBatteryVoltageValue1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "HighestVoltage1DayAgo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblHighestBatteryVoltageValue1.Name = "lblHighestBatteryVoltageValue1";
            // 
            // lblLowestBatteryVoltageValue1
            // 
            resources.ApplyResources(this.lblLowestBatteryVoltageValue1, "lblLowestBatteryVoltageValue1");
            this.lblLowestBatteryVoltageValue1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "LowestVoltage1DayAgo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblLowestBatteryVoltageValue1.Name = "lblLowestBatteryVoltageValue1";
            // 
            // lblHighestBatteryVoltageValue2
            // 
            resources.ApplyResources(this.lblHighestBatteryVoltageValue2, "lblHighestBatteryVoltageValue2");
            this.lblHighestBatteryVoltageValue2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "HighestVoltage2DaysAgo", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "0.0 V"));
            this.lblHighestBatteryVoltageValue2.Name = "lblHighestBatteryVoltageValue2";
            // 
            // lblLowestBatteryVoltageValue2
            // 
            resources.ApplyResources(this.lblLowestBatteryVoltageValue2, "lblLowestBatteryVoltageValue2");
            this.lblLowestBatteryVoltageValue2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "LowestVoltage2DaysAgo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblLowestBatteryVoltageValue2.Name = "lblLowestBatteryVoltageValue2";
            // 
            // lblHighestBatteryVoltageValue3
            // 
            resources.ApplyResources(this.lblHighestBatteryVoltageValue3, "lblHighestBatteryVoltageValue3");
            this.lblHighestBatteryVoltageValue3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "HighestVoltage3DaysAgo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblHighestBatteryVoltageValue3.Name = "lblHighestBatteryVoltageValue3";
            // 
            // lblLowestBatteryVoltageValue3
            // 
            resources.ApplyResources(this.lblLowestBatteryVoltageValue3, "lblLowestBatteryVoltageValue3");
            this.lblLowestBatteryVoltageValue3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "LowestVoltage3DaysAgo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblLowestBatteryVoltageValue3.Name = "lblLowestBatteryVoltageValue3";
            // 
            // splitLine16
            // 
            resources.ApplyResources(this.splitLine16, "splitLine16");
            this.doubleBufferedTableLayoutPanel14.SetColumnSpan(this.splitLine16, 7);
            this.splitLine16.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine16.Name = "splitLine16";

            // 
            // btnPhotinusPilgConfig
            // 
            resources.ApplyResources(this.btnPhotinusPilgConfig, "btnPhotinusPilgConfig");
            this.btnPhotinusPilgConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnPhotinusPilgConfig.CanvasWidth = 2;
            this.doubleBufferedTableLayoutPanel14.SetColumnSpan(this.btnPhotinusPilgConfig, 7);
            this.btnPhotinusPilgConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPhotinusPilgConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPhotinusPilgConfig.DescriptionIndentation = 8;
            this.btnPhotinusPilgConfig.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnPhotinusPilgConfig.Image = global::Pictures.gear32;
            this.btnPhotinusPilgConfig.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnPhotinusPilgConfig.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnPhotinusPilgConfig.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnPhotinusPilgConfig.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnPhotinusPilgConfig.Name = "btnPhotinusPilgConfig";
            this.btnPhotinusPilgConfig.UseVisualStyleBackColor = false;
            this.btnPhotinusPilgConfig.Click += new System.EventHandler(this.btnPhotinusPilgConfig_Click);
            // 
            // lblFullyCharged
            // 
            resources.ApplyResources(this.lblFullyCharged, "lblFullyCharged");
            this.lblFullyCharged.Name = "lblFullyCharged";
            // 
            // lblOverdischarged
            // 
            resources.ApplyResources(this.lblOverdischarged, "lblOverdischarged");
            this.lblOverdischarged.Name = "lblOverdischarged";
            // 
            // lblPanelCurrent
            // 
            resources.ApplyResources(this.lblPanelCurrent, "lblPanelCurrent");
            this.lblPanelCurrent.Name = "lblPanelCurrent";
            // 
            // lblPanelVoltage
            // 
            resources.ApplyResources(this.lblPanelVoltage, "lblPanelVoltage");
            this.lblPanelVoltage.Name = "lblPanelVoltage";
            // 
            // lblFullyChargedValue
            // 
            resources.ApplyResources(this.lblFullyChargedValue, "lblFullyChargedValue");
            this.lblFullyChargedValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "TimesFullyCharged", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this.lblFullyChargedValue.Name = "lblFullyChargedValue";
            // 
            // lblOverdischargedValue
            // 
            resources.ApplyResources(this.lblOverdischargedValue, "lblOverdischargedValue");
            this.lblOverdischargedValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "TimesOverDischarged", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
            this.lblOverdischargedValue.Name = "lblOverdischargedValue";
            // 
            // lblPanelCurrentValue
            // 
            resources.ApplyResources(this.lblPanelCurrentValue, "lblPanelCurrentValue");
            this.lblPanelCurrentValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "PvCurrent", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 A"));
            this.lblPanelCurrentValue.Name = "lblPanelCurrentValue";
            // 
            // lblPanelVoltageValue
            // 
            resources.ApplyResources(this.lblPanelVoltageValue, "lblPanelVoltageValue");
            this.lblPanelVoltageValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "PvVoltage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblPanelVoltageValue.Name = "lblPanelVoltageValue";
            // 
            // lblChargingCurrentValue
            // 
            resources.ApplyResources(this.lblChargingCurrentValue, "lblChargingCurrentValue");
            this.lblChargingCurrentValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "ChargingCurrent", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 A"));
            this.lblChargingCurrentValue.Name = "lblChargingCurrentValue";
            // 
            // lblChargingVoltageValue
            // 
            resources.ApplyResources(this.lblChargingVoltageValue, "lblChargingVoltageValue");
            this.lblChargingVoltageValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "ChargingVoltage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblChargingVoltageValue.Name = "lblChargingVoltageValue";
            // 
            // lblChargingCurrent
            // 
            resources.ApplyResources(this.lblChargingCurrent, "lblChargingCurrent");
            this.lblChargingCurrent.Name = "lblChargingCurrent";
            // 
            // lblChargingVoltage
            // 
            resources.ApplyResources(this.lblChargingVoltage, "lblChargingVoltage");
            this.lblChargingVoltage.Name = "lblChargingVoltage";
            // 
            // lblBatteryVoltage
            // 
            resources.ApplyResources(this.lblBatteryVoltage, "lblBatteryVoltage");
            this.lblBatteryVoltage.Name = "lblBatteryVoltage";
            // 
            // lblBatteryVoltageValue
            // 
            resources.ApplyResources(this.lblBatteryVoltageValue, "lblBatteryVoltageValue");
            this.lblBatteryVoltageValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "BatteryVoltage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 V"));
            this.lblBatteryVoltageValue.Name = "lblBatteryVoltageValue";
            // 
            // lblPhotinusFWVersion
            // 
            resources.ApplyResources(this.lblPhotinusFWVersion, "lblPhotinusFWVersion");
            this.lblPhotinusFWVersion.Name = "lblPhotinusFWVersion";
            // 
            // lblPhotinusFWVersionValue
            // 
            resources.ApplyResources(this.lblPhotinusFWVersionValue, "lblPhotinusFWVersionValue");
            this.lblPhotinusFWVersionValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgBindingSource, "PirBoxFirmwareVersion", true));
            this.lblPhotinusFWVersionValue.Name = "lblPhotinusFWVersionValue";
            // 
            // lblPhotinusError
            // 
            resources.ApplyResources(this.lblPhotinusError, "lblPhotinusError");
            this.lblPhotinusError.Name = "lblPhotinusError";
            // 
            // lblPhotinusErrorValue
            // 
            resources.ApplyResources(this.lblPhotinusErrorValue, "lblPhotinusErrorValue");
            this.lblPhotinusErrorValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.photinusPilgStatusBindingSource, "Error", true));
            this.lblPhotinusErrorValue.Name = "lblPhotinusErrorValue";
            // 
            // splitLine17
            // 
            resources.ApplyResources(this.splitLine17, "splitLine17");
            this.doubleBufferedTableLayoutPanel14.SetColumnSpan(this.splitLine17, 7);
            this.splitLine17.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine17.Name = "splitLine17";

            // 
            // panSensors
            // 
            resources.ApplyResources(this.panSensors, "panSensors");
            this.panSensors.AnimationRate = 0;
            this.panSensors.BackColor = System.Drawing.Color.Transparent;
            this.panSensors.CaptionCornerType = UIComponents.CornerType.BottomCenter;
            this.panSensors.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panSensors.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panSensors.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panSensors.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panSensors.CollapsedGlyphs.Disabled = 1;
            this.panSensors.CollapsedGlyphs.Highlight = 0;
            this.panSensors.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panSensors.CollapsedGlyphs.Normal = 1;
            this.panSensors.CollapsedGlyphs.Pressed = 0;
            this.panSensors.Controls.Add(this.tlpSensors);
            this.panSensors.CurveRadius = 12;
            this.panSensors.ExpandedGlyphs.Disabled = 3;
            this.panSensors.ExpandedGlyphs.Highlight = 2;
            this.panSensors.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panSensors.ExpandedGlyphs.Normal = 3;
            this.panSensors.ExpandedGlyphs.Pressed = 2;
            this.panSensors.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panSensors.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panSensors.ImageItems.Disabled = 0;
            this.panSensors.ImageItems.Highlight = 0;
            this.panSensors.ImageItems.ImageSet = this.imageSet1;
            this.panSensors.ImageItems.Normal = 0;
            this.panSensors.ImageItems.Pressed = 0;
            this.panSensors.Name = "panSensors";
            this.panSensors.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panSensors.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panSensors.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panSensors.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panSensors.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panSensors.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tlpSensors
            // 
            resources.ApplyResources(this.tlpSensors, "tlpSensors");
            this.tlpSensors.Controls.Add(this.lblMotionVolumeControlStreetID, 5, 5);
            this.tlpSensors.Controls.Add(this.label75, 4, 5);
            this.tlpSensors.Controls.Add(this.lblMotionVolumeControlMaster, 2, 5);
            this.tlpSensors.Controls.Add(this.label69, 2, 6);
            this.tlpSensors.Controls.Add(this.pictureBox12, 0, 5);
            this.tlpSensors.Controls.Add(this.label74, 1, 5);
            this.tlpSensors.Controls.Add(this.label73, 1, 6);
            this.tlpSensors.Controls.Add(this.btnResetMotionDetectionCounter, 0, 4);
            this.tlpSensors.Controls.Add(this.tlpSensorsRight, 3, 0);
            this.tlpSensors.Controls.Add(this.tlpSensorsLeft, 0, 0);
            this.tlpSensors.Controls.Add(this.splitLine8, 0, 1);
            this.tlpSensors.Controls.Add(this.splitLine14, 0, 3);
            this.tlpSensors.Controls.Add(this.btnAmbientBrightnessSensorConfig, 0, 2);
            this.tlpSensors.Name = "tlpSensors";
            // 
            // lblMotionVolumeControlStreetID
            // 
            resources.ApplyResources(this.lblMotionVolumeControlStreetID, "lblMotionVolumeControlStreetID");
            this.lblMotionVolumeControlStreetID.Name = "lblMotionVolumeControlStreetID";
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // lblMotionVolumeControlMaster
            // 
            resources.ApplyResources(this.lblMotionVolumeControlMaster, "lblMotionVolumeControlMaster");
            this.lblMotionVolumeControlMaster.Name = "lblMotionVolumeControlMaster";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "MotionVolumeControlValue", true, System.Windows.Forms.DataSourceUpdateMode.Never, "-", "N0"));
            this.label69.Name = "label69";
            // 
            // pictureBox12
            // 
            resources.ApplyResources(this.pictureBox12, "pictureBox12");
            this.pictureBox12.Image = global::Pictures.MotionVolumeControl32;
            this.pictureBox12.Name = "pictureBox12";
            this.tlpSensors.SetRowSpan(this.pictureBox12, 2);
            this.pictureBox12.TabStop = false;
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // btnResetMotionDetectionCounter
            // 
            resources.ApplyResources(this.btnResetMotionDetectionCounter, "btnResetMotionDetectionCounter");
            this.btnResetMotionDetectionCounter.BackColor = System.Drawing.Color.Transparent;
            this.btnResetMotionDetectionCounter.CanvasWidth = 2;
            this.tlpSensors.SetColumnSpan(this.btnResetMotionDetectionCounter, 7);
            this.btnResetMotionDetectionCounter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetMotionDetectionCounter.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetMotionDetectionCounter.DescriptionIndentation = 8;
            this.btnResetMotionDetectionCounter.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnResetMotionDetectionCounter.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnResetMotionDetectionCounter.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnResetMotionDetectionCounter.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnResetMotionDetectionCounter.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnResetMotionDetectionCounter.Name = "btnResetMotionDetectionCounter";
            this.btnResetMotionDetectionCounter.TextImageSpace = 6;
            this.btnResetMotionDetectionCounter.UseVisualStyleBackColor = false;
            this.btnResetMotionDetectionCounter.Click += new System.EventHandler(this.btnResetMotionDetectionCounter_Click);
            // 
            // tlpSensorsRight
            // 
            resources.ApplyResources(this.tlpSensorsRight, "tlpSensorsRight");
            this.tlpSensors.SetColumnSpan(this.tlpSensorsRight, 4);
            this.tlpSensorsRight.Controls.Add(this.RefreshSensors, 3, 0);
            this.tlpSensorsRight.Controls.Add(this.pictureBox5, 0, 0);
            this.tlpSensorsRight.Controls.Add(this.label7, 1, 0);
            this.tlpSensorsRight.Controls.Add(this.label35, 1, 1);
            this.tlpSensorsRight.Controls.Add(this.label8, 2, 0);
            this.tlpSensorsRight.Controls.Add(this.label34, 2, 1);
            this.tlpSensorsRight.Controls.Add(this.lblEnvBrightnessSensorMode, 2, 3);
            this.tlpSensorsRight.Controls.Add(this.label18, 1, 3);
            this.tlpSensorsRight.Controls.Add(this.label24, 1, 2);
            this.tlpSensorsRight.Controls.Add(this.label26, 2, 2);
            this.tlpSensorsRight.Controls.Add(this.label163, 1, 4);
            this.tlpSensorsRight.Controls.Add(this.lblEnvBrightnessSensor, 2, 4);
            this.tlpSensorsRight.Name = "tlpSensorsRight";
            // 
            // RefreshSensors
            // 
            resources.ApplyResources(this.RefreshSensors, "RefreshSensors");
            this.RefreshSensors.BackColor = System.Drawing.Color.Transparent;
            this.RefreshSensors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RefreshSensors.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RefreshSensors.DisabledForeColor = System.Drawing.Color.Gray;
            this.RefreshSensors.Image = global::Pictures.refresh;
            this.RefreshSensors.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.RefreshSensors.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.RefreshSensors.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.RefreshSensors.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.RefreshSensors.Name = "RefreshSensors";
            this.tlpSensorsRight.SetRowSpan(this.RefreshSensors, 2);
            this.RefreshSensors.UseVisualStyleBackColor = false;
            this.RefreshSensors.Click += new System.EventHandler(this.RefreshSensors_Click);
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.tlpSensorsRight.SetRowSpan(this.pictureBox5, 2);
            this.pictureBox5.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "EnvironmentBrightness", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 Lux"));
            this.label8.Name = "label8";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "LocalEnvironmentBrightness", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 Lux"));
            this.label34.Name = "label34";
            // 
            // lblEnvBrightnessSensorMode
            // 
            resources.ApplyResources(this.lblEnvBrightnessSensorMode, "lblEnvBrightnessSensorMode");
            this.lblEnvBrightnessSensorMode.Name = "lblEnvBrightnessSensorMode";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "MotionDetectionCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
            this.label26.Name = "label26";
            // 
            // label163
            // 
            resources.ApplyResources(this.label163, "label163");
            this.label163.Name = "label163";
            // 
            // lblEnvBrightnessSensor
            // 
            resources.ApplyResources(this.lblEnvBrightnessSensor, "lblEnvBrightnessSensor");
            this.lblEnvBrightnessSensor.Name = "lblEnvBrightnessSensor";
            // 
            // tlpSensorsLeft
            // 
            resources.ApplyResources(this.tlpSensorsLeft, "tlpSensorsLeft");
            this.tlpSensors.SetColumnSpan(this.tlpSensorsLeft, 3);
            this.tlpSensorsLeft.Controls.Add(this.label5, 1, 0);
            this.tlpSensorsLeft.Controls.Add(this.label4, 1, 1);
            this.tlpSensorsLeft.Controls.Add(this.label28, 1, 2);
            this.tlpSensorsLeft.Controls.Add(this.label1, 2, 0);
            this.tlpSensorsLeft.Controls.Add(this.label2, 2, 1);
            this.tlpSensorsLeft.Controls.Add(this.picLocalMotionActivity, 2, 2);
            this.tlpSensorsLeft.Controls.Add(this.picNeighborMotionActivity, 2, 3);
            this.tlpSensorsLeft.Controls.Add(this.pictureBox4, 0, 2);
            this.tlpSensorsLeft.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpSensorsLeft.Controls.Add(this.label30, 1, 3);
            this.tlpSensorsLeft.Controls.Add(this.lblAnalogInputVoltage, 2, 4);
            this.tlpSensorsLeft.Controls.Add(this.label89, 1, 4);
            this.tlpSensorsLeft.Name = "tlpSensorsLeft";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "PCBTemperature", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 °C"));
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "ExtTemperature", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 °C"));
            this.label2.Name = "label2";
            // 
            // picLocalMotionActivity
            // 
            this.picLocalMotionActivity.Image = global::Pictures.Movement;
            resources.ApplyResources(this.picLocalMotionActivity, "picLocalMotionActivity");
            this.picLocalMotionActivity.Name = "picLocalMotionActivity";
            this.picLocalMotionActivity.TabStop = false;
            // 
            // picNeighborMotionActivity
            // 
            this.picNeighborMotionActivity.Image = global::Pictures.NoMovement;
            resources.ApplyResources(this.picNeighborMotionActivity, "picNeighborMotionActivity");
            this.picNeighborMotionActivity.Name = "picNeighborMotionActivity";
            this.picNeighborMotionActivity.TabStop = false;
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.tlpSensorsLeft.SetRowSpan(this.pictureBox4, 2);
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.tlpSensorsLeft.SetRowSpan(this.pictureBox1, 2);
            this.pictureBox1.TabStop = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // lblAnalogInputVoltage
            // 
            resources.ApplyResources(this.lblAnalogInputVoltage, "lblAnalogInputVoltage");
            this.lblAnalogInputVoltage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "AnalogInputVoltage", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0.00 V", "0.00 V"));
            this.lblAnalogInputVoltage.Name = "lblAnalogInputVoltage";
            // 
            // label89
            // 
            resources.ApplyResources(this.label89, "label89");
            this.label89.Name = "label89";
            // 
            // splitLine8
            // 
            resources.ApplyResources(this.splitLine8, "splitLine8");
            this.tlpSensors.SetColumnSpan(this.splitLine8, 7);
            this.splitLine8.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine8.Name = "splitLine8";

            // 
            // splitLine14
            // 
            resources.ApplyResources(this.splitLine14, "splitLine14");
            this.tlpSensors.SetColumnSpan(this.splitLine14, 7);
            this.splitLine14.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine14.Name = "splitLine14";

            // 
            // btnAmbientBrightnessSensorConfig
            // 
            resources.ApplyResources(this.btnAmbientBrightnessSensorConfig, "btnAmbientBrightnessSensorConfig");
            this.btnAmbientBrightnessSensorConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnAmbientBrightnessSensorConfig.CanvasWidth = 2;
            this.tlpSensors.SetColumnSpan(this.btnAmbientBrightnessSensorConfig, 7);
            this.btnAmbientBrightnessSensorConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAmbientBrightnessSensorConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnAmbientBrightnessSensorConfig.DescriptionIndentation = 8;
            this.btnAmbientBrightnessSensorConfig.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAmbientBrightnessSensorConfig.Image = global::Pictures.gear32;
            this.btnAmbientBrightnessSensorConfig.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnAmbientBrightnessSensorConfig.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnAmbientBrightnessSensorConfig.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnAmbientBrightnessSensorConfig.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnAmbientBrightnessSensorConfig.Name = "btnAmbientBrightnessSensorConfig";
            this.btnAmbientBrightnessSensorConfig.UseVisualStyleBackColor = false;
            this.btnAmbientBrightnessSensorConfig.Click += new System.EventHandler(this.btnAmbientBrightnessSensorConfig_Click);
            // 
            // panGen2ExtInputs
            // 
            resources.ApplyResources(this.panGen2ExtInputs, "panGen2ExtInputs");
            this.panGen2ExtInputs.AnimationRate = 0;
            this.panGen2ExtInputs.BackColor = System.Drawing.Color.Transparent;
            this.panGen2ExtInputs.CaptionCornerType = UIComponents.CornerType.BottomCenter;
            this.panGen2ExtInputs.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panGen2ExtInputs.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panGen2ExtInputs.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panGen2ExtInputs.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panGen2ExtInputs.CollapsedGlyphs.Disabled = 1;
            this.panGen2ExtInputs.CollapsedGlyphs.Highlight = 0;
            this.panGen2ExtInputs.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panGen2ExtInputs.CollapsedGlyphs.Normal = 1;
            this.panGen2ExtInputs.CollapsedGlyphs.Pressed = 0;
            this.panGen2ExtInputs.Controls.Add(this.doubleBufferedTableLayoutPanel16);
            this.panGen2ExtInputs.CurveRadius = 12;
            this.panGen2ExtInputs.ExpandedGlyphs.Disabled = 3;
            this.panGen2ExtInputs.ExpandedGlyphs.Highlight = 2;
            this.panGen2ExtInputs.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panGen2ExtInputs.ExpandedGlyphs.Normal = 3;
            this.panGen2ExtInputs.ExpandedGlyphs.Pressed = 2;
            this.panGen2ExtInputs.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panGen2ExtInputs.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panGen2ExtInputs.ImageItems.Disabled = 10;
            this.panGen2ExtInputs.ImageItems.Highlight = 10;
            this.panGen2ExtInputs.ImageItems.ImageSet = this.imageSet1;
            this.panGen2ExtInputs.ImageItems.Normal = 10;
            this.panGen2ExtInputs.ImageItems.Pressed = 10;
            this.panGen2ExtInputs.Name = "panGen2ExtInputs";
            this.panGen2ExtInputs.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panGen2ExtInputs.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panGen2ExtInputs.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panGen2ExtInputs.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panGen2ExtInputs.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panGen2ExtInputs.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel16
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel16, "doubleBufferedTableLayoutPanel16");
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.btnExtInputsRefresh, 6, 0);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.btnExternalInputs, 0, 4);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.splitLine19, 0, 3);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.label164, 1, 0);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.label166, 1, 1);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.label167, 1, 2);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.lblExternalInputsValue1, 2, 0);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.lblExternalInputsValue2, 2, 1);
            this.doubleBufferedTableLayoutPanel16.Controls.Add(this.lblExternalInputsValue3, 2, 2);
            this.doubleBufferedTableLayoutPanel16.Name = "doubleBufferedTableLayoutPanel16";
            // 
            // btnExtInputsRefresh
            // 
            resources.ApplyResources(this.btnExtInputsRefresh, "btnExtInputsRefresh");
            this.btnExtInputsRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnExtInputsRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtInputsRefresh.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnExtInputsRefresh.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnExtInputsRefresh.Image = global::Pictures.refresh;
            this.btnExtInputsRefresh.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnExtInputsRefresh.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnExtInputsRefresh.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnExtInputsRefresh.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnExtInputsRefresh.Name = "btnExtInputsRefresh";
            this.doubleBufferedTableLayoutPanel16.SetRowSpan(this.btnExtInputsRefresh, 2);
            this.btnExtInputsRefresh.UseVisualStyleBackColor = false;
            this.btnExtInputsRefresh.Click += new System.EventHandler(this.btnExtInputsRefresh_Click);
            // 
            // btnExternalInputs
            // 
            resources.ApplyResources(this.btnExternalInputs, "btnExternalInputs");
            this.btnExternalInputs.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedTableLayoutPanel16.SetColumnSpan(this.btnExternalInputs, 7);
            this.btnExternalInputs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExternalInputs.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnExternalInputs.DescriptionIndentation = 8;
            this.btnExternalInputs.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnExternalInputs.Image = global::Pictures.gear32;
            this.btnExternalInputs.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnExternalInputs.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnExternalInputs.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnExternalInputs.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnExternalInputs.Name = "btnExternalInputs";
            this.btnExternalInputs.UseVisualStyleBackColor = false;
            this.btnExternalInputs.Click += new System.EventHandler(this.btnExternalInputs_Click);
            // 
            // splitLine19
            // 
            resources.ApplyResources(this.splitLine19, "splitLine19");
            this.doubleBufferedTableLayoutPanel16.SetColumnSpan(this.splitLine19, 7);
            this.splitLine19.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine19.Name = "splitLine19";

            // 
            // label164
            // 
            resources.ApplyResources(this.label164, "label164");
            this.label164.Name = "label164";
            // 
            // label166
            // 
            resources.ApplyResources(this.label166, "label166");
            this.label166.Name = "label166";
            // 
            // label167
            // 
            resources.ApplyResources(this.label167, "label167");
            this.label167.Name = "label167";
            // 
            // lblExternalInputsValue1
            // 
            resources.ApplyResources(this.lblExternalInputsValue1, "lblExternalInputsValue1");
            this.lblExternalInputsValue1.Name = "lblExternalInputsValue1";
            // 
            // lblExternalInputsValue2
            // 
            resources.ApplyResources(this.lblExternalInputsValue2, "lblExternalInputsValue2");
            this.lblExternalInputsValue2.Name = "lblExternalInputsValue2";
            // 
            // lblExternalInputsValue3
            // 
            resources.ApplyResources(this.lblExternalInputsValue3, "lblExternalInputsValue3");
            this.lblExternalInputsValue3.Name = "lblExternalInputsValue3";

            // 
            // panCellular
            // 
            resources.ApplyResources(this.panCellular, "panCellular");
            this.panCellular.AnimationRate = 0;
            this.panCellular.BackColor = System.Drawing.Color.Transparent;
            this.panCellular.CaptionCornerType = UIComponents.CornerType.BottomCenter;
            this.panCellular.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panCellular.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panCellular.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panCellular.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panCellular.CollapsedGlyphs.Disabled = 1;
            this.panCellular.CollapsedGlyphs.Highlight = 0;
            this.panCellular.CollapsedGlyphs.ImageSet = ((UIComponents.ImageSet)(null));
            this.panCellular.CollapsedGlyphs.Normal = 1;
            this.panCellular.CollapsedGlyphs.Pressed = 0;
            this.panCellular.Controls.Add(this.tableLayoutCellular);
            this.panCellular.CurveRadius = 12;
            this.panCellular.ExpandedGlyphs.Disabled = 3;
            this.panCellular.ExpandedGlyphs.Highlight = 2;
            this.panCellular.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panCellular.ExpandedGlyphs.Normal = 3;
            this.panCellular.ExpandedGlyphs.Pressed = 2;
            this.panCellular.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panCellular.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panCellular.ImageItems.Disabled = 12;
            this.panCellular.ImageItems.Highlight = 12;
            this.panCellular.ImageItems.ImageSet = this.imageSet1;
            this.panCellular.ImageItems.Normal = 12;
            this.panCellular.ImageItems.Pressed = 12;
            this.panCellular.Name = "panCellular";
            this.panCellular.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panCellular.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panCellular.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panCellular.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panCellular.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panCellular.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tableLayoutCellular
            // 
            resources.ApplyResources(this.tableLayoutCellular, "tableLayoutCellular");
            this.tableLayoutCellular.Controls.Add(this.splitLine15, 0, 5);
            this.tableLayoutCellular.Controls.Add(this.btnCellularConfig, 0, 6);
            this.tableLayoutCellular.Controls.Add(this.lblModemProvider, 1, 0);
            this.tableLayoutCellular.Controls.Add(this.lblModemProviderValue, 2, 0);
            this.tableLayoutCellular.Controls.Add(this.lblModemState, 4, 0);
            this.tableLayoutCellular.Controls.Add(this.lblModemStateValue, 5, 0);
            this.tableLayoutCellular.Controls.Add(this.lblModemSubState, 1, 4);
            this.tableLayoutCellular.Controls.Add(this.lblModemSubStateValue, 2, 4);
            this.tableLayoutCellular.Controls.Add(this.lblMemoryState, 4, 4);
            this.tableLayoutCellular.Controls.Add(this.lblModemMemoryStateValue, 5, 4);
            this.tableLayoutCellular.Controls.Add(this.splitLine18, 0, 3);
            this.tableLayoutCellular.Controls.Add(this.lblModemNetworkRssiValue, 5, 1);
            this.tableLayoutCellular.Controls.Add(this.lblModemNetworkRssi, 4, 1);
            this.tableLayoutCellular.Controls.Add(this.lblModemNetworkMode, 1, 1);
            this.tableLayoutCellular.Controls.Add(this.lblModemNetworkModeValue, 2, 1);
            this.tableLayoutCellular.Controls.Add(this.lblModemErrorCode, 1, 2);
            this.tableLayoutCellular.Controls.Add(this.lblModemErrorCodeValue, 2, 2);
            this.tableLayoutCellular.Controls.Add(this.refreshCellular, 6, 0);
            this.tableLayoutCellular.Name = "tableLayoutCellular";
            // 
            // splitLine15
            // 
            resources.ApplyResources(this.splitLine15, "splitLine15");
            this.tableLayoutCellular.SetColumnSpan(this.splitLine15, 7);
            this.splitLine15.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine15.Name = "splitLine15";

            // 
            // btnCellularConfig
            // 
            resources.ApplyResources(this.btnCellularConfig, "btnCellularConfig");
            this.btnCellularConfig.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutCellular.SetColumnSpan(this.btnCellularConfig, 7);
            this.btnCellularConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCellularConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCellularConfig.DescriptionIndentation = 8;
            this.btnCellularConfig.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCellularConfig.Image = global::Pictures.gear32;
        }

        #endregion
    }
}
