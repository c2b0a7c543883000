// Stand-in for the chart library System.Windows.Forms.DataVisualization (Mono's implementation throws
// NotImplementedException as soon as a chart is set up or given data): the enumerations its callers use.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn.</summary>
    public enum SeriesChartType
    {
        Line,
        StepLine,
        Area,
        StackedColumn,
        Pie
    }

    /// <summary>Type of the X values; Time makes the X axis label its values as OLE Automation dates.</summary>
    public enum ChartValueType
    {
        Auto,
        Double,
        Int32,
        Time
    }

    public enum DateTimeIntervalType
    {
        Auto,
        Number,
        Hours,
        Minutes
    }

    public enum ChartDashStyle
    {
        Solid,
        Dash,
        Dot
    }

    public enum MarkerStyle
    {
        None,
        Circle
    }

    /// <summary>Auto and True draw the axis (X and Y; the stand-in draws no secondary axes), False hides it.</summary>
    public enum AxisEnabled
    {
        Auto,
        True,
        False
    }

    public enum AxisName
    {
        X,
        Y,
        X2,
        Y2
    }

    public enum AxisArrowStyle
    {
        None,
        Triangle
    }

    public enum GradientStyle
    {
        None,
        TopBottom
    }

    /// <summary>None: series and pie slices take the chart's PaletteCustomColors.</summary>
    public enum ChartColorPalette
    {
        None
    }

    /// <summary>The legend is drawn at the bottom of the chart, where every caller docks it.</summary>
    public enum Docking
    {
        Bottom
    }

    public enum LegendItemOrder
    {
        Auto,
        SameAsSeriesOrder
    }

    public enum ChartElementType
    {
        Nothing,
        ChartArea,
        PlottingArea,
        Annotation
    }
}
