using System.Diagnostics;

namespace Logging
{
    /// <summary>
    /// Logs to an EventLog
    /// </summary>
    public class EventLogWriter : LogWriterBase
    {
        /// <summary>
        /// Gets the event log passed into the constructor of this
        /// event log writer.
        /// </summary>
        public EventLog EventLog { get; private set; }

        /// <summary>
        /// Constructs an EventLogWriter with the given event log.
        /// </summary>
        /// <param name="eventLog"></param>
        /// <param name="loggingLevel"></param>
        public EventLogWriter(EventLog eventLog, LogLevel loggingLevel) : base(loggingLevel)
        {
            this.EventLog = eventLog;
        }

        /// <summary>
        /// Constructs an EventLogWriter with the given event log.
        /// The default logging level is LogLevel.Debug;
        /// </summary>
        /// <param name="eventLog"></param>
        public EventLogWriter(EventLog eventLog) : this(eventLog, LogLevel.Debug)
        {
        }
        
        protected override void WriteItemInternal(LogItem item)
        {
            // Starts as Error, so a level outside the switch is written as an error entry.
            EventLogEntryType t = EventLogEntryType.Error;
            switch (item.Level)
            {
                // Trace, Debug and Information all share the Information entry type, because the
                // event log has no finer levels.
                case LogLevel.Trace:
                case LogLevel.Debug:
                case LogLevel.Information:
                    t = EventLogEntryType.Information;
                    break;
                case LogLevel.Warning:
                    t = EventLogEntryType.Warning;
                    break;
                case LogLevel.Error:
                case LogLevel.Critical:
                    t = EventLogEntryType.Error;
                    break;
            }

            // The whole formatted line, including time and level, becomes the entry text.
            // Exceptions from WriteEntry propagate to LogProvider, which swallows them.
            this.EventLog.WriteEntry(item.ToString(), t);
        }
    }
}
