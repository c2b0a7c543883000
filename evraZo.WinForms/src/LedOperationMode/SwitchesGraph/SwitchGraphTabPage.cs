/*
 * One tab page of the switch graph, with seven day check boxes, a graph editor and a step list,
 * all tied to the page's day bitmask and one shared step list. Days can change through the
 * property or through a check box. Both paths refresh the tab caption and raise a "Days"
 * notification, which the owning tab control uses to rebalance days across pages. Base-state
 * changes from the graph editor are re-raised under the same names, and most setters only forward
 * values to the graph or list control.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using evneRo;
using BridaLio;

using evraZo.WinForms.LedOperationMode.Shared;
using BridaLio.Calendar;
using System.Collections.Generic;

namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    class SwitchGraphTabPage : FlatTabPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Indexed by DayOfWeek value (0 is Sunday), not by display position; each box's Tag holds
        /// its WeekDays flag.
        /// </summary>
        private FlatCheckBox[] DayCheckBoxes = new FlatCheckBox[7];
        private SwitchGraphEditorControl GraphControl;
        private SwitchGraphStepListControl ListControl;

        /// <summary>
        /// A run of consecutive days for the caption, held as its first and last day; both being
        /// zero means no day has been added yet.
        /// </summary>
        private class DayRange
        {
            public WeekDays StartDay, EndDay;

            public bool IsEmpty
            {
                get { return StartDay == 0 && EndDay == 0; }
            }

            public bool IsSingleDay
            {
                get { return StartDay == EndDay && StartDay != 0; }
            }

            /// <summary>
            /// The first call sets both ends and later calls only move EndDay, so days must be
            /// added in ascending order.
            /// </summary>
            public void AddDay(WeekDays day)
            {
                if (StartDay == 0)
                {
                    StartDay = day;
                }
                EndDay = day;
            }

            /// <summary>
            /// When StartDay is above EndDay the run wraps across the end of the week, so a day
            /// matches if it is at or after the start or at or before the end.
            /// </summary>
            public bool Contains(WeekDays day)
            {
                if (StartDay <= EndDay)
                {
                    return day >= StartDay && day <= EndDay;
                }
                else
                {
                    return day >= StartDay || day <= EndDay;
                }
            }

        }

        #region Properties

        private WeekDays days;

        public WeekDays Days
        {
            get { return this.days; }
            // Writes the field, refreshes the check boxes and raises "Days" only on a real change.
            set
            {
                if (value != this.days)
                {
                    this.days = value;
                    this.UpdateDayCheckBoxes();
                    this.OnDaysChanged();
                }
            }
        }

        public byte BaseStates
        {
            get { return GraphControl.BaseStates; }
            set { this.GraphControl.BaseStates = value; }
        }

        /// <summary>
        /// Read from the list control but written to both controls, so the graph and the list show
        /// the same base motion value.
        /// </summary>
        public byte BaseMotionStates
        {
            get { return this.ListControl.BaseMotionStates; }
            set
            {
                ListControl.BaseMotionStates = value;
                GraphControl.BaseMotionStates = value;
            }
        }

        private byte stateVisibilityMask = 0xff;

        public byte StateVisibilityMask
        {
            get { return stateVisibilityMask; }
            set {
                if (stateVisibilityMask != value)
                {
                    stateVisibilityMask = value;
                    ListControl.StateVisibilityMask = StateVisibilityMask;
                }
            }
        }

        public SwitchGraphStepList RelayItems
        {
            get { return this.ListControl.Items; }
        }

        private int maxNumberOfRelays = 0;
        public int MaxNumberOfRelays
        {
            get { return maxNumberOfRelays; }
            internal set
            {
                if (maxNumberOfRelays != value)
                {
                    maxNumberOfRelays = value;
                    ListControl.MaxNumberOfRelays = value;
                }
            }
        }

        public bool ShowMotionSteps
        {
            // Write-only; it toggles the graph's motion graph and the list's motion steps
            // together.
            set
            {
                GraphControl.ShowMotionGraph = value;
                ListControl.ShowMotionSteps = value;
            }
        }

        public CalendarConfig CalendarConfig
        {
            set
            {
                ListControl.CalendarConfig = value;
            }
        }

        public bool ShowCalendar
        {
            set
            {
                ListControl.ShowCalendar = value;
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Initialization

        public SwitchGraphTabPage()
        {
            this.InitializeComponents();
        }

        private void InitializeComponents()
        {
            SuspendLayout();

            // The sizes below are computed from the client height. Raising it to 200 gives the
            // graph 200 − 114 − 70 = 16 pixels, where a height of 128 would give −56.
            if (this.ClientRectangle.Size.Height <= 128)
            {
                this.ClientSize = new Size(this.ClientSize.Width, 200);
            }

            this.GraphControl = new SwitchGraphEditorControl()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(70, 8),
                Size = new Size(this.ClientRectangle.Width - 70, this.ClientRectangle.Height - 114 - 70),
                RelayMask = 1
            };
            GraphControl.PropertyChanged += GraphControl_PropertyChanged;
            GraphControl.SetColors(Color.FromArgb(255, 224, 55), Color.FromArgb(90, 90, 255));
            Controls.Add(GraphControl);

            this.ListControl = new SwitchGraphStepListControl()
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(0, this.ClientRectangle.Height - 172),
                Size = new Size(this.ClientRectangle.Width, 192)
            };
            Controls.Add(ListControl);

            // Boxes are stacked in the UI culture's week order. Example: with Monday as first day,
            // Monday (i = 1) gets slot 0 at top 6, and Sunday (i = 0) gets slot (0 + 7 − 1) % 7 =
            // 6 at top 186.
            var firstDay = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; i++)
            {
                FlatCheckBox ckBox = new FlatCheckBox()
                {
                    Text = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.GetShortestDayName((DayOfWeek)i),
                    Tag = ((DayOfWeek)i).ToWeekDays(),
                    Anchor = AnchorStyles.Top | AnchorStyles.Left,
                    Size = new Size(64, 22),
                    Left = 6, Top = 6 + ((i + 7 - (int)firstDay) % 7) * 30,
                    Checked = false,
                    AutoCheck = true
                };
                ckBox.CheckedChanged += new EventHandler(ckBox_CheckedChanged);
                Controls.Add(ckBox);

                DayCheckBoxes[i] = ckBox;
            }

            BackColor = Color.FromArgb(214, 223, 247);
                        
            // The graph and the list are given the same step list object, which RelayItems also
            // returns.
            this.GraphControl.RelayItems = ListControl.Items;

            ResumeLayout();

            // Runs after layout while days is still empty, so every box starts unchecked.
            UpdateDayCheckBoxes();
        }

        #endregion

        #region Methods

        private void UpdateDayCheckBoxes()
        {
            foreach (var ckBox in DayCheckBoxes)
            {
                // Setting Checked raises CheckedChanged, so each box whose state actually changes
                // also passes through ckBox_CheckedChanged.
                ckBox.Checked = (this.days & (WeekDays)ckBox.Tag) > 0;
            }
        }

        /// <summary>
        /// Builds the caption from runs of consecutive selected days, taken in WeekDays value order
        /// and skipping None and Everyday.
        /// </summary>
        private void UpdateTabText()
        {
            DayRange currentDayRange = new DayRange();
            var dayRanges = new List<DayRange>();

            foreach (WeekDays day in Enum.GetValues(typeof(WeekDays)))
            {
                switch (day)
                {
                    case WeekDays.None:
                    case WeekDays.Everyday:
                        continue;
                    default:
                        if ((this.days & day) > 0)
                        {
                            currentDayRange.AddDay(day);
                        }
                        else if (!currentDayRange.IsEmpty)
                        {
                            dayRanges.Add(currentDayRange);
                            currentDayRange = new DayRange();
                        }
                        break;
                }
            }
            if (!currentDayRange.IsEmpty)
            {
                dayRanges.Add(currentDayRange);
            }

            // combine weekly wrap
            if (dayRanges.Count > 1 && 
                dayRanges[0].Contains(WeekDays.Monday) &&
                dayRanges[dayRanges.Count - 1].Contains(WeekDays.Sunday))
            {
                // The last run's start becomes the first run's start, so the merged run has
                // StartDay above EndDay and wraps.
                dayRanges[0].StartDay = dayRanges[dayRanges.Count - 1].StartDay;
                dayRanges.RemoveAt(dayRanges.Count - 1);
            }

            var cultureInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
            var textBuilder = new StringBuilder();
            foreach (var dayRange in dayRanges)
            {
                if (textBuilder.Length > 0)
                {
                    // Runs are separated by a comma and a line break, so each run takes its own
                    // caption line.
                    textBuilder.Append(",\n");
                }

                var startDay = dayRange.StartDay.ToSysDayOfWeek();
                var endDay = dayRange.EndDay.ToSysDayOfWeek();
                var startDayName = cultureInfo.GetDayName(startDay);
                var endDayName = cultureInfo.GetDayName(endDay);

                var nameLength = startDayName.Length;
                if (!dayRange.IsSingleDay)
                {
                    nameLength += 3 + endDayName.Length;    // " - "
                }
                // Example: "Wednesday - Friday" is 9 + 3 + 6 = 18 characters, which reaches the
                // limit, so both ends switch to their shortest names.
                if (nameLength >= 18)
                {
                    startDayName = cultureInfo.GetShortestDayName(startDay);
                    endDayName = cultureInfo.GetShortestDayName(endDay);
                }

                if (dayRange.IsSingleDay)
                {
                    textBuilder.Append(startDayName);
                }
                else
                {
                    textBuilder.AppendFormat("{0} - {1}", startDayName, endDayName);
                }
            }
            this.Text = textBuilder.ToString();
        }

        protected virtual void OnDaysChanged()
        {
            this.UpdateTabText();
            this.NotifyPropertyChanged("Days");
        }

        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Writes the field instead of going through the Days setter, so the check boxes are not
        /// refreshed again from inside their own event; "Days" is raised on each toggle.
        /// </summary>
        void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            FlatCheckBox ckBox = sender as FlatCheckBox;
            if (ckBox != null)
            {
                if (ckBox.Checked)
                {
                    this.days = this.days | (WeekDays)ckBox.Tag;
                }
                else
                {
                    this.days = this.days & ~(WeekDays)ckBox.Tag;
                }
                this.OnDaysChanged();
            }
        }

        void GraphControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only base-state changes are passed on to the page's listeners; other property names
            // from the graph are dropped.
            switch (e.PropertyName)
            {
                case "BaseStates":
                    this.NotifyPropertyChanged("BaseStates");
                    break;

                case "BaseMotionStates":
                    this.NotifyPropertyChanged("BaseMotionStates");
                    break;
            }
        }

        #endregion
    }
}
