/*
 * Edits a luminous flux compensation profile in four numeric fields, plots the resulting power
 * curve over operating hours, and marks the current LED operating time with a chart cursor. Each
 * field's ValueChanged handler redraws the chart or cursor, sets a changed flag and raises
 * PropertyChanged. The property setters write the fields and then clear the flags.
 * LedOpTimeModifyPermission decides which buttons are shown and whether the operating time field
 * can be unlocked. Disabling the control overwrites the fields with neutral values through
 * OnEnabledChanged and UpdateEnabledState.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BridaLio;
using evneRo;
using System.Drawing;

namespace evraZo.WinForms.LFC
{
    /// <summary>
    /// Panel that edits a luminous flux compensation profile, plots its power curve and shows the
    /// LED operating time. Value changes raise PropertyChanged and set the matching Has…Changed
    /// flag.
    /// </summary>
    public class LuminousFluxCompensation : UserControl, INotifyPropertyChanged
    {
        #region PROPERTIES

        /// <summary>
        /// The getter builds a new profile from the current field values on each call. While the
        /// control is disabled, it therefore returns the neutral values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LuminousFluxCompensationProfile LFCProfile
        {
            get
            {
                // Lifetime is limited to 1000..255000 by its field, so it fits UInt32. The two
                // percentage fields must stay within byte range for these casts.
                return new LuminousFluxCompensationProfile((UInt32)nudLfcLifetime.Value, (byte)nudLfcEolOutput.Value,
                    (byte)nudLfcOutputReductionFactor.Value, (float)nudLfcCurveGamma.Value);
            }
            set
            {
                // Off the UI thread the fields are written after this setter returns, so their
                // ValueChanged handlers run after the flag is cleared below.
                RefreshComponentData(value);
                // Writing the fields fires their ValueChanged handlers, which set the flag.
                // Clearing it afterwards marks a freshly loaded profile as unchanged.
                HasLFCPropertiesChanged = false;
            }
        }

        /// <summary>
        /// The field stores hours; this property converts between those hours and a TimeSpan.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan CurrentLedOperationTime
        {
            get
            {
                // Hours are converted to whole minutes, so fractions of a minute are dropped. For
                // example, 1.5 h gives 90 min.
                return new TimeSpan(0, (int)((double)nudLfcCurrentLedOperationTime.Value * 60), 0);
            }
            set
            {
                // NumericUpDown throws if the hours fall outside 0..255000.
                nudLfcCurrentLedOperationTime.Value = (decimal)value.TotalHours;
                // A programmatic load always leaves the field locked, whatever the permission.
                SetLedOpTimeLockState(false);
                // Cleared after the write, because ValueChanged has just set it.
                HasCurrentLedOpTimeChanged = false;
            }
        }

        /// <summary>
        /// Controls what the user may do with the operating time: nothing, reset only, or reset and
        /// unlock for editing.
        /// </summary>
        public enum LedOpTimeModifyPermissions
        {
            Disable,
            Resetable,
            Settable
        }

        /// <summary>
        /// Starts as Disable, the enum's zero value, which matches the DefaultValue attribute.
        /// Button visibility is applied only when the property setter runs.
        /// </summary>
        LedOpTimeModifyPermissions ledOpTimeModifyPermission;

        [DefaultValue(LedOpTimeModifyPermissions.Disable)]
        public LedOpTimeModifyPermissions LedOpTimeModifyPermission
        {
            get
            {
                return ledOpTimeModifyPermission;
            }
            set
            {
                ledOpTimeModifyPermission = value;
                switch (ledOpTimeModifyPermission)
                {
                    case LedOpTimeModifyPermissions.Disable:
                        btnLfcLedOpTimeLock.Visible = false;
                        btnLfcResetLedOpTime.Visible = false;
                        break;
                    case LedOpTimeModifyPermissions.Resetable:
                        btnLfcLedOpTimeLock.Visible = false;
                        btnLfcResetLedOpTime.Visible = true;
                        break;
                    case LedOpTimeModifyPermissions.Settable:
                        btnLfcLedOpTimeLock.Visible = true;
                        btnLfcLedOpTimeLock.Image = nudLfcCurrentLedOperationTime.Enabled ? Pictures.LockOpen16 : Pictures.LockClosed16;
                        btnLfcResetLedOpTime.Visible = true;
                        break;
                }
                // Any permission change locks the operating time field again.
                SetLedOpTimeLockState(false);
            }
        }

        /// <summary>
        /// Set by any of the four profile field handlers. Cleared by the LFCProfile setter or by
        /// callers.
        /// </summary>
        public bool HasLFCPropertiesChanged { get; set; }

        /// <summary>
        /// Set by the operating time handler and by the reset button. Cleared by the
        /// CurrentLedOperationTime setter.
        /// </summary>
        public bool HasCurrentLedOpTimeChanged { get; set; }

        #endregion // PROPERTIES

        /// <summary>
        /// Raised with "LFCProperties.&lt;name&gt;" for profile fields and
        /// "CurrentLedOperationTime" for the operating time.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public LuminousFluxCompensation()
        {
            InitializeComponent();

            HasLFCPropertiesChanged = false;
            HasCurrentLedOpTimeChanged = false;

            // Overrides the axis titles written in InitializeComponent with the resource texts.
            chartLfc.ChartAreas[0].AxisX.Title = Resources.LFCChart_XAxis_Title;
            chartLfc.ChartAreas[0].AxisY.Title = Resources.LFCChart_YAxis_Title;
        }

        #region ENABLE/DISABLE

        /// <summary>
        /// true asks to unlock the operating time field and false locks it. The lock image follows
        /// the final state.
        /// </summary>
        void SetLedOpTimeLockState(bool state)
        {
            // Unlocking is only honoured in Settable mode. Every other request ends locked.
            if (state && ledOpTimeModifyPermission != LedOpTimeModifyPermissions.Settable) state = false;
            nudLfcCurrentLedOperationTime.Enabled = state;
            btnLfcLedOpTimeLock.Image = state ? Resources.LockOpen16 : Resources.LockClosed16;
            // Focus moves only at runtime, on a shown control, and only when unlocking.
            if (!DesignMode && Visible && state) nudLfcCurrentLedOperationTime.Focus();
        }

        void NotifyLFCPropertyChanged(string propertyName)
        {
            HasLFCPropertiesChanged = true;
            // Names are prefixed with "LFCProperties." so listeners can tell them apart from
            // "CurrentLedOperationTime".
            if (PropertyChanged != null) PropertyChanged.Invoke(this, new PropertyChangedEventArgs("LFCProperties." + propertyName));
        }
        void NotifyCurrentLedOpTimeChanged()
        {
            HasCurrentLedOpTimeChanged = true;
            if (PropertyChanged != null) PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CurrentLedOperationTime"));
        }

        #endregion

        #region BUTTON EVENTS

        /// <summary>
        /// This button only unlocks. Relocking happens when the permission or
        /// CurrentLedOperationTime is set.
        /// </summary>
        private void btnLfcLedOpTimeLock_Click(object sender, EventArgs e)
        {
            SetLedOpTimeLockState(true);
        }

        /// <summary>
        /// When the value is already 0, no PropertyChanged is raised; only the flag below is set.
        /// </summary>
        private void btnLfcResetLedOpTime_Click(object sender, EventArgs e)
        {
            if (LedOpTimeModifyPermission == LedOpTimeModifyPermissions.Resetable ||
                LedOpTimeModifyPermission == LedOpTimeModifyPermissions.Settable)
            {
                nudLfcCurrentLedOperationTime.Value = 0;
                // Set explicitly because ValueChanged does not fire when the value is already 0.
                HasCurrentLedOpTimeChanged = true;
            }
        }

        #endregion // BUTTON EVENTS

        #region CHART

        /// <summary>
        /// Rebuilds the single series from scratch using the values currently in the fields, then
        /// repositions the cursor.
        /// </summary>
        void UpdateChart()
        {
            chartLfc.Series[0].Points.Clear();

            // Reading the property keeps the chart in step with the fields, including the neutral
            // values shown while disabled.
            LuminousFluxCompensationProfile profile = LFCProfile;
            double maxTime = profile.LEDLifetime;
            // Plots 20% past the lifetime, with at least 1000 h. For example, 50000 h gives 60000
            // and 500 h gives 1000.
            double graphRange = Math.Max(Math.Round(maxTime * 1.2, 4), 1000);
            // The first step shrinks as gamma falls. For example, range 60000 with gamma 0.5 gives
            // 60000 / 200 = 300.
            double graphRangeInc = graphRange / ((1 - profile.CurveGamma) * 400);

            double time = 0;
            // The loop stops once time reaches graphRange, so the last regular point lies below
            // it. For example, lifetime 1000 and gamma 0 give range 1200 and a first step of 3.
            // The points then run 3, 3.9, 5.07 … and about 25 points are plotted.
            while (time < graphRange)
            {
                // GetLFCFactor is scaled by 100 to match the percent Y axis.
                double factor = profile.GetLFCFactor(time) * 100;
                chartLfc.Series[0].Points.AddXY(time, factor);

                double previousTime = time;
                // After the first step, time grows by a factor of 1.3 (300, 390, 507 …). This puts
                // the points densest near zero.
                if(time > 0) time *= 1.3;
                else time = graphRangeInc;
                
                //SERIES EXCEEDING LEDLIFETIME
                if (previousTime < maxTime)
                {
                    // When a step first crosses the lifetime or reaches the end of the range, one
                    // extra point is added at the lifetime itself. This makes the knee sit exactly
                    // there.
                    if (time > maxTime || time >= graphRange)
                    {
                        // This point is added after previousTime and before the new time, so the X
                        // values stay ascending along the line.
                        chartLfc.Series[0].Points.AddXY(maxTime, profile.LimitingFactor);
                    }
                }
            }
            UpdateChartCursor();
        }

        /// <summary>
        /// Touches only the cursor, so changing the operating time never redraws the curve.
        /// </summary>
        void UpdateChartCursor()
        {
            // Uses the same hour units as the X axis.
            chartLfc.ChartAreas[0].CursorX.Position = (double)nudLfcCurrentLedOperationTime.Value;
        }

        #endregion

        #region VALUE CHANGED

        /// <summary>
        /// Reported as "Lifetime" even though the profile member is LEDLifetime, so listeners
        /// receive "LFCProperties.Lifetime".
        /// </summary>
        private void nudLfcLifetime_ValueChanged(object sender, EventArgs e)
        {
            UpdateChart();
            NotifyLFCPropertyChanged("Lifetime");
        }

        private void nudLfcEolOutput_ValueChanged(object sender, EventArgs e)
        {
            UpdateChart();
            NotifyLFCPropertyChanged(nameof(LFCProfile.EolOutput));
        }
        private void nudLfcCurveGamma_ValueChanged(object sender, EventArgs e)
        {
            UpdateChart();
            NotifyLFCPropertyChanged(nameof(LFCProfile.CurveGamma));
        }

        private void nudLfcOutputReductionFactor_ValueChanged(object sender, EventArgs e)
        {
            UpdateChart();
            // The reduction factor field feeds the profile's LimitingFactor, so it is reported
            // under that name.
            NotifyLFCPropertyChanged(nameof(LFCProfile.LimitingFactor));
        }

        /// <summary>
        /// The curve does not depend on the operating time, so only the cursor moves.
        /// </summary>
        private void nudLfcCurrentLedOperationTime_ValueChanged(object sender, EventArgs e)
        {
            UpdateChartCursor();
            NotifyCurrentLedOpTimeChanged();
        }

        #endregion // VALUE CHANGED

        /// <summary>
        /// The base call runs first, so Enabled already holds the new value when the children are
        /// updated.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            UpdateEnabledState();
        }

        void UpdateEnabledState()
        {
            bool state = Enabled;

            nudLfcLifetime.Enabled = state;
            nudLfcEolOutput.Enabled = state;
            nudLfcCurveGamma.Enabled = state;
            nudLfcOutputReductionFactor.Enabled = state;
            // Editable only in Settable mode. The lock button governs it otherwise.
            nudLfcCurrentLedOperationTime.Enabled = state && LedOpTimeModifyPermission == LedOpTimeModifyPermissions.Settable;
            // Only the enabled state follows the control here; the permission setter decides
            // whether the button is visible.
            btnLfcLedOpTimeLock.Enabled = state;

            if (!state)
            {
                // While disabled, the fields show neutral values. These writes still fire
                // ValueChanged, which redraws the chart and marks the profile changed.
                nudLfcLifetime.Value = 1000;
                nudLfcEolOutput.Value = 100;
                nudLfcCurveGamma.Value = 1;
                nudLfcOutputReductionFactor.Value = 100;
                nudLfcCurrentLedOperationTime.Value = 0;
                btnLfcLedOpTimeLock.Image = Resources.LockClosed16;
            }
        }

        /// <summary>
        /// Writes a profile into the fields, redraws the chart and reapplies the enabled states. It
        /// may be called from any thread.
        /// </summary>
        void RefreshComponentData(LuminousFluxCompensationProfile profile)
        {
            if (InvokeRequired)
            {
                // Values are applied later on the UI thread. The caller returns before they are
                // set.
                BeginInvoke(new Action(() => { RefreshComponentData(profile); }));
                return;
            }

            // Skipped when disabled, since UpdateEnabledState then overwrites the fields with
            // neutral values.
            if (Enabled)
            {
                // Each write fires its ValueChanged handler, which redraws with partly updated
                // values. The UpdateChart call below draws the complete profile. A value outside a
                // field's range makes NumericUpDown throw, for example a lifetime under 1000.
                nudLfcLifetime.Value = profile.LEDLifetime;
                nudLfcEolOutput.Value = profile.EolOutput;
                nudLfcCurveGamma.Value = (decimal)profile.CurveGamma;
                nudLfcOutputReductionFactor.Value = profile.LimitingFactor;

                UpdateChart();
            }
            // Runs even when the control is enabled, so the enable state of every field is
            // reapplied after each load.
            UpdateEnabledState();
        }

        #region DESIGNER

        /// <summary>
        /// Owns designer components such as the layout panel and disposes them in Dispose.
        /// </summary>
        private IContainer components = null;
        private Label label10;
        private NumericUpDown nudLfcCurrentLedOperationTime;
        private Label label9;
        private NumericUpDown nudLfcOutputReductionFactor;
        private Label label8;
        private NumericUpDown nudLfcCurveGamma;
        private Label label5;
        private NumericUpDown nudLfcEolOutput;
        private Label label4;
        private NumericUpDown nudLfcLifetime;
        private Chart chartLfc;
        private FlatButton btnLfcLedOpTimeLock;
        private FlatButton btnLfcResetLedOpTime;
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches every ValueChanged and Click handler. Lifetime is
        /// 1000..255000 in steps of 1000, and operating time is 0..255000 in steps of 1000. Gamma
        /// is 0..1 in steps of 0.1, shown with two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LuminousFluxCompensation));
            ChartArea chartArea1 = new ChartArea();
            Series series1 = new Series();
            this.label10 = new Label();
            this.nudLfcCurrentLedOperationTime = new NumericUpDown();
            this.label9 = new Label();
            this.nudLfcOutputReductionFactor = new NumericUpDown();
            this.label8 = new Label();
            this.nudLfcCurveGamma = new NumericUpDown();
            this.label5 = new Label();
            this.nudLfcEolOutput = new NumericUpDown();
            this.label4 = new Label();
            this.nudLfcLifetime = new NumericUpDown();
            this.chartLfc = new Chart();
            this.btnLfcLedOpTimeLock = new FlatButton();
            this.btnLfcResetLedOpTime = new FlatButton();
            this.doubleBufferedTableLayoutPanel1 = new DoubleBufferedTableLayoutPanel(this.components);
            ((ISupportInitialize)(this.nudLfcCurrentLedOperationTime)).BeginInit();
            ((ISupportInitialize)(this.nudLfcOutputReductionFactor)).BeginInit();
            ((ISupportInitialize)(this.nudLfcCurveGamma)).BeginInit();
            ((ISupportInitialize)(this.nudLfcEolOutput)).BeginInit();
            ((ISupportInitialize)(this.nudLfcLifetime)).BeginInit();
            ((ISupportInitialize)(this.chartLfc)).BeginInit();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // nudLfcCurrentLedOperationTime
            // 
            resources.ApplyResources(this.nudLfcCurrentLedOperationTime, "nudLfcCurrentLedOperationTime");
            this.nudLfcCurrentLedOperationTime.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudLfcCurrentLedOperationTime.Maximum = new decimal(new int[] { 255000, 0, 0, 0 });
            this.nudLfcCurrentLedOperationTime.Name = "nudLfcCurrentLedOperationTime";
            this.nudLfcCurrentLedOperationTime.ValueChanged += new EventHandler(this.nudLfcCurrentLedOperationTime_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.label9, 2);
            this.label9.Name = "label9";
            // 
            // nudLfcOutputReductionFactor
            // 
            resources.ApplyResources(this.nudLfcOutputReductionFactor, "nudLfcOutputReductionFactor");
            this.nudLfcOutputReductionFactor.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudLfcOutputReductionFactor.Name = "nudLfcOutputReductionFactor";
            this.nudLfcOutputReductionFactor.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudLfcOutputReductionFactor.ValueChanged += new EventHandler(this.nudLfcOutputReductionFactor_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.label8, 2);
            this.label8.Name = "label8";
            // 
            // nudLfcCurveGamma
            // 
            resources.ApplyResources(this.nudLfcCurveGamma, "nudLfcCurveGamma");
            this.nudLfcCurveGamma.DecimalPlaces = 2;
            this.nudLfcCurveGamma.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nudLfcCurveGamma.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLfcCurveGamma.Name = "nudLfcCurveGamma";
            this.nudLfcCurveGamma.ValueChanged += new EventHandler(this.nudLfcCurveGamma_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.label5, 2);
            this.label5.Name = "label5";
            // 
            // nudLfcEolOutput
            // 
            resources.ApplyResources(this.nudLfcEolOutput, "nudLfcEolOutput");
            this.nudLfcEolOutput.Name = "nudLfcEolOutput";
            this.nudLfcEolOutput.ValueChanged += new EventHandler(this.nudLfcEolOutput_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.label4, 2);
            this.label4.Name = "label4";
            // 
            // nudLfcLifetime
            // 
            resources.ApplyResources(this.nudLfcLifetime, "nudLfcLifetime");
            this.nudLfcLifetime.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudLfcLifetime.Maximum = new decimal(new int[] { 255000, 0, 0, 0 });
            this.nudLfcLifetime.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudLfcLifetime.Name = "nudLfcLifetime";
            this.nudLfcLifetime.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudLfcLifetime.ValueChanged += new EventHandler(this.nudLfcLifetime_ValueChanged);
            // 
            // chartLfc
            // 
            resources.ApplyResources(this.chartLfc, "chartLfc");
            this.chartLfc.BackColor = Color.Transparent;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.Title = "LED operation time (weighted) [h]";
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.Title = "Max. LED power [%]";
            chartArea1.Name = "ChartArea1";
            this.chartLfc.ChartAreas.Add(chartArea1);
            this.chartLfc.Name = "chartLfc";
            this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.chartLfc, 7);
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Name = "Series1";
            this.chartLfc.Series.Add(series1);
            // 
            // btnLfcLedOpTimeLock
            // 
            resources.ApplyResources(this.btnLfcLedOpTimeLock, "btnLfcLedOpTimeLock");
            this.btnLfcLedOpTimeLock.BackColor = Color.Transparent;
            this.btnLfcLedOpTimeLock.Cursor = Cursors.Hand;
            this.btnLfcLedOpTimeLock.DescriptionFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnLfcLedOpTimeLock.DisabledForeColor = Color.Gray;
            this.btnLfcLedOpTimeLock.Image = Pictures.LockClosed16;
            this.btnLfcLedOpTimeLock.MouseDownBorderColor = Color.DarkGray;
            this.btnLfcLedOpTimeLock.MouseDownForeColor = Color.FromArgb(66, 142, 255);
            this.btnLfcLedOpTimeLock.MouseOverBorderColor = Color.Gray;
            this.btnLfcLedOpTimeLock.MouseOverForeColor = Color.FromArgb(66, 142, 255);
            this.btnLfcLedOpTimeLock.Name = "btnLfcLedOpTimeLock";
            this.btnLfcLedOpTimeLock.UseVisualStyleBackColor = false;
            this.btnLfcLedOpTimeLock.Click += new EventHandler(this.btnLfcLedOpTimeLock_Click);
            // 
            // btnLfcResetLedOpTime
            // 
            resources.ApplyResources(this.btnLfcResetLedOpTime, "btnLfcResetLedOpTime");
            this.btnLfcResetLedOpTime.BackColor = Color.Transparent;
            this.btnLfcResetLedOpTime.Cursor = Cursors.Hand;
            this.btnLfcResetLedOpTime.DescriptionFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnLfcResetLedOpTime.DisabledForeColor = Color.Gray;
            this.btnLfcResetLedOpTime.Image = Pictures.Reset16;
            this.btnLfcResetLedOpTime.MouseDownBorderColor = Color.DarkGray;
            this.btnLfcResetLedOpTime.MouseDownForeColor = Color.FromArgb(66, 142, 255);
            this.btnLfcResetLedOpTime.MouseOverBorderColor = Color.Gray;
            this.btnLfcResetLedOpTime.MouseOverForeColor = Color.FromArgb(66, 142, 255);
            this.btnLfcResetLedOpTime.Name = "btnLfcResetLedOpTime";
            this.btnLfcResetLedOpTime.TextImageSpace = 0;
            this.btnLfcResetLedOpTime.UseVisualStyleBackColor = false;
            this.btnLfcResetLedOpTime.Click += new EventHandler(this.btnLfcResetLedOpTime_Click);
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chartLfc, 3, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nudLfcCurrentLedOperationTime, 2, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnLfcLedOpTimeLock, 1, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnLfcResetLedOpTime, 2, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nudLfcLifetime, 2, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label5, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label10, 0, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nudLfcEolOutput, 2, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label8, 0, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nudLfcOutputReductionFactor, 2, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label9, 0, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nudLfcCurveGamma, 2, 2);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // LuminousFluxCompensation
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Name = "LuminousFluxCompensation";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)(this.nudLfcCurrentLedOperationTime)).EndInit();
            ((ISupportInitialize)(this.nudLfcOutputReductionFactor)).EndInit();
            ((ISupportInitialize)(this.nudLfcCurveGamma)).EndInit();
            ((ISupportInitialize)(this.nudLfcEolOutput)).EndInit();
            ((ISupportInitialize)(this.nudLfcLifetime)).EndInit();
            ((ISupportInitialize)(this.chartLfc)).EndInit();
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion // DESIGNER
    }
}
