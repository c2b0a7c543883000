using BridaLio;
using BridaLio.Utils;

namespace evraZo.WinForms.LedOperationMode.LightSwitch
{
	partial class LightSwitchModeDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && device != null)
			{
				Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LightSwitchModeDialog));
			this.btnApply = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.sliderBrightness = new MediaSlider.MediaSlider();
			this.lblBrightnessText = new System.Windows.Forms.Label();
			this.lblBrightnessValue = new System.Windows.Forms.Label();
			this.btnLightSwitchModeFlashing = new evneRo.FlatRadioButton();
			this.btnLightSwitchModeBrightness = new evneRo.FlatRadioButton();
			this.btnLightSwitchModeOff = new evneRo.FlatRadioButton();
			this.btnRetrigger = new evneRo.FlatCheckBox();
			this.btnAutomaticDeactivation = new evneRo.FlatCheckBox();
			this.btnUseToggleModeForPushbutton = new evneRo.FlatCheckBox();
			this.btnEnableLightSwitch = new evneRo.FlatCheckBox();
			this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.doubleBufferedTableLayoutPanel3 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.lblHwType = new System.Windows.Forms.Label();
			this.lblGroups = new System.Windows.Forms.Label();
			this.splitLine1 = new evneRo.SplitLine();
			this.lblMode = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.doubleBufferedTableLayoutPanel4 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.doubleBufferedTableLayoutPanel2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.doubleBufferedTableLayoutPanel5 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.dtpTimeoutValue = new System.Windows.Forms.DateTimePicker();
			this.splitLine2 = new evneRo.SplitLine();
			this.splitLine3 = new evneRo.SplitLine();
			this.splitLine4 = new evneRo.SplitLine();
			this.splitLine5 = new evneRo.SplitLine();
			this.doubleBufferedTableLayoutPanel6 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.btnGroups = new evneRo.FlatButton();
			this.lblSelectedGroup = new System.Windows.Forms.Label();
			this.btnBrightnessOverride = new evneRo.FlatCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.sliderBrightness)).BeginInit();
			this.doubleBufferedTableLayoutPanel1.SuspendLayout();
			this.doubleBufferedTableLayoutPanel3.SuspendLayout();
			this.doubleBufferedTableLayoutPanel4.SuspendLayout();
			this.doubleBufferedTableLayoutPanel2.SuspendLayout();
			this.doubleBufferedTableLayoutPanel5.SuspendLayout();
			this.doubleBufferedTableLayoutPanel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// sliderBrightness
			// 
			resources.ApplyResources(this.sliderBrightness, "sliderBrightness");
			this.sliderBrightness.Animated = false;
			this.sliderBrightness.AnimationSize = 0.2F;
			this.sliderBrightness.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
			this.sliderBrightness.BackColor = System.Drawing.Color.Transparent;
			this.sliderBrightness.BackGroundImage = null;
			this.sliderBrightness.ButtonAccentColor = System.Drawing.Color.DimGray;
			this.sliderBrightness.ButtonBorderColor = System.Drawing.Color.Black;
			this.sliderBrightness.ButtonColor = System.Drawing.Color.DimGray;
			this.sliderBrightness.ButtonCornerRadius = ((uint)(4u));
			this.sliderBrightness.ButtonSize = new System.Drawing.Size(12, 24);
			this.sliderBrightness.ButtonStyle = MediaSlider.MediaSlider.ButtonType.RoundedRectOverlap;
			this.sliderBrightness.ContextMenuStrip = null;
			this.sliderBrightness.HideButtonIfDisabled = false;
			this.sliderBrightness.LargeChange = 10;
			this.sliderBrightness.Maximum = 100;
			this.sliderBrightness.Minimum = 0;
			this.sliderBrightness.Name = "sliderBrightness";
			this.sliderBrightness.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.sliderBrightness.ShowButtonOnHover = false;
			this.sliderBrightness.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
			this.sliderBrightness.SmallChange = 1;
			this.sliderBrightness.SmoothScrolling = true;
			this.sliderBrightness.TickColor = System.Drawing.Color.DarkGray;
			this.sliderBrightness.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
			this.sliderBrightness.TickType = MediaSlider.MediaSlider.TickMode.LargeStepped;
			this.sliderBrightness.TrackBorderColor = System.Drawing.Color.DimGray;
			this.sliderBrightness.TrackDepth = 6;
			this.sliderBrightness.TrackFillColor = System.Drawing.SystemColors.ControlLight;
			this.sliderBrightness.TrackProgressColor = System.Drawing.Color.Gold;
			this.sliderBrightness.TrackShadow = true;
			this.sliderBrightness.TrackShadowColor = System.Drawing.Color.Silver;
			this.sliderBrightness.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
			this.sliderBrightness.Value = 65;
			this.sliderBrightness.ValueTextFormat = "{0} %";
			this.sliderBrightness.WideTrackClickArea = true;
			// 
			// lblBrightnessText
			// 
			resources.ApplyResources(this.lblBrightnessText, "lblBrightnessText");
			this.lblBrightnessText.Name = "lblBrightnessText";
			// 
			// lblBrightnessValue
			// 
			resources.ApplyResources(this.lblBrightnessValue, "lblBrightnessValue");
			this.lblBrightnessValue.Name = "lblBrightnessValue";
			// 
			// btnLightSwitchModeFlashing
			// 
			resources.ApplyResources(this.btnLightSwitchModeFlashing, "btnLightSwitchModeFlashing");
			this.btnLightSwitchModeFlashing.BackColor = System.Drawing.Color.Transparent;
			this.btnLightSwitchModeFlashing.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLightSwitchModeFlashing.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLightSwitchModeFlashing.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnLightSwitchModeFlashing.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnLightSwitchModeFlashing.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnLightSwitchModeFlashing.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnLightSwitchModeFlashing.Name = "btnLightSwitchModeFlashing";
			this.btnLightSwitchModeFlashing.TabStop = true;
			this.btnLightSwitchModeFlashing.UseVisualStyleBackColor = false;
			// 
			// btnLightSwitchModeBrightness
			// 
			resources.ApplyResources(this.btnLightSwitchModeBrightness, "btnLightSwitchModeBrightness");
			this.btnLightSwitchModeBrightness.BackColor = System.Drawing.Color.Transparent;
			this.btnLightSwitchModeBrightness.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLightSwitchModeBrightness.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLightSwitchModeBrightness.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnLightSwitchModeBrightness.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnLightSwitchModeBrightness.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnLightSwitchModeBrightness.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnLightSwitchModeBrightness.Name = "btnLightSwitchModeBrightness";
			this.btnLightSwitchModeBrightness.TabStop = true;
			this.btnLightSwitchModeBrightness.UseVisualStyleBackColor = false;
			// 
			// btnLightSwitchModeOff
			// 
			resources.ApplyResources(this.btnLightSwitchModeOff, "btnLightSwitchModeOff");
			this.btnLightSwitchModeOff.BackColor = System.Drawing.Color.Transparent;
			this.btnLightSwitchModeOff.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLightSwitchModeOff.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLightSwitchModeOff.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnLightSwitchModeOff.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnLightSwitchModeOff.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnLightSwitchModeOff.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnLightSwitchModeOff.Name = "btnLightSwitchModeOff";
			this.btnLightSwitchModeOff.TabStop = true;
			this.btnLightSwitchModeOff.UseVisualStyleBackColor = false;
			// 
			// btnRetrigger
			// 
			resources.ApplyResources(this.btnRetrigger, "btnRetrigger");
			this.btnRetrigger.BackColor = System.Drawing.Color.Transparent;
			this.btnRetrigger.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRetrigger.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnRetrigger.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnRetrigger.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRetrigger.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnRetrigger.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnRetrigger.Name = "btnRetrigger";
			this.btnRetrigger.UseVisualStyleBackColor = false;
			// 
			// btnAutomaticDeactivation
			// 
			resources.ApplyResources(this.btnAutomaticDeactivation, "btnAutomaticDeactivation");
			this.btnAutomaticDeactivation.BackColor = System.Drawing.Color.Transparent;
			this.btnAutomaticDeactivation.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAutomaticDeactivation.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnAutomaticDeactivation.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnAutomaticDeactivation.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnAutomaticDeactivation.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnAutomaticDeactivation.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnAutomaticDeactivation.Name = "btnAutomaticDeactivation";
			this.btnAutomaticDeactivation.UseVisualStyleBackColor = false;
			this.btnAutomaticDeactivation.CheckedChanged += new System.EventHandler(this.btnAutomaticDeactivation_CheckedChanged);
			// 
			// btnUseToggleModeForPushbutton
			// 
			resources.ApplyResources(this.btnUseToggleModeForPushbutton, "btnUseToggleModeForPushbutton");
			this.btnUseToggleModeForPushbutton.BackColor = System.Drawing.Color.Transparent;
			this.btnUseToggleModeForPushbutton.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUseToggleModeForPushbutton.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnUseToggleModeForPushbutton.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnUseToggleModeForPushbutton.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnUseToggleModeForPushbutton.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnUseToggleModeForPushbutton.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnUseToggleModeForPushbutton.Name = "btnUseToggleModeForPushbutton";
			this.btnUseToggleModeForPushbutton.UseVisualStyleBackColor = false;
			// 
			// btnEnableLightSwitch
			// 
			resources.ApplyResources(this.btnEnableLightSwitch, "btnEnableLightSwitch");
			this.btnEnableLightSwitch.BackColor = System.Drawing.Color.Transparent;
			this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.btnEnableLightSwitch, 3);
			this.btnEnableLightSwitch.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEnableLightSwitch.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnEnableLightSwitch.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnEnableLightSwitch.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnEnableLightSwitch.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnEnableLightSwitch.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnEnableLightSwitch.Name = "btnEnableLightSwitch";
			this.btnEnableLightSwitch.UseVisualStyleBackColor = false;
			// 
			// doubleBufferedTableLayoutPanel1
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel3, 2, 16);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblHwType, 2, 6);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblGroups, 1, 14);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine1, 0, 1);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblMode, 1, 2);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblType, 1, 6);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblTimeout, 1, 10);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel4, 2, 4);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblBrightnessText, 1, 4);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnEnableLightSwitch, 0, 0);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel2, 2, 2);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnAutomaticDeactivation, 2, 10);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnUseToggleModeForPushbutton, 2, 7);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel5, 2, 11);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnRetrigger, 2, 12);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine2, 0, 5);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine3, 0, 9);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine4, 0, 3);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine5, 0, 13);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel6, 2, 14);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnBrightnessOverride, 2, 8);
			this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
			// 
			// doubleBufferedTableLayoutPanel3
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel3, "doubleBufferedTableLayoutPanel3");
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.btnApply, 3, 0);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.btnCancel, 2, 0);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.btnOK, 1, 0);
			this.doubleBufferedTableLayoutPanel3.Name = "doubleBufferedTableLayoutPanel3";
			// 
			// lblHwType
			// 
			resources.ApplyResources(this.lblHwType, "lblHwType");
			this.lblHwType.ForeColor = System.Drawing.Color.Gray;
			this.lblHwType.Name = "lblHwType";
			// 
			// lblGroups
			// 
			resources.ApplyResources(this.lblGroups, "lblGroups");
			this.lblGroups.Name = "lblGroups";
			// 
			// splitLine1
			// 
			resources.ApplyResources(this.splitLine1, "splitLine1");
			this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine1, 3);
			this.splitLine1.LineColor = System.Drawing.SystemColors.ControlDark;
			this.splitLine1.Name = "splitLine1";
			// 
			// lblMode
			// 
			resources.ApplyResources(this.lblMode, "lblMode");
			this.lblMode.Name = "lblMode";
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			// 
			// lblTimeout
			// 
			resources.ApplyResources(this.lblTimeout, "lblTimeout");
			this.lblTimeout.Name = "lblTimeout";
			// 
			// doubleBufferedTableLayoutPanel4
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel4, "doubleBufferedTableLayoutPanel4");
			this.doubleBufferedTableLayoutPanel4.Controls.Add(this.lblBrightnessValue, 0, 0);
			this.doubleBufferedTableLayoutPanel4.Controls.Add(this.sliderBrightness, 0, 1);
			this.doubleBufferedTableLayoutPanel4.Name = "doubleBufferedTableLayoutPanel4";
			// 
			// doubleBufferedTableLayoutPanel2
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnLightSwitchModeOff, 0, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnLightSwitchModeBrightness, 1, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnLightSwitchModeFlashing, 2, 0);
			this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
			// 
			// doubleBufferedTableLayoutPanel5
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel5, "doubleBufferedTableLayoutPanel5");
			this.doubleBufferedTableLayoutPanel5.Controls.Add(this.dtpTimeoutValue, 0, 0);
			this.doubleBufferedTableLayoutPanel5.Name = "doubleBufferedTableLayoutPanel5";
			// 
			// dtpTimeoutValue
			// 
			resources.ApplyResources(this.dtpTimeoutValue, "dtpTimeoutValue");
			this.dtpTimeoutValue.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTimeoutValue.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtpTimeoutValue.Name = "dtpTimeoutValue";
			this.dtpTimeoutValue.ShowUpDown = true;
			this.dtpTimeoutValue.Value = new System.DateTime(2000, 1, 1, 12, 34, 56, 0);
			this.dtpTimeoutValue.ValueChanged += new System.EventHandler(this.dtpTimeoutValue_ValueChanged);
			// 
			// splitLine2
			// 
			resources.ApplyResources(this.splitLine2, "splitLine2");
			this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine2, 3);
			this.splitLine2.LineColor = System.Drawing.SystemColors.ControlDark;
			this.splitLine2.Name = "splitLine2";
			// 
			// splitLine3
			// 
			resources.ApplyResources(this.splitLine3, "splitLine3");
			this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine3, 3);
			this.splitLine3.LineColor = System.Drawing.SystemColors.ControlDark;
			this.splitLine3.Name = "splitLine3";
			// 
			// splitLine4
			// 
			resources.ApplyResources(this.splitLine4, "splitLine4");
			this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine4, 3);
			this.splitLine4.LineColor = System.Drawing.SystemColors.ControlDark;
			this.splitLine4.Name = "splitLine4";
			// 
			// splitLine5
			// 
			resources.ApplyResources(this.splitLine5, "splitLine5");
			this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine5, 3);
			this.splitLine5.LineColor = System.Drawing.SystemColors.ControlDark;
			this.splitLine5.Name = "splitLine5";
			// 
			// doubleBufferedTableLayoutPanel6
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel6, "doubleBufferedTableLayoutPanel6");
			this.doubleBufferedTableLayoutPanel6.Controls.Add(this.btnGroups, 0, 0);
			this.doubleBufferedTableLayoutPanel6.Controls.Add(this.lblSelectedGroup, 1, 0);
			this.doubleBufferedTableLayoutPanel6.Name = "doubleBufferedTableLayoutPanel6";
			// 
			// btnGroups
			// 
			resources.ApplyResources(this.btnGroups, "btnGroups");
			this.btnGroups.BackColor = System.Drawing.Color.Transparent;
			this.btnGroups.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGroups.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnGroups.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnGroups.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnGroups.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnGroups.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnGroups.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnGroups.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnGroups.Name = "btnGroups";
			this.btnGroups.UseVisualStyleBackColor = false;
			this.btnGroups.Click += new System.EventHandler(this.btnGroups_Click);
			// 
			// lblSelectedGroup
			// 
			resources.ApplyResources(this.lblSelectedGroup, "lblSelectedGroup");
			this.doubleBufferedTableLayoutPanel6.SetColumnSpan(this.lblSelectedGroup, 2);
			this.lblSelectedGroup.ForeColor = System.Drawing.Color.Gray;
			this.lblSelectedGroup.Name = "lblSelectedGroup";
			// 
			// btnBrightnessOverride
			// 
			resources.ApplyResources(this.btnBrightnessOverride, "btnBrightnessOverride");
			this.btnBrightnessOverride.BackColor = System.Drawing.Color.Transparent;
			this.btnBrightnessOverride.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrightnessOverride.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnBrightnessOverride.MouseDownBorderColor = System.Drawing.Color.DarkGray;
			this.btnBrightnessOverride.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnBrightnessOverride.MouseOverBorderColor = System.Drawing.Color.Gray;
			this.btnBrightnessOverride.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
			this.btnBrightnessOverride.Name = "btnBrightnessOverride";
			this.btnBrightnessOverride.UseVisualStyleBackColor = false;
			// 
			// LightSwitchModeDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LightSwitchModeDialog";
			this.Load += new System.EventHandler(this.LightSwitchModeDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.sliderBrightness)).EndInit();
			this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel1.PerformLayout();
			this.doubleBufferedTableLayoutPanel3.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel4.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel4.PerformLayout();
			this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel5.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel6.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel6.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private evneRo.FlatCheckBox btnEnableLightSwitch;
		private MediaSlider.MediaSlider sliderBrightness;
		private System.Windows.Forms.Label lblBrightnessText;
		private System.Windows.Forms.Label lblBrightnessValue;
		private evneRo.FlatCheckBox btnUseToggleModeForPushbutton;
		private evneRo.FlatCheckBox btnAutomaticDeactivation;
		private evneRo.FlatCheckBox btnRetrigger;
		private evneRo.FlatRadioButton btnLightSwitchModeOff;
		private evneRo.FlatRadioButton btnLightSwitchModeBrightness;
		private evneRo.FlatRadioButton btnLightSwitchModeFlashing;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel4;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
		private System.Windows.Forms.Label lblTimeout;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel5;
		private System.Windows.Forms.Label lblType;
		private evneRo.SplitLine splitLine1;
		private System.Windows.Forms.Label lblMode;
		private evneRo.SplitLine splitLine2;
		private evneRo.SplitLine splitLine3;
		private evneRo.SplitLine splitLine4;
		private evneRo.SplitLine splitLine5;
		private System.Windows.Forms.Label lblGroups;
		private evneRo.FlatButton btnGroups;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel6;
		private evneRo.FlatCheckBox btnBrightnessOverride;
		private System.Windows.Forms.Label lblHwType;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel3;
		private System.Windows.Forms.DateTimePicker dtpTimeoutValue;
		private System.Windows.Forms.Label lblSelectedGroup;
	}
}
