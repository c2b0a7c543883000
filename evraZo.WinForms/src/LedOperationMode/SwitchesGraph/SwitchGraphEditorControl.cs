/*
 * Draws a 24-hour relay schedule as step lines on a chart and keeps it in step with a list of
 * relay steps. Whenever the list, one of its items or the base states change, SetItems rebuilds an
 * array of private Step segments covering OA dates 0.5 to 1.5, filling the gaps between items with
 * base-state segments. RefreshGraph then turns each segment into points on the Relay and Motion
 * series. Each Step subscribes to its relay item's PropertyChanged and unsubscribes when disposed,
 * so every rebuild disposes the previous array. Values pass through GetDemaskedValue, which
 * depends on RelayMask, before they are plotted.
 */
using evraZo.WinForms.LedOperationMode.GenericGraph;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;

namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    public partial class SwitchGraphEditorControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Segments from the latest SetItems call, in time order. It is null until the first
        /// rebuild, and RefreshGraph plots nothing while it is null.
        /// </summary>
        private Step[] steps;

        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        private SwitchGraphStepList relayItems;
        /// <summary>
        /// Setting a new list moves the ListChanged subscription from the old list to the new one
        /// and rebuilds all segments. Null is treated as an empty list, which yields one base
        /// segment spanning 0.5 to 1.5.
        /// </summary>
        public SwitchGraphStepList RelayItems
        {
            get { return relayItems; }
            set
            {
                if (value != relayItems)
                {
                    if (relayItems != null)
                    {
                        relayItems.ListChanged -= relaySteps_ListChanged;
                    }

                    relayItems = value;

                    if (relayItems != null)
                    {
                        relayItems.ListChanged += relaySteps_ListChanged;
                    }

                    ReloadRelayStepsList();
                }
            }
        }

        #region BaseStates
        
        private byte baseStates;
        /// <summary>
        /// Updates every base segment with the new value. The field is assigned before the loop
        /// because each SetYValues call rebuilds the segments, and that rebuild reads BaseStates.
        /// The loop still walks the array it started with.
        /// </summary>
        public byte BaseStates
        {
            get { return baseStates; }
            set
            {
                if (value != baseStates)
                {
                    baseStates = value;
                    foreach (Step step in steps ?? Enumerable.Empty<Step>())
                    {
                        if (step.IsBaseStatesStep)
                        {
                            step.SetYValues(baseStates);
                        }
                    }
                    NotifyPropertyChanged("BaseStates");
                }
            }
        }

        #endregion

        #region BaseMotionStates

        private byte baseMotionStates;

        public byte BaseMotionStates
        {
            get { return baseMotionStates; }
            set
            {
                if (value != baseMotionStates)
                {
                    baseMotionStates = value;
                    // Listeners are notified before the segments are updated, the reverse of the
                    // order in BaseStates.
                    NotifyPropertyChanged("BaseMotionStates");
                    foreach (Step step in steps ?? Enumerable.Empty<Step>())
                    {
                        if (step.IsBaseStatesStep)
                        {
                            step.SetMotionYValues(baseMotionStates);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Selects which bits of a state byte are plotted; the default 15 keeps the low four bits.
        /// Changing it does not redraw anything until the next RefreshGraph.
        /// </summary>
        public byte RelayMask { get; set; } = 15;

        private bool showMotionGraph;
        /// <summary>
        /// Gets or sets value indicating whether motion detection graph should be shown
        /// </summary>
        public bool ShowMotionGraph
        {
            get { return showMotionGraph; }
            set
            {
                if (value != showMotionGraph)
                {
                    showMotionGraph = value;
                    // Redraws so the Motion series is enabled or disabled to match.
                    RefreshGraph();
                    NotifyPropertyChanged("ShowMotionGraph");
                }
            }
        }

        [DefaultValue(true), Category("Misc"), Localizable(false), Bindable(true)]
        public bool ShowHoursAxisLabel
        {
            // Label visibility is stored as the label colour: transparent means hidden, and
            // showing the labels sets them to black.
            get { return chart.ChartAreas[0].AxisX.LabelStyle.ForeColor != Color.Transparent; }
            set { if (ShowHoursAxisLabel != value) chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = value ? Color.Black : Color.Transparent; }
        }

        #endregion

        public SwitchGraphEditorControl()
        {
            InitializeComponent();

            // Limits the X axis to the 24-hour span of OA dates 0.5 to 1.5 that SetItems fills.
            chart.ChartAreas[0].AxisX.Minimum = 0.5;
            chart.ChartAreas[0].AxisX.Maximum = 1.5;
        }

        private void relaySteps_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Other change types, such as property-descriptor changes, are ignored. Every handled
            // type triggers a full rebuild.
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted ||
                e.ListChangedType == ListChangedType.ItemMoved || e.ListChangedType == ListChangedType.Reset ||
                e.ListChangedType == ListChangedType.ItemChanged)
            {
                ReloadRelayStepsList();
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Packs the bits of value selected by RelayMask into consecutive low bits. Example with
        /// RelayMask 10 (bits 1 and 3) and value 8: bit 1 is clear, so result bit 0 stays 0. Bit 3
        /// is set and is the second mask bit, so result bit 1 is set, giving 2. With the default
        /// mask 15, values 0 to 15 come back unchanged.
        /// </summary>
        private byte GetDemaskedValue(byte value)
        {
            byte ret = 0, iterator = 1;
            int c1 = 0, c2 = 0;
            for (; c1 < 8; c1++)
            {
                if ((RelayMask & iterator) > 0)
                {
                    if ((value & iterator) > 0)
                    {
                        ret |= (byte)(1 << c2);
                    }
                    c2++;
                }
                iterator <<= 1;
            }
            return ret;
        }

        #region Graph methods

        private void RefreshGraph()
        {
            // BeginInit and EndInit bracket all series changes. The finally block makes EndInit
            // run even on the early return when no segments exist.
            chart.BeginInit();

            try
            {
                Series[] series = new Series[2]
                {
                    chart.Series["Relay"],
                    chart.Series["Motion"],
                };
                // clear all the previous points
                foreach (Series iterator in series)
                {
                    iterator?.Points.Clear();
                }
                // Series index 1 is Motion. Points are still added below while it is disabled;
                // they are just not drawn.
                series[1].Enabled = ShowMotionGraph;

                chart.Annotations.Clear();

                // make sure we have at least one item
                if (steps == null) return;

                // A demasked value of 0 plots at 1 and a value of 1 plots at 97, near the bottom
                // and top of the 0 to 100 Y axis.
                int scale = 96, offset = 1;
                
                foreach (Step step in steps)
                {
                    // P1/P2 and PM1/PM2 keep each segment's end points with demasked values. The
                    // series receive separate new DataPoint objects built from them, so later
                    // edits to these fields show only after the next refresh.
                    step.P1 = new DataPoint(step.Start, GetDemaskedValue(step.YValues));
                    step.P2 = new DataPoint(step.End, GetDemaskedValue(step.YValues));
                    step.PM1 = new DataPoint(step.Start, GetDemaskedValue(step.MotionYValues));
                    step.PM2 = new DataPoint(step.End, GetDemaskedValue(step.MotionYValues));

                    // Overwrites PM1 and PM2 with the raw relay or motion byte, depending on
                    // whether motion detection is disabled for the item.
                    step.UpdateMotionStates();

                    series[0].Points.Add(new DataPoint(step.P1.XValue, (byte)step.P1.YValues[0] * scale + offset));
                    series[0].Points.Add(new DataPoint(step.P2.XValue, (byte)step.P2.YValues[0] * scale + offset));
                    // Motion values are demasked here because UpdateMotionStates has just replaced
                    // them with raw bytes.
                    series[1].Points.Add(new DataPoint(step.PM1.XValue, GetDemaskedValue((byte)step.PM1.YValues[0]) * scale + offset));
                    series[1].Points.Add(new DataPoint(step.PM2.XValue, GetDemaskedValue((byte)step.PM2.YValues[0]) * scale + offset));
                }
            }
            finally
            {
                chart.EndInit();
            }
        }
        #endregion

        #region Class-methods

        /// <summary>
        /// Searches from startSearchIndex onward for the item whose StartTime falls within
        /// startTime to endTime inclusive with the earliest start. It skips items that end exactly
        /// at startTime, and on equal starts the later index wins. Returns null if no item
        /// qualifies.
        /// </summary>
        private SwitchGraphStep GetNextStartItem(List<SwitchGraphStep> dimItems, DateTime startTime, DateTime endTime, int startSearchIndex)
        {
            SwitchGraphStep result = null;

            for (int c1 = startSearchIndex; c1 < dimItems.Count; c1++)
            {
                SwitchGraphStep iterator = dimItems[c1];
                if (iterator.StartTime >= startTime && iterator.StartTime <= endTime && iterator.EndTime != startTime)
                {
                    if ((result == null) || (iterator.StartTime <= result.StartTime))
                    {
                        result = iterator;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the last item in list order whose span covers time, start inclusive and end
        /// exclusive, or null. An item ending exactly at time does not count.
        /// </summary>
        private SwitchGraphStep GetFallbackItem(List<SwitchGraphStep> dimItems, DateTime time)
        {
            SwitchGraphStep ret = null;
            foreach (SwitchGraphStep item in dimItems)
            {
                if (item.StartTime <= time && item.EndTime > time)
                {
                    ret = item;
                }
            }
            return ret;
        }

        /// <summary>
        /// Walks forward from 0.5. Each turn first looks for the next item that starts before the
        /// previous item ends. Failing that, it falls back to an item still covering the previous
        /// end, or else inserts a base segment and resumes with an open search to 1.5. Example with
        /// one item A from 0.6 to 0.7: base 0.5–0.6, then A 0.6–0.7 marked as both start and end
        /// point, then base 0.7–1.5. After that no item starts at or after 0.7, so the loop stops.
        /// </summary>
        private void SetItems(List<SwitchGraphStep> relaySteps, byte baseStates, byte baseMotionStates)
        {
            List<Step> newSteps = new List<Step>();

            // start by creating the base state step
            Step lastStep = new Step(this, 0.5f, baseStates, baseMotionStates)
            {
                IsBaseStatesStep = true,
                IsBaseMotionStatesStep = true
            };
            newSteps.Add(lastStep);

            // now lets walk each dimStep, starting at midnight
            SwitchGraphStep previousItem = null;
            DateTime currentDateTime = DateTime.FromOADate(0.5F);
            // The loop exits only through the break below, reached when no item is open and none
            // starts between the current time and 1.5.
            while (true)
            {
                SwitchGraphStep item = null;

                // if this is our first iteration, only the first item in the list is valid
                if (previousItem != null)
                {
                    // Searching past the previous item's index means only later list entries can
                    // cut into it.
                    item = GetNextStartItem(relaySteps, currentDateTime, previousItem.EndTime, relaySteps.IndexOf(previousItem) + 1);
                }
                else
                {
                    item = GetNextStartItem(relaySteps, currentDateTime, DateTime.FromOADate(1.5F), 0);
                }

                // if we didn't come up with another step, it might be because the next relay step started before the previous step ended;
                // in that case, we should find the step that this step switched to and adjust as if it was expected
                if (item == null)
                {
                    // if this is our first iteration, and there are no other steps, we should linear from our start step to the last step.
                    if (previousItem == null)
                    {
                        // The last segment always gets its end here, at the close of the span.
                        lastStep.End = 1.5F;
                        break;
                    }
                    else
                    {
                        // check if there is a fallback item - that is about to take over
                        item = GetFallbackItem(relaySteps, previousItem.EndTime);
                        // our last found item was not valid; use the previous one and adjust the time to the end of that step
                        currentDateTime = previousItem.EndTime;
                    }
                }
                else
                {
                    currentDateTime = item.StartTime;
                }

                // store the previous step's end time
                lastStep.End = currentDateTime.ToOADate();
                // Marks the closing segment as its item's end point only when the item really ends
                // here, so a later End edit writes back to EndTime only then. For base segments
                // RelayItem is null and this is false.
                lastStep.IsRelayItemEndPoint = lastStep.RelayItem?.EndTime == currentDateTime;

                // Gaps take baseStates, and an item flagged IsBaseMotionStates takes
                // baseMotionStates for its motion value.
                byte yValues = item != null ? item.States : baseStates;
                byte motionYValues = item != null && !item.IsBaseMotionStates ? item.MotionStates : baseMotionStates;

                // now start a new step
                lastStep = new Step(this, currentDateTime.ToOADate(), yValues, motionYValues)
                {
                    RelayItem = item
                };
                
                if (item != null)
                {
                    // False when the segment resumes a fallback item part-way through, so moving
                    // its Start will not overwrite the item's StartTime.
                    lastStep.IsRelayItemStartPoint = (item.StartTime == currentDateTime);
                    lastStep.IsBaseMotionStatesStep = !ShowMotionGraph;
                }
                else
                {
                    // Gap segments are the ones that BaseStates and BaseMotionStates update.
                    // Setting previousItem to null below restarts the open search.
                    lastStep.IsBaseStatesStep = true;
                    lastStep.IsBaseMotionStatesStep = true;
                }
                newSteps.Add(lastStep);

                // save the the dimming item for the next iteration
                previousItem = item;
            }

            // Disposing the old segments detaches their PropertyChanged handlers. The new segments
            // have already subscribed through RelayItem.
            if (steps != null)
            {
                foreach (Step step in steps)
                {
                    step.Dispose();
                }
            }
            steps = newSteps.ToArray();

            // refresh the graph
            RefreshGraph();
        }

        private void ReloadRelayStepsList()
        {
            // ToList gives SetItems a snapshot to walk.
            SetItems(RelayItems != null ? RelayItems.ToList() : new List<SwitchGraphStep>(), BaseStates, BaseMotionStates);
        }
        #endregion

        public void SetColors(System.Drawing.Color relay, System.Drawing.Color motion)
        {
            // Series are looked up by the names Relay and Motion set in InitializeComponent.
            chart.Series["Relay"].Color = relay;
            chart.Series["Motion"].Color = motion;
        }

        /// <summary>
        /// One horizontal run of the graph from Start to End, holding relay and motion values and
        /// optionally tied to a relay item whose times and states it mirrors.
        /// </summary>
        private class Step : IDisposable
        {
            private SwitchGraphEditorControl owner;

            /// <summary>
            /// These are assigned by RefreshGraph and are null until then. SetYValues and
            /// SetMotionYValues require P1 and PM1 to be set.
            /// </summary>
            public DataPoint P1;
            public DataPoint P2;
            public DataPoint PM1;
            public DataPoint PM2;
            
            private double start;
            private double end;
            private byte yValues;
            private byte motionYValues;

            private SwitchGraphStep relayItem;

            public Step(SwitchGraphEditorControl owner, double start, byte yValues, byte motionYValues)
            {
                this.owner = owner;
                this.YValues = yValues; //do not use 'yValues' - the propertyset method limits the annotation values
                this.MotionYValues = motionYValues; //do not use 'motionYValues' - the propertyset method limits the annotation values
                this.start = start;
                // A new segment has zero length until SetItems assigns End.
                this.end = start;
            }

            public byte YValues
            {
                get { return yValues; }
                // Values above 7 are stored as 7, and an equal value is ignored.
                private set { if (yValues != value) { if (value > 7) { yValues = 7; return; } yValues = value; } }
            }

            public byte MotionYValues
            {
                get { return motionYValues; }
                private set { if (motionYValues != value) { if (value > 7) { motionYValues = 7; return; } motionYValues = value; } }
            }

            public double Start
            {
                get { return start; }
                set
                {
                    start = value;
                    if (P1 != null) P1.XValue = start;

                    // Writes the new start back to the relay item only for the segment that begins
                    // at that item's start.
                    if (IsRelayItemStartPoint && (relayItem != null))
                    {
                        relayItem.StartTime = DateTime.FromOADate(start);
                    }
                }
            }

            public double End
            {
                get { return end; }
                set
                {
                    end = value;
                    if (P2 != null) P2.XValue = end;

                    if (IsRelayItemEndPoint && (relayItem != null))
                    {
                        relayItem.EndTime = DateTime.FromOADate(end);
                    }
                }
            }

            public SwitchGraphStep RelayItem
            {
                get { return relayItem; }
                set
                {
                    // Swaps the PropertyChanged subscription so a segment listens to at most one
                    // item.
                    if (relayItem != value)
                    {
                        if (relayItem != null)
                        {
                            relayItem.PropertyChanged -= dimItem_PropertyChanged;
                        }

                        relayItem = value;

                        if (relayItem != null)
                        {
                            relayItem.PropertyChanged += dimItem_PropertyChanged;
                        }
                    }
                }
            }

            public bool IsRelayItemStartPoint { get; set; }

            public bool IsRelayItemEndPoint { get; set; }

            // When this step represents the value that this graph should revert back to, IsBaseStatesStep will be true
            public bool IsBaseStatesStep { get; set; }

            public bool IsBaseMotionStatesStep { get; set; }

            public bool IsAttachedToBaseMotionStates
            {
                // Reads the item's IsBaseMotionStates when an item is attached, otherwise this
                // segment's own flag. Setting it without an item does nothing.
                get { return (relayItem != null ? relayItem.IsBaseMotionStates : IsBaseMotionStatesStep); }
                set
                {
                    if (relayItem != null)
                    {
                        relayItem.IsBaseMotionStates = value;
                    }
                }
            }

            public bool MotionDisabled
            {
                // False for gap segments, which have no item.
                get { return (relayItem != null) && relayItem.DisableMotionDetection; }
            }

            /// <summary>
            /// State edits update this segment. Time edits rebuild every segment because
            /// neighbouring segments and gaps may shift. A DisableMotionDetection change only
            /// redraws.
            /// </summary>
            private void dimItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                SwitchGraphStep disItem = sender as SwitchGraphStep;
                if (disItem != null)
                {
                    switch (e.PropertyName)
                    {
                        case "States":
                            SetYValues(disItem.States);
                            break;
                        case "MotionStates":
                            SetMotionYValues(disItem.MotionStates);
                            break;
                        case "StartTime":
                        case "EndTime":
                            owner.ReloadRelayStepsList();
                            break;
                        case "DisableMotionDetection":
                            UpdateMotionStates();
                            owner.RefreshGraph();
                            break;
                    }
                }
            }

            public void SetYValues(byte newYValues)
            {
                // The property clamps the value to 7 before it is copied into P1.
                this.YValues = newYValues;

                this.P1.YValues[0] = this.YValues;
                owner.chart.Invalidate();

                owner.ReloadRelayStepsList();

                if (relayItem != null)
                {
                    relayItem.States = this.YValues;
                }
            }

            public void SetMotionYValues(byte newMotionYValues)
            {
                this.MotionYValues = newMotionYValues;

                // The motion point shows 0 while motion detection is off for the item.
                this.PM1.YValues[0] = MotionDisabled ? 0 : this.MotionYValues;
                owner.chart.Invalidate();
                
                owner.ReloadRelayStepsList();

                if (relayItem != null)
                {
                    relayItem.MotionStates = MotionYValues;
                }
            }

            internal void UpdateMotionStates()
            {
                if (PM1 != null)
                {
                    // With motion detection disabled, the motion line follows the relay states.
                    PM1.YValues = MotionDisabled ? new double[] { YValues } : new double[] { MotionYValues };
                    PM2.YValues = PM1.YValues;
                }
            }

            /// <summary>
            /// Detaches from the relay item so a discarded segment no longer reacts to its changes.
            /// </summary>
            public void Dispose()
            {
                this.RelayItem = null;
            }
        }
    }
}
