/*
 * Shows a list of FourChannelDimGraphStep items as a stepped chart over the window 0.5 to 1.5 in
 * OLE Automation date units, which is noon to noon the next day. The user can drag step levels up
 * and down and drag step boundaries sideways, and the results are written back into the items.
 * ReloadDimStepsList takes a snapshot of DimItems, SetItems turns it into an ordered, gap-free
 * array of Step objects that starts and ends with unbound base steps, and RefreshGraph rebuilds
 * the chart points and boundary annotations from that array. The mouse handlers hit-test the steps
 * and boundaries, convert pixels to axis values, snap levels to nearby levels, and call the Step
 * and StepVertLine setters, which move the chart points and update the bound item. Item and list
 * change events trigger a reload, except during a boundary drag, when the reload waits until
 * mouse-up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using evraZo.WinForms.LedOperationMode.FourChannelDimGraph;

using Math = System.Math;

namespace evraZo.WinForms.LedOperationMode
{
    /// <summary>
    /// Raises PropertyChanged for BaseBrightness, BaseMotionBrightness and ShowMotionGraph when
    /// their setters change the value.
    /// </summary>
    public class FourChannelDimGraphEditorControl : System.Windows.Forms.UserControl, INotifyPropertyChanged
    {
        private const int HORIZ_DRAG_HIT_TOLERANCE = 10; // pixels ±
        private const int VERT_DRAG_HIT_TOLERANCE = 10; // pixels ±

        private System.ComponentModel.IContainer components = null;
        private Chart chart1;

        /// <summary>
        /// Holds one entry per boundary between consecutive steps, rebuilt by RefreshGraph, so
        /// entry i joins steps[i] and steps[i+1].
        /// </summary>
        private List<StepVertLine> vertLines = new List<StepVertLine>();
        /// <summary>
        /// Drag state is set on left mouse-down and cleared on mouse-up. A boundary and a level can
        /// both be grabbed at once, and then one drag moves both.
        /// </summary>
        private StepVertLine curDraggingLine = null;

        private Step curDraggingStep = null;
        /// <summary>
        /// Tells whether the grabbed level of curDraggingStep is its motion level (true) or its
        /// brightness level (false).
        /// </summary>
        private bool curDraggingStepMotionLine = false;

        /// <summary>
        /// A single annotation is reused for the whole lifetime of the control. RefreshGraph adds
        /// it back after clearing all annotations.
        /// </summary>
        private HorizontalLineAnnotation magneticLine = new HorizontalLineAnnotation();

        /// <summary>
        /// Ordered by time with no gaps, each Step's End equal to the next one's Start. It stays
        /// null until the first SetItems, so most loops iterate over "steps ?? new Step[0]".
        /// </summary>
        private Step[] steps = null;

        /// <summary>
        /// One horizontal segment of the graph, with a brightness level and a motion level. A Step
        /// can be bound to an item, and several Steps can share one item when a nested item splits
        /// it.
        /// </summary>
        private class Step : IDisposable
        {
            private FourChannelDimGraphEditorControl owner;
            private double start, end;

            /// <summary>
            /// P1/P2 are points of the Brightness series and PM1/PM2 are points of the Motion
            /// series. RefreshGraph creates all four, so they are null before the first refresh.
            /// </summary>
            public DataPoint P1, P2; // normal points of the step
            public DataPoint PM1, PM2; // points for the motion line
            /// <summary>
            /// Clones of PM1/PM2 that sit in the MotionHidden line series.
            /// </summary>
            public DataPoint PMHidden1, PMHidden2;

            /// <summary>
            /// A new step has zero length (End = Start). SetItems sets End later, when the next
            /// step's start is known.
            /// </summary>
            public Step(FourChannelDimGraphEditorControl owner, byte yValue, byte motionYValue, double start)
            {
                this.YValue = yValue;
                this.MotionYValue = motionYValue;
                this.start = start;
                this.end = start;
                this.owner = owner;
            }

            public byte YValue
            {
                get;
                private set;
            }

            public byte MotionYValue
            {
                get;
                private set;
            }

            /// <summary>
            /// Writes through to the chart points. The item's StartTime changes only when this step
            /// begins at the item's own start, not when the step resumes an outer item after a
            /// nested one. Setting 0.75 gives 18:00 of day zero.
            /// </summary>
            public double Start
            {
                get { return start; }
                set
                {
                    this.start = value;

                    if (this.P1 != null)
                        P1.XValue = start;

                    if (this.PM1 != null)
                        PM1.XValue = start;

                    if (IsDimItemStartPoint && this.dimItem != null)
                        dimItem.StartTime = DateTime.FromOADate(start);
                }
            }

            /// <summary>
            /// Mirrors Start. The item's EndTime is updated only when SetItems found that this step
            /// ends exactly at the item's end.
            /// </summary>
            public double End
            {
                get { return end; }
                set
                {
                    this.end = value;

                    if (this.P2 != null)
                        P2.XValue = end;

                    if (this.PM2 != null)
                        PM2.XValue = end;

                    if (IsDimItemEndPoint && this.dimItem != null)
                        dimItem.EndTime = DateTime.FromOADate(end);
                }
            }

            private FourChannelDimGraphStep dimItem = null;
            /// <summary>
            /// Moves the PropertyChanged subscription from the old item to the new one. Setting
            /// null only unsubscribes, and Dispose relies on that.
            /// </summary>
            public FourChannelDimGraphStep DimItem
            {
                get { return this.dimItem; }
                set
                {
                    if (this.dimItem != value)
                    {
                        if (this.dimItem != null)
                            this.dimItem.PropertyChanged -= new PropertyChangedEventHandler(dimItem_PropertyChanged);

                        this.dimItem = value;

                        if (this.dimItem != null)
                            this.dimItem.PropertyChanged += new PropertyChangedEventHandler(dimItem_PropertyChanged);
                    }
                }
            }

            public bool IsDimItemStartPoint
            {
                get;
                set;
            }
            public bool IsDimItemEndPoint
            {
                get;
                set;
            }
            /// <summary>
            /// Marks steps that no item covers. The BaseBrightness setter forces their level.
            /// </summary>
            public bool IsBaseBrightnessStep
            {
                get;
                set;
            }
            public bool IsBaseMotionBrightnessStep
            {
                get;
                set;
            }
            /// <summary>
            /// For a bound step this reads and writes the item's flag. For an unbound step it falls
            /// back to IsBaseMotionBrightnessStep, and the setter has no effect.
            /// </summary>
            public bool IsAttachedToBaseMotionBrightness
            {
                get
                {
                    if (this.dimItem != null)
                        return this.dimItem.IsBaseMotionLedBrightness;

                    return this.IsBaseMotionBrightnessStep;
                }
                set
                {
                    if (this.dimItem != null)
                        this.dimItem.IsBaseMotionLedBrightness = value;
                }
            }

            /// <summary>
            /// Always false for unbound steps, so their motion level can always be hit and dragged.
            /// </summary>
            public bool MotionDisabled
            {
                get { return this.dimItem != null && this.dimItem.DisableMotionDetection; }
            }


            /// <summary>
            /// LedBrightness and MotionLedBrightness changes only move this step's points. Changes
            /// to times, colors or calendar rebuild every step.
            /// </summary>
            void dimItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (sender is FourChannelDimGraphStep)
                {
                    switch (e.PropertyName)
                    {
                        case "LedBrightness":
                            SetYValue(dimItem.LedBrightness);
                            break;
                        case "MotionLedBrightness":
                            SetMotionYValue(dimItem.MotionLedBrightness);
                            break;
                        case "StartTime":
                        case "ColorBrightness":
                        case "ColorMotion":
                        case "CalendarId":
                        case "EndTime":
                            // During a boundary drag, SetXValue writes StartTime/EndTime and
                            // raises these events. Reloading then would replace steps and
                            // vertLines under the drag, so chart1_MouseUp does the reload instead.
                            if (owner.curDraggingLine == null)
                                owner.ReloadDimStepsList();
                            break;
                        case "DisableMotionDetection":
                            UpdateMotionState();
                            break;
                    }
                }
            }

            /// <summary>
            /// Needs P1/P2, so it must run after RefreshGraph. The chart keeps the clamped,
            /// unrounded value, while YValue and the item get Convert.ToByte's rounding, so 42.6
            /// becomes 43.
            /// </summary>
            public void SetYValue(double newYValue)
            {
                if (newYValue > 100)
                    newYValue = 100;
                else if (newYValue < 0)
                    newYValue = 0;

                P1.YValues[0] = newYValue;
                P2.YValues[0] = newYValue;

                this.YValue = Convert.ToByte(newYValue);


                UpdateHiddenLine();

                owner.chart1.Invalidate();

                if (this.dimItem != null)
                    this.dimItem.LedBrightness = this.YValue;
            }

            /// <summary>
            /// While motion is disabled the points are drawn at 0, but MotionYValue and the item
            /// still receive the requested level, so re-enabling restores it.
            /// </summary>
            public void SetMotionYValue(double newMotionYValue)
            {
                if (newMotionYValue > 100)
                    newMotionYValue = 100;
                else if (newMotionYValue < 0)
                    newMotionYValue = 0;

                this.PM1.YValues[0] = MotionDisabled ? 0 : newMotionYValue;
                this.PM2.YValues[0] = MotionDisabled ? 0 : newMotionYValue;

                this.MotionYValue = Convert.ToByte(newMotionYValue);


                UpdateHiddenLine();

                owner.chart1.Invalidate();

                if (this.dimItem != null)
                    this.dimItem.MotionLedBrightness = this.MotionYValue;
            }



            /// <summary>
            /// Copies the motion levels into the MotionHidden line points. Marking them empty
            /// leaves a gap in that line where motion is disabled. It returns early before
            /// RefreshGraph has created the points.
            /// </summary>
            internal void UpdateHiddenLine()
            {
                if (this.PMHidden1 == null)
                    return;

                this.PMHidden1.SetValueY(new object[] { this.PM1.YValues[0] });
                this.PMHidden2.SetValueY(new object[] { this.PM2.YValues[0] });

                this.PMHidden1.IsEmpty = this.MotionDisabled;
                this.PMHidden2.IsEmpty = this.MotionDisabled;
            }

            internal void UpdateMotionState()
            {
                if (this.PM1 != null)
                {
                    // The value -10 lies below the Y axis minimum of 0, so a disabled motion area
                    // drops out of the plot. PM2 receives the same array instance as PM1, so
                    // writing to one array element changes both points.
                    this.PM1.YValues = this.MotionDisabled ? new double[] { -10 } : new double[] { this.MotionYValue };
                    this.PM2.YValues = this.PM1.YValues;
                }

                UpdateHiddenLine();
            }



            /// <summary>
            /// SetItems disposes replaced steps, and detaching here stops an old Step from reacting
            /// to item changes.
            /// </summary>
            public void Dispose()
            {
                this.DimItem = null;
            }
        }

        /// <summary>
        /// The draggable boundary between two adjacent steps. Its X position is Step1.End, which is
        /// also Step2.Start.
        /// </summary>
        private class StepVertLine
        {
            public Step Step1;
            public Step Step2;

            public VerticalLineAnnotation line;

            public StepVertLine(Step s1, Step s2, Series series)
            {
                // The two steps must share the boundary X. SetItems guarantees this by starting
                // each new step at the previous step's end.
                if (s1.P2.XValue != s2.P1.XValue)
                    throw new ArgumentException("X value of P1 and P2 have to be the same");

                this.Step1 = s1;
                this.Step2 = s2;

                // The annotation is transparent and locked in place, anchored to the boundary
                // point. Hit-testing and dragging use Step1.P2's X value, not this annotation.
                line = new VerticalLineAnnotation();
                line.ClipToChartArea = series.ChartArea;
                line.SetAnchor(P1);
                line.LineColor = System.Drawing.Color.Transparent;
                line.LineWidth = 1;
                line.LineDashStyle = ChartDashStyle.Dash;
                line.IsInfinitive = true;
                line.AllowAnchorMoving = false;
                line.AllowMoving = false;
                line.AllowSelecting = false;
                line.AllowResizing = false;
            }

            public DataPoint P1
            {
                get { return this.Step1.P2; }
            }

            public DataPoint P2
            {
                get { return this.Step2.P1; }
            }

            /// <summary>
            /// Clamps the boundary between the outer edges of both steps, so a step can shrink to
            /// zero length but never crosses a neighbour. With Step1 at 0.5–0.75 and Step2 at
            /// 0.75–0.875, a drag to 0.9 stops at 0.875.
            /// </summary>
            internal void SetXValue(double newXValue)
            {
                if (newXValue < Step1.Start)
                    newXValue = Step1.Start;

                if (newXValue > Step2.End)
                    newXValue = Step2.End;

                Step1.End = newXValue;
                Step2.Start = newXValue;
            }
        }



        public FourChannelDimGraphEditorControl()
        {
            InitializeComponent();

            // set custom legend item names because they don't seem to support string resources
            chart1.Legends[0].CustomItems[0].Name = Resources.LegendTitleBrightness;
            chart1.Legends[0].CustomItems[1].Name = Resources.LegendTitleMotionBrightness;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FourChannelDimGraphEditorControl));
            Legend legend1 = new Legend();
            LegendItem legendItem1 = new LegendItem();
            LegendItem legendItem2 = new LegendItem();
            Series series1 = new Series();
            DataPoint dataPoint1 = new DataPoint(0.5, 70D);
            DataPoint dataPoint2 = new DataPoint(0.9583333333333334, 70D);
            DataPoint dataPoint3 = new DataPoint(0.9583333333333334, 90D);
            DataPoint dataPoint4 = new DataPoint(1.0833333333333333, 90D);
            DataPoint dataPoint5 = new DataPoint(1.0833333333333333, 60D);
            DataPoint dataPoint6 = new DataPoint(1.1666666666666667, 60D);
            DataPoint dataPoint7 = new DataPoint(1.1666666666666667, 0D);
            DataPoint dataPoint8 = new DataPoint(1.2916666666666667, 0D);
            DataPoint dataPoint9 = new DataPoint(1.2916666666666667, 80D);
            DataPoint dataPoint10 = new DataPoint(1.5, 80D);
            Series series2 = new Series();
            DataPoint dataPoint11 = new DataPoint(0.5, 50D);
            DataPoint dataPoint12 = new DataPoint(0.9583333333333334, 50D);
            DataPoint dataPoint13 = new DataPoint(0.9583333333333334, 80D);
            DataPoint dataPoint14 = new DataPoint(1.0833333333333333, 80D);
            DataPoint dataPoint15 = new DataPoint(1.0833333333333333, 40D);
            DataPoint dataPoint16 = new DataPoint(1.1666666666666667, 40D);
            DataPoint dataPoint17 = new DataPoint(1.1666666666666667, 20D);
            DataPoint dataPoint18 = new DataPoint(1.2916666666666667, 20D);
            DataPoint dataPoint19 = new DataPoint(1.2916666666666667, 100D);
            DataPoint dataPoint20 = new DataPoint(1.5, 100D);
            Series series3 = new Series();
            DataPoint dataPoint21 = new DataPoint(0.5, 30D);
            DataPoint dataPoint22 = new DataPoint(0.9166666666666666, 30D);
            DataPoint dataPoint23 = new DataPoint(0.9166666666666666, 10D);
            DataPoint dataPoint24 = new DataPoint(0.9583333333333334, 10D);
            DataPoint dataPoint25 = new DataPoint(0.9583333333333334, 20D);
            DataPoint dataPoint26 = new DataPoint(1.0833333333333333, 20D);
            this.chart1 = new Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Format = "HH:mm";
            chartArea1.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.Interval = 1D;
            chartArea1.AxisX.MinorGrid.IntervalType = DateTimeIntervalType.Hours;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MinorTickMark.Enabled = true;
            chartArea1.AxisX.MinorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.ScaleView.MinSize = 60D;
            chartArea1.AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Minutes;
            chartArea1.AxisX.ScaleView.Position = 0D;
            chartArea1.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Minutes;
            chartArea1.AxisX.ScaleView.SmallScrollSize = 10D;
            chartArea1.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
            chartArea1.AxisX2.Enabled = AxisEnabled.False;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.Maximum = 100D;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.Interval = 10D;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY2.Enabled = AxisEnabled.False;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 90F;
            chartArea1.Position.Width = 100F;
            this.chart1.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chart1, "chart1");
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legendItem1.BorderWidth = 2;
            legendItem1.Color = System.Drawing.Color.FromArgb(255, 224, 55);
            legendItem1.Name = "Brightness";
            legendItem2.BorderWidth = 2;
            legendItem2.Color = System.Drawing.Color.FromArgb(90, 90, 255);
            legendItem2.Name = "Motion Brightness";
            legend1.CustomItems.Add(legendItem1);
            legend1.CustomItems.Add(legendItem2);
            legend1.Docking = Docking.Bottom;
            legend1.LegendItemOrder = LegendItemOrder.SameAsSeriesOrder;
            legend1.Name = "Legend";
            this.chart1.Legends.Add(legend1);
            this.chart1.Name = "chart1";
            series1.BorderColor = System.Drawing.Color.FromArgb(90, 90, 255);
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Area;
            series1.Color = System.Drawing.Color.FromArgb(90, 90, 255);
            series1.IsVisibleInLegend = false;
            series1.Legend = "Legend";
            series1.MarkerSize = 8;
            series1.Name = "Motion";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.Points.Add(dataPoint5);
            series1.Points.Add(dataPoint6);
            series1.Points.Add(dataPoint7);
            series1.Points.Add(dataPoint8);
            series1.Points.Add(dataPoint9);
            series1.Points.Add(dataPoint10);
            series1.XValueType = ChartValueType.Time;
            series2.BorderColor = System.Drawing.Color.Transparent;
            series2.BorderWidth = 0;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Area;
            series2.Color = System.Drawing.Color.FromArgb(255, 224, 55);
            series2.IsVisibleInLegend = false;
            series2.Legend = "Legend";
            series2.MarkerSize = 8;
            series2.Name = "Brightness";
            series2.Points.Add(dataPoint11);
            series2.Points.Add(dataPoint12);
            series2.Points.Add(dataPoint13);
            series2.Points.Add(dataPoint14);
            series2.Points.Add(dataPoint15);
            series2.Points.Add(dataPoint16);
            series2.Points.Add(dataPoint17);
            series2.Points.Add(dataPoint18);
            series2.Points.Add(dataPoint19);
            series2.Points.Add(dataPoint20);
            series2.XValueType = ChartValueType.Time;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Line;
            series3.Color = System.Drawing.Color.FromArgb(90, 90, 255);
            series3.IsVisibleInLegend = false;
            series3.Legend = "Legend";
            series3.Name = "MotionHidden";
            series3.Points.Add(dataPoint21);
            series3.Points.Add(dataPoint22);
            series3.Points.Add(dataPoint23);
            series3.Points.Add(dataPoint24);
            series3.Points.Add(dataPoint25);
            series3.Points.Add(dataPoint26);
            series3.XValueType = ChartValueType.Time;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseUp);
            // 
            // FourChannelDimGraphEditorControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chart1);
            this.Name = "FourChannelDimGraphEditorControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FourChannelDimGraphEditorControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// ItemChanged is not handled here, because property changes reach each Step through its
        /// own item subscription.
        /// </summary>
        private void dimSteps_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemDeleted ||
                e.ListChangedType == ListChangedType.ItemMoved ||
                e.ListChangedType == ListChangedType.Reset)
            {
                ReloadDimStepsList();
            }
        }

        /// <summary>
        /// When the pointer is over an annotation, HitTest reports no chart area, so the area is
        /// found by the annotation's ClipToChartArea name. RecalculateAxesScale makes
        /// Minimum/Maximum current before pixels are converted.
        /// </summary>
        private void chart1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            HitTestResult hitTest = chart1.HitTest(e.X, e.Y, false);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ChartArea area = hitTest.ChartArea;

                if (area == null && hitTest.ChartElementType == ChartElementType.Annotation)
                    area = chart1.ChartAreas[((Annotation)hitTest.Object).ClipToChartArea];

                if (area != null)
                {
                    area.RecalculateAxesScale();

                    this.curDraggingLine = HittestVerticalLine(area, e.X);
                    this.curDraggingStep = HittestStep(area, e.X, e.Y, out this.curDraggingStepMotionLine);
                }
            }
        }

        /// <summary>
        /// With no button pressed, the handler only sets the cursor to show what a press would
        /// grab. With the left button held, it moves whatever mouse-down grabbed.
        /// </summary>
        private void chart1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            HitTestResult hitTest = chart1.HitTest(e.X, e.Y, false);

            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                ChartArea area = hitTest.ChartArea;

                if (area == null && hitTest.ChartElementType == ChartElementType.Annotation)
                    area = chart1.ChartAreas[((Annotation)hitTest.Object).ClipToChartArea];

                if (area != null)
                {
                    area.RecalculateAxesScale();

                    StepVertLine vertLine = HittestVerticalLine(area, e.X);
                    bool motionLine;
                    Step step = HittestStep(area, e.X, e.Y, out motionLine);

                    if (vertLine != null && step == null)
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                    else if (vertLine == null && step != null)
                        this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                    else if (vertLine != null && step != null)
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                    else
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.curDraggingLine != null)
                {
                    // The pixel is clamped to the chart and the value to the axis range, so a
                    // boundary stays inside 0.5–1.5. SetXValue then keeps it between the
                    // neighbouring steps.
                    int x = e.X;
                    if (x < 0)
                        x = 0;
                    if (x > chart1.Width - 1)
                        x = chart1.Width - 1;

                    chart1.ChartAreas[0].RecalculateAxesScale();
                    Axis axisX = chart1.ChartAreas[0].AxisX;
                    double newXValue = MyPixelPositionToValue(axisX, x);

                    if (newXValue < axisX.Minimum)
                        newXValue = axisX.Minimum;
                    else if (newXValue > axisX.Maximum)
                        newXValue = axisX.Maximum;
                    this.curDraggingLine.SetXValue(newXValue);
                }

                if (this.curDraggingStep != null)
                {
                    int y = e.Y;
                    if (y < 0)
                        y = 0;
                    if (y > chart1.Height - 1)
                        y = chart1.Height - 1;

                    chart1.ChartAreas[0].RecalculateAxesScale();
                    Axis axisY = chart1.ChartAreas[0].AxisY;

                    double newYValue = MyPixelPositionToValue(axisY, y);

                    if (newYValue < axisY.Minimum)
                        newYValue = axisY.Minimum;
                    else if (newYValue > axisY.Maximum)
                        newYValue = axisY.Maximum;

                    // The dragged level snaps to any other level within 6 units, and the dashed
                    // line shows the level it snapped to.
                    if (GetMagneticStepValue(ref newYValue, this.curDraggingStep, this.curDraggingStepMotionLine)) // draw magnetic line and shift y if near other steps
                    {
                        this.magneticLine.Y = newYValue;
                        this.magneticLine.Visible = true;
                    }
                    else
                    {
                        this.magneticLine.Visible = false;
                    }

                    if (this.curDraggingStepMotionLine)
                    {
                        curDraggingStep.SetMotionYValue(newYValue);
                        // A motion level dropped exactly on the base motion level, for example by
                        // snapping to 100 when the base is 100, marks the item as following the
                        // base. Dragging it elsewhere clears the mark.
                        curDraggingStep.IsAttachedToBaseMotionBrightness = newYValue == this.BaseMotionBrightness;

                        // Dragging a base motion step changes BaseMotionBrightness, which moves
                        // every attached base motion step with it.
                        if (curDraggingStep.IsBaseMotionBrightnessStep)
                            BaseMotionBrightness = curDraggingStep.MotionYValue;
                    }
                    else
                    {
                        curDraggingStep.SetYValue(newYValue);

                        // Dragging any base step changes BaseBrightness, and that setter moves all
                        // the other base steps.
                        if (curDraggingStep.IsBaseBrightnessStep)
                            BaseBrightness = curDraggingStep.YValue;
                    }
                }
            }
        }

        /// <summary>
        /// After a boundary drag the deferred reload rebuilds the steps from the times now stored
        /// in the items.
        /// </summary>
        private void chart1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.curDraggingStep != null)
            {
                this.curDraggingStep.P2.BorderColor = chart1.Series["Brightness"].BorderColor;
                this.curDraggingStep.PM2.BorderColor = chart1.Series["Motion"].BorderColor;
            }

            if (this.curDraggingLine != null)
            {
                ReloadDimStepsList();
            }

            this.curDraggingLine = null;
            this.curDraggingStep = null;
            magneticLine.Visible = false;
        }

        #endregion
        #region Dragging Hitests

        /// <summary>
        /// Searches all steps for the nearest brightness or motion level within 6 units. On a hit
        /// it replaces yValue and returns true. For example, dragging to 47.2 with another step at
        /// 50 gives distance 2.8, so yValue becomes 50. When two levels are equally near, the first
        /// one found wins.
        /// </summary>
        private bool GetMagneticStepValue(ref double yValue, Step exclStep, bool exclStepIsMotionLine)
        {
            // 255 means nothing was found, because every real level is at most 100.
            byte finalStepYValue = 255;

            double minDistance = double.MaxValue;

            foreach (Step step in this.steps)
            {
                // Steps that share the dragged step's item count as the dragged step. When the
                // dragged step has no item, every unbound step counts as well.
                bool exclStepThis = step == exclStep || step.DimItem == exclStep.DimItem;

                // A brightness level is a target when it belongs to another step, or to the
                // dragged step itself while its motion level is being dragged.
                if (!exclStepThis || exclStepIsMotionLine)
                {
                    double distance = Math.Abs(step.YValue - yValue);
                    if (distance <= 6 && distance < minDistance)
                    {
                        minDistance = distance;
                        finalStepYValue = step.YValue;
                    }
                }
                if (!exclStepThis || !exclStepIsMotionLine)
                {
                    // When a base motion step is dragged, motion levels that follow the base would
                    // move along with it, so they are skipped.
                    if (!exclStep.IsBaseMotionBrightnessStep ||
                        !step.IsAttachedToBaseMotionBrightness && !step.IsBaseMotionBrightnessStep)
                    {

                        double distanceM = Math.Abs(step.MotionYValue - yValue);
                        if (distanceM <= 6 && distanceM < minDistance)
                        {
                            minDistance = distanceM;
                            finalStepYValue = step.MotionYValue;
                        }
                    }
                }
            }

            if (finalStepYValue <= 100)
            {
                yValue = finalStepYValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a pixel to an axis value linearly between the pixel positions of the axis minimum
        /// and maximum. For example, with width 800 and GetPosition giving 10 and 90 percent, the
        /// bounds are 80 and 720 pixels. Pixel 400 then gives (400-80)/640*1.0 = 0.5, and 0.5 + 0.5
        /// = 1.0, which is midnight.
        /// </summary>
        private double MyPixelPositionToValue(Axis axis, double position)
        {
            if (axis.IsLogarithmic)
            {
                throw new NotImplementedException("Logarithmic value calculation not implemented");
            }

            double numberOfPixels;
            switch (axis.AxisName)
            {
                case AxisName.X:
                case AxisName.X2:
                    {
                        // The conversion uses the control's client size, so it matches chart
                        // pixels only while the chart covers that area.
                        numberOfPixels = this.ClientSize.Width;
                        break;
                    }
                case AxisName.Y:
                case AxisName.Y2:
                    {
                        numberOfPixels = this.ClientSize.Height;
                        break;
                    }
                default:
                    {
                        throw new Exception("Axis unknown.");
                    }
            }

            double[] pixelBounds = new double[]
            {
                Math.Round(numberOfPixels * axis.GetPosition(axis.Minimum) / 100.0),
                Math.Round(numberOfPixels * axis.GetPosition(axis.Maximum) / 100.0)
            };
            double pixelRange = pixelBounds.Max() - pixelBounds.Min();
            double valueRange = axis.Maximum - axis.Minimum;
            double valueOffset = (position - pixelBounds.Min()) / pixelRange * valueRange;
            double result;
            // Screen Y grows downward, so a non-reversed Y axis counts down from Maximum. For
            // example, y=135 with bounds 15 and 255 on a 0–100 axis gives 100 - 50 = 50.
            switch (axis.AxisName)
            {
                case AxisName.X:
                case AxisName.X2:
                    {
                        if (axis.IsReversed)
                        {
                            result = axis.Maximum - valueOffset;
                        }
                        else
                        {
                            result = axis.Minimum + valueOffset;
                        }
                        break;
                    }
                case AxisName.Y:
                case AxisName.Y2:
                    {
                        if (axis.IsReversed)
                        {
                            result = axis.Minimum + valueOffset;
                        }
                        else
                        {
                            result = axis.Maximum - valueOffset;
                        }
                        break;
                    }
                default:
                    {
                        throw new Exception("Axis unknown.");
                    }
            }
            return result;
        }

        /// <summary>
        /// Returns the boundary nearest the pointer among those within ±10 pixels, or null. A
        /// pointer at or left of pixel 0 never hits a boundary.
        /// </summary>
        private StepVertLine HittestVerticalLine(ChartArea area, double mouseX)
        {
            if (mouseX <= 0)
                return null;

            double x = MyPixelPositionToValue(area.AxisX, mouseX);
            double xnear1 = MyPixelPositionToValue(area.AxisX, Math.Max(mouseX - HORIZ_DRAG_HIT_TOLERANCE, 0));
            double xnear2 = MyPixelPositionToValue(area.AxisX, Math.Min(mouseX + HORIZ_DRAG_HIT_TOLERANCE, chart1.Width - 1));

            StepVertLine line = null;
            double minDistance = double.MaxValue;

            foreach (StepVertLine l in this.vertLines)
            {
                if (l.P1.XValue >= xnear1 && l.P1.XValue <= xnear2)
                {
                    double dist = Math.Abs(l.P1.XValue - x);
                    if (dist < minDistance)
                    {
                        line = l;
                        minDistance = dist;
                    }
                }
            }

            return line;
        }

        /// <summary>
        /// Picks the nearest brightness or motion level among the steps that overlap ±10 pixels
        /// horizontally and lie within ±10 pixels vertically. The out flag tells which kind of
        /// level was hit.
        /// </summary>
        private Step HittestStep(ChartArea area, double mouseX, double mouseY, out bool motionLineHit)
        {
            Step step = null;
            bool _motionLineHit = false;

            try
            {
                double x = MyPixelPositionToValue(area.AxisX, mouseX);
                double xnear1 = MyPixelPositionToValue(area.AxisX, Math.Max(mouseX - HORIZ_DRAG_HIT_TOLERANCE, 0));
                double xnear2 = MyPixelPositionToValue(area.AxisX, Math.Min(mouseX + HORIZ_DRAG_HIT_TOLERANCE, chart1.Width - 1));

                double y = MyPixelPositionToValue(area.AxisY, mouseY);
                // Pixels grow downward, so mouseY+10 gives the lower value (ynear1) and mouseY-10
                // the higher value (ynear2).
                double ynear1 = MyPixelPositionToValue(area.AxisY, Math.Min(mouseY + VERT_DRAG_HIT_TOLERANCE, chart1.Height - 1));
                double ynear2 = MyPixelPositionToValue(area.AxisY, Math.Max(mouseY - VERT_DRAG_HIT_TOLERANCE, 0));


                double minDistance = double.MaxValue;


                foreach (Step s in this.steps ?? new Step[0])
                {
                    if (s.Start <= xnear2 && s.End >= xnear1)
                    {
                        // Inside the step's span the horizontal distance is zero. Outside, it is
                        // the gap to the nearer edge, in axis units.
                        double distX = 0;
                        if (x < s.Start)
                            distX = Math.Abs(s.Start - x);
                        else if (x > s.End)
                            distX = Math.Abs(s.End - x);

                        if (s.YValue >= ynear1 && s.YValue <= ynear2)
                        {
                            double distY = Math.Abs(s.YValue - y);
                            var dist = distX * distX + distY * distY;
                            if (dist < minDistance)
                            {
                                step = s;
                                minDistance = dist;
                                _motionLineHit = false;
                            }
                        }
                        // Brightness is checked first and motion replaces it only when strictly
                        // closer, so a tie picks brightness. Motion levels of disabled steps are
                        // never hit.
                        if (!s.MotionDisabled && s.MotionYValue >= ynear1 && s.MotionYValue <= ynear2)
                        {
                            double distY = Math.Abs(s.MotionYValue - y);
                            var dist = distX * distX + distY * distY;
                            if (dist < minDistance)
                            {
                                step = s;
                                minDistance = dist;
                                _motionLineHit = true;
                            }
                        }
                    }
                }

            }
            catch (ArgumentException ex)
            {
                // An ArgumentException during conversion is logged and treated as no hit.
                Logging.Log.Exception($"mouseX = {mouseX}  mouseY = {mouseY}", ex);
                motionLineHit = false;
                return null;
            }

            motionLineHit = _motionLineHit;
            return step;
        }

        #endregion

        #region Graph drawing

        /// <summary>
        /// Both base levels start at 100 until a setter changes them.
        /// </summary>
        private byte baseBrightness = 100, baseMotionBrightness = 100;
        private bool showMotionGraph = true;


        // refreshes the graph after steps have been changed
        private void RefreshGraph()
        {
            // find existing series named "Brightness" and "Motion"
            Series series1 = chart1.Series["Brightness"];
            Series series2 = chart1.Series["Motion"];
            Series series3 = chart1.Series["MotionHidden"];

            // BeginInit/EndInit batch the point and annotation changes into one redraw.
            chart1.BeginInit();

            try
            {
                // Clearing also drops the design-time sample points. Each Step then receives new
                // DataPoint objects, so references to the old points no longer reach the chart.
                series1.Points.Clear();
                series2.Points.Clear();
                series3.Points.Clear();

                series2.Enabled = ShowMotionGraph;

                // Removes the previous boundary annotations along with everything else, so the
                // shared magneticLine has to be added back.
                chart1.Annotations.Clear();
                chart1.Annotations.Add(magneticLine);

                foreach (Step item in steps ?? new Step[0])
                {
                    item.P1 = new DataPoint(item.Start, item.YValue);
                    item.P2 = new DataPoint(item.End, item.YValue);

                    series1.Points.Add(item.P1);
                    series1.Points.Add(item.P2);


                    item.PM1 = new DataPoint(item.Start, item.MotionYValue);
                    item.PM2 = new DataPoint(item.End, item.MotionYValue);

                    series2.Points.Add(item.PM1);
                    series2.Points.Add(item.PM2);


                    // Clones give the line series its own point objects with the same positions.
                    item.PMHidden1 = item.PM1.Clone();
                    item.PMHidden2 = item.PM2.Clone();

                    series3.Points.Add(item.PMHidden1);
                    series3.Points.Add(item.PMHidden2);


                    // Runs after the points exist, because it writes their Y values and empty
                    // flags.
                    item.UpdateMotionState();
                }



                // n steps produce n-1 boundaries.
                vertLines.Clear();
                Step lastStep = null;

                foreach (Step item in steps ?? new Step[0])
                {
                    if (lastStep != null)
                    {
                        StepVertLine line = new StepVertLine(lastStep, item, series1);
                        chart1.Annotations.Add(line.line);
                        vertLines.Add(line);
                    }

                    lastStep = item;
                }

                // The legend only lists the two levels, so it is hidden together with the motion
                // series.
                series2.Enabled = ShowMotionGraph;
                chart1.Legends[0].Enabled = ShowMotionGraph;
                series3.Enabled = ShowMotionGraph;
            }
            finally
            {
                chart1.EndInit();
            }
        }
        #endregion
        #region Property Changed Notification

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion



        /// <summary>
        /// Moves the ListChanged subscription to the new list and reloads. Setting null reloads to
        /// a single base step.
        /// </summary>
        public FourChannelDimGraphStepList DimItems
        {
            get { return dimItems; }
            set
            {
                if (value != this.dimItems)
                {
                    if (this.dimItems != null)
                        this.dimItems.ListChanged -= new ListChangedEventHandler(dimSteps_ListChanged);

                    this.dimItems = value;

                    if (this.dimItems != null)
                        this.dimItems.ListChanged += new ListChangedEventHandler(dimSteps_ListChanged);

                    ReloadDimStepsList();
                }
            }
        }

        /// <summary>
        /// Acts only on a real change. It sets every unbound step to the new level through
        /// SetYValue, which also redraws the chart.
        /// </summary>
        public byte BaseBrightness
        {
            get { return this.baseBrightness; }
            set
            {
                if (value != this.baseBrightness)
                {
                    this.baseBrightness = value;
                    foreach (Step item in this.steps ?? new Step[0])
                        if (item.IsBaseBrightnessStep)
                            item.SetYValue(this.baseBrightness);

                    NotifyPropertyChanged("BaseBrightness");
                }
            }
        }

        /// <summary>
        /// Notifies before updating the steps, then moves only the steps that are both base motion
        /// steps and attached to the base.
        /// </summary>
        public byte BaseMotionBrightness
        {
            get { return this.baseMotionBrightness; }
            set
            {
                if (value != this.baseMotionBrightness)
                {
                    this.baseMotionBrightness = value;
                    NotifyPropertyChanged("BaseMotionBrightness");

                    foreach (Step step in this.steps ?? new Step[0])
                    {
                        if (step.IsBaseMotionBrightnessStep && step.IsAttachedToBaseMotionBrightness)
                        {
                            step.SetMotionYValue(this.baseMotionBrightness);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only redraws. IsBaseMotionBrightnessStep on bound steps is derived from ShowMotionGraph
        /// in SetItems and is recomputed only by a reload.
        /// </summary>
        public bool ShowMotionGraph
        {
            get
            {
                return this.showMotionGraph;
            }
            set
            {
                if (value != this.showMotionGraph)
                {
                    this.showMotionGraph = value;
                    this.RefreshGraph();

                    NotifyPropertyChanged("ShowMotionGraph");
                }
            }
        }



        private void FourChannelDimGraphEditorControl_Load(object sender, EventArgs e)
        {
            // 0.5 to 1.5 in OLE Automation dates is noon of day zero to noon of day one, the same
            // window SetItems fills.
            chart1.ChartAreas[0].AxisX.Minimum = (0.5);
            chart1.ChartAreas[0].AxisX.Maximum = (1.5);

            this.magneticLine.ClipToChartArea = chart1.ChartAreas[0].Name;
            this.magneticLine.LineColor = System.Drawing.Color.DarkRed;
            this.magneticLine.LineWidth = 1;
            this.magneticLine.LineDashStyle = ChartDashStyle.Dash;
            this.magneticLine.IsInfinitive = true;
            this.magneticLine.AllowAnchorMoving = false;
            this.magneticLine.AllowMoving = false;
            this.magneticLine.AllowSelecting = false;
            this.magneticLine.AllowResizing = false;

            this.magneticLine.Visible = false;

            // Binding the axes makes magneticLine.Y an axis value, so the mouse handler can assign
            // a level directly.
            this.magneticLine.AxisX = chart1.ChartAreas[0].AxisX;
            this.magneticLine.AxisY = chart1.ChartAreas[0].AxisY;
        }

        #region UI <-> DimStep Adapter

        /// <summary>
        /// Finds the earliest item whose start lies in [startTime, endTime], searching from
        /// startSearchIndex. When starts tie, the later index wins. An item that ends exactly at
        /// startTime is skipped, so a zero-length item there is not chosen again.
        /// </summary>
        private FourChannelDimGraphStep GetNextStartItem(List<FourChannelDimGraphStep> dimItems, DateTime startTime, DateTime endTime, int startSearchIndex)
        {
            FourChannelDimGraphStep nextStartItem = null;

            for (int j = startSearchIndex; j < dimItems.Count; j++) // find first DimStep that starts between startTime and endTime
            {
                FourChannelDimGraphStep curItem = dimItems[j];

                if (curItem.StartTime >= startTime && curItem.StartTime <= endTime && curItem.EndTime != startTime)
                {
                    if (nextStartItem == null || curItem.StartTime <= nextStartItem.StartTime)
                    {
                        nextStartItem = curItem;
                    }
                }
            }

            return nextStartItem;
        }

        /// <summary>
        /// Returns the last item in list order that covers time, with the start inclusive and the
        /// end exclusive. SetItems uses it to resume an outer item after a nested one ends.
        /// </summary>
        private FourChannelDimGraphStep GetFallbackItem(List<FourChannelDimGraphStep> dimItems, DateTime time)
        {
            FourChannelDimGraphStep fallbackItem = null;
            foreach (FourChannelDimGraphStep item in dimItems)
            {
                if (item.StartTime <= time && item.EndTime > time)
                    fallbackItem = item;
            }

            return fallbackItem;
        }


        /// <summary>
        /// Walks forward from 0.5, closing the current step wherever the next one starts. Take one
        /// item A from 0.75 to 0.875. A is found, so base 0.5–0.75 closes. Nothing is nested in A
        /// and nothing covers 0.875, so A's step closes at 0.875 as its end point. A new base step
        /// then runs to 1.5. The result is three steps.
        /// </summary>
        private void SetItems(List<FourChannelDimGraphStep> dimItems, byte baseBrightness, byte baseMotionBrightness)
        {
            List<Step> list = new List<Step>();

            Step base1 = new Step(this, baseBrightness, baseMotionBrightness, 0.5);
            base1.IsBaseBrightnessStep = true;
            base1.IsBaseMotionBrightnessStep = true;
            list.Add(base1);

            FourChannelDimGraphStep lastNextStartItem = null;

            DateTime curStartTime = DateTime.FromOADate(0.5);

            while (true)
            {
                FourChannelDimGraphStep nextStartItem;

                if (lastNextStartItem != null)
                {
                    // While inside an item, only items later in the list that start before the
                    // current item's end can cut in.
                    nextStartItem = GetNextStartItem(dimItems, curStartTime, lastNextStartItem.EndTime, dimItems.IndexOf(lastNextStartItem) + 1);
                }
                else
                {
                    nextStartItem = GetNextStartItem(dimItems, curStartTime, DateTime.FromOADate(1.5), 0);
                }

                if (nextStartItem == null) // no step start point found: use the fallback item, or stop if there was no previous item
                {
                    if (lastNextStartItem == null)
                    {
                        base1.End = 1.5;
                        break;
                    }

                    // When no nested start remains, the step closes at the current item's end. The
                    // next step follows whatever covers that instant, or becomes a base step when
                    // nothing does.
                    nextStartItem = GetFallbackItem(dimItems, lastNextStartItem.EndTime);

                    curStartTime = lastNextStartItem.EndTime;

                }
                else
                {
                    curStartTime = nextStartItem.StartTime;
                }

                // Closing the current step exactly where the next starts keeps the array
                // contiguous, as StepVertLine requires.
                base1.End = curStartTime.ToOADate();


                // A step writes back EndTime only when it ends at its item's own end, not when a
                // nested item cuts it short.
                if (base1.DimItem != null)
                    base1.IsDimItemEndPoint = (base1.DimItem.EndTime == curStartTime);



                // An item that follows the base motion level takes the current base value instead
                // of its own stored level.
                byte motionBrightness = nextStartItem != null && !nextStartItem.IsBaseMotionLedBrightness ? nextStartItem.MotionLedBrightness : baseMotionBrightness;
                base1 = new Step(this, nextStartItem != null ? nextStartItem.LedBrightness : baseBrightness, motionBrightness, curStartTime.ToOADate());



                base1.DimItem = nextStartItem;

                if (nextStartItem != null)
                {
                    // A step that resumes an item after a nested one does not start at the item's
                    // StartTime, so it must not write one back.
                    base1.IsDimItemStartPoint = (nextStartItem.StartTime == curStartTime);
                    base1.IsBaseMotionBrightnessStep = !ShowMotionGraph;
                }
                else
                {
                    base1.IsBaseBrightnessStep = true;
                    base1.IsBaseMotionBrightnessStep = true;
                }


                list.Add(base1);
                lastNextStartItem = nextStartItem;
            }


            // Old steps are disposed only after the new list is built, which detaches their item
            // handlers.
            if (this.steps != null)
            {
                foreach (Step item in this.steps)
                    item.Dispose();
            }

            this.steps = list.ToArray();

            RefreshGraph();
        }

        private FourChannelDimGraphStepList dimItems = null;
        private void ReloadDimStepsList()
        {
            // ToList takes a snapshot so that IndexOf in SetItems works on a stable list. With no
            // list, the snapshot is empty and the result is one base step from 0.5 to 1.5.
            SetItems(dimItems != null ? dimItems.ToList() : new List<FourChannelDimGraphStep>(), this.baseBrightness, this.baseMotionBrightness);
        }

        #endregion
    }
}
