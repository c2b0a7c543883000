/*
 * Brightness editor for one channel: a slider drives Value, which updates an image blend level, a
 * percentage caption and the visibility of a color swatch, and each slider change then raises
 * BrightnessChanged with the byte value and Channel. An optional color tints the slider's progress
 * track and fills the swatch; with no color the track falls back to gold and the swatch hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using evneRo.Colors;

namespace evneRo
{
    public partial class OperationModeBrightness : UserControl
    {
        #region Member Variables

        /// <summary>
        /// Swatch color paired with its caption text; null means no color.
        /// </summary>
        KeyValuePair<Color, string>? m_color;

        #endregion

        #region Events
        [Browsable(true)]
        [Category("Action")]
        public event EventHandler<BrightnessEventArgs> BrightnessChanged;

        #endregion

        #region Properties
        /// <summary>
        /// Used here only to tag BrightnessChanged events.
        /// </summary>
        [Browsable(true)]
        public int Channel { get; set; }
        /// <summary>
        /// An assignment of 100 or less narrows the slider from 0–255 to 0–100, and nothing here
        /// widens it again.
        /// </summary>
        public byte Value
        {
            get => (byte)sliderBrightness.Value;
            set
            {
                if (value <= 100)
                    sliderBrightness.Maximum = 100;
                sliderBrightness.Value = value;
                // Maps brightness onto the image blend as 40 plus 60% of the value, truncated,
                // with 0 kept as 0. Examples: 50 gives 70, 100 gives 100, 1 gives 40.6 truncated
                // to 40, and 255, possible before the range narrows, gives 193.
                this.image.Value = !this.Value.Equals(0)
                                  ? (int)((decimal)this.Value / 100m * 60m + 40)
                                  : 0;

                // The caption shows the raw value with a percent sign, so a value above 100 reads
                // as more than 100%.
                this.image.Text = $"{this.Value}%";
                // The swatch shows only when a color is set and brightness is above zero, the same
                // rule the Color setter applies.
                this.color.Visible = this.Color != null && !this.Value.Equals(0);
            }
        }
        public KeyValuePair<Color, string>? Color
        {
            get => m_color;
            set
            {
                m_color = value;
                if (!this.Color.HasValue)
                {
                    this.color.Visible = false;
                    this.sliderBrightness.TrackProgressColor = System.Drawing.Color.Gold;
                }
                else
                {
                    this.color.Visible = this.Value > 0;
                    this.color.Text = this.Color.Value.Value;
                    this.color.DisplayingColor = this.Color.Value.Key;
                    // The filled part of the track takes the chosen color.
                    this.sliderBrightness.TrackProgressColor = this.Color.Value.Key;
                }
            }
        }
        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }
        public bool Editable
        {
            get => this.sliderBrightness.Enabled;
            set => this.sliderBrightness.Enabled = value;
        }
        #endregion

        #region Control Initialization

        public OperationModeBrightness()
        {
            InitializeComponent();

            // This widens the designer's 0–100 range until Value is assigned 100 or less.
            this.sliderBrightness.Minimum = 0;
            this.sliderBrightness.Maximum = 255;
        }

        #endregion

        private void SliderBrightness_ValueChanged(object sender, EventArgs e)
        {
            // Routing through Value keeps image, caption and swatch in step with the slider and
            // applies the range narrowing to user drags too.
            Value = (byte)sliderBrightness.Value;
            // Raised after Value has updated the display, carrying Channel alongside the byte
            // value.
            this.BrightnessChanged?.Invoke(this, new BrightnessEventArgs(this.Value, this.Channel));
        }

        /// <summary>
        /// Read-only snapshot of the brightness and channel at the time of the change.
        /// </summary>
        public class BrightnessEventArgs : EventArgs
        {
            public byte Brightness { get; }
            public int Channel { get; }

            public BrightnessEventArgs(byte brightness, int channel)
            {
                this.Brightness = brightness;
                this.Channel = channel;
            }
        }
    }
}
