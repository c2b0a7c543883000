/*
 * Lets the user edit the astro clock settings of an LED operation mode: sunrise and sunset
 * offsets, plus fallback offsets and time windows. Each setting is shown next to sunrise and
 * sunset times, which are either calculated from a date and a GPS position or set directly. Every
 * public property setter stores its value and raises PropertyChanged. The control listens to its
 * own event and passes the property name to RefreshProperty, which runs each UpdateTable action
 * whose key lists that name, moving to the UI thread when needed. Numeric editors write back
 * through the same setters, so data flows editor → property → event → labels. Nothing on screen
 * changes until EnableRefresh is true, and LoadValues and SaveValues copy the six settings from
 * and to a LedOperationMode.
 */
using System;
using System.Linq;
using BridaLio;
using System.Drawing;
using evneRo;
using BridaLio.Utils;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace evraZo.WinForms.LedOperationMode.AstroClock
{
    /// <summary>
    /// The designer builds a six-row table holding a title, two mode captions, two background
    /// pictures and an info panel. InitializeGUIControls then places hand-built labels, editors and
    /// popup pictures at fixed pixel positions on the two background pictures.
    /// </summary>
    public class AstroClockControl : UserControl, INotifyPropertyChanged
    {
        private static readonly int s_popupHeight = 68;

        /// <summary>
        /// Raised by every property setter, but only after the backing field really changed; the
        /// constructor subscribes this control to it as well, so each notification also drives the
        /// control's own UI refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Labels for the normal astro clock view and their Fallback twins, built in code. Each
        /// Fallback twin repeats the coordinates of its normal counterpart because the two sets sit
        /// on different background pictures.
        /// </summary>
        private Label lblSunrise;
        private Label lblSunset;
        private Label lblSunriseTime;
        private Label lblSunsetTime;
        private Label lblFallbackSunrise;
        private Label lblFallbackSunset;
        private Label lblFallbackSunsetTime;
        private Label lblFallbackSunriseTime;
        private Label lblSunriseOffsetMin;
        private Label lblSunriseOffset;
        private Label lblSunsetOffset;
        private Label lblSunsetOffsetMin;
        private Label lblSunsetOffsetCalculated;
        private Label lblSunriseOffsetCalculated;
        private Label lblFallbackSunriseOffsetMin;
        private Label lblFallbackSunriseTimeWindowMin;
        private Label lblFallbackSunriseOffset;
        private Label lblFallbackSunriseTimeWindow;
        private Label lblFallbackSunsetTimeWindowMin;
        private Label lblFallbackSunsetOffset;
        private Label lblFallbackSunsetOffsetMin;
        private Label lblFallbackSunsetTimeWindow;
        private Label lblFallbackSunsetTimeWindowCalculated;
        private Label lblFallbackSunsetOffsetCalculated;
        private Label lblFallbackSunriseOffsetCalculated;
        private Label lblFallbackSunriseTimeWindowCalculated;
        /// <summary>
        /// Offset editors accept -128 to 127 minutes to match the sbyte properties; time window
        /// editors accept 0 to 255 to match the byte properties.
        /// </summary>
        private NumericUpDown numSunriseOffset;
        private NumericUpDown numSunsetOffset;
        private NumericUpDown numFallbackSunsetTimeWindow;
        private NumericUpDown numFallbackSunsetOffset;
        private NumericUpDown numFallbackSunriseOffset;
        private NumericUpDown numFallbackSunriseTimeWindow;
        /// <summary>
        /// Each popup picture hosts one calculated-time label and is shifted 53 pixels left or
        /// right according to the sign of its offset.
        /// </summary>
        private PictureBox imgSunsetOffset;
        private PictureBox imgFallbackSunsetOffset;
        private PictureBox imgSunriseOffset;
        private PictureBox imgFallbackSunriseOffset;

        // group of control being (in show / hide manner) enabled/disabled based on the customer wish of astro clock mode / astro clock mode fallback
        private readonly TableLayoutGroup groupCalculatedInfo;
        private readonly TableLayoutGroup groupAstroImage;
        private readonly TableLayoutGroup groupFallbackImage;
        private readonly TableLayoutGroup groupByAstro;
        private readonly TableLayoutGroup groupByFallback;
        /// <summary>
        /// Rows switched together when EnableAstroClock or EnableAstroClockFallback changes: each
        /// array holds the caption group and the picture group of one mode.
        /// </summary>
        private readonly TableLayoutGroup[] byAstro;
        private readonly TableLayoutGroup[] byFallback;

        /// <summary>
        /// Order matters here. InitializeGUIControls adds widgets to imgAstroClock and
        /// imgAstroClockFallback, which InitializeComponent creates. The groups wrap designer
        /// controls too, so they can only be built after both calls.
        /// </summary>
        public AstroClockControl()
        {
            InitializeComponent();
            InitializeGUIControls();

            // The control observes its own PropertyChanged event, so its UI updates go through the
            // same notifications that external listeners receive.
            PropertyChanged += This_PropertyChanged;

            // Each group names the table row its control was placed in by InitializeComponent:
            // caption row 1, astro picture row 2, fallback caption row 3, fallback picture row 4
            // and info panel row 5. All groups start with Visible false.
            this.groupByAstro = new TableLayoutGroup() { Controls = { lblByAstroClock }, Rows = { 1 }, Visible = false };
            this.groupAstroImage = new TableLayoutGroup() { Controls = { imgAstroClock }, Rows = { 2 }, SizeType = SizeType.AutoSize, Visible = false };
            this.groupByFallback = new TableLayoutGroup() { Controls = { lblByAstroClockFallback }, Rows = { 3 }, Visible = false };
            this.groupFallbackImage = new TableLayoutGroup() { Controls = { imgAstroClockFallback }, Rows = { 4 }, SizeType = SizeType.AutoSize, Visible = false };
            this.groupCalculatedInfo = new TableLayoutGroup() { Controls = { tableFallbackApplyInfo }, Rows = { 5 }, Visible = false };
            this.byAstro = new TableLayoutGroup[] { groupByAstro, groupAstroImage };
            this.byFallback = new TableLayoutGroup[] { groupByFallback, groupFallbackImage };
        }

        /// <summary>
        /// Builds the widgets that overlay the two background pictures. Coordinates are pixels
        /// relative to the picture box each widget is later added to, with sunset items on the left
        /// half and sunrise items on the right half.
        /// </summary>
        private void InitializeGUIControls()
        {
            this.lblSunset = new Label()
            {
                Text = Strings.Sunset,
                Location = new Point(0, 12),
                Size = new Size(140, 24),
                Font = new Font("Microsoft Sans Serif", 10F),
                TextAlign = ContentAlignment.MiddleRight,
                BackColor = Color.Transparent
            };

            this.lblSunsetTime = new Label()
            {
                Location = new Point(144, 9),
                Size = new Size(64, 30),
                Font = new Font("Microsoft Sans Serif", 13F),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunset = new Label()
            {
                Text = Strings.Sunset,
                Location = new Point(0, 12),
                Size = new Size(140, 24),
                Font = new Font("Microsoft Sans Serif", 10F),
                TextAlign = ContentAlignment.MiddleRight,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunsetTime = new Label()
            {
                Location = new Point(144, 9),
                Size = new Size(64, 30),
                Font = new Font("Microsoft Sans Serif", 13F),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };

            // The sunrise caption sits right of its time label at x 408 and is left aligned,
            // mirroring the right-aligned sunset caption on the left half.
            this.lblSunrise = new Label()
            {
                Text = Strings.Sunrise,
                Location = new Point(511, 12),
                Size = new Size(140, 24),
                Font = new Font("Microsoft Sans Serif", 10F),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };

            this.lblSunriseTime = new Label()
            {
                Location = new Point(408, 9),
                Size = new Size(64, 30),
                Font = new Font("Microsoft Sans Serif", 13F),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunrise = new Label()
            {
                Text = Strings.Sunrise,
                Location = new Point(511, 12),
                Size = new Size(140, 24),
                Font = new Font("Microsoft Sans Serif", 10F),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunriseTime = new Label()
            {
                Location = new Point(408, 9),
                Size = new Size(64, 30),
                Font = new Font("Microsoft Sans Serif", 13F),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };

            this.lblSunsetOffset = new Label()
            {
                Text = Strings.Offset,
                Location = new Point(142, 137),
                Size = new Size(106, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };

            // Sunset time window fields sit at the far left, and the sunrise ones at the far right
            // starting at x 511, outside the offset fields.
            this.lblFallbackSunsetTimeWindow = new Label()
            {
                Text = Strings.TimeWindow,
                Location = new Point(38, 137),
                Size = new Size(104, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunsetOffset = new Label()
            {
                Text = Strings.Offset,
                Location = new Point(142, 137),
                Size = new Size(106, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            this.lblSunriseOffset = new Label()
            {
                Text = Strings.Offset,
                Location = new Point(405, 137),
                Size = new Size(106, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };

            this.lblFallbackSunriseOffset = new Label()
            {
                Text = Strings.Offset,
                Location = new Point(405, 137),
                Size = new Size(106, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };

            this.lblFallbackSunriseTimeWindow = new Label()
            {
                Text = Strings.TimeWindow,
                Location = new Point(511, 137),
                Size = new Size(104, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            // The window-end label near the right edge of the fallback picture; UpdateTable
            // replaces its text once a sunrise time is known.
            this.lblFallbackSunriseTimeWindowCalculated = new Label()
            {
                Text = "12:34",
                Location = new Point(590, 68),
                Size = new Size(50, 23),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
            };

            this.lblFallbackSunsetTimeWindowCalculated = new Label()
            {
                Text = "12:34",
                Location = new Point(11, 68),
                Size = new Size(53, 23),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
            };

            // Placed at (1, 2) inside its popup picture box rather than on the background, because
            // it is added to that box's Controls below; only UpdateTable sets its text.
            this.lblSunriseOffsetCalculated = new Label()
            {
                Location = new Point(1, 2),
                Size = new Size(53, 23),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunriseOffsetCalculated = new Label()
            {
                Location = new Point(1, 2),
                Size = new Size(53, 23),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent
            };

            this.lblSunsetOffsetCalculated = new Label()
            {
                Location = new Point(1, 2),
                Size = new Size(53, 23),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
            };

            this.lblFallbackSunsetOffsetCalculated = new Label()
            {
                Location = new Point(1, 2),
                Size = new Size(53, 23),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
            };

            // The bounds equal sbyte.MinValue and sbyte.MaxValue, so the change handler's range
            // check never rejects a value this editor allows.
            this.numSunsetOffset = new NumericUpDown
            {
                Minimum = -128,
                Maximum = 127,
                Size = new Size(45, 24),
                Location = new Point(145, 190),
            };
            // Both events call the same handler. ValueChanged also fires when the SunsetOffset
            // setter writes this editor, and the setter's equality check then stops the round
            // trip.
            this.numSunsetOffset.KeyUp += NumSunsetOffset_Changed;
            this.numSunsetOffset.ValueChanged += NumSunsetOffset_Changed;

            this.numSunriseOffset = new NumericUpDown
            {
                Minimum = -128,
                Maximum = 127,
                Size = new Size(45, 24),
                Location = new Point(410, 190),
            };
            this.numSunriseOffset.KeyUp += NumSunriseOffset_Changed;
            this.numSunriseOffset.ValueChanged += NumSunriseOffset_Changed;

            this.lblSunsetOffsetMin = new Label()
            {
                Text = Strings.Min,
                Location = new Point(197, 187),
                Size = new Size(44, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            this.lblSunriseOffsetMin = new Label()
            {
                Text = Strings.Min,
                Location = new Point(460, 187),
                Size = new Size(44, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            this.numFallbackSunsetOffset = new NumericUpDown
            {
                Minimum = -128,
                Maximum = 127,
                Size = new Size(45, 24),
                Location = new Point(145, 190),
            };
            this.numFallbackSunsetOffset.KeyUp += NumFallbackSunsetOffset_Changed;
            this.numFallbackSunsetOffset.ValueChanged += NumFallbackSunsetOffset_Changed;

            this.numFallbackSunriseOffset = new NumericUpDown
            {
                Minimum = -128,
                Maximum = 127,
                Size = new Size(45, 24),
                Location = new Point(410, 190),
            };
            this.numFallbackSunriseOffset.KeyUp += NumFallbackSunriseOffset_Changed;
            this.numFallbackSunriseOffset.ValueChanged += NumFallbackSunriseOffset_Changed;

            this.lblFallbackSunsetOffsetMin = new Label()
            {
                Text = Strings.Min,
                Location = new Point(197, 187),
                Size = new Size(44, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            this.lblFallbackSunriseOffsetMin = new Label()
            {
                Text = Strings.Min,
                Location = new Point(460, 187),
                Size = new Size(44, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            // Time window editors take 0 to 255, the byte range of the matching properties.
            this.numFallbackSunsetTimeWindow = new NumericUpDown
            {
                Minimum = 0,
                Maximum = 255,
                Size = new Size(45, 24),
                Location = new Point(45, 190),
            };
            this.numFallbackSunsetTimeWindow.KeyUp += NumFallbackSunsetTimeWindow_Changed;
            this.numFallbackSunsetTimeWindow.ValueChanged += NumFallbackSunsetTimeWindow_Changed;

            this.numFallbackSunriseTimeWindow = new NumericUpDown
            {
                Minimum = 0,
                Maximum = 255,
                Size = new Size(45, 24),
                Location = new Point(518, 190),
            };
            this.numFallbackSunriseTimeWindow.KeyUp += NumFallbackSunriseTimeWindow_Changed;
            this.numFallbackSunriseTimeWindow.ValueChanged += NumFallbackSunriseTimeWindow_Changed;

            this.lblFallbackSunsetTimeWindowMin = new Label()
            {
                Text = Strings.Min,
                Location = new Point(91, 187),
                Size = new Size(44, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };

            this.lblFallbackSunriseTimeWindowMin = new Label()
            {
                Text = Strings.Min,
                Location = new Point(564, 187),
                Size = new Size(44, 23),
                Font = new Font("Microsoft Sans Serif", 9.5F),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            // Base x values of 167 for sunset and 431 for sunrise are the zero-offset positions;
            // UpdateTable moves each box relative to these numbers.
            this.imgSunsetOffset = new PictureBox()
            {
                Size = new Size(54, 40),
                Image = Pictures.AstroClockPopup,
                Location = new Point(167, 66),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent
            };

            this.imgFallbackSunsetOffset = new PictureBox()
            {
                Size = new Size(54, 40),
                Image = Pictures.AstroClockPopup,
                Location = new Point(167, 66),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent
            };

            this.imgSunriseOffset = new PictureBox()
            {
                Size = new Size(54, 40),
                Image = Pictures.AstroClockPopup,
                Location = new Point(431, 66),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent
            };

            this.imgFallbackSunriseOffset = new PictureBox()
            {
                Size = new Size(54, 40),
                Image = Pictures.AstroClockPopup,
                Location = new Point(431, 66),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent
            };

            // Each calculated-time label is nested in its popup picture, so it moves together with
            // the popup.
            this.imgSunsetOffset.Controls.Add(this.lblSunsetOffsetCalculated);
            this.imgFallbackSunsetOffset.Controls.Add(this.lblFallbackSunsetOffsetCalculated);
            this.imgSunriseOffset.Controls.Add(this.lblSunriseOffsetCalculated);
            this.imgFallbackSunriseOffset.Controls.Add(this.lblFallbackSunriseOffsetCalculated);

            // Normal widgets go on imgAstroClock and fallback widgets on imgAstroClockFallback, so
            // each set is parented to its own background picture.
            this.imgAstroClock.Controls.AddRange(new Control[]
            {
                lblSunset,
                lblSunsetTime,
                lblSunrise,
                lblSunriseTime,
                lblSunsetOffset,
                lblSunriseOffset,
                numSunriseOffset,
                numSunsetOffset,
                lblSunsetOffsetMin,
                lblSunriseOffsetMin,
                imgSunsetOffset,
                imgSunriseOffset
            });

            this.imgAstroClockFallback.Controls.AddRange(new Control[]
            {
                lblFallbackSunset,
                lblFallbackSunsetTime,
                lblFallbackSunrise,
                lblFallbackSunriseTime,
                lblFallbackSunsetOffset,
                lblFallbackSunsetTimeWindow,
                lblFallbackSunriseOffset,
                lblFallbackSunriseTimeWindow,
                lblFallbackSunsetTimeWindowCalculated,
                lblFallbackSunriseTimeWindowCalculated,
                numFallbackSunriseOffset,
                numFallbackSunsetOffset,
                lblFallbackSunsetOffsetMin,
                lblFallbackSunriseOffsetMin,
                numFallbackSunsetTimeWindow,
                numFallbackSunriseTimeWindow,
                lblFallbackSunsetTimeWindowMin,
                lblFallbackSunriseTimeWindowMin,
                imgFallbackSunsetOffset,
                imgFallbackSunriseOffset
            });
        }

        #region Update UI

        /// <summary>
        /// A map from property-name lists to UI actions, built lazily on first use. Keys are arrays
        /// compared by reference, so nothing looks them up; RefreshProperty scans all entries
        /// instead. Rules: sunrise window end = sunrise + offset + window, and sunset window start
        /// = sunset + offset - window. Example: sunrise 06:40, fallback offset 10, window 30 gives
        /// 06:50 and 07:20. Sunset 19:00, offset -5, window 20 gives 18:55 and 18:35. A null astro
        /// time makes the whole expression null, and that null is assigned to Text.
        /// </summary>
        private Dictionary<string[], Action> UpdateTable
            =>
                m_updateTable
                ?? (m_updateTable = new Dictionary<string[], Action> {
                        { new[] { nameof(this.AstroClockSunrise), nameof(this.SunriseFallbackTimeWindow), nameof(this.SunriseFallbackOffset) }, () => lblFallbackSunriseTimeWindowCalculated.Text = AstroClockSunrise?.AddMinutes(SunriseFallbackOffset + SunriseFallbackTimeWindow).ToString("HH:mm") },
                        { new[] { nameof(this.AstroClockSunrise), nameof(this.SunriseFallbackOffset) }, () => lblFallbackSunriseOffsetCalculated.Text = AstroClockSunrise?.AddMinutes(SunriseFallbackOffset).ToString("HH:mm") },
                        { new[] { nameof(this.AstroClockSunset), nameof(this.SunsetFallbackTimeWindow), nameof(this.SunsetFallbackOffset) }, () => lblFallbackSunsetTimeWindowCalculated.Text = AstroClockSunset?.AddMinutes(SunsetFallbackOffset - SunsetFallbackTimeWindow).ToString("HH:mm") },
                        { new[] { nameof(this.AstroClockSunset), nameof(this.SunsetFallbackOffset) }, () => lblFallbackSunsetOffsetCalculated.Text = AstroClockSunset?.AddMinutes(SunsetFallbackOffset).ToString("HH:mm") },
                        { new[] { nameof(this.AstroClockSunrise), nameof(this.SunriseOffset) }, () => lblSunriseOffsetCalculated.Text = AstroClockSunrise?.AddMinutes(SunriseOffset).ToString("HH:mm") },
                        { new[] { nameof(this.AstroClockSunset), nameof(this.SunsetOffset) }, () => lblSunsetOffsetCalculated.Text = AstroClockSunset?.AddMinutes(SunsetOffset).ToString("HH:mm") },
                        { new[] { nameof(this.GPS), nameof(this.DeviceTime) }, () => {
                                // Once both times exist they are recalculated only when a device
                                // time or a GPS position with a fix is available. Otherwise the
                                // stored times are kept.
                                if (AstroClockSunrise != null
                                    && AstroClockSunset != null
                                    && DeviceTime == null
                                    && GPS?.HasPosition != true)
                                    return;
                                // Uses the device time when set, otherwise the local clock. Uses
                                // the GPS position only when it has a fix, otherwise a fixed
                                // default pair. The calculator receives longitude before latitude.
                                AstroClockCalculator.CalculateSunriseSunsetUniversalTime(DeviceTime ?? DateTime.Now, GPS?.HasPosition == true ? (double)GPS.Longitude : 8.5065, GPS?.HasPosition == true ? (double)GPS.Lattitude : 47.38162, out var sunrise, out var sunset);
                                // The info panel row is shown only when the calculation returned
                                // no sunrise or no sunset; in that case the stored times stay
                                // unchanged.
                                var visibility = sunrise == null || sunset == null;
                                groupCalculatedInfo.Visible = visibility;
                                if (visibility) return;
                                // Assigning these raises PropertyChanged, which re-enters
                                // RefreshProperty synchronously and updates the time labels and
                                // every calculated label that depends on them.
                                AstroClockSunrise = sunrise;
                                AstroClockSunset = sunset;
                            }
                        },
                        { new[] { nameof(this.AstroClockSunset) }, () =>
                            {
                                // The normal and fallback views show the same astro time; a null
                                // time sets both labels to an empty string.
                                lblSunsetTime.Text = AstroClockSunset?.ToString("HH:mm") ?? String.Empty;
                                lblFallbackSunsetTime.Text = AstroClockSunset?.ToString("HH:mm") ?? String.Empty;
                            }
                        },
                        { new[] { nameof(this.AstroClockSunrise) }, () =>
                            {
                                lblSunriseTime.Text = AstroClockSunrise?.ToString("HH:mm") ?? String.Empty;
                                lblFallbackSunriseTime.Text = AstroClockSunrise?.ToString("HH:mm") ?? String.Empty;
                            }
                        },
                        {
                            new [] { nameof(this.EnableAstroClock) },
                            () =>
                            {
                                // Shows or hides the normal mode's caption and picture rows
                                // together; the next entry does the same for the fallback pair.
                                foreach (var group in byAstro)
                                    group.Visible = EnableAstroClock;
                            }
                        },
                        {
                            new [] { nameof(this.EnableAstroClockFallback) },
                            () =>
                            {
                                foreach (var group in byFallback)
                                {
                                    group.Visible = EnableAstroClockFallback;
                                }
                            }
                        },
                        {
                            new [] { nameof(this.SunriseOffset) },
                            () =>
                            {
                                // Reduces the offset to its sign (-1, 0 or 1), so the popup has
                                // only three positions whatever the size of the offset.
                                var dir = 0;
                                if (SunriseOffset < 0)
                                    dir = -1;
                                else if (SunriseOffset > 0)
                                    dir = 1;

                                // Example: a SunriseOffset of -15 gives x = 431 - 53 = 378, zero
                                // keeps 431, and +1 gives 484; y stays at 66.
                                this.imgSunriseOffset.Location = new Point(431 + dir * 53, 66);
                            }
                        },
                        {
                            new [] { nameof(this.SunsetOffset) },
                            () =>
                            {
                                var dir = 0;
                                if (SunsetOffset < 0)
                                    dir = -1;
                                else if (SunsetOffset > 0)
                                    dir = 1;

                                // Same three-position rule from base x 167, giving 114, 167 or
                                // 220.
                                this.imgSunsetOffset.Location = new Point(167 + dir * 53, 66);
                            }
                        },
                        {
                            new [] { nameof(this.SunriseFallbackOffset) },
                            () =>
                            {
                                // Fallback popups use the same bases and step as the normal ones,
                                // because both widget sets sit at equal coordinates on their own
                                // pictures.
                                var dir = 0;
                                if (SunriseFallbackOffset < 0)
                                    dir = -1;
                                else if (SunriseFallbackOffset > 0)
                                    dir = 1;

                                this.imgFallbackSunriseOffset.Location = new Point(431 + dir * 53, 66);
                            }
                        },
                        {
                            new [] { nameof(this.SunsetFallbackOffset) },
                            () =>
                            {
                                var dir = 0;
                                if (SunsetFallbackOffset < 0)
                                    dir = -1;
                                else if (SunsetFallbackOffset > 0)
                                    dir = 1;

                                this.imgFallbackSunsetOffset.Location = new Point(167 + dir * 53, 66);
                            }
                        },
                    });
        /// <summary>
        /// Cache behind UpdateTable; it stays null until the table is first read.
        /// </summary>
        private Dictionary<string[], Action> m_updateTable;

        /// <summary>
        /// If <c>true</c> ui will be updated.
        /// </summary>
        public bool EnableRefresh { get; set; }

        bool m_enableAstroClockFallback;

        /// <summary>
        /// Setting a different value raises PropertyChanged, which switches the fallback caption
        /// and picture rows; an equal value does nothing.
        /// </summary>
        public bool EnableAstroClockFallback
        {
            get => m_enableAstroClockFallback;
            set
            {
                if (value == m_enableAstroClockFallback) return;
                m_enableAstroClockFallback = value;
                NotifyPropertyChanged(nameof(this.EnableAstroClockFallback));
            }
        }

        bool m_enableAstroClock;
        /// <summary>
        /// Setting a different value switches the normal mode's caption and picture rows; an equal
        /// value does nothing.
        /// </summary>
        public bool EnableAstroClock
        {
            get => m_enableAstroClock;
            set
            {
                if (value == m_enableAstroClock) return;
                m_enableAstroClock = value;
                NotifyPropertyChanged(nameof(this.EnableAstroClock));
            }
        }

        DateTime? m_astroSunrise;
        /// <summary>
        /// A change updates both sunrise time labels and the three calculated sunrise labels. Null
        /// is accepted and results in empty or null label texts.
        /// </summary>
        public DateTime? AstroClockSunrise
        {
            get => m_astroSunrise;
            set
            {
                if (value == m_astroSunrise) return;
                m_astroSunrise = value;
                NotifyPropertyChanged(nameof(this.AstroClockSunrise));
            }
        }

        DateTime? m_astroSunset;
        /// <summary>
        /// A change updates both sunset time labels and the three calculated sunset labels. Null is
        /// accepted just as for the sunrise time.
        /// </summary>
        public DateTime? AstroClockSunset
        {
            get => m_astroSunset;
            set
            {
                if (value == m_astroSunset) return;
                m_astroSunset = value;
                NotifyPropertyChanged(nameof(this.AstroClockSunset));
            }
        }


        GPSModule m_gps;
        /// <summary>
        /// Replacing the module, compared with ==, reruns the sunrise/sunset calculation. Assigning
        /// a module equal to the current one does not, even if its position has changed since.
        /// </summary>
        public GPSModule GPS
        {
            get => m_gps;
            set
            {
                if (value == m_gps) return;
                m_gps = value;
                NotifyPropertyChanged(nameof(this.GPS));
            }
        }

        DateTime? m_deviceTime;
        /// <summary>
        /// A new device time reruns the calculation. When it is null, DateTime.Now is used, unless
        /// both astro times already exist and the GPS has no fix.
        /// </summary>
        public DateTime? DeviceTime
        {
            get => m_deviceTime;
            set
            {
                if (value == m_deviceTime) return;
                m_deviceTime = value;
                NotifyPropertyChanged(nameof(this.DeviceTime));
            }
        }

        sbyte m_sunriseOffset;
        /// <summary>
        /// Offset in minutes, from -128 to 127. A change writes its editor, recalculates the
        /// sunrise offset label and moves the sunrise popup.
        /// </summary>
        public sbyte SunriseOffset
        {
            get => m_sunriseOffset;
            set
            {
                if (value == m_sunriseOffset) return;
                m_sunriseOffset = value;
                // The field is already stored when the editor is written, so the ValueChanged
                // handler this triggers calls the setter with an equal value and returns at once.
                numSunriseOffset.Value = value;
                NotifyPropertyChanged(nameof(this.SunriseOffset));
            }
        }

        sbyte m_sunsetOffset;
        public sbyte SunsetOffset
        {
            get => m_sunsetOffset;
            set
            {
                if (value == m_sunsetOffset) return;
                m_sunsetOffset = value;
                numSunsetOffset.Value = value;
                NotifyPropertyChanged(nameof(this.SunsetOffset));
            }
        }

        byte m_sunriseFallbackTimeWindow;
        /// <summary>
        /// Fallback sunrise time window in minutes, from 0 to 255; it only affects the sunrise
        /// window-end label.
        /// </summary>
        public byte SunriseFallbackTimeWindow
        {
            get => m_sunriseFallbackTimeWindow;
            set
            {
                if (value == m_sunriseFallbackTimeWindow) return;
                m_sunriseFallbackTimeWindow = value;
                numFallbackSunriseTimeWindow.Value = value;
                NotifyPropertyChanged(nameof(this.SunriseFallbackTimeWindow));
            }
        }

        byte m_sunsetFallbackTimeWindow;
        /// <summary>
        /// Fallback sunset time window in minutes, from 0 to 255; it only affects the sunset
        /// window-start label.
        /// </summary>
        public byte SunsetFallbackTimeWindow
        {
            get => m_sunsetFallbackTimeWindow;
            set
            {
                if (value == m_sunsetFallbackTimeWindow) return;
                m_sunsetFallbackTimeWindow = value;
                numFallbackSunsetTimeWindow.Value = value;
                NotifyPropertyChanged(nameof(this.SunsetFallbackTimeWindow));
            }
        }

        sbyte m_sunriseFallbackOffset;
        /// <summary>
        /// Fallback sunrise offset in minutes; it feeds both the fallback sunrise offset label and
        /// the window-end label, and moves the fallback sunrise popup.
        /// </summary>
        public sbyte SunriseFallbackOffset
        {
            get => m_sunriseFallbackOffset;
            set
            {
                if (value == m_sunriseFallbackOffset) return;
                m_sunriseFallbackOffset = value;
                numFallbackSunriseOffset.Value = value;
                NotifyPropertyChanged(nameof(this.SunriseFallbackOffset));
            }
        }

        sbyte m_sunsetFallbackOffset;
        /// <summary>
        /// Fallback sunset offset in minutes; it feeds both the fallback sunset offset label and
        /// the window-start label, and moves the fallback sunset popup.
        /// </summary>
        public sbyte SunsetFallbackOffset
        {
            get => m_sunsetFallbackOffset;
            set
            {
                if (value == m_sunsetFallbackOffset) return;
                m_sunsetFallbackOffset = value;
                numFallbackSunsetOffset.Value = value;
                NotifyPropertyChanged(nameof(this.SunsetFallbackOffset));
            }
        }

        /// <summary>
        /// Passes the control's own notifications to RefreshProperty without forcing, so only
        /// actions listing that name run.
        /// </summary>
        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e) => RefreshProperty(e.PropertyName);

        #endregion

        #region Event Handler

        /// <summary>
        /// Each editor handler copies the editor's decimal value into its property after checking
        /// that it fits the property's type. Out-of-range values are ignored, and the cast drops
        /// any fraction.
        /// </summary>
        private void NumFallbackSunriseOffset_Changed(object sender, EventArgs e)
        {
            var value = numFallbackSunriseOffset.Value;
            if (value < sbyte.MinValue || value > sbyte.MaxValue) return;
            SunriseFallbackOffset = (sbyte)value;
        }

        private void NumFallbackSunsetOffset_Changed(object sender, EventArgs e)
        {
            var value = numFallbackSunsetOffset.Value;
            if (value < sbyte.MinValue || value > sbyte.MaxValue) return;
            SunsetFallbackOffset = (sbyte)value;
        }

        private void NumFallbackSunriseTimeWindow_Changed(object sender, EventArgs e)
        {
            var value = numFallbackSunriseTimeWindow.Value;
            if (value < byte.MinValue || value > byte.MaxValue) return;
            SunriseFallbackTimeWindow = (byte)value;
        }

        private void NumFallbackSunsetTimeWindow_Changed(object sender, EventArgs e)
        {
            // Takes the absolute value before the byte range check; with the editor's minimum of
            // 0, this leaves the value unchanged.
            var value = Math.Abs(numFallbackSunsetTimeWindow.Value);
            if (value < byte.MinValue || value > byte.MaxValue) return;
            SunsetFallbackTimeWindow = (byte)value;
        }

        private void NumSunsetOffset_Changed(object sender, EventArgs e)
        {
            var value = numSunsetOffset.Value;
            if (value < sbyte.MinValue || value > sbyte.MaxValue) return;
            SunsetOffset = (sbyte)value;
        }

        private void NumSunriseOffset_Changed(object sender, EventArgs e)
        {
            var value = numSunriseOffset.Value;
            if (value < sbyte.MinValue || value > sbyte.MaxValue) return;
            SunriseOffset = (sbyte)value;
        }

        #endregion

        /// <summary>
        /// Runs the UpdateTable actions for one property name, or all actions when force is true.
        /// propertyName is ignored when forcing, which is why ForceRefresh passes null.
        /// </summary>
        private void RefreshProperty(string propertyName, bool force = false)
        {
            // While EnableRefresh is false, property changes are stored but the UI is not touched,
            // and ForceRefresh does nothing either. Set it to true before calling ForceRefresh to
            // bring the UI up to date.
            if (!EnableRefresh) return;
            // A forced pass also runs the GPS/DeviceTime action, which can set the astro times and
            // start a nested refresh for them in the middle of this loop.
            if (force)
                foreach (var action in UpdateTable.Select(pair => pair.Value))
                    InvokeActionIfRequired(action);
            else
                foreach (var action in UpdateTable.Where(x => x.Key.Contains(propertyName)).Select(pair => pair.Value))
                    InvokeActionIfRequired(action);
        }

        /// <summary>
        /// From a non-UI thread the action is queued with BeginInvoke and runs later, without the
        /// caller waiting; on the UI thread it runs at once.
        /// </summary>
        private void InvokeActionIfRequired(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        #region UILoader

        /// <summary>
        /// Copies the six offset and window settings in; each changed value writes its editor and
        /// raises PropertyChanged. The enable flags, GPS and device time are left as they are.
        /// </summary>
        public void LoadValues(BridaLio.OperationMode.LedOperationMode ledOperationMode)
        {
            this.SunriseOffset = ledOperationMode.AstroClockSunriseOffset;
            this.SunsetOffset = ledOperationMode.AstroClockSunsetOffset;
            this.SunriseFallbackOffset = ledOperationMode.AstroClockFallbackSunriseOffset;
            this.SunsetFallbackOffset = ledOperationMode.AstroClockFallbackSunsetOffset;
            this.SunriseFallbackTimeWindow = ledOperationMode.AstroClockFallbackSunriseTimeWindow;
            this.SunsetFallbackTimeWindow = ledOperationMode.AstroClockFallbackSunsetTimeWindow;
        }

        /// <summary>
        /// Copies out the six settings as the properties currently hold them; the editor handlers
        /// keep those properties in step with the editors.
        /// </summary>
        public void SaveValues(BridaLio.OperationMode.LedOperationMode ledOperationMode)
        {
            ledOperationMode.AstroClockSunriseOffset = this.SunriseOffset;
            ledOperationMode.AstroClockSunsetOffset = this.SunsetOffset;
            ledOperationMode.AstroClockFallbackSunriseOffset = this.SunriseFallbackOffset;
            ledOperationMode.AstroClockFallbackSunsetOffset = this.SunsetFallbackOffset;
            ledOperationMode.AstroClockFallbackSunriseTimeWindow = this.SunriseFallbackTimeWindow;
            ledOperationMode.AstroClockFallbackSunsetTimeWindow = this.SunsetFallbackTimeWindow;
        }

        /// <summary>
        /// Reruns every UpdateTable action, for example after EnableRefresh becomes true; it has no
        /// effect while EnableRefresh is false.
        /// </summary>
        public void ForceRefresh() => RefreshProperty(null, true);

        #endregion

        #region Designer

        /// <summary>
        /// Designer-created members; components is the container passed to both
        /// DoubleBufferedTableLayoutPanel constructors and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private DoubleBufferedTableLayoutPanel table;
        private Label lblAstroClock;
        private Label lblByAstroClock;
        private Label lblByAstroClockFallback;
        private PictureBox imgAstroClockFallback;
        private PictureBox imgAstroClock;
        private DoubleBufferedTableLayoutPanel tableFallbackApplyInfo;
        private Label lblFallbackApplyInfo;
        private PictureBox pictureBox2;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base control
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a six-row table with the title in row 0, normal caption and
        /// picture in rows 1 and 2, fallback caption and picture in rows 3 and 4, and an
        /// icon-and-text info panel in row 5. Sizes and texts come from the resource file, and
        /// layout stays suspended until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AstroClockControl));
            this.table = new DoubleBufferedTableLayoutPanel(this.components);
            this.lblAstroClock = new Label();
            this.lblByAstroClock = new Label();
            this.lblByAstroClockFallback = new Label();
            this.imgAstroClockFallback = new PictureBox();
            this.tableFallbackApplyInfo = new DoubleBufferedTableLayoutPanel(this.components);
            this.lblFallbackApplyInfo = new Label();
            this.pictureBox2 = new PictureBox();
            this.imgAstroClock = new PictureBox();
            this.table.SuspendLayout();
            ((ISupportInitialize)this.imgAstroClockFallback).BeginInit();
            this.tableFallbackApplyInfo.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this.imgAstroClock).BeginInit();
            this.SuspendLayout();
            //
            // table
            //
            resources.ApplyResources(this.table, "table");
            this.table.Controls.Add(this.lblAstroClock, 0, 0);
            this.table.Controls.Add(this.lblByAstroClock, 0, 1);
            this.table.Controls.Add(this.lblByAstroClockFallback, 0, 3);
            this.table.Controls.Add(this.imgAstroClockFallback, 0, 4);
            this.table.Controls.Add(this.tableFallbackApplyInfo, 0, 5);
            this.table.Controls.Add(this.imgAstroClock, 0, 2);
            this.table.Name = "table";
            //
            // lblAstroClock
            //
            resources.ApplyResources(this.lblAstroClock, "lblAstroClock");
            this.lblAstroClock.Name = "lblAstroClock";
            //
            // lblByAstroClock
            //
            resources.ApplyResources(this.lblByAstroClock, "lblByAstroClock");
            this.lblByAstroClock.Name = "lblByAstroClock";
            //
            // lblByAstroClockFallback
            //
            resources.ApplyResources(this.lblByAstroClockFallback, "lblByAstroClockFallback");
            this.lblByAstroClockFallback.Name = "lblByAstroClockFallback";
            //
            // imgAstroClockFallback
            //
            this.imgAstroClockFallback.Image = Pictures.AstroClockFallbackBackground;
            resources.ApplyResources(this.imgAstroClockFallback, "imgAstroClockFallback");
            this.imgAstroClockFallback.Name = "imgAstroClockFallback";
            this.imgAstroClockFallback.TabStop = false;
            //
            // tableFallbackApplyInfo
            //
            resources.ApplyResources(this.tableFallbackApplyInfo, "tableFallbackApplyInfo");
            this.tableFallbackApplyInfo.Controls.Add(this.lblFallbackApplyInfo, 1, 0);
            this.tableFallbackApplyInfo.Controls.Add(this.pictureBox2, 0, 0);
            this.tableFallbackApplyInfo.Name = "tableFallbackApplyInfo";
            //
            // lblFallbackApplyInfo
            //
            resources.ApplyResources(this.lblFallbackApplyInfo, "lblFallbackApplyInfo");
            this.lblFallbackApplyInfo.ForeColor = Color.MidnightBlue;
            this.lblFallbackApplyInfo.Name = "lblFallbackApplyInfo";
            //
            // pictureBox2
            //
            this.pictureBox2.Image = Pictures.info24;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            //
            // imgAstroClock
            //
            this.imgAstroClock.Image = Pictures.AstroClockBackground;
            resources.ApplyResources(this.imgAstroClock, "imgAstroClock");
            this.imgAstroClock.Name = "imgAstroClock";
            this.imgAstroClock.TabStop = false;
            //
            // AstroClockControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.table);
            this.Name = "AstroClockControl";
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            ((ISupportInitialize)this.imgAstroClockFallback).EndInit();
            this.tableFallbackApplyInfo.ResumeLayout(false);
            this.tableFallbackApplyInfo.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this.imgAstroClock).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
