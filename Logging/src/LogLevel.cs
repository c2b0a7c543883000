namespace Logging
{
    /// <summary>
    /// Defines the available level for logging.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Finest level of logging.
        /// </summary>
        Trace = 0,
        /// <summary>
        ///   Information useful or needed for debugging a program. 
        /// </summary>
        Debug = 1,
        /// <summary>
        ///   Normal operational messages that may need no action.
        /// </summary>
        Information = 2,
        /// <summary>
        ///   A warning condition indicating a cautionary situation.
        /// </summary>
        Warning = 3,
        /// <summary>
        ///   Error conditions, often non-urgent, but of worthy attention.
        /// </summary>
        Error = 4,
        /// <summary>
        ///   Critical conditions such as hardware errors, runtime errors, unrecoverable errors.
        /// </summary>
        Critical = 5
    }
}
