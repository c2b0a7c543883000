// Stand-in for the chart library System.Windows.Forms.DataVisualization (Mono's implementation throws
// NotImplementedException as soon as a chart is set up or given data): the Chart control. It keeps
// its areas, series, legends and annotations and draws them plainly: axes with grid, ticks, labels and
// titles, series as lines, steps, areas, stacked columns or pie slices in their colours, annotation
// lines, the X cursor and a legend row at the bottom. HitTest and the axes' pixel/value conversions
// use the same layout as the drawing.

using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] DefaultPalette =
            { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.Goldenrod };

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Annotations = new ChartNamedElementCollection<Annotation>(this);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }

        public ChartNamedElementCollection<Series> Series { get; }

        public ChartNamedElementCollection<Legend> Legends { get; }

        public ChartNamedElementCollection<Annotation> Annotations { get; }

        /// <summary>
        /// This stub never reads Palette: series and pie slices take PaletteCustomColors or the
        /// fixed six-colour list, whereas in the library the chosen palette sets the colours of
        /// series that have none.
        /// </summary>
        public ChartColorPalette Palette { get; set; }

        /// <summary>Colours for series without a colour and for pie slices, in turn.</summary>
        public Color[] PaletteCustomColors { get; set; } = new Color[0];

        /// <summary>A list whose items' properties DataBind reads by the series' YValueMembers.</summary>
        public object DataSource { get; set; }

        /// <summary>Changes made between BeginInit and EndInit show with the next paint anyway.</summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>
        /// Refills each series that has YValueMembers from DataSource: one point per item, the Y
        /// value read from the named property, the X value the item's place (1, 2, ...).
        /// </summary>
        public void DataBind()
        {
            List<object> items = (DataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            foreach (Series series in Series.Where(s => s.YValueMembers.Length > 0))
            {
                series.Points.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    object value = TypeDescriptor.GetProperties(items[i])[series.YValueMembers].GetValue(items[i]);
                    series.Points.AddXY(i + 1, Convert.ToDouble(value));
                }
            }
        }

        /// <summary>
        /// What lies at the chart pixel: an annotation line (no ChartArea then, as with the library),
        /// else the plot rectangle or the rest of a chart area, else nothing.
        /// </summary>
        public HitTestResult HitTest(int x, int y, bool ignoreTransparent)
        {
            Point point = new Point(x, y);
            foreach (Annotation annotation in Annotations.Reverse())
            {
                if (annotation.Visible && annotation.Contains(this, point, ignoreTransparent))
                    return new HitTestResult(ChartElementType.Annotation, null, annotation);
            }
            foreach (ChartArea area in ChartAreas)
            {
                if (PlotRectangle(area).Contains(point))
                    return new HitTestResult(ChartElementType.PlottingArea, area, area);
                if (AreaRectangle(area).Contains(point))
                    return new HitTestResult(ChartElementType.ChartArea, area, area);
            }
            return new HitTestResult(ChartElementType.Nothing, null, null);
        }

        #region Layout

        internal ChartArea AreaOf(Series series)
        {
            return ChartAreas.FirstOrDefault(a => a.Name == series.ChartArea) ?? ChartAreas.FirstOrDefault();
        }

        private int RowHeight
        {
            get { return Font.Height + 6; }
        }

        private List<Legend> ShownLegends()
        {
            return Legends.Where(l => l.Enabled && LegendEntries(l).Any()).ToList();
        }

        private IEnumerable<KeyValuePair<string, Color>> LegendEntries(Legend legend)
        {
            foreach (LegendItem item in legend.CustomItems)
                yield return new KeyValuePair<string, Color>(item.Name, item.Color);
            foreach (Series series in Series.Where(s => s.Enabled && s.IsVisibleInLegend && s.Legend == legend.Name))
                yield return new KeyValuePair<string, Color>(series.Name, SeriesColor(series));
        }

        /// <summary>The area's rectangle: its Position in percent of the chart, or with Auto a share of the chart above the legends.</summary>
        private RectangleF AreaRectangle(ChartArea area)
        {
            if (!area.Position.Auto)
                return new RectangleF(0, 0, Width * area.Position.Width / 100, Height * area.Position.Height / 100);

            List<ChartArea> autoAreas = ChartAreas.Where(a => a.Position.Auto).ToList();
            float height = (float)(Height - ShownLegends().Count * RowHeight) / autoAreas.Count;
            return new RectangleF(0, autoAreas.IndexOf(area) * height, Width, Math.Max(0, height));
        }

        /// <summary>The area less room for the axis labels and titles.</summary>
        internal RectangleF PlotRectangle(ChartArea area)
        {
            RectangleF r = AreaRectangle(area);
            if (area.IsPie)
                return r;

            float left = 6, right = 8, top = Font.Height / 2 + 2, bottom = 6;
            if (Shows(area.AxisY))
            {
                if (area.AxisY.LabelStyle.Enabled)
                    left += TextRenderer.MeasureText("00000", Font).Width;
                if (area.AxisY.Title.Length > 0)
                    left += Font.Height + 2;
            }
            if (Shows(area.AxisX))
            {
                if (area.AxisX.LabelStyle.Enabled)
                {
                    // Room for half a label beside the plot, so the first and last labels show whole.
                    float halfLabel = TextRenderer.MeasureText("00:00", Font).Width / 2f;
                    bottom += Font.Height + 2;
                    left = Math.Max(left, halfLabel);
                    right += halfLabel;
                }
                if (area.AxisX.Title.Length > 0)
                    bottom += Font.Height + 2;
            }
            return new RectangleF(r.X + left, r.Y + top, Math.Max(0, r.Width - left - right), Math.Max(0, r.Height - top - bottom));
        }

        private static bool Shows(Axis axis)
        {
            return axis.Enabled != AxisEnabled.False;
        }

        #endregion

        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            foreach (ChartArea area in ChartAreas)
            {
                area.RecalculateAxesScale();
                if (area.IsPie)
                    DrawPies(g, area);
                else
                    DrawArea(g, area);
            }

            foreach (Annotation annotation in Annotations.Where(a => a.Visible))
            {
                ChartArea area = annotation.Area(this);
                if (area == null)
                    continue;
                g.SetClip(PlotRectangle(area));
                annotation.Paint(g, this);
                g.ResetClip();
            }

            List<Legend> legends = ShownLegends();
            for (int i = 0; i < legends.Count; i++)
                DrawLegend(g, legends[i], new Rectangle(0, Height - (legends.Count - i) * RowHeight, Width, RowHeight));
        }

        private void DrawArea(Graphics g, ChartArea area)
        {
            RectangleF plot = PlotRectangle(area);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;

            if (!area.BackColor.IsEmpty && area.BackColor.A > 0)
            {
                using (Brush brush = new SolidBrush(area.BackColor))
                    g.FillRectangle(brush, plot);
            }

            DrawGrid(g, area.AxisX, plot);
            DrawGrid(g, area.AxisY, plot);

            g.SetClip(plot);
            Dictionary<int, double> stacks = new Dictionary<int, double>();
            foreach (Series series in area.SeriesInArea().Where(s => s.Enabled))
                DrawSeries(g, area, series, stacks);

            if (!double.IsNaN(area.CursorX.Position))
            {
                float x = area.AxisX.ValueToPixel(area.CursorX.Position);
                g.DrawLine(Pens.Red, x, plot.Top, x, plot.Bottom);
            }
            g.ResetClip();

            DrawAxis(g, area.AxisX, plot);
            DrawAxis(g, area.AxisY, plot);
        }

        private void DrawGrid(Graphics g, Axis axis, RectangleF plot)
        {
            if (!Shows(axis))
                return;

            foreach (Grid grid in new[] { axis.MinorGrid, axis.MajorGrid })
            {
                if (!grid.Enabled || grid.LineColor.A == 0)
                    continue;

                using (Pen pen = new Pen(grid.LineColor))
                {
                    foreach (double value in axis.Steps(grid == axis.MajorGrid ? axis.MajorInterval : axis.MinorInterval))
                    {
                        float p = axis.ValueToPixel(value);
                        if (axis.IsX)
                            g.DrawLine(pen, p, plot.Top, p, plot.Bottom);
                        else
                            g.DrawLine(pen, plot.Left, p, plot.Right, p);
                    }
                }
            }
        }

        private void DrawAxis(Graphics g, Axis axis, RectangleF plot)
        {
            if (!Shows(axis))
                return;

            // The axis line is always black here, while the library draws it in the axis's
            // LineColor.
            using (Pen pen = MakePen(Color.Black, 1, axis.LineDashStyle))
            {
                if (axis.IsX)
                    g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                else
                    g.DrawLine(pen, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }

            foreach (TickMark tick in new[] { axis.MinorTickMark, axis.MajorTickMark })
            {
                if (!tick.Enabled || tick.LineColor.A == 0)
                    continue;

                int length = tick == axis.MajorTickMark ? 4 : 2;
                using (Pen pen = new Pen(tick.LineColor))
                {
                    foreach (double value in axis.Steps(tick == axis.MajorTickMark ? axis.MajorInterval : axis.MinorInterval))
                    {
                        float p = axis.ValueToPixel(value);
                        if (axis.IsX)
                            g.DrawLine(pen, p, plot.Bottom, p, plot.Bottom + length);
                        else
                            g.DrawLine(pen, plot.Left - length, p, plot.Left, p);
                    }
                }
            }

            Color labelColor = axis.LabelStyle.ForeColor;
            if (axis.LabelStyle.Enabled && labelColor.A > 0)
            {
                // Labels that would overlap the previous one are left out.
                float lastEnd = float.MinValue;
                foreach (double value in axis.Steps(axis.MajorInterval))
                {
                    string text = axis.Label(value);
                    Size size = TextRenderer.MeasureText(text, Font);
                    float p = axis.ValueToPixel(value);
                    if (axis.IsX)
                    {
                        if (p - size.Width / 2f < lastEnd)
                            continue;
                        TextRenderer.DrawText(g, text, Font, new Point((int)(p - size.Width / 2f), (int)plot.Bottom + 5), labelColor);
                        lastEnd = p + size.Width / 2f;
                    }
                    else
                    {
                        if (-p - size.Height / 2f < lastEnd)
                            continue;
                        TextRenderer.DrawText(g, text, Font, new Point((int)plot.Left - 5 - size.Width, (int)(p - size.Height / 2f)), labelColor);
                        lastEnd = -p + size.Height / 2f;
                    }
                }
            }

            if (axis.Title.Length > 0)
            {
                Size size = TextRenderer.MeasureText(axis.Title, Font);
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                {
                    if (axis.IsX)
                    {
                        float y = plot.Bottom + 7 + (axis.LabelStyle.Enabled ? Font.Height + 2 : 0);
                        g.DrawString(axis.Title, Font, Brushes.Black, plot.Left + plot.Width / 2, y, format);
                    }
                    else
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(YTitleLeft(plot, axis), plot.Top + plot.Height / 2);
                        g.RotateTransform(-90);
                        g.DrawString(axis.Title, Font, Brushes.Black, 0, 0, format);
                        g.Restore(state);
                    }
                }
            }
        }

        /// <summary>Left edge of the Y title: the left of the plot less the labels' and the title's room.</summary>
        private float YTitleLeft(RectangleF plot, Axis axis)
        {
            return plot.Left - 6 - (axis.LabelStyle.Enabled ? TextRenderer.MeasureText("00000", Font).Width : 0) - Font.Height;
        }

        private void DrawSeries(Graphics g, ChartArea area, Series series, Dictionary<int, double> stacks)
        {
            Color color = SeriesColor(series);
            Axis axisX = area.AxisX, axisY = area.AxisY;

            if (series.ChartType == SeriesChartType.StackedColumn)
            {
                float width = (float)(0.8 * PlotRectangle(area).Width / Math.Max(1, axisX.Maximum - axisX.Minimum));
                using (Brush brush = new SolidBrush(color))
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        if (series.Points[i].IsEmpty)
                            continue;
                        stacks.TryGetValue(i, out double bottom);
                        double top = bottom + series.Points[i].YValues[0];
                        stacks[i] = top;
                        float y1 = axisY.ValueToPixel(top), y2 = axisY.ValueToPixel(bottom);
                        g.FillRectangle(brush, axisX.ValueToPixel(series.X(i)) - width / 2, Math.Min(y1, y2), width, Math.Abs(y2 - y1));
                    }
                }
                return;
            }

            // Runs of non-empty points; lines and areas break at empty points.
            List<List<PointF>> runs = new List<List<PointF>> { new List<PointF>() };
            List<PointF> markers = new List<PointF>();
            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint point = series.Points[i];
                if (point.IsEmpty)
                {
                    runs.Add(new List<PointF>());
                    continue;
                }
                PointF p = new PointF(axisX.ValueToPixel(series.X(i)), axisY.ValueToPixel(point.YValues[0]));
                List<PointF> run = runs[runs.Count - 1];
                if (series.ChartType == SeriesChartType.StepLine && run.Count > 0)
                    run.Add(new PointF(p.X, run[run.Count - 1].Y));
                run.Add(p);
                markers.Add(p);
            }

            foreach (List<PointF> run in runs.Where(r => r.Count > 1))
            {
                if (series.ChartType == SeriesChartType.Area)
                {
                    float baseLine = axisY.ValueToPixel(Math.Max(axisY.Minimum, Math.Min(axisY.Maximum, 0)));
                    List<PointF> polygon = new List<PointF>(run)
                    {
                        new PointF(run[run.Count - 1].X, baseLine),
                        new PointF(run[0].X, baseLine)
                    };
                    using (Brush brush = new SolidBrush(color))
                        g.FillPolygon(brush, polygon.ToArray());
                    if (!series.BorderColor.IsEmpty && series.BorderColor.A > 0 && series.BorderWidth > 0)
                    {
                        using (Pen pen = MakePen(series.BorderColor, series.BorderWidth, series.BorderDashStyle))
                            g.DrawLines(pen, run.ToArray());
                    }
                }
                else if (series.BorderWidth > 0)
                {
                    using (Pen pen = MakePen(color, series.BorderWidth, series.BorderDashStyle))
                        g.DrawLines(pen, run.ToArray());
                }
            }

            // Only circle markers are drawn in this stub; the library also draws its other marker
            // styles.
            if (series.MarkerStyle == MarkerStyle.Circle)
            {
                float size = series.MarkerSize;
                Color outline = series.BorderColor.IsEmpty ? color : series.BorderColor;
                using (Brush brush = new SolidBrush(color))
                using (Pen pen = new Pen(outline))
                {
                    foreach (PointF p in markers)
                    {
                        g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size);
                        g.DrawEllipse(pen, p.X - size / 2, p.Y - size / 2, size, size);
                    }
                }
            }
        }

        /// <summary>One pie per series, in the middle of the area; each slice takes the next palette colour.</summary>
        private void DrawPies(Graphics g, ChartArea area)
        {
            RectangleF r = AreaRectangle(area);
            Color[] palette = PaletteColors;
            foreach (Series series in area.SeriesInArea().Where(s => s.Enabled))
            {
                double total = series.Points.Where(p => !p.IsEmpty && p.YValues[0] > 0).Sum(p => p.YValues[0]);
                float side = Math.Min(r.Width, r.Height) - 10;
                if (total <= 0 || side <= 0)
                    continue;

                RectangleF pie = new RectangleF(r.X + (r.Width - side) / 2, r.Y + (r.Height - side) / 2, side, side);
                float start = -90;
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.IsEmpty || point.YValues[0] <= 0)
                        continue;

                    float sweep = (float)(point.YValues[0] / total * 360);
                    using (Brush brush = new SolidBrush(palette[i % palette.Length]))
                        g.FillPie(brush, pie.X, pie.Y, pie.Width, pie.Height, start, sweep);
                    if (!series.BorderColor.IsEmpty && series.BorderColor.A > 0)
                    {
                        using (Pen pen = new Pen(series.BorderColor))
                            g.DrawPie(pen, pie.X, pie.Y, pie.Width, pie.Height, start, sweep);
                    }
                    start += sweep;
                }
            }
        }

        private void DrawLegend(Graphics g, Legend legend, Rectangle row)
        {
            if (!legend.BackColor.IsEmpty && legend.BackColor.A > 0)
            {
                using (Brush brush = new SolidBrush(legend.BackColor))
                    g.FillRectangle(brush, row);
            }

            List<KeyValuePair<string, Color>> entries = LegendEntries(legend).ToList();
            const int swatch = 16, gap = 12;
            int total = entries.Sum(en => swatch + 4 + TextRenderer.MeasureText(en.Key, Font).Width + gap) - gap;
            int x = legend.Alignment == StringAlignment.Center ? (row.Width - total) / 2
                : legend.Alignment == StringAlignment.Far ? row.Width - total - 4 : 4;
            foreach (KeyValuePair<string, Color> entry in entries)
            {
                using (Brush brush = new SolidBrush(entry.Value))
                    g.FillRectangle(brush, x, row.Y + row.Height / 2 - 4, swatch, 8);
                x += swatch + 4;
                TextRenderer.DrawText(g, entry.Key, Font, new Point(x, row.Y + (row.Height - Font.Height) / 2), ForeColor);
                x += TextRenderer.MeasureText(entry.Key, Font).Width + gap;
            }
        }

        private Color[] PaletteColors
        {
            get { return PaletteCustomColors != null && PaletteCustomColors.Length > 0 ? PaletteCustomColors : DefaultPalette; }
        }

        private Color SeriesColor(Series series)
        {
            if (!series.Color.IsEmpty)
                return series.Color;

            Color[] palette = PaletteColors;
            return palette[Series.IndexOf(series) % palette.Length];
        }

        internal static Pen MakePen(Color color, int width, ChartDashStyle dashStyle)
        {
            // Dash styles other than Dash and Dot give a solid pen here, whereas the library draws
            // each dash style with its own pattern.
            Pen pen = new Pen(color, width);
            if (dashStyle == ChartDashStyle.Dash)
                pen.DashStyle = DashStyle.Dash;
            else if (dashStyle == ChartDashStyle.Dot)
                pen.DashStyle = DashStyle.Dot;
            return pen;
        }

        #endregion
    }

    public class HitTestResult
    {
        internal HitTestResult(ChartElementType chartElementType, ChartArea chartArea, object obj)
        {
            ChartElementType = chartElementType;
            ChartArea = chartArea;
            Object = obj;
        }

        public ChartElementType ChartElementType { get; }

        /// <summary>The area pointed at; null for annotations and outside every area.</summary>
        public ChartArea ChartArea { get; }

        /// <summary>The annotation or chart area pointed at.</summary>
        public object Object { get; }
    }

    /// <summary>A chart element that collections find by name.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";

        /// <summary>The chart whose collection holds the element.</summary>
        internal Chart Chart { get; set; }
    }

    /// <summary>The chart's areas, series, legends or annotations; adding or clearing repaints the chart.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[string name]
        {
            get
            {
                T element = this.FirstOrDefault(e => e.Name == name);
                if (element == null)
                    throw new ArgumentException("No chart element named '" + name + "'.", nameof(name));
                return element;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            // This stub accepts an element whose name is already in the collection, and the name
            // indexer then returns the first match; the library throws ArgumentException for a
            // duplicate name.
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.Invalidate();
        }
    }
}
