// Stand-in for the chart library System.Windows.Forms.DataVisualization (Mono's implementation throws
// NotImplementedException as soon as a chart is set up or given data): series and their data points.

using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// One data series, drawn in the chart area named by ChartArea (the first area when no area
    /// has that name).
    /// </summary>
    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public DataPointCollection Points { get; }

        public SeriesChartType ChartType { get; set; }

        public string ChartArea { get; set; } = "";

        public string Legend { get; set; } = "";

        /// <summary>Empty takes the chart's palette colour for the series' place.</summary>
        public Color Color { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Empty;

        public int BorderWidth { get; set; } = 1;

        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

        /// <summary>A disabled series is neither drawn nor counted in the axis scale.</summary>
        public bool Enabled { get; set; } = true;

        public bool IsVisibleInLegend { get; set; } = true;

        /// <summary>Points are placed at 1, 2, 3, ... in their order, whatever their X values.</summary>
        public bool IsXValueIndexed { get; set; }

        public ChartValueType XValueType { get; set; }

        public MarkerStyle MarkerStyle { get; set; }

        public int MarkerSize { get; set; } = 5;

        public GradientStyle BackGradientStyle { get; set; }

        public Color BackSecondaryColor { get; set; }

        public int ShadowOffset { get; set; }

        /// <summary>Name of the data source property that Chart.DataBind reads the Y values from.</summary>
        public string YValueMembers { get; set; } = "";

        internal double X(int index)
        {
            return IsXValueIndexed ? index + 1 : Points[index].XValue;
        }
    }

    /// <summary>The points of a series; adding or clearing repaints the chart.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Chart?.Invalidate();
        }
    }

    /// <summary>An X value and its Y values; the chart plots YValues[0].</summary>
    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        /// <summary>An empty point is left out: lines and areas break there.</summary>
        public bool IsEmpty { get; set; }

        public bool IsVisibleInLegend { get; set; } = true;

        public bool IsValueShownAsLabel { get; set; }

        public Color BorderColor { get; set; } = Color.Empty;

        public void SetValueY(params object[] yValue)
        {
            YValues = yValue.Select(v => Convert.ToDouble(v)).ToArray();
        }

        /// <summary>A copy with its own Y value array.</summary>
        public DataPoint Clone()
        {
            DataPoint copy = (DataPoint)MemberwiseClone();
            copy.YValues = (double[])YValues.Clone();
            return copy;
        }
    }
}
