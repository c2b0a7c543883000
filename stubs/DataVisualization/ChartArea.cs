// Stand-in for the chart library System.Windows.Forms.DataVisualization (Mono's implementation throws
// NotImplementedException as soon as a chart is set up or given data): chart areas and their axes.
// An axis maps values linearly onto the area's plot rectangle that the Chart lays out; drawing,
// hit testing and the pixel/value conversions all use that one layout.

using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, AxisName.X);
            AxisY = new Axis(this, AxisName.Y);
            AxisX2 = new Axis(this, AxisName.X2);
            AxisY2 = new Axis(this, AxisName.Y2);
        }

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        public Axis AxisX2 { get; }

        public Axis AxisY2 { get; }

        /// <summary>With Auto the area takes the chart less the legend; else Width/Height in percent of the chart, from its top left.</summary>
        public ElementPosition Position { get; } = new ElementPosition();

        /// <summary>Fills the plot rectangle unless empty.</summary>
        public Color BackColor { get; set; } = Color.Empty;

        public Color ShadowColor { get; set; }

        public Area3DStyle Area3DStyle { get; } = new Area3DStyle();

        /// <summary>Drawn as a vertical line at its X value.</summary>
        public Cursor CursorX { get; } = new Cursor();

        /// <summary>
        /// Works out the ranges of the axes that have no Minimum/Maximum set from the enabled series
        /// of this area: X from the X values (half a place wider each side for columns), Y from the
        /// Y values (stacked columns summed) widened to whole intervals, and from 0 when
        /// IsStartedFromZero.
        /// </summary>
        public void RecalculateAxesScale()
        {
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            Dictionary<int, double> stacks = new Dictionary<int, double>();
            bool columns = false;

            foreach (Series series in SeriesInArea().Where(s => s.Enabled && s.ChartType != SeriesChartType.Pie))
            {
                columns |= series.ChartType == SeriesChartType.StackedColumn;
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.IsEmpty)
                        continue;

                    xs.Add(series.X(i));
                    if (series.ChartType == SeriesChartType.StackedColumn)
                    {
                        stacks.TryGetValue(i, out double sum);
                        stacks[i] = sum + point.YValues[0];
                    }
                    else
                    {
                        ys.Add(point.YValues[0]);
                    }
                }
            }
            ys.AddRange(stacks.Values);
            if (columns)
                ys.Add(0);

            AxisX.SetAutoRange(xs, columns ? 0.5 : 0, false);
            AxisY.SetAutoRange(ys, 0, true);
        }

        internal IEnumerable<Series> SeriesInArea()
        {
            if (Chart == null)
                return Enumerable.Empty<Series>();

            return Chart.Series.Where(s => Chart.AreaOf(s) == this);
        }

        /// <summary>An area whose series are all pies has no axes.</summary>
        internal bool IsPie
        {
            get
            {
                List<Series> series = SeriesInArea().ToList();
                return series.Count > 0 && series.All(s => s.ChartType == SeriesChartType.Pie);
            }
        }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;

        public float Width { get; set; }

        public float Height { get; set; }
    }

    public class Area3DStyle
    {
        public int Inclination { get; set; }
    }

    public class Cursor
    {
        public double Position { get; set; } = double.NaN;
    }

    public class Axis
    {
        private readonly ChartArea area;
        private double minimum = double.NaN, maximum = double.NaN;
        private double autoMinimum, autoMaximum;
        private bool scaled;

        internal Axis(ChartArea area, AxisName axisName)
        {
            this.area = area;
            AxisName = axisName;
        }

        public AxisName AxisName { get; }

        /// <summary>The set value, else the one worked out from the data (NaN sets it back to that).</summary>
        public double Minimum
        {
            get
            {
                if (!double.IsNaN(minimum))
                    return minimum;
                EnsureScaled();
                return autoMinimum;
            }
            set { minimum = value; }
        }

        public double Maximum
        {
            get
            {
                if (!double.IsNaN(maximum))
                    return maximum;
                EnsureScaled();
                return autoMaximum;
            }
            set { maximum = value; }
        }

        /// <summary>Distance of labels and major grid lines; 0 takes MajorGrid.Interval or a round one.</summary>
        public double Interval { get; set; }

        public string Title { get; set; } = "";

        public bool IsStartedFromZero { get; set; } = true;

        public AxisEnabled Enabled { get; set; }

        public AxisArrowStyle ArrowStyle { get; set; }

        public bool IsLabelAutoFit { get; set; } = true;

        public bool IsMarginVisible { get; set; } = true;

        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

        /// <summary>The stand-in's axes run left to right and bottom to top.</summary>
        public bool IsReversed
        {
            get { return false; }
        }

        /// <summary>The stand-in's axes are linear.</summary>
        public bool IsLogarithmic
        {
            get { return false; }
        }

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public Grid MajorGrid { get; } = new Grid { Enabled = true };

        public Grid MinorGrid { get; } = new Grid();

        public TickMark MajorTickMark { get; } = new TickMark { Enabled = true };

        public TickMark MinorTickMark { get; } = new TickMark();

        public AxisScaleView ScaleView { get; } = new AxisScaleView();

        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();

        /// <summary>Where the value lies, in percent of the chart's width (X axes) or height (Y axes).</summary>
        public double GetPosition(double axisValue)
        {
            Chart chart = area.Chart;
            if (chart == null)
                return 0;

            return ValueToPixel(axisValue) * 100.0 / (IsX ? chart.Width : chart.Height);
        }

        /// <summary>The value at a chart pixel column (X axes) or row (Y axes).</summary>
        public double PixelPositionToValue(double position)
        {
            RectangleF plot = Plot;
            double size = IsX ? plot.Width : plot.Height;
            if (size <= 0)
                return Minimum;

            double fraction = IsX ? (position - plot.Left) / size : (plot.Bottom - position) / size;
            return Minimum + fraction * (Maximum - Minimum);
        }

        internal float ValueToPixel(double value)
        {
            RectangleF plot = Plot;
            double fraction = (value - Minimum) / (Maximum - Minimum);
            return (float)(IsX ? plot.Left + fraction * plot.Width : plot.Bottom - fraction * plot.Height);
        }

        internal bool IsX
        {
            get { return AxisName == AxisName.X || AxisName == AxisName.X2; }
        }

        /// <summary>X values of Time series are OLE Automation dates.</summary>
        internal bool IsDate
        {
            get { return IsX && area.SeriesInArea().Any(s => s.XValueType == ChartValueType.Time); }
        }

        private RectangleF Plot
        {
            get { return area.Chart == null ? RectangleF.Empty : area.Chart.PlotRectangle(area); }
        }

        internal void SetAutoRange(List<double> values, double margin, bool roundToInterval)
        {
            double min = values.Count > 0 ? values.Min() : 0;
            double max = values.Count > 0 ? values.Max() : 1;
            if (roundToInterval && IsStartedFromZero)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (max <= min)
                max = min + 1;
            if (roundToInterval)
            {
                double interval = NiceInterval((max - min) / 5);
                min = Math.Floor(min / interval) * interval;
                max = Math.Ceiling(max / interval) * interval;
            }
            autoMinimum = min - margin;
            autoMaximum = max + margin;
            scaled = true;
        }

        private void EnsureScaled()
        {
            if (!scaled)
                area.RecalculateAxesScale();
        }

        /// <summary>Axis.Interval, else MajorGrid.Interval, else a round step giving about five parts (whole hours for dates).</summary>
        internal double MajorInterval
        {
            get
            {
                if (Interval > 0)
                    return Interval;
                if (MajorGrid.Interval > 0)
                    return MajorGrid.Interval * IntervalFactor(MajorGrid.IntervalType);

                double range = Maximum - Minimum;
                if (IsDate)
                {
                    foreach (int hours in new[] { 1, 2, 3, 4, 6, 12 })
                        if (range * 24 / hours <= 8)
                            return hours / 24.0;
                    return Math.Max(1, Math.Ceiling(range / 8));
                }
                return NiceInterval(range / 5);
            }
        }

        /// <summary>MinorGrid.Interval, else a fifth of the major interval.</summary>
        internal double MinorInterval
        {
            get { return MinorGrid.Interval > 0 ? MinorGrid.Interval * IntervalFactor(MinorGrid.IntervalType) : MajorInterval / 5; }
        }

        /// <summary>The multiples of the interval within the axis range.</summary>
        internal IEnumerable<double> Steps(double interval)
        {
            if (!(interval > 0) || (Maximum - Minimum) / interval > 1000)
                yield break;

            for (double k = Math.Ceiling(Minimum / interval - 1e-9); k <= Math.Floor(Maximum / interval + 1e-9); k++)
                yield return k * interval;
        }

        internal string Label(double value)
        {
            if (IsDate)
                return DateTime.FromOADate(value).ToString(LabelStyle.Format.Length > 0 ? LabelStyle.Format : "HH:mm");

            return Math.Round(value, 9).ToString(LabelStyle.Format.Length > 0 ? LabelStyle.Format : "G");
        }

        /// <summary>Intervals of dates count in days.</summary>
        private double IntervalFactor(DateTimeIntervalType type)
        {
            if (IsDate && type == DateTimeIntervalType.Hours)
                return 1 / 24.0;
            if (IsDate && type == DateTimeIntervalType.Minutes)
                return 1 / 1440.0;
            return 1;
        }

        private static double NiceInterval(double raw)
        {
            if (!(raw > 0))
                return 1;

            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double fraction = raw / power;
            return (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * power;
        }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;

        /// <summary>Format string of the labels; dates default to "HH:mm".</summary>
        public string Format { get; set; } = "";

        public DateTimeIntervalType IntervalType { get; set; }

        /// <summary>Transparent hides the labels but keeps their room.</summary>
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Grid
    {
        public bool Enabled { get; set; }

        /// <summary>In units of IntervalType (hours or minutes on a date axis); 0 for the default.</summary>
        public double Interval { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public Color LineColor { get; set; } = Color.Black;
    }

    /// <summary>Short marks outside the plot at the grid's places.</summary>
    public class TickMark : Grid
    {
    }

    public class AxisScaleView
    {
        public double MinSize { get; set; } = double.NaN;

        public DateTimeIntervalType MinSizeType { get; set; }

        public double Position { get; set; } = double.NaN;

        public double SmallScrollSize { get; set; } = double.NaN;

        public DateTimeIntervalType SmallScrollSizeType { get; set; }

        public DateTimeIntervalType SmallScrollMinSizeType { get; set; }

        public bool Zoomable { get; set; } = true;
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
    }
}
