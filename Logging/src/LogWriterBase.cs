namespace Logging
{
	/// <summary>
	/// Generic base class for all log writers with Severity filter level.
	/// </summary>
	public abstract class LogWriterBase : ILogWriter
	{
		/// <summary>
		/// The log writers LogLevel.
		/// If the log level is TRACE then it logs all.
		/// If the log level is DEBUG then it logs all except TRACE.
		/// If the level is INFORMATION then it logs all except TRACE and DEBUG
		/// If the level is WARNING then it logs all except TRACE, DEBUG, and INFORMATION
		/// If the level is ERROR then it logs only ERROR and CRITICAL
		/// If the level is CRITICAL then it logs only CRITICAL
		/// These are hierarchial levels so if the level is INFORMATION, then it includes
		/// the WARNING, ERROR and CRITICAL levels as well.
		/// </summary>
		public LogLevel LoggingLevel { get; set; }

        /// <summary>
        /// Instantiates a LogWriterBase with a set LogLevel for the current log level.
        /// </summary>
        /// <param name="loggingLevel">The LogLevel of this writer.</param>
        protected LogWriterBase(LogLevel loggingLevel)
		{
			LoggingLevel = loggingLevel;
		}

        /// <summary>
        /// Instantiates an instance of the LogWriterBase class.
        /// </summary>
        protected LogWriterBase()
        {
            // Debug is the default level, so Trace items are filtered out unless the level is
            // lowered.
            LoggingLevel = LogLevel.Debug;
        }

		public void WriteItem(LogItem item)
		{
			// The filter relies on the numeric order of LogLevel, from Trace = 0 up to Critical =
			// 5. An item passes when its level is equal to or above the writer's level. For
			// example, a Warning writer drops Information items and keeps Error items.
			if ((int)item.Level >= (int)LoggingLevel)
			{
				WriteItemInternal(item);
			}
		}
		
		/// <summary>
		///   Writes a log item that passed the level filter.
		/// </summary>
		/// <param name="item">
		///   The log item to write.
		/// </param>
		protected abstract void WriteItemInternal(LogItem item);
	}
}
