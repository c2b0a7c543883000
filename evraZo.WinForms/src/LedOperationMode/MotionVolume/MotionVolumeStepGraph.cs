/*
 * Shows a brightness-over-volume step curve in a chart and lets the user edit it with the mouse:
 * dragging a horizontal step changes its brightness, and dragging a dashed vertical line between
 * two steps moves the volume where the next step starts. SetItems turns the bound GraphDimStepList
 * and the base brightness into an ordered Step array with the base step first, and RefreshGraph
 * draws two data points per step plus one StepVertLine annotation between each neighbouring pair.
 * The mouse handlers only store the pointer position and event kind and then invalidate the chart;
 * hit testing, cursor choice and dragging all happen in ChartDrawing during the next Paint. Edits
 * flow back into the DimGraphStep items through Step, and structural list changes or a finished
 * line drag rebuild every step from the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
    public partial class MotionVolumeStepGraph : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Pixel distances on each side of the pointer, converted to axis values in the hit tests;
        /// VERT is also scaled by 0.6 and used as a snap distance in axis units in
        /// GetMagneticStepValue.
        /// </summary>
        private const int HORIZ_DRAG_HIT_TOLERANCE = 10;
        private const int VERT_DRAG_HIT_TOLERANCE = 10;

        /// <summary>
        /// Chosen during the LeftMouseDown handling in ChartDrawing and cleared on MouseUp; while a
        /// line is set, CounterVolume changes coming back from the items do not trigger list
        /// reloads.
        /// </summary>
        private StepVertLine curDraggingLine = null;
        private Step curDraggingStep = null;

        /// <summary>
        /// After SetItems this is always steps[0]; it has no DimGraphStep and spans volume 0 up to
        /// the first item's CounterVolume.
        /// </summary>
        private Step baseBrightnessStep = null;

        /// <summary>
        /// Kept in list order, so each step's XEndValue equals the next step's XStartValue, which
        /// StepVertLine requires. Null until the first reload.
        /// </summary>
        private Step[] steps;

        /// <summary>
        /// The last mouse event not yet processed; ChartDrawing acts on it during Paint and then
        /// resets it to None.
        /// </summary>
        private enum MouseEvents
        {
            None = 0,
            LeftMouseDown = 1,
            NoneMouseMove = 2,
            LeftMouseMove = 3
        }
        private MouseEvents mouseEvent = MouseEvents.None;

        /// <summary>
        /// One entry per neighbouring pair of steps, rebuilt by RefreshGraph and searched by
        /// HittestVerticalLine.
        /// </summary>
        private List<StepVertLine> vertLines = new();

        /// <summary>
        /// Last pointer position in chart pixel coordinates, stored by every MouseDown and
        /// MouseMove.
        /// </summary>
        private Point position = new Point(0, 0);


        private GraphDimStepList dimItems;
        private byte baseBrightness = 100;

        /// <summary>
        /// When true, ChartDrawing skips all mouse handling while the base step is the step being
        /// dragged.
        /// </summary>
        private bool disableBaseBrightnessEditing = false;

        public MotionVolumeStepGraph()
        {
            // Only the designer chart with its sample points exists here; steps stay null until
            // DimItems is assigned.
            InitializeComponent();
        }


        private void dimSteps_ListChanged(object? sender, ListChangedEventArgs e)
        {
            // Only structural changes rebuild the steps; edits to a single item's properties reach
            // the matching Step through that step's own PropertyChanged subscription instead.
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemDeleted ||
                e.ListChangedType == ListChangedType.ItemMoved ||
                e.ListChangedType == ListChangedType.Reset)
            {
                ReloadDimStepsList();
            }
        }

        private void chart_MouseDown(object sender, MouseEventArgs e)
        {
            position = new Point(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                // The drag target is not chosen here: the invalidate makes the next Paint run
                // ChartDrawing, which hit-tests at the stored position.
                mouseEvent = MouseEvents.LeftMouseDown;
                chart.Invalidate();
            }
        }
        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            position = new Point(e.X, e.Y);
            // No button means hover, used only to choose the cursor; a held left button continues
            // a drag. Other buttons update the position but cause no repaint.
            if (e.Button == MouseButtons.None)
            {
                mouseEvent = MouseEvents.NoneMouseMove;
                chart.Invalidate();
            }
            else if (e.Button == MouseButtons.Left)
            {
                mouseEvent = MouseEvents.LeftMouseMove;
                chart.Invalidate();
            }
        }
        private void chart_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the step's end point is set back to black; a dragged line's red marker
            // disappears because the reload below creates new DataPoints.
            if (curDraggingStep != null)
            {
                curDraggingStep.P2.BorderColor = Color.Black;
            }

            // Reloads are suppressed during a line drag, so the steps are rebuilt once here from
            // the item volumes written while dragging.
            if (curDraggingLine != null)
            {
                ReloadDimStepsList();
            }
            curDraggingLine = null;
            curDraggingStep = null;
        }

        public GraphDimStepList DimItems
        {
            get => dimItems;
            set
            {
                // Assigning the same list does nothing; otherwise the handler moves from the old
                // list to the new one, so only the current list can trigger reloads, and a null
                // list leaves just the base step spanning 0..200.
                if (value != dimItems)
                {
                    if (dimItems != null)
                    {
                        dimItems.ListChanged -= dimSteps_ListChanged;
                    }

                    dimItems = value;

                    if (dimItems != null)
                    {
                        dimItems.ListChanged += dimSteps_ListChanged;
                    }

                    ReloadDimStepsList();
                }
            }
        }

        public byte BaseBrightness
        {
            get => baseBrightness;
            set
            {
                // PropertyChanged is raised only when the value differs, so a drag ending on the
                // current value sends no notification.
                if (value != baseBrightness)
                {
                    baseBrightness = value;

                    // steps[0] is always the base step; before the first reload steps is null and
                    // only the field changes, which SetItems later uses for the base step.
                    // SetYValue clamps the drawn value to 0..100.
                    steps?[0].SetYValue(baseBrightness);

                    NotifyPropertyChanged(nameof(BaseBrightness));
                }
            }
        }

        public bool DisableBaseBrightnessEditing
        {
            get => disableBaseBrightnessEditing;
            set => disableBaseBrightnessEditing = value;
        }

        public event PropertyChangedEventHandler? PropertyChanged;


        /// <summary>
        /// One horizontal segment of the curve, drawn as P1 at (XStartValue, YValue) and P2 at
        /// (XEndValue, YValue). A step bound to a DimGraphStep writes its start volume and
        /// brightness back to that item and follows the item's brightness changes; the base step
        /// has no item.
        /// </summary>
        class Step : IDisposable
        {
            private MotionVolumeStepGraph owner;
            private ushort xStartValue = 0;
            private ushort xEndValue = 0;
            public DataPoint P1, P2;
            private DimGraphStep? dimItem = null;

            /// <summary>
            /// P1 and P2 stay null until RefreshGraph creates them, and SetYValue dereferences
            /// them, so it needs RefreshGraph to have run.
            /// </summary>
            public Step(MotionVolumeStepGraph owner, byte yValue, ushort xStartValue, ushort xEndValue = 0)
            {
                YValue = yValue;
                this.xStartValue = xStartValue;
                this.xEndValue = xEndValue;
                this.owner = owner;
            }

            public bool IsBaseBrightnessStep { get; set; }

            public byte YValue { get; private set; }

            /// <summary>
            /// The start volume is the only X value stored in the item; the end belongs to the next
            /// step's start, so XEndValue updates its point alone.
            /// </summary>
            public ushort XStartValue
            {
                get => xStartValue;
                set
                {
                    xStartValue = value;
                    if (P1 != null)
                    {
                        P1.XValue = xStartValue;
                    }

                    if (dimItem != null)
                    {
                        dimItem.CounterVolume = xStartValue;
                    }
                }
            }
            public ushort XEndValue
            {
                get => xEndValue;
                set
                {
                    xEndValue = value;
                    if (P2 != null)
                    {
                        P2.XValue = xEndValue;
                    }
                }
            }

            public DimGraphStep? DimItem
            {
                get => dimItem;
                set
                {
                    // Swapping the item moves the PropertyChanged subscription, so a replaced or
                    // disposed step no longer reacts to its old item.
                    if (dimItem != value)
                    {
                        if (dimItem != null)
                        {
                            dimItem.PropertyChanged -= dimItem_PropertyChanged;
                        }

                        dimItem = value;

                        if (dimItem != null)
                        {
                            dimItem.PropertyChanged += dimItem_PropertyChanged;
                        }
                    }
                }
            }

            public bool IsDimItemStartPoint { get; set; }
            public bool IsDimItemEndPoint { get; set; }

            private void dimItem_PropertyChanged(object? sender, PropertyChangedEventArgs e)
            {
                if (sender is DimGraphStep)
                {
                    switch (e.PropertyName)
                    {
                        // Brightness edits made outside the graph move both points of this step.
                        case nameof(DimGraphStep.LedBrightness):
                            {
                                SetYValue(dimItem!.LedBrightness);
                                break;
                            }
                        case nameof(DimGraphStep.CounterVolume):
                            {
                                // A volume change can reorder or resize steps, so the whole graph
                                // is rebuilt, except while a line drag is itself writing
                                // CounterVolume; MouseUp rebuilds once when that drag ends.
                                if (owner.curDraggingLine == null)
                                {
                                    owner.ReloadDimStepsList();
                                }
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Clamps to the 0..100 axis range, writes both points so the segment stays level, and
            /// rounds for the byte with Convert.ToByte, which rounds to nearest with ties to even:
            /// 47.5 gives 48, 46.5 gives 46, 130 gives 100.
            /// </summary>
            public void SetYValue(double newYValue)
            {
                if (newYValue > 100)
                {
                    newYValue = 100;
                }
                else if (newYValue < 0)
                {
                    newYValue = 0;
                }

                P1.YValues[0] = newYValue;
                P2.YValues[0] = newYValue;

                YValue = Convert.ToByte(newYValue);

                owner.chart.Invalidate();

                // The rounded byte, not the raw drag value, is what the item receives.
                if (dimItem != null)
                {
                    dimItem.LedBrightness = YValue;
                }
            }

            /// <summary>
            /// Only drops the item subscription; the chart points go away when RefreshGraph clears
            /// the series.
            /// </summary>
            public void Dispose()
            {
                DimItem = null;
            }
        }

        /// <summary>
        /// Joins the end of Step1 and the start of Step2, which must share one X value; the
        /// annotation is anchored to Step1.P2, so it follows that point when the boundary moves.
        /// </summary>
        class StepVertLine
        {
            public Step Step1, Step2;
            public VerticalLineAnnotation line;

            public StepVertLine(Step s1, Step s2, Series series)
            {
                // Throws when the steps do not meet, e.g. Step1 ending at 200 and Step2 starting
                // at 250.
                if (s1.P2.XValue != s2.P1.XValue)
                {
                    throw new ArgumentException("X value of P1 and P2 have to be the same");
                }

                Step1 = s1;
                Step2 = s2;

                line = new VerticalLineAnnotation();
                // Holds the area name; ChartDrawing uses it to find the ChartArea when a hit test
                // lands on this annotation, because such results carry no area.
                line.ClipToChartArea = series.ChartArea;

                line.SetAnchor(P1);
                line.LineColor = Color.Blue;
                line.LineWidth = 1;

                line.LineDashStyle = ChartDashStyle.Dash;
                // Makes the dashed line span the whole plot height instead of a fixed length.
                line.IsInfinitive = true;

                // Built-in annotation interactions are off; moving is done by ChartDrawing through
                // SetXValue.
                line.AllowAnchorMoving = false;
                line.AllowMoving = false;
                line.AllowSelecting = false;
                line.AllowResizing = false;
            }

            public DataPoint P1
            {
                get => Step1.P2;
            }

            public DataPoint P2
            {
                get => Step2.P1;
            }

            /// <summary>
            /// Clamps the boundary between Step1's start and Step2's end so neither step gets a
            /// negative width. Example: Step1 100..200, Step2 200..500, a request of 600 gives 500,
            /// leaving Step2 zero wide; the value then reaches Step2's item as CounterVolume
            /// through XStartValue.
            /// </summary>
            internal void SetXValue(ushort newXValue)
            {
                if(newXValue < Step1.XStartValue)
                {
                    newXValue = Step1.XStartValue;
                }
                if(newXValue > Step2.XEndValue)
                {
                    newXValue = Step2.XEndValue;
                }

                Step1.XEndValue = newXValue;
                Step2.XStartValue = newXValue;
            }
        }

        /// <summary>
        /// Compares value yValue with y coordinate of each steps start or end point.
        /// If yValue is in tolerance distance to an existing step, yValue is set to
        /// this steps P1.YValue or P2.YValue.       
        /// </summary>
        /// <param name="yValue">Input/Output value which should be compared</param>
        /// <param name="exclStep">Step that should be excluded from the comparing checks</param>
        private bool GetMagneticStepValue(ref double yValue, Step exclStep)
        {
            // 255 lies outside the 0..100 range and marks that no step was close enough.
            byte nearestYValue = 255;
            double minDiff = double.MaxValue;

            foreach (Step step in steps)
            {
                // Besides exclStep itself, any step bound to the same DimGraphStep is skipped.
                if ((step != exclStep && step.DimItem != exclStep.DimItem))
                {
                    double curDiff = Math.Abs(step.YValue - yValue);
                    // The snap distance is 10 * 0.6 = 6 axis units and the closest candidate wins.
                    // Example: yValue 47.5 with steps at 50 and 44 snaps to 50, since 2.5 is less
                    // than 3.5.
                    if (curDiff <= VERT_DRAG_HIT_TOLERANCE * 0.6 && curDiff < minDiff)
                    {
                        minDiff = curDiff;
                        nearestYValue = step.YValue;
                    }
                }
            }

            if (nearestYValue <= 100)
            {
                yValue = nearestYValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches for a vertical line at given mouseX position in hit tolerance distance.
        /// </summary>
        /// <returns>StepVertLine or null, if no line found at the given position</returns>
        private StepVertLine? HittestVerticalLine(ChartArea area, double mouseX)
        {
            // A pointer at or left of pixel 0 never hits a line.
            if (mouseX <= 0)
            {
                return null;
            }
            
            // The window of 10 pixels on each side is converted to axis values, with the pixel
            // ends clamped to the chart's width.
            double pixelToValue = area.AxisX.PixelPositionToValue(mouseX);
            double lowerValue = area.AxisX.PixelPositionToValue(Math.Max(mouseX - HORIZ_DRAG_HIT_TOLERANCE, 0));
            double upperValue = area.AxisX.PixelPositionToValue(Math.Min(mouseX + HORIZ_DRAG_HIT_TOLERANCE, chart.Width - 1));

            StepVertLine? res = null;
            double minDiff = double.MaxValue;

            foreach (StepVertLine line in vertLines)
            {
                // A line's X is its Step1 end point; of all lines inside the window the one
                // nearest the pointer wins, so two close boundaries resolve to the nearer one.
                if (line.P1.XValue >= lowerValue && line.P1.XValue <= upperValue)
                {
                    double diff = Math.Abs(line.P1.XValue - pixelToValue);
                    if (diff < minDiff)
                    {
                        res = line;
                        minDiff = diff;
                    }
                }
            }


            return res;
        }

        /// <summary>
        /// Searches for a step at given mouseX/mouseY position in hit tolerance distance.
        /// </summary>
        private Step? HittestStep(ChartArea area, double mouseX, double mouseY)
        {
            Step? res = null;

            try
            {
                double pixelToValueX = area.AxisX.PixelPositionToValue(mouseX);
                double lowerValueX = area.AxisX.PixelPositionToValue(Math.Max(mouseX - HORIZ_DRAG_HIT_TOLERANCE, 0));
                double upperValueX = area.AxisX.PixelPositionToValue(Math.Min(mouseX + HORIZ_DRAG_HIT_TOLERANCE, chart.Width - 1));
                // Pixel Y grows downward, so upperValueY, taken from mouseY + 10, is the smaller
                // axis value and lowerValueY the larger; the range test below reads them that way.
                double pixelToValueY = area.AxisY.PixelPositionToValue(mouseY);
                double upperValueY = area.AxisY.PixelPositionToValue(Math.Min(mouseY + VERT_DRAG_HIT_TOLERANCE, chart.Height - 1));
                double lowerValueY = area.AxisY.PixelPositionToValue(Math.Max(mouseY - VERT_DRAG_HIT_TOLERANCE, 0));


                double minDiff = double.MaxValue;

                foreach (Step step in steps)
                {
                    // A step qualifies when its brightness lies in the vertical window and its X
                    // span overlaps the horizontal window, so a step also counts as hit up to 10
                    // pixels past either end.
                    if (step.YValue >= upperValueY && step.YValue <= lowerValueY &&
                        step.XStartValue <= upperValueX && step.XEndValue >= lowerValueX)
                    {
                        // Berechnung über den Abstand mit dem Satz von Pythagoras
                        double diffXMax = 0;
                        // Horizontal distance is zero inside the step's span and measured to the
                        // nearer end outside it; squared sums are compared directly, since a
                        // square root would not change which step is nearest.
                        if (pixelToValueX < step.XStartValue)
                        {
                            diffXMax = Math.Abs(step.XStartValue - pixelToValueX);
                        }
                        else if (pixelToValueX > step.XEndValue)
                        {
                            diffXMax = Math.Abs(step.XEndValue - pixelToValueX);
                        }

                        double diffY = Math.Abs(step.YValue - pixelToValueY);
                        double diff = diffXMax * diffXMax + diffY * diffY;

                        if (diff < minDiff)
                        {
                            res = step;
                            minDiff = diff;
                        }
                    }
                }
            }
            catch (ArgumentException e)
            {
                // A failed pixel conversion is logged and treated as no hit.
                Logging.Log.Exception($"mouseX = {mouseX}  mouseY = {mouseY}", e);
                return null;
            }
            return res;
        }

        private void RefreshGraph()
        {
            Series series = chart.Series["Brightness"];
            // BeginInit and EndInit bracket the rebuild, with EndInit in finally so it still runs
            // if the StepVertLine constructor throws.
            chart.BeginInit();

            try
            {
                series.Points.Clear();
                chart.Annotations.Clear();

                foreach (Step step in steps)
                {
                    // Fresh DataPoints replace the old ones, so red drag markers vanish on every
                    // rebuild; the P1/P2 pairs give the area series its step shape.
                    step.P1 = new DataPoint(step.XStartValue, step.YValue);
                    step.P2 = new DataPoint(step.XEndValue, step.YValue);

                    series.Points.Add(step.P1);
                    series.Points.Add(step.P2);
                }

                vertLines.Clear();

                Step? lastStep = null;
                foreach (Step step in steps)
                {
                    if (lastStep != null)
                    {
                        // Neighbouring steps meet because SetItems ended each step at the next
                        // step's start; otherwise this constructor throws.
                        var line = new StepVertLine(lastStep, step, series);
                        chart.Annotations.Add(line.line);
                        vertLines.Add(line);
                    }

                    lastStep = step;
                }


                // Axis ranges follow the new points so later pixel conversions use the current
                // scale.
                chart.ChartAreas[0].RecalculateAxesScale();


            }
            finally
            {
                chart.EndInit();
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds the full step list from scratch: the base step from volume 0, then one step per
        /// item starting at its CounterVolume, each previous step ending where the next begins.
        /// Example: items at volume 100 with brightness 30 and at 500 with 60 give the base step
        /// 0..100, then 100..500 at 30 and 500..600 at 60.
        /// </summary>
        private void SetItems(List<DimGraphStep> dimItems, byte baseBrightness)
        {
            List<Step> newSteps = new List<Step>();

            baseBrightnessStep = new Step(this, baseBrightness, 0, 0);
            baseBrightnessStep.IsBaseBrightnessStep = true;
            newSteps.Add(baseBrightnessStep);

            Step lastStep = baseBrightnessStep;
            foreach (DimGraphStep item in dimItems)
            {
                lastStep.XEndValue = item.CounterVolume;

                var step = new Step(this, item.LedBrightness, item.CounterVolume, 0);
                step.DimItem = item;
                newSteps.Add(step);

                lastStep = step;
            }

            // With no items the base step ends at 200; otherwise the last step ends at 1.1 times
            // its start rounded up to whole hundreds and capped at 65535, so a start of 500 gives
            // ceil(5.5) * 100 = 600 and a start of 0 gives an end of 0.
            if (lastStep == baseBrightnessStep)
            {
                lastStep.XEndValue = 200;
            }
            else
            {
                // eine zusätzliche Stufe erzeugen, indem der x-Endwert des Stufenendwerts
                // um 10% des X-Startwert der Stufe erweitert und auf volle Hunderter aufgerundet wird. Z.B.:
                // Starwert = 2100 => Endwert = 2400
                lastStep.XEndValue = (ushort)Math.Min(UInt16.MaxValue,
                    (int)Math.Ceiling(lastStep.XStartValue * 0.011) * 100);
            }

            // Old steps are disposed only after the new steps have subscribed to the items;
            // disposing detaches the old steps' handlers.
            if (steps != null)
            {
                foreach (Step step in steps)
                {
                    step.Dispose();
                }
            }

            steps = newSteps.ToArray();

            RefreshGraph();
        }

        private void ReloadDimStepsList()
        {
            // A null list yields only the base step.
            SetItems(dimItems?.ToList() ?? new List<DimGraphStep>(), baseBrightness);
        }

        private void chart_Paint(object sender, PaintEventArgs e)
        {
            ChartDrawing();
        }

        /// <summary>
        /// Runs the mouse state machine during Paint; each stored event is handled once and
        /// consumed by resetting mouseEvent at the end.
        /// </summary>
        private void ChartDrawing()
        {
            // While the base step is being dragged with its editing disabled, the method returns
            // at once: nothing moves, the cursor stays, and mouseEvent is left as it is until
            // MouseUp clears curDraggingStep.
            if ((curDraggingStep?.IsBaseBrightnessStep ?? false) && DisableBaseBrightnessEditing)
            {
                return;
            }

            switch (mouseEvent)
            {
                case MouseEvents.None:
                    break;
                case MouseEvents.LeftMouseDown:
                    {
                        HitTestResult hitTestResult = chart.HitTest(position.X, position.Y, false);
                        // bei Annotationen ist ChartArea null und muss anders bestimmt werden
                        ChartArea? area = hitTestResult.ChartArea;
                        if (area == null && hitTestResult.ChartElementType == ChartElementType.Annotation)
                        {
                            area = chart.ChartAreas[((Annotation)hitTestResult.Object).ClipToChartArea];
                        }

                        if (area != null)
                        {
                            // Scales are refreshed before the hit tests convert pixels to axis
                            // values.
                            area.RecalculateAxesScale();

                            // nach einem Vertikalen Strich und nach einem Step suchen
                            curDraggingLine = HittestVerticalLine(area, position.X);
                            // Near a corner both can be hit, and one drag then moves the boundary
                            // and the brightness together.
                            curDraggingStep = HittestStep(area, position.X, position.Y);

                            if (curDraggingStep != null)
                            {
                                // The red border marks the grabbed element until MouseUp or the
                                // next rebuild.
                                curDraggingStep.P2.BorderColor = Color.Red;
                            }
                            if (curDraggingLine != null)
                            {
                                curDraggingLine.Step2.P1.BorderColor = Color.Red;
                            }
                        }
                        break;
                    }
                case MouseEvents.NoneMouseMove:
                    {
                        // Cursor setzen, falls auf Vertikalen Strich oder horizontalen Step
                        // bzw. su der Schnittmenge beider gezeigt wird
                        HitTestResult hitTestResult = chart.HitTest(position.X, position.Y, false);
                        // bei Annotationen ist ChartArea null und muss anders bestimmt werden
                        ChartArea? areaCursorSet = hitTestResult.ChartArea;
                        if (areaCursorSet == null && hitTestResult.ChartElementType == ChartElementType.Annotation)
                        {
                            areaCursorSet = chart.ChartAreas[((Annotation)hitTestResult.Object).ClipToChartArea];
                        }

                        // Outside any chart area the default cursor is restored.
                        if (areaCursorSet != null)
                        {
                            areaCursorSet.RecalculateAxesScale();

                            StepVertLine? testLine = HittestVerticalLine(areaCursorSet, position.X);
                            Step? testStep = HittestStep(areaCursorSet, position.X, position.Y);

                            if (testLine != null && testStep == null)
                            {
                                Cursor = Cursors.SizeWE;
                            }
                            else if (testLine == null && testStep != null)
                            {
                                Cursor = Cursors.SizeNS;
                            }
                            else if (testLine != null && testStep != null)
                            {
                                Cursor = Cursors.SizeAll;
                            }
                            else
                            {
                                Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            Cursor = Cursors.Default;
                        }

                        break;
                    }
                case MouseEvents.LeftMouseMove:
                    {
                        // Anhand der aktuellen Mausposition bei gehaltener Maustaste das ausgewählte
                        // Element (Step/StepVertLine) verschieben
                        if (curDraggingLine != null)
                        {
                            // The pixel is clamped to the control, the value to the axis range and
                            // then rounded to a whole volume, and SetXValue applies the limits of
                            // the two neighbouring steps.
                            int xValue = position.X;
                            if (xValue < 0) xValue = 0;
                            if (xValue > chart.Width - 1) xValue = chart.Width - 1;

                            chart.ChartAreas[0].RecalculateAxesScale();
                            Axis axis = chart.ChartAreas[0].AxisX;
                            double newXValue = axis.PixelPositionToValue(xValue);
                            if (newXValue < axis.Minimum)
                            {
                                newXValue = axis.Minimum;
                            }
                            else if (newXValue > axis.Maximum)
                            {
                                newXValue = axis.Maximum;
                            }

                            curDraggingLine.SetXValue((ushort)Math.Round(newXValue));                            
                        }
                        if (curDraggingStep != null)
                        {
                            int yValue = position.Y;
                            if (yValue < 0) yValue = 0;
                            if (yValue > chart.Height - 1) yValue = chart.Height - 1;

                            chart.ChartAreas[0].RecalculateAxesScale();
                            Axis axis = chart.ChartAreas[0].AxisY;
                            // If the pixel cannot be converted, brightness falls back to the axis
                            // minimum.
                            double newYValue = axis.Minimum;

                            try
                            {
                                newYValue = axis.PixelPositionToValue(yValue);
                            }
                            catch(ArgumentException)
                            {
                                newYValue = axis.Minimum;
                            }

                            curDraggingStep.SetYValue(newYValue);
                            // SetYValue has already clamped and rounded the value and written it
                            // to any item; for the base step the value is also published through
                            // BaseBrightness, which raises PropertyChanged when it changes.
                            if (curDraggingStep.IsBaseBrightnessStep)
                            {
                                BaseBrightness = curDraggingStep.YValue;
                            }
                        }

                        break;
                    }
            }

            // Reached after every case, so later repaints for other reasons find None and do
            // nothing.
            mouseEvent = MouseEvents.None;
        }

        /// <summary>
        /// Only restyles the area, grids, labels and series colour; nothing in this method stops
        /// the mouse handling.
        /// </summary>
        public void MakeChartLookDisabled()
        {
            ChartArea area = chart.ChartAreas[0];
            
            area.BackColor = Color.LightGray;

            area.AxisX.MinorGrid.LineColor = Color.Gray;
            area.AxisY.MinorGrid.LineColor = Color.Gray;

            area.AxisX.MajorGrid.LineColor = Color.Black;
            area.AxisY.MajorGrid.LineColor = Color.Black;

            area.AxisX.LabelStyle.ForeColor = Color.Gray;
            area.AxisY.LabelStyle.ForeColor = Color.Gray;

            foreach (var series in chart.Series)
            {
                series.Color = Color.LightGray;
            }
        }
    }
}
