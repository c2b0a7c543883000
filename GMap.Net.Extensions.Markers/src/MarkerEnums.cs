namespace GMap.Net.Extensions.Markers
{
    /// <summary>
    /// Marker sizes; the id segment of each comes from MarkerEnumExtensions.GetId.
    /// </summary>
    public enum MarkerSizes
    {
        Tiny,
        Small,
        Medium,
        Large
    }

    /// <summary>
    /// Marker colours; Default leaves the colour segment out of the id.
    /// </summary>
    public enum MarkerColors
    {
        Default,
        Blue,
        Gray,
        Green,
        Orange,
        Red,
        Yellow,
        White,
        Black,
        Pink,
        Cyan
    }
}
