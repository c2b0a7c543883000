// Stand-in for the chart library System.Windows.Forms.DataVisualization (Mono's implementation throws
// NotImplementedException as soon as a chart is set up or given data): legends and line annotations.

using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A row at the bottom of the chart: its custom items, then the enabled series that name this
    /// legend and are visible in legends.
    /// </summary>
    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;

        public StringAlignment Alignment { get; set; } = StringAlignment.Near;

        public Color BackColor { get; set; } = Color.Empty;

        public Docking Docking { get; set; }

        public LegendItemOrder LegendItemOrder { get; set; }

        public Collection<LegendItem> CustomItems { get; } = new Collection<LegendItem>();
    }

    public class LegendItem
    {
        public string Name { get; set; } = "";

        public Color Color { get; set; } = Color.Empty;

        public int BorderWidth { get; set; } = 1;
    }

    /// <summary>
    /// An annotation in the chart area it is clipped to (or that of its AxisX), placed in axis
    /// values.
    /// </summary>
    public abstract class Annotation : ChartNamedElement
    {
        internal DataPoint Anchor;

        public string ClipToChartArea { get; set; } = "";

        public Axis AxisX { get; set; }

        public Axis AxisY { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>Y value of the annotation where no anchor point gives it.</summary>
        public double Y { get; set; } = double.NaN;

        public bool AllowAnchorMoving { get; set; }

        public bool AllowMoving { get; set; }

        public bool AllowSelecting { get; set; }

        public bool AllowResizing { get; set; }

        /// <summary>The annotation follows the point's values as they change.</summary>
        public void SetAnchor(DataPoint dataPoint)
        {
            Anchor = dataPoint;
        }

        internal ChartArea Area(Chart chart)
        {
            return chart.ChartAreas.FirstOrDefault(a => a.AxisX == AxisX || a.Name == ClipToChartArea) ?? chart.ChartAreas.FirstOrDefault();
        }

        internal abstract void Paint(Graphics g, Chart chart);

        internal abstract bool Contains(Chart chart, Point point, bool ignoreTransparent);
    }

    /// <summary>A line across the whole plot rectangle of its area.</summary>
    public abstract class LineAnnotation : Annotation
    {
        public Color LineColor { get; set; } = Color.Black;

        public int LineWidth { get; set; } = 1;

        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

        public bool IsInfinitive { get; set; }

        internal abstract bool IsVertical { get; }

        /// <summary>The line's end points in chart pixels; false when it has no position.</summary>
        private bool Line(Chart chart, out PointF start, out PointF end)
        {
            start = end = PointF.Empty;
            ChartArea area = Area(chart);
            if (area == null)
                return false;

            RectangleF plot = chart.PlotRectangle(area);
            if (IsVertical)
            {
                double x = Anchor != null ? Anchor.XValue : double.NaN;
                if (double.IsNaN(x))
                    return false;
                float px = area.AxisX.ValueToPixel(x);
                start = new PointF(px, plot.Top);
                end = new PointF(px, plot.Bottom);
            }
            else
            {
                double y = Anchor != null ? Anchor.YValues[0] : Y;
                if (double.IsNaN(y))
                    return false;
                float py = area.AxisY.ValueToPixel(y);
                start = new PointF(plot.Left, py);
                end = new PointF(plot.Right, py);
            }
            return true;
        }

        internal override void Paint(Graphics g, Chart chart)
        {
            if (LineColor.A == 0 || !Line(chart, out PointF start, out PointF end))
                return;

            using (Pen pen = Chart.MakePen(LineColor, LineWidth, LineDashStyle))
                g.DrawLine(pen, start, end);
        }

        /// <summary>Within a few pixels of the line; a transparent line counts unless ignoreTransparent.</summary>
        internal override bool Contains(Chart chart, Point point, bool ignoreTransparent)
        {
            if ((ignoreTransparent && LineColor.A == 0) || !Line(chart, out PointF start, out PointF end))
                return false;

            float reach = LineWidth / 2f + 3;
            return IsVertical
                ? Math.Abs(point.X - start.X) <= reach && point.Y >= start.Y && point.Y <= end.Y
                : Math.Abs(point.Y - start.Y) <= reach && point.X >= start.X && point.X <= end.X;
        }
    }

    public class VerticalLineAnnotation : LineAnnotation
    {
        internal override bool IsVertical
        {
            get { return true; }
        }
    }

    public class HorizontalLineAnnotation : LineAnnotation
    {
        internal override bool IsVertical
        {
            get { return false; }
        }
    }
}
