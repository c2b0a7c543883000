namespace evraZo.WinForms.LedOperationMode.GenericGraph
{
    /// <summary>
    /// Gives access to state n (bit n) of a step's states.
    /// </summary>
    public interface IStatesProvider
    {
        bool this[byte index] { get; set; }
    }

    /// <summary>
    /// Gives access to state n (bit n) of a step's motion states.
    /// </summary>
    public interface IMotionStatesProvider
    {
        bool this[byte index] { get; set; }
    }
}
