/*
 * Lets the user view and edit a brightness sensor's settings: master or slave mode, sensor on or
 * off, filtering, and a timeout set in 30-second steps. Mode and sensor state come from two combo
 * boxes bound to item lists, filtering comes from a check box, and the timeout is kept in a field
 * that the slider, the label and the plus and minus buttons all follow. The public properties read
 * their values from the widgets, and the internal setters write to the widgets and raise
 * PropertyChanged. The Refresh methods hide unsupported parts by setting their table rows to zero
 * height, and they enable the filter and timing parts only in the matching mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using evneRo;
using MediaSlider;

namespace evraZo.WinForms.BrightnessSensor
{
    public partial class BrightnessSensorControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Specified if the control should enter Service Mode or Normal Mode.
        /// </summary>
        public bool ServiceMode { get; set; }

        /// <summary>
        /// Specifes if the sensor have an off mode
        /// </summary>
        public bool SupportsOffMode { get; set; }

        /// <summary>
        /// Specifies if the control supports filtering.
        /// </summary>
        public bool SupportsFiltering { get; set; }

        /// <summary>
        /// Specifies if the control supports the timeout if filtering is disabled.
        /// </summary>
        public bool SupportsTimeout { get; set; }


        // The mode of the sensor.
        public EnvBrightnessSensorConfig? Mode
        {
            get
            {
                // The SelectedIndex value -1 means nothing is selected yet, for example before the
                // data source is bound, so the getter returns null.
                if (cboEnvSensorMode.SelectedIndex != -1)
                    return (EnvBrightnessSensorConfig?)cboEnvSensorMode.SelectedValue;

                return null;
            }
            internal set
            {
                if (value != (EnvBrightnessSensorConfig)cboEnvSensorMode.SelectedValue)
                {
                    cboEnvSensorMode.SelectedValue = value;
                    NotifyPropertyChanged(nameof(Mode));
                }
            }
        }
        public EnvBrightnessSensorSensor? Sensor
        {
            get
            {
                // Like Mode, this returns null while the combo box has no selection.
                if(cboEnvSensorEnabled.SelectedIndex != -1)
                    return (EnvBrightnessSensorSensor?)cboEnvSensorEnabled.SelectedValue;

                return null;
            }
            internal set
            {
                if (value != (EnvBrightnessSensorSensor)cboEnvSensorEnabled.SelectedValue)
                {
                    cboEnvSensorEnabled.SelectedValue = value;
                    NotifyPropertyChanged(nameof(Sensor));
                }
            }
        }
        public bool? Filtering 
        {
            get
            {
                // The getter gives null whenever filtering is unsupported, even if the check box
                // is ticked, and the setter ignores null.
                if (SupportsFiltering)
                    return fcbFilter.Checked;

                return null;
            }
            internal set
            {
                if (value != null)
                {
                    fcbFilter.Checked = value.Value;
                    NotifyPropertyChanged(nameof(Filtering));
                }
            }
        }     
        public TimeSpan? Timeout 
        {
            get
            {
                // The getter gives null when timeouts are unsupported, but the setter still stores
                // values in the field.
                if(SupportsTimeout)
                    return timeout;
                
                return null;
            }
            internal set
            {
                if (value != null)
                {
                    this.timeout = value.Value;
                    // The label, the slider and the field are updated together so all three show
                    // the same time, for example 90 s shows as "00:01:30".
                    lblTimeout.Text = $"{value.Value.Hours:00}:{value.Value.Minutes:00}:{value.Value.Seconds:00}";
                    // Each slider step is 30 seconds, and integer division drops any remainder, so
                    // 95 s puts the slider at 3.
                    msTimeout.Value = ((int)value.Value.TotalSeconds / 30);
                    NotifyPropertyChanged(nameof(Timeout));
                    RefreshTimeoutVisibility();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// DisplayMember and ValueMember refer to the Name and Value properties by string, so
        /// renaming those properties breaks the combo box binding.
        /// </summary>
        private List<EnvBrightnessSensorComboboxItem<EnvBrightnessSensorConfig>> CoboModes = new()
        {
            new(EnvBrightnessSensorConfig.Master, Resources.EnvBrightnessSensor_Description_Master),
            new(EnvBrightnessSensorConfig.Slave, Resources.EnvBrightnessSensor_Description_Slave)
        };
        private class EnvBrightnessSensorComboboxItem<T>
        {
            public string Name { get; }
            public T Value { get; }

            public EnvBrightnessSensorComboboxItem(T value, string name)
            {
                this.Name = name;
                this.Value = value;
            }
        }

        private List<EnvBrightnessSensorComboboxItem<EnvBrightnessSensorSensor>> CoboSensor = new()
        {
            new(EnvBrightnessSensorSensor.Disabled, Resources.EnvBrightnessSensor_Description_Disabled),
            new(EnvBrightnessSensorSensor.Enabled, Resources.EnvBrightnessSensor_Description_Enabled)
        };



        public enum EnvBrightnessSensorConfig
        {
            Slave,
            Master
        }
        public enum EnvBrightnessSensorSensor
        {
            Disabled,
            Enabled
        }


        /// <summary>
        /// This is the backing store for Timeout. It starts at zero, which the timing check box
        /// treats as "timing off".
        /// </summary>
        private TimeSpan timeout = new TimeSpan(0, 0, 0);

        public BrightnessSensorControl()
        {
            InitializeComponent();

            LoadData();
        }
        private void LoadData()
        {
            // Binding and widget changes must happen on the UI thread, so calls from other threads
            // are queued there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => LoadData()));
                return;
            }

            // Setting DataSource resets the selection, so the current choices are saved here and
            // restored after binding.
            var currentMode = Mode;
            var currentSensor = Sensor;

            this.cboEnvSensorMode.DataSource = CoboModes;
            this.cboEnvSensorMode.DisplayMember = "Name";
            this.cboEnvSensorMode.ValueMember = "Value";
            // The handler is attached after DataSource, so selection changes caused by binding do
            // not raise Mode notifications on that pass.
            this.cboEnvSensorMode.SelectedIndexChanged += cboEnvSensorMode_SelectedIndexChanged;

            this.cboEnvSensorEnabled.DataSource = CoboSensor;
            this.cboEnvSensorEnabled.DisplayMember = "Name";
            this.cboEnvSensorEnabled.ValueMember = "Value";
            this.cboEnvSensorEnabled.SelectedIndexChanged += cboEnvSensorEnabled_SelectedIndexChanged;

            if (currentMode != null)
                Mode = currentMode;
            if (currentSensor != null)
                Sensor = currentSensor;

            RefreshVisibility();
        }
        private void RefreshVisibility()
        {
            RefreshStateVisibility();
            RefreshFilteringVisibility();
            RefreshTimeoutVisibility();
        }
        private void RefreshControlAccess()
        {
            // If Mode is null, both flags are false, and every filter and timing input ends up
            // disabled.
            bool isTiming = Mode == EnvBrightnessSensorConfig.Slave;
            bool isMaster = Mode == EnvBrightnessSensorConfig.Master;

            if (Timeout != null)
            {
                // A non-zero timeout means timing is in use, so the check box is ticked to match.
                if(Timeout.Value != new TimeSpan(0,0,0))
                {
                    fcbTiming.Checked = true;
                }
            }

            fcbFilter.Enabled = isMaster;                                     // There can only filtering if the receiver is a master.

            fcbTiming.Enabled = isTiming;                                     // Only accessible if the mode is Slave
            // The plus button, the minus button and the slider are usable only in slave mode with
            // timing ticked.
            fbPlus.Enabled = isTiming && fcbTiming.Checked;
            fbMinus.Enabled = isTiming && fcbTiming.Checked;
            msTimeout.Enabled = isTiming && fcbTiming.Checked;
        }
        private void RefreshStateVisibility()
        {
            this.cboEnvSensorEnabled.Visible = this.label1.Visible = SupportsOffMode;
            // Hiding a cell in a TableLayoutPanel still leaves its row, so the row height is set
            // to 0 to collapse it.
            this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.cboEnvSensorEnabled)].Height = SupportsOffMode ? 21 : 0;
        }
        private void RefreshFilteringVisibility()
        {
            // The check Filtering != null is already true whenever SupportsFiltering is true, so
            // visibility depends on service mode plus filtering support.
            this.fcbFilter.Visible = ServiceMode
                                        && SupportsFiltering
                                        && this.Filtering != null;

            this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.fcbFilter)].Height = this.fcbFilter.Visible ? 80 : 0;

            RefreshControlAccess();
        }
        private void RefreshTimeoutVisibility()
        {
            // All five timing widgets are shown or hidden together. The plus and minus buttons
            // share the slider's row, so three row heights cover them.
            bool v = SupportsTimeout && Timeout != null;

            this.fcbTiming.Visible = v;
            this.lblTimeout.Visible = v;
            this.fbPlus.Visible = v;
            this.fbMinus.Visible = v;
            this.msTimeout.Visible = v;

            this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.fcbTiming)].Height = this.fcbTiming.Visible ? 80 : 0;
            this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.lblTimeout)].Height = this.fcbTiming.Visible ? 20 : 0;
            this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.msTimeout)].Height = this.fcbTiming.Visible ? 30 : 0;

            RefreshControlAccess();
        }


        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        private void cboEnvSensorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(Mode));
            RefreshControlAccess();
        }
        private void cboEnvSensorEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(Sensor));
            RefreshControlAccess();
        }
        private void fcbFilter_CheckedChanged(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(Filtering));
            RefreshFilteringVisibility();
        }
        private void fcbTiming_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking resets the timeout to zero, which also moves the slider to 0 and shows
            // 00:00:00.
            if (!this.fcbTiming.Checked)
                Timeout = new TimeSpan(0, 0, 0);

            NotifyPropertyChanged(nameof(Timeout));
            RefreshTimeoutVisibility();
        }
        private void doubleBufferedTableLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // The user control takes the size of its inner table, so collapsed rows shrink the
            // whole control.
            this.Size = this.doubleBufferedTableLayoutPanel1.Size;
        }
        private void BrightnessSensorControl_Load(object sender, EventArgs e)
        {
            // The constructor runs before callers can set ServiceMode or the Support flags, so
            // binding and visibility are applied again here with the final settings.
            LoadData();
            RefreshVisibility();
        }
        private void msTimeout_ValueChanged(object sender, EventArgs e)
        {
            // The slider value counts 30-second steps, and one second is 10,000,000 ticks, so a
            // value of 4 gives 120 s.
            Timeout = new TimeSpan(this.msTimeout.Value * 30 * 10000000L);
        }
        private void fbPlus_Click(object sender, EventArgs e)
        {
            TimeSpan t = new TimeSpan(0, 0, 0);
            // This limit equals the slider maximum, 255 × 30 s = 7650 s.
            TimeSpan max = new TimeSpan(2, 7, 30);
            
            // Each click adds 300,000,000 ticks, which is 30 s. If Timeout is null, the value
            // stays at zero.
            if (Timeout != null)
                t = new TimeSpan(Timeout.Value.Ticks + 300000000);

            // Limit the timeout to 2 hours, 7 minutes and 30 seconds
            if (t > max)
                t = max;

            Timeout = t;
        }
        private void fbMinus_Click(object sender, EventArgs e)
        {
            TimeSpan t = new TimeSpan(0, 0, 0);
            TimeSpan min = new TimeSpan(0, 0, 0);

            // Each click takes away 30 s, for example 20 s minus 30 s gives -10 s, which is raised
            // back to zero.
            if (Timeout != null)
                t = new TimeSpan(Timeout.Value.Ticks - 300000000);

            // Keep the timeout from dropping below zero
            if (t < min)
                t = min;

            Timeout = t;
        }
    }
}
