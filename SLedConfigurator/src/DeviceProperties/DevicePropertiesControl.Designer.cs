namespace SLedConfigurator.DeviceProperties
{
    public partial class DevicePropertiesControl
    {
       private void InitializeComponentPart3() 
       {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertiesControl));
			this.doubleBufferedTableLayoutPanel6.Controls.Add(this.lblZAxisTiltAngle, 2, 2);
			this.doubleBufferedTableLayoutPanel6.Controls.Add(this.pbHubWithAngles, 4, 0);
			this.doubleBufferedTableLayoutPanel6.Name = "doubleBufferedTableLayoutPanel6";
			// 
			// lblXAxisTiltAngle
			// 
			resources.ApplyResources(this.lblXAxisTiltAngle, "lblXAxisTiltAngle");
			this.lblXAxisTiltAngle.Name = "lblXAxisTiltAngle";
			// 
			// label100
			// 
			resources.ApplyResources(this.label100, "label100");
			this.label100.Name = "label100";
			// 
			// btnRefreshTiltSensors
			// 
			resources.ApplyResources(this.btnRefreshTiltSensors, "btnRefreshTiltSensors");
			this.btnRefreshTiltSensors.BackColor = System.Drawing.Color.Transparent;
			this.btnRefreshTiltSensors.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRefreshTiltSensors.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnRefreshTiltSensors.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnRefreshTiltSensors.Image = Pictures.refresh;
			this.btnRefreshTiltSensors.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnRefreshTiltSensors.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRefreshTiltSensors.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnRefreshTiltSensors.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRefreshTiltSensors.Name = "btnRefreshTiltSensors";
			this.doubleBufferedTableLayoutPanel6.SetRowSpan(this.btnRefreshTiltSensors, 2);
			this.btnRefreshTiltSensors.UseVisualStyleBackColor = false;
			this.btnRefreshTiltSensors.Click += new System.EventHandler(this.BtnTiltSensors_Click);
			// 
			// pictureBox14
			// 
			resources.ApplyResources(this.pictureBox14, "pictureBox14");
			this.pictureBox14.Image = Pictures.axis_32px;
			this.pictureBox14.Name = "pictureBox14";
			this.doubleBufferedTableLayoutPanel6.SetRowSpan(this.pictureBox14, 2);
			this.pictureBox14.TabStop = false;
			// 
			// label88
			// 
			resources.ApplyResources(this.label88, "label88");
			this.label88.Name = "label88";
			// 
			// label91
			// 
			resources.ApplyResources(this.label91, "label91");
			this.label91.Name = "label91";
			// 
			// lblYAxisTiltAngle
			// 
			resources.ApplyResources(this.lblYAxisTiltAngle, "lblYAxisTiltAngle");
			this.lblYAxisTiltAngle.Name = "lblYAxisTiltAngle";
			// 
			// lblZAxisTiltAngle
			// 
			resources.ApplyResources(this.lblZAxisTiltAngle, "lblZAxisTiltAngle");
			this.lblZAxisTiltAngle.Name = "lblZAxisTiltAngle";
			// 
			// pbHubWithAngles
			// 
			resources.ApplyResources(this.pbHubWithAngles, "pbHubWithAngles");
			this.pbHubWithAngles.Image = Pictures.Hub_Profile_0_60px;
			this.pbHubWithAngles.Name = "pbHubWithAngles";
			this.doubleBufferedTableLayoutPanel6.SetRowSpan(this.pbHubWithAngles, 3);
			this.pbHubWithAngles.TabStop = false;
			// 
			// panRadarMotionDetector
			// 
			resources.ApplyResources(this.panRadarMotionDetector, "panRadarMotionDetector");
			this.panRadarMotionDetector.AnimationRate = 0;
			this.panRadarMotionDetector.BackColor = System.Drawing.Color.Transparent;
			this.panRadarMotionDetector.CaptionCornerType = UIComponents.CornerType.Top;
			this.panRadarMotionDetector.CaptionGradient.End = System.Drawing.Color.AliceBlue;
			this.panRadarMotionDetector.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
			this.panRadarMotionDetector.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panRadarMotionDetector.CaptionUnderline = System.Drawing.Color.DarkGray;
			this.panRadarMotionDetector.CollapsedGlyphs.Disabled = 1;
			this.panRadarMotionDetector.CollapsedGlyphs.Highlight = 0;
			this.panRadarMotionDetector.CollapsedGlyphs.ImageSet = this.imageSet2;
			this.panRadarMotionDetector.CollapsedGlyphs.Normal = 1;
			this.panRadarMotionDetector.CollapsedGlyphs.Pressed = 0;
			this.panRadarMotionDetector.Controls.Add(this.tlpRadar);
			this.panRadarMotionDetector.CurveRadius = 12;
			this.panRadarMotionDetector.ExpandedGlyphs.Disabled = 3;
			this.panRadarMotionDetector.ExpandedGlyphs.Highlight = 2;
			this.panRadarMotionDetector.ExpandedGlyphs.ImageSet = this.imageSet2;
			this.panRadarMotionDetector.ExpandedGlyphs.Normal = 3;
			this.panRadarMotionDetector.ExpandedGlyphs.Pressed = 2;
			this.panRadarMotionDetector.ForeColor = System.Drawing.SystemColors.WindowText;
			this.panRadarMotionDetector.HorzAlignment = System.Drawing.StringAlignment.Near;
			this.panRadarMotionDetector.ImageItems.Disabled = 8;
			this.panRadarMotionDetector.ImageItems.Highlight = 8;
			this.panRadarMotionDetector.ImageItems.ImageSet = this.imageSet1;
			this.panRadarMotionDetector.ImageItems.Normal = 8;
			this.panRadarMotionDetector.ImageItems.Pressed = 8;
			this.panRadarMotionDetector.Name = "panRadarMotionDetector";
			this.panRadarMotionDetector.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panRadarMotionDetector.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panRadarMotionDetector.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panRadarMotionDetector.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
			this.panRadarMotionDetector.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
			this.panRadarMotionDetector.VertAlignment = System.Drawing.StringAlignment.Center;
			// 
			// tlpRadar
			// 
			resources.ApplyResources(this.tlpRadar, "tlpRadar");
			this.tlpRadar.Controls.Add(this.btnRadarRefresh, 6, 0);
			this.tlpRadar.Controls.Add(this.btnRadarFWUpdate, 0, 14);
			this.tlpRadar.Controls.Add(this.splitLine2, 0, 0);
			this.tlpRadar.Controls.Add(this.btnRadarSensorConfig, 0, 13);
			this.tlpRadar.Controls.Add(this.btnRadarResetCounters, 0, 12);
			this.tlpRadar.Controls.Add(this.splitLine3, 0, 11);
			this.tlpRadar.Controls.Add(this.label66, 5, 9);
			this.tlpRadar.Controls.Add(this.label71, 5, 8);
			this.tlpRadar.Controls.Add(this.pictureBox6, 0, 1);
			this.tlpRadar.Controls.Add(this.pictureBox7, 0, 3);
			this.tlpRadar.Controls.Add(this.label72, 1, 9);
			this.tlpRadar.Controls.Add(this.label70, 4, 9);
			this.tlpRadar.Controls.Add(this.pictureBox11, 0, 5);
			this.tlpRadar.Controls.Add(this.label68, 4, 8);
			this.tlpRadar.Controls.Add(this.lblRadarLastEventClass, 2, 8);
			this.tlpRadar.Controls.Add(this.label41, 1, 1);
			this.tlpRadar.Controls.Add(this.splitLine1, 0, 7);
			this.tlpRadar.Controls.Add(this.label37, 1, 2);
			this.tlpRadar.Controls.Add(this.label48, 1, 3);
			this.tlpRadar.Controls.Add(this.label47, 1, 4);
			this.tlpRadar.Controls.Add(this.label64, 1, 5);
			this.tlpRadar.Controls.Add(this.label65, 1, 8);
			this.tlpRadar.Controls.Add(this.picRadarLastEventClass, 0, 8);
			this.tlpRadar.Controls.Add(this.label63, 1, 6);
			this.tlpRadar.Controls.Add(this.label43, 2, 1);
			this.tlpRadar.Controls.Add(this.label44, 2, 2);
			this.tlpRadar.Controls.Add(this.label46, 2, 3);
			this.tlpRadar.Controls.Add(this.label45, 2, 4);
			this.tlpRadar.Controls.Add(this.label57, 5, 6);
			this.tlpRadar.Controls.Add(this.label62, 2, 5);
			this.tlpRadar.Controls.Add(this.label58, 5, 5);
			this.tlpRadar.Controls.Add(this.label61, 2, 6);
			this.tlpRadar.Controls.Add(this.label53, 5, 4);
			this.tlpRadar.Controls.Add(this.label59, 4, 6);
			this.tlpRadar.Controls.Add(this.label54, 5, 3);
			this.tlpRadar.Controls.Add(this.pictureBox10, 3, 5);
			this.tlpRadar.Controls.Add(this.label49, 5, 2);
			this.tlpRadar.Controls.Add(this.label60, 4, 5);
			this.tlpRadar.Controls.Add(this.label50, 5, 1);
			this.tlpRadar.Controls.Add(this.pictureBox8, 3, 1);
			this.tlpRadar.Controls.Add(this.pictureBox9, 3, 3);
			this.tlpRadar.Controls.Add(this.label52, 4, 1);
			this.tlpRadar.Controls.Add(this.label55, 4, 4);
			this.tlpRadar.Controls.Add(this.label51, 4, 2);
			this.tlpRadar.Controls.Add(this.label56, 4, 3);
			this.tlpRadar.Controls.Add(this.panel1, 2, 9);
			this.tlpRadar.Controls.Add(this.lblRadarLastEventEnergyText, 1, 10);
			this.tlpRadar.Controls.Add(this.lblRadarLastEventEnergyValue, 2, 10);
			this.tlpRadar.Controls.Add(this.lblRadarLastEventLengthText, 4, 10);
			this.tlpRadar.Controls.Add(this.lblRadarLastEventLengthValue, 5, 10);
			this.tlpRadar.Name = "tlpRadar";
			// 
			// btnRadarRefresh
			// 
			resources.ApplyResources(this.btnRadarRefresh, "btnRadarRefresh");
			this.btnRadarRefresh.BackColor = System.Drawing.Color.Transparent;
			this.btnRadarRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRadarRefresh.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnRadarRefresh.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnRadarRefresh.Image = Pictures.refresh;
			this.btnRadarRefresh.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnRadarRefresh.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarRefresh.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnRadarRefresh.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarRefresh.Name = "btnRadarRefresh";
			this.tlpRadar.SetRowSpan(this.btnRadarRefresh, 3);
			this.btnRadarRefresh.UseVisualStyleBackColor = false;
			this.btnRadarRefresh.Click += new System.EventHandler(this.btnRadarRefresh_Click);
			// 
			// btnRadarFWUpdate
			// 
			resources.ApplyResources(this.btnRadarFWUpdate, "btnRadarFWUpdate");
			this.btnRadarFWUpdate.BackColor = System.Drawing.Color.Transparent;
			this.btnRadarFWUpdate.CanvasWidth = 2;
			this.tlpRadar.SetColumnSpan(this.btnRadarFWUpdate, 7);
			this.btnRadarFWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRadarFWUpdate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.radarSensorBindingSource, "FirmwareVersion", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.btnRadarFWUpdate.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRadarFWUpdate.DescriptionIndentation = 8;
			this.btnRadarFWUpdate.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnRadarFWUpdate.Image = Pictures.FWUpdate32;
			this.btnRadarFWUpdate.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnRadarFWUpdate.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarFWUpdate.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnRadarFWUpdate.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarFWUpdate.Name = "btnRadarFWUpdate";
			this.btnRadarFWUpdate.TextImageSpace = 6;
			this.btnRadarFWUpdate.UseVisualStyleBackColor = false;
			this.btnRadarFWUpdate.Click += new System.EventHandler(this.btnRadarFWUpdate_Click);
			// 
			// radarSensorBindingSource
			// 
			this.radarSensorBindingSource.DataSource = typeof(BridaLio.Sensors.RalabMotionSensor);
			// 
			// splitLine2
			// 
			resources.ApplyResources(this.splitLine2, "splitLine2");
			this.tlpRadar.SetColumnSpan(this.splitLine2, 6);
			this.splitLine2.LineColor = System.Drawing.Color.DarkGray;
			this.splitLine2.Name = "splitLine2";
			// 
			// btnRadarSensorConfig
			// 
			resources.ApplyResources(this.btnRadarSensorConfig, "btnRadarSensorConfig");
			this.btnRadarSensorConfig.BackColor = System.Drawing.Color.Transparent;
			this.btnRadarSensorConfig.CanvasWidth = 2;
			this.tlpRadar.SetColumnSpan(this.btnRadarSensorConfig, 7);
			this.btnRadarSensorConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRadarSensorConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRadarSensorConfig.DescriptionIndentation = 8;
			this.btnRadarSensorConfig.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnRadarSensorConfig.Image = Pictures.gear32;
			this.btnRadarSensorConfig.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnRadarSensorConfig.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarSensorConfig.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnRadarSensorConfig.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarSensorConfig.Name = "btnRadarSensorConfig";
			this.btnRadarSensorConfig.TextImageSpace = 6;
			this.btnRadarSensorConfig.UseVisualStyleBackColor = false;
			this.btnRadarSensorConfig.Click += new System.EventHandler(this.btnRadarSensorConfig_Click);
			// 
			// btnRadarResetCounters
			// 
			resources.ApplyResources(this.btnRadarResetCounters, "btnRadarResetCounters");
			this.btnRadarResetCounters.BackColor = System.Drawing.Color.Transparent;
			this.btnRadarResetCounters.CanvasWidth = 2;
			this.tlpRadar.SetColumnSpan(this.btnRadarResetCounters, 7);
			this.btnRadarResetCounters.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRadarResetCounters.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRadarResetCounters.DescriptionIndentation = 8;
			this.btnRadarResetCounters.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnRadarResetCounters.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnRadarResetCounters.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarResetCounters.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnRadarResetCounters.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRadarResetCounters.Name = "btnRadarResetCounters";
			this.btnRadarResetCounters.TextImageSpace = 6;
			this.btnRadarResetCounters.UseVisualStyleBackColor = false;
			this.btnRadarResetCounters.Click += new System.EventHandler(this.btnRadarResetCounters_Click);
			// 
			// splitLine3
			// 
			resources.ApplyResources(this.splitLine3, "splitLine3");
			this.tlpRadar.SetColumnSpan(this.splitLine3, 7);
			this.splitLine3.LineColor = System.Drawing.Color.DarkGray;
			this.splitLine3.Name = "splitLine3";
			// 
			// label66
			// 
			resources.ApplyResources(this.label66, "label66");
			this.label66.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorLastEventBindingSource, "AvgRecedingSpeed", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 km/h"));
			this.label66.Name = "label66";
			// 
			// ralabSensorLastEventBindingSource
			// 
			this.ralabSensorLastEventBindingSource.AllowNew = false;
			this.ralabSensorLastEventBindingSource.DataMember = "LastEvent";
			this.ralabSensorLastEventBindingSource.DataSource = this.radarSensorBindingSource;
			this.ralabSensorLastEventBindingSource.CurrentChanged += new System.EventHandler(this.radarSensorLastEventBindingSource_CurrentChanged);
			// 
			// label71
			// 
			resources.ApplyResources(this.label71, "label71");
			this.label71.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorLastEventBindingSource, "AvgApproachingSpeed", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 km/h"));
			this.label71.Name = "label71";
			// 
			// pictureBox6
			// 
			resources.ApplyResources(this.pictureBox6, "pictureBox6");
			this.pictureBox6.Image = Pictures.QuestionMark32;
			this.pictureBox6.Name = "pictureBox6";
			this.tlpRadar.SetRowSpan(this.pictureBox6, 2);
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox7
			// 
			resources.ApplyResources(this.pictureBox7, "pictureBox7");
			this.pictureBox7.Image = Pictures.PersonWalking2_32;
			this.pictureBox7.Name = "pictureBox7";
			this.tlpRadar.SetRowSpan(this.pictureBox7, 2);
			this.pictureBox7.TabStop = false;
			// 
			// label72
			// 
			resources.ApplyResources(this.label72, "label72");
			this.label72.Name = "label72";
			// 
			// label70
			// 
			resources.ApplyResources(this.label70, "label70");
			this.label70.Name = "label70";
			// 
			// pictureBox11
			// 
			resources.ApplyResources(this.pictureBox11, "pictureBox11");
			this.pictureBox11.Image = Pictures.Bicycle32;
			this.pictureBox11.Name = "pictureBox11";
			this.tlpRadar.SetRowSpan(this.pictureBox11, 2);
			this.pictureBox11.TabStop = false;
			// 
			// label68
			// 
			resources.ApplyResources(this.label68, "label68");
			this.label68.Name = "label68";
			// 
			// lblRadarLastEventClass
			// 
			resources.ApplyResources(this.lblRadarLastEventClass, "lblRadarLastEventClass");
			this.lblRadarLastEventClass.Name = "lblRadarLastEventClass";
			// 
			// label41
			// 
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			// 
			// splitLine1
			// 
			resources.ApplyResources(this.splitLine1, "splitLine1");
			this.tlpRadar.SetColumnSpan(this.splitLine1, 7);
			this.splitLine1.LineColor = System.Drawing.Color.DarkGray;
			this.splitLine1.Name = "splitLine1";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// label48
			// 
			resources.ApplyResources(this.label48, "label48");
			this.label48.Name = "label48";
			// 
			// label47
			// 
			resources.ApplyResources(this.label47, "label47");
			this.label47.Name = "label47";
			// 
			// label64
			// 
			resources.ApplyResources(this.label64, "label64");
			this.label64.Name = "label64";
			// 
			// label65
			// 
			resources.ApplyResources(this.label65, "label65");
			this.label65.Name = "label65";
			// 
			// picRadarLastEventClass
			// 
			resources.ApplyResources(this.picRadarLastEventClass, "picRadarLastEventClass");
			this.picRadarLastEventClass.Image = Pictures.PersonWalking2_32;
			this.picRadarLastEventClass.Name = "picRadarLastEventClass";
			this.tlpRadar.SetRowSpan(this.picRadarLastEventClass, 2);
			this.picRadarLastEventClass.TabStop = false;
			// 
			// label63
			// 
			resources.ApplyResources(this.label63, "label63");
			this.label63.Name = "label63";
			// 
			// label43
			// 
			resources.ApplyResources(this.label43, "label43");
			this.label43.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "ApproachingUndefinedCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label43.Name = "label43";
			// 
			// ralabSensorCountersBindingSource
			// 
			this.ralabSensorCountersBindingSource.AllowNew = false;
			this.ralabSensorCountersBindingSource.DataMember = "Counters";
			this.ralabSensorCountersBindingSource.DataSource = this.radarSensorBindingSource;
			// 
			// label44
			// 
			resources.ApplyResources(this.label44, "label44");
			this.label44.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "RecedingUndefinedCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label44.Name = "label44";
			// 
			// label46
			// 
			resources.ApplyResources(this.label46, "label46");
			this.label46.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "ApproachingPersonCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label46.Name = "label46";
			// 
			// label45
			// 
			resources.ApplyResources(this.label45, "label45");
			this.label45.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "RecedingPersonCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label45.Name = "label45";
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "RecedingBusCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label57.Name = "label57";
			// 
			// label62
			// 
			resources.ApplyResources(this.label62, "label62");
			this.label62.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "ApproachingBicycleCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, "0", "N0"));
			this.label62.Name = "label62";
			// 
			// label58
			// 
			resources.ApplyResources(this.label58, "label58");
			this.label58.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "ApproachingBusCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label58.Name = "label58";
			// 
			// label61
			// 
			resources.ApplyResources(this.label61, "label61");
			this.label61.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "RecedingBicycleCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label61.Name = "label61";
			// 
			// label53
			// 
			resources.ApplyResources(this.label53, "label53");
			this.label53.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "RecedingCarCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label53.Name = "label53";
			// 
			// label59
			// 
			resources.ApplyResources(this.label59, "label59");
			this.label59.Name = "label59";
			// 
			// label54
			// 
			resources.ApplyResources(this.label54, "label54");
			this.label54.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "ApproachingCarCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label54.Name = "label54";
			// 
			// pictureBox10
			// 
			resources.ApplyResources(this.pictureBox10, "pictureBox10");
			this.pictureBox10.Image = Pictures.Truck32;
			this.pictureBox10.Name = "pictureBox10";
			this.tlpRadar.SetRowSpan(this.pictureBox10, 2);
			this.pictureBox10.TabStop = false;
			// 
			// label49
			// 
			resources.ApplyResources(this.label49, "label49");
			this.label49.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "RecedingMotorbikeCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label49.Name = "label49";
			// 
			// label60
			// 
			resources.ApplyResources(this.label60, "label60");
			this.label60.Name = "label60";
			// 
			// label50
			// 
			resources.ApplyResources(this.label50, "label50");
			this.label50.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorCountersBindingSource, "ApproachingMotorbikeCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N0"));
			this.label50.Name = "label50";
			// 
			// pictureBox8
			// 
			resources.ApplyResources(this.pictureBox8, "pictureBox8");
			this.pictureBox8.Image = Pictures.Bike32;
			this.pictureBox8.Name = "pictureBox8";
			this.tlpRadar.SetRowSpan(this.pictureBox8, 2);
			this.pictureBox8.TabStop = false;
			// 
			// pictureBox9
			// 
			resources.ApplyResources(this.pictureBox9, "pictureBox9");
			this.pictureBox9.Image = Pictures.Car32;
			this.pictureBox9.Name = "pictureBox9";
			this.tlpRadar.SetRowSpan(this.pictureBox9, 2);
			this.pictureBox9.TabStop = false;
			// 
			// label52
			// 
			resources.ApplyResources(this.label52, "label52");
			this.label52.Name = "label52";
			// 
			// label55
			// 
			resources.ApplyResources(this.label55, "label55");
			this.label55.Name = "label55";
			// 
			// label51
			// 
			resources.ApplyResources(this.label51, "label51");
			this.label51.Name = "label51";
			// 
			// label56
			// 
			resources.ApplyResources(this.label56, "label56");
			this.label56.Name = "label56";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.tlpRadar.SetColumnSpan(this.panel1, 2);
			this.panel1.Controls.Add(this.label42);
			this.panel1.Controls.Add(this.picRadarLastEventDir);
			this.panel1.Name = "panel1";
			// 
			// label42
			// 
			resources.ApplyResources(this.label42, "label42");
			this.label42.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorLastEventBindingSource, "Velocity", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0 km/h"));
			this.label42.Name = "label42";
			// 
			// picRadarLastEventDir
			// 
			this.picRadarLastEventDir.Image = Pictures.DirBoth24;
			resources.ApplyResources(this.picRadarLastEventDir, "picRadarLastEventDir");
			this.picRadarLastEventDir.Name = "picRadarLastEventDir";
			this.picRadarLastEventDir.TabStop = false;
			// 
			// lblRadarLastEventEnergyText
			// 
			resources.ApplyResources(this.lblRadarLastEventEnergyText, "lblRadarLastEventEnergyText");
			this.lblRadarLastEventEnergyText.Name = "lblRadarLastEventEnergyText";
			// 
			// lblRadarLastEventEnergyValue
			// 
			resources.ApplyResources(this.lblRadarLastEventEnergyValue, "lblRadarLastEventEnergyValue");
			this.lblRadarLastEventEnergyValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorLastEventBindingSource, "Energy", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0"));
			this.lblRadarLastEventEnergyValue.Name = "lblRadarLastEventEnergyValue";
			// 
			// lblRadarLastEventLengthText
			// 
			resources.ApplyResources(this.lblRadarLastEventLengthText, "lblRadarLastEventLengthText");
			this.lblRadarLastEventLengthText.Name = "lblRadarLastEventLengthText";
			// 
			// lblRadarLastEventLengthValue
			// 
			resources.ApplyResources(this.lblRadarLastEventLengthValue, "lblRadarLastEventLengthValue");
			this.lblRadarLastEventLengthValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ralabSensorLastEventBindingSource, "Length", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "0.0 m"));
			this.lblRadarLastEventLengthValue.Name = "lblRadarLastEventLengthValue";
			// 
			// panGalvitorMotionSensor
			// 
			resources.ApplyResources(this.panGalvitorMotionSensor, "panGalvitorMotionSensor");
			this.panGalvitorMotionSensor.AnimationRate = 0;
			this.panGalvitorMotionSensor.BackColor = System.Drawing.Color.Transparent;
			this.panGalvitorMotionSensor.CaptionCornerType = UIComponents.CornerType.Top;
			this.panGalvitorMotionSensor.CaptionGradient.End = System.Drawing.Color.AliceBlue;
			this.panGalvitorMotionSensor.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
			this.panGalvitorMotionSensor.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panGalvitorMotionSensor.CaptionUnderline = System.Drawing.Color.DarkGray;
			this.panGalvitorMotionSensor.CollapsedGlyphs.Disabled = 1;
			this.panGalvitorMotionSensor.CollapsedGlyphs.Highlight = 0;
			this.panGalvitorMotionSensor.CollapsedGlyphs.ImageSet = this.imageSet2;
			this.panGalvitorMotionSensor.CollapsedGlyphs.Normal = 1;
			this.panGalvitorMotionSensor.CollapsedGlyphs.Pressed = 0;
			this.panGalvitorMotionSensor.Controls.Add(this.doubleBufferedTableLayoutPanel5);
			this.panGalvitorMotionSensor.CurveRadius = 12;
			this.panGalvitorMotionSensor.ExpandedGlyphs.Disabled = 3;
			this.panGalvitorMotionSensor.ExpandedGlyphs.Highlight = 2;
			this.panGalvitorMotionSensor.ExpandedGlyphs.ImageSet = this.imageSet2;
			this.panGalvitorMotionSensor.ExpandedGlyphs.Normal = 3;
			this.panGalvitorMotionSensor.ExpandedGlyphs.Pressed = 2;
			this.panGalvitorMotionSensor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.panGalvitorMotionSensor.HorzAlignment = System.Drawing.StringAlignment.Near;
			this.panGalvitorMotionSensor.ImageItems.Disabled = 8;
			this.panGalvitorMotionSensor.ImageItems.Highlight = 8;
			this.panGalvitorMotionSensor.ImageItems.ImageSet = this.imageSet1;
			this.panGalvitorMotionSensor.ImageItems.Normal = 8;
			this.panGalvitorMotionSensor.ImageItems.Pressed = 8;
			this.panGalvitorMotionSensor.Name = "panGalvitorMotionSensor";
			this.panGalvitorMotionSensor.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panGalvitorMotionSensor.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panGalvitorMotionSensor.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panGalvitorMotionSensor.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
			this.panGalvitorMotionSensor.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
			this.panGalvitorMotionSensor.VertAlignment = System.Drawing.StringAlignment.Center;
			// 
			// doubleBufferedTableLayoutPanel5
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel5, "doubleBufferedTableLayoutPanel5");
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.btnGalvitorFWUpdate, 0, 4);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.label82, 2, 0);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.btnGalvitorConfig, 0, 3);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.label76, 1, 0);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.splitLine5, 0, 2);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.lblGalvitorHWID_Text, 4, 1);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.lblGalvitorHWID_Value, 5, 1);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.label81, 5, 0);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.label77, 4, 0);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.label80, 1, 1);
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.label83, 2, 1);
			this.doubleBufferedTableLayoutPanel5.Name = "doubleBufferedTableLayoutPanel5";
			// 
			// btnGalvitorFWUpdate
			// 
			resources.ApplyResources(this.btnGalvitorFWUpdate, "btnGalvitorFWUpdate");
			this.btnGalvitorFWUpdate.BackColor = System.Drawing.Color.Transparent;
			this.btnGalvitorFWUpdate.CanvasWidth = 2;
			this.doubleBufferedTableLayoutPanel5.SetColumnSpan(this.btnGalvitorFWUpdate, 7);
			this.btnGalvitorFWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGalvitorFWUpdate.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGalvitorFWUpdate.DescriptionIndentation = 8;
			this.btnGalvitorFWUpdate.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnGalvitorFWUpdate.Image = Pictures.FWUpdate32;
			this.btnGalvitorFWUpdate.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnGalvitorFWUpdate.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnGalvitorFWUpdate.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnGalvitorFWUpdate.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnGalvitorFWUpdate.Name = "btnGalvitorFWUpdate";
			this.btnGalvitorFWUpdate.TextImageSpace = 6;
			this.btnGalvitorFWUpdate.UseVisualStyleBackColor = false;
			this.btnGalvitorFWUpdate.Click += new System.EventHandler(this.btnRadarFWUpdate_Click);
			// 
			// label82
			// 
			resources.ApplyResources(this.label82, "label82");
			this.doubleBufferedTableLayoutPanel5.SetColumnSpan(this.label82, 2);
			this.label82.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.galvitorSensorBindingSource, "SerialNumber", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.label82.Name = "label82";
			// 
			// galvitorSensorBindingSource
			// 
			this.galvitorSensorBindingSource.DataSource = typeof(BridaLio.Sensors.Galvitor.GalvitorMotionSensor);
			// 
			// btnGalvitorConfig
			// 
			resources.ApplyResources(this.btnGalvitorConfig, "btnGalvitorConfig");
			this.btnGalvitorConfig.BackColor = System.Drawing.Color.Transparent;
			this.btnGalvitorConfig.CanvasWidth = 2;
			this.doubleBufferedTableLayoutPanel5.SetColumnSpan(this.btnGalvitorConfig, 7);
			this.btnGalvitorConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGalvitorConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGalvitorConfig.DescriptionIndentation = 8;
			this.btnGalvitorConfig.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnGalvitorConfig.Image = Pictures.gear32;
			this.btnGalvitorConfig.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnGalvitorConfig.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnGalvitorConfig.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnGalvitorConfig.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnGalvitorConfig.Name = "btnGalvitorConfig";
			this.btnGalvitorConfig.TextImageSpace = 6;
			this.btnGalvitorConfig.UseVisualStyleBackColor = false;
			this.btnGalvitorConfig.Click += new System.EventHandler(this.btnGalvitorConfig_Click);
			// 
			// label76
			// 
			resources.ApplyResources(this.label76, "label76");
			this.label76.Name = "label76";
			// 
			// splitLine5
			// 
			resources.ApplyResources(this.splitLine5, "splitLine5");
			this.doubleBufferedTableLayoutPanel5.SetColumnSpan(this.splitLine5, 7);
			this.splitLine5.LineColor = System.Drawing.Color.DarkGray;
			this.splitLine5.Name = "splitLine5";
			// 
			// lblGalvitorHWID_Text
			// 
			resources.ApplyResources(this.lblGalvitorHWID_Text, "lblGalvitorHWID_Text");
			this.lblGalvitorHWID_Text.Name = "lblGalvitorHWID_Text";
			// 
			// lblGalvitorHWID_Value
			// 
			resources.ApplyResources(this.lblGalvitorHWID_Value, "lblGalvitorHWID_Value");
			this.lblGalvitorHWID_Value.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.galvitorSensorBindingSource, "IdentificationID", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "X4"));
			this.lblGalvitorHWID_Value.Name = "lblGalvitorHWID_Value";
			// 
			// label81
			// 
			resources.ApplyResources(this.label81, "label81");
			this.label81.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.galvitorSensorBindingSource, "IdentificationString", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.label81.Name = "label81";
			// 
			// label77
			// 
			resources.ApplyResources(this.label77, "label77");
			this.label77.Name = "label77";
			// 
			// label80
			// 
			resources.ApplyResources(this.label80, "label80");
			this.label80.Name = "label80";
			// 
			// label83
			// 
			resources.ApplyResources(this.label83, "label83");
			this.label83.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.galvitorSensorBindingSource, "GalvitorVersion", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.label83.Name = "label83";
			// 
			// panQuazharMotionSensor
			// 
			resources.ApplyResources(this.panQuazharMotionSensor, "panQuazharMotionSensor");
			this.panQuazharMotionSensor.AnimationRate = 0;
			this.panQuazharMotionSensor.BackColor = System.Drawing.Color.Transparent;
			this.panQuazharMotionSensor.CaptionCornerType = UIComponents.CornerType.Top;
			this.panQuazharMotionSensor.CaptionGradient.End = System.Drawing.Color.AliceBlue;
			this.panQuazharMotionSensor.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
			this.panQuazharMotionSensor.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panQuazharMotionSensor.CaptionUnderline = System.Drawing.Color.DarkGray;
			this.panQuazharMotionSensor.CollapsedGlyphs.Disabled = 1;
			this.panQuazharMotionSensor.CollapsedGlyphs.Highlight = 0;
			this.panQuazharMotionSensor.CollapsedGlyphs.ImageSet = this.imageSet2;
			this.panQuazharMotionSensor.CollapsedGlyphs.Normal = 1;
			this.panQuazharMotionSensor.CollapsedGlyphs.Pressed = 0;
			this.panQuazharMotionSensor.Controls.Add(this.doubleBufferedTableLayoutPanel7);
			this.panQuazharMotionSensor.CurveRadius = 12;
			this.panQuazharMotionSensor.ExpandedGlyphs.Disabled = 3;
			this.panQuazharMotionSensor.ExpandedGlyphs.Highlight = 2;
			this.panQuazharMotionSensor.ExpandedGlyphs.ImageSet = this.imageSet2;
			this.panQuazharMotionSensor.ExpandedGlyphs.Normal = 3;
			this.panQuazharMotionSensor.ExpandedGlyphs.Pressed = 2;
			this.panQuazharMotionSensor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.panQuazharMotionSensor.HorzAlignment = System.Drawing.StringAlignment.Near;
			this.panQuazharMotionSensor.ImageItems.Disabled = 8;
			this.panQuazharMotionSensor.ImageItems.Highlight = 8;
			this.panQuazharMotionSensor.ImageItems.ImageSet = this.imageSet1;
			this.panQuazharMotionSensor.ImageItems.Normal = 8;
			this.panQuazharMotionSensor.ImageItems.Pressed = 8;
			this.panQuazharMotionSensor.Name = "panQuazharMotionSensor";
			this.panQuazharMotionSensor.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panQuazharMotionSensor.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panQuazharMotionSensor.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panQuazharMotionSensor.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
			this.panQuazharMotionSensor.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
			this.panQuazharMotionSensor.VertAlignment = System.Drawing.StringAlignment.Center;
			// 
			// doubleBufferedTableLayoutPanel7
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel7, "doubleBufferedTableLayoutPanel7");
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.btnQuazharConfig, 0, 3);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.btnQuazharRadarFWUpdate, 0, 4);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.splitLine4, 0, 2);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.label92, 4, 0);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.label93, 4, 1);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.label94, 5, 1);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.label95, 5, 0);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.label87, 1, 0);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.lblQuazharHardwareType, 2, 0);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.label86, 1, 1);
			this.doubleBufferedTableLayoutPanel7.Controls.Add(this.QuazharUniqueSerialNumber, 2, 1);
			this.doubleBufferedTableLayoutPanel7.Name = "doubleBufferedTableLayoutPanel7";
			// 
			// btnQuazharConfig
			// 
			resources.ApplyResources(this.btnQuazharConfig, "btnQuazharConfig");
			this.btnQuazharConfig.BackColor = System.Drawing.Color.Transparent;
			this.btnQuazharConfig.CanvasWidth = 2;
			this.doubleBufferedTableLayoutPanel7.SetColumnSpan(this.btnQuazharConfig, 7);
			this.btnQuazharConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnQuazharConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnQuazharConfig.DescriptionIndentation = 8;
			this.btnQuazharConfig.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnQuazharConfig.Image = Pictures.gear32;
			this.btnQuazharConfig.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnQuazharConfig.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnQuazharConfig.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnQuazharConfig.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnQuazharConfig.Name = "btnQuazharConfig";
			this.btnQuazharConfig.TextImageSpace = 6;
			this.btnQuazharConfig.UseVisualStyleBackColor = false;
			this.btnQuazharConfig.Click += new System.EventHandler(this.btnQuazharConfig_Click);
			// 
			// btnQuazharRadarFWUpdate
			// 
			resources.ApplyResources(this.btnQuazharRadarFWUpdate, "btnQuazharRadarFWUpdate");
			this.btnQuazharRadarFWUpdate.BackColor = System.Drawing.Color.Transparent;
			this.btnQuazharRadarFWUpdate.CanvasWidth = 2;
			this.doubleBufferedTableLayoutPanel7.SetColumnSpan(this.btnQuazharRadarFWUpdate, 7);
			this.btnQuazharRadarFWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnQuazharRadarFWUpdate.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnQuazharRadarFWUpdate.DescriptionIndentation = 8;
			this.btnQuazharRadarFWUpdate.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnQuazharRadarFWUpdate.Image = Pictures.FWUpdate32;
			this.btnQuazharRadarFWUpdate.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnQuazharRadarFWUpdate.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnQuazharRadarFWUpdate.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnQuazharRadarFWUpdate.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnQuazharRadarFWUpdate.Name = "btnQuazharRadarFWUpdate";
			this.btnQuazharRadarFWUpdate.TextImageSpace = 6;
			this.btnQuazharRadarFWUpdate.UseVisualStyleBackColor = false;
			this.btnQuazharRadarFWUpdate.Click += new System.EventHandler(this.btnRadarFWUpdate_Click);
			// 
			// splitLine4
			// 
			resources.ApplyResources(this.splitLine4, "splitLine4");
			this.doubleBufferedTableLayoutPanel7.SetColumnSpan(this.splitLine4, 7);
			this.splitLine4.LineColor = System.Drawing.Color.DarkGray;
			this.splitLine4.Name = "splitLine4";
			// 
			// label92
			// 
			resources.ApplyResources(this.label92, "label92");
			this.label92.Name = "label92";
			// 
			// label93
			// 
			resources.ApplyResources(this.label93, "label93");
			this.label93.Name = "label93";
			// 
			// label94
			// 
			resources.ApplyResources(this.label94, "label94");
			this.label94.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.quazharSensorBindingSource, "HardwareVersion", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.label94.Name = "label94";
			// 
			// quazharSensorBindingSource
			// 
			this.quazharSensorBindingSource.DataSource = typeof(BridaLio.Sensors.QuazharMotionSensor);
			// 
			// label95
			// 
			resources.ApplyResources(this.label95, "label95");
			this.label95.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.quazharSensorBindingSource, "FirmwareVersion", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.label95.Name = "label95";
			// 
			// label87
			// 
			resources.ApplyResources(this.label87, "label87");
			this.label87.Name = "label87";
			// 
			// lblQuazharHardwareType
			// 
			resources.ApplyResources(this.lblQuazharHardwareType, "lblQuazharHardwareType");
			this.lblQuazharHardwareType.Name = "lblQuazharHardwareType";
			// 
			// label86
			// 
			resources.ApplyResources(this.label86, "label86");
			this.label86.Name = "label86";
			// 
			// QuazharUniqueSerialNumber
			// 
			resources.ApplyResources(this.QuazharUniqueSerialNumber, "QuazharUniqueSerialNumber");
			this.QuazharUniqueSerialNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.quazharSensorBindingSource, "UniqueSerialNumber", true));
			this.QuazharUniqueSerialNumber.Name = "QuazharUniqueSerialNumber";
			this.QuazharUniqueSerialNumber.TextChanged += new System.EventHandler(this.QuazharUniqueSerialNumber_TextChanged);
			// 
			// panASELightSensor
			// 
			resources.ApplyResources(this.panASELightSensor, "panASELightSensor");
			this.panASELightSensor.AnimationRate = 0;
			this.panASELightSensor.BackColor = System.Drawing.Color.Transparent;
			this.panASELightSensor.CaptionCornerType = UIComponents.CornerType.Top;
			this.panASELightSensor.CaptionGradient.End = System.Drawing.Color.AliceBlue;
			this.panASELightSensor.CaptionGradient.Start = System.Drawing.Color.FromArgb(200, 213, 247);
			this.panASELightSensor.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panASELightSensor.CaptionUnderline = System.Drawing.Color.DarkGray;
			this.panASELightSensor.CollapsedGlyphs.Disabled = 1;
			this.panASELightSensor.CollapsedGlyphs.Highlight = 0;
			this.panASELightSensor.CollapsedGlyphs.ImageSet = this.imageSet2;
			this.panASELightSensor.CollapsedGlyphs.Normal = 1;
			this.panASELightSensor.CollapsedGlyphs.Pressed = 0;
			this.panASELightSensor.Controls.Add(this.doubleBufferedTableLayoutPanel8);
			this.panASELightSensor.CurveRadius = 12;
			this.panASELightSensor.ExpandedGlyphs.Disabled = 3;
			this.panASELightSensor.ExpandedGlyphs.Highlight = 2;
			this.panASELightSensor.ExpandedGlyphs.ImageSet = this.imageSet2;
			this.panASELightSensor.ExpandedGlyphs.Normal = 3;
			this.panASELightSensor.ExpandedGlyphs.Pressed = 2;
			this.panASELightSensor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.panASELightSensor.HorzAlignment = System.Drawing.StringAlignment.Near;
			this.panASELightSensor.ImageItems.Disabled = 8;
			this.panASELightSensor.ImageItems.Highlight = 8;
			this.panASELightSensor.ImageItems.ImageSet = this.imageSet1;
			this.panASELightSensor.ImageItems.Normal = 8;
			this.panASELightSensor.ImageItems.Pressed = 8;
			this.panASELightSensor.Name = "panASELightSensor";
			this.panASELightSensor.PanelGradient.End = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panASELightSensor.PanelGradient.Start = System.Drawing.Color.FromArgb(214, 223, 247);
			this.panASELightSensor.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.panASELightSensor.TextColors.Foreground = System.Drawing.Color.FromArgb(33, 93, 198);
			this.panASELightSensor.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(66, 142, 255);
			this.panASELightSensor.VertAlignment = System.Drawing.StringAlignment.Center;
			// 
			// doubleBufferedTableLayoutPanel8
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel8, "doubleBufferedTableLayoutPanel8");
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.btnASELightConfig, 0, 4);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.btnASELightUpdate, 0, 5);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label90, 4, 0);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label99, 4, 1);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label102, 5, 1);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label103, 5, 0);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label112, 2, 1);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label106, 1, 1);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label104, 1, 0);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label105, 2, 0);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.splitLine9, 0, 3);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.label113, 1, 2);
			this.doubleBufferedTableLayoutPanel8.Controls.Add(this.doubleBufferedTableLayoutPanel9, 2, 2);
			this.doubleBufferedTableLayoutPanel8.Name = "doubleBufferedTableLayoutPanel8";
			// 
			// btnASELightConfig
			// 
			resources.ApplyResources(this.btnASELightConfig, "btnASELightConfig");
			this.btnASELightConfig.BackColor = System.Drawing.Color.Transparent;
			this.btnASELightConfig.CanvasWidth = 2;
			this.doubleBufferedTableLayoutPanel8.SetColumnSpan(this.btnASELightConfig, 7);
			this.btnASELightConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnASELightConfig.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnASELightConfig.DescriptionIndentation = 8;
			this.btnASELightConfig.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnASELightConfig.Image = Pictures.gear32;
			this.btnASELightConfig.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnASELightConfig.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnASELightConfig.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnASELightConfig.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnASELightConfig.Name = "btnASELightConfig";
			this.btnASELightConfig.TextImageSpace = 6;
			this.btnASELightConfig.UseVisualStyleBackColor = false;
			this.btnASELightConfig.Click += new System.EventHandler(this.btnAselightConfig_Click);
			// 
			// btnASELightUpdate
			// 
			resources.ApplyResources(this.btnASELightUpdate, "btnASELightUpdate");
			this.btnASELightUpdate.BackColor = System.Drawing.Color.Transparent;
			this.btnASELightUpdate.CanvasWidth = 2;
			this.doubleBufferedTableLayoutPanel8.SetColumnSpan(this.btnASELightUpdate, 7);
			this.btnASELightUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnASELightUpdate.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnASELightUpdate.DescriptionIndentation = 8;
			this.btnASELightUpdate.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnASELightUpdate.Image = Pictures.FWUpdate32;
			this.btnASELightUpdate.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnASELightUpdate.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnASELightUpdate.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnASELightUpdate.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnASELightUpdate.Name = "btnASELightUpdate";
			this.btnASELightUpdate.TextImageSpace = 6;
			this.btnASELightUpdate.UseVisualStyleBackColor = false;
			this.btnASELightUpdate.Click += new System.EventHandler(this.btnRadarFWUpdate_Click);
			// 
			// label90
			// 
			resources.ApplyResources(this.label90, "label90");
			this.label90.Name = "label90";
			// 
			// label99
			// 
			resources.ApplyResources(this.label99, "label99");
       }
    }
}
