using System;

namespace Logging
{
    /// <summary>
    /// A single message to be logged.
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// Gets/sets the time this item was created.
        /// </summary>
        public DateTime EventTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets/sets the log level of this item.
        /// </summary>
        public LogLevel Level
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets/sets the message of this item.
        /// </summary>
        public string Message
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Gets/sets exception if there is one associated.
        /// </summary>
        public Exception Exception
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets/sets the indendation string of this item.
        /// </summary>
        public string IndentationString { get; set; }
        
        /// <summary>
        /// Constructs a log item with the given time and severity.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="eventTime">The time this event was created.</param>
        /// <param name="severity">The severity of this message.</param>
        public LogItem(DateTime eventTime, LogLevel severity, string message)
        {
            this.EventTime = eventTime;
            this.Level = severity;
            this.Message = message;
        }
        
        /// <summary>
        /// Constructs a log item with the given severity and message.
        /// </summary>
        /// <param name="level">The severity of this message.</param>
        /// <param name="message">The message.</param>
        public LogItem(LogLevel level, string message) : this(DateTime.Now, level, message) { }

        /// <summary>
        /// Constructs a log item with an exception.
        /// </summary>
        /// <param name="exception">The exception to add to this message.</param>
        public LogItem(Exception exception)
            : this(LogLevel.Error, exception.ToString())
        {
            Exception = exception;
        }

        /// <summary>
        /// Constructs a log item with a message and exception.
        /// </summary>
        /// <param name="message">The message to add to this item.</param>
        /// <param name="exception">The exception to add to this message.</param>
        public LogItem(string message, Exception exception)
            : this(LogLevel.Error, message + ": " + exception.ToString())
        {
            this.Exception = exception;
        }

        /// <summary>
        /// Constructs a log item with the given severity and exception.
        /// </summary>
        /// <param name="level">The severity level of this message.</param>
        /// <param name="exception">The exception to add to this message.</param>
        public LogItem(LogLevel level, Exception exception) : this(level, exception.ToString())
        {
            this.Exception = exception;
        }
        
        /// <summary>
        /// Constructs a log item with the given severity, message, and exception.
        /// </summary>
        /// <param name="level">The severity of this message.</param>
        /// <param name="message">The message to add to this item.</param>
        /// <param name="exception">The exception to add to this message.</param>
        public LogItem(LogLevel level, string message, Exception exception) : this(level, message + ": " + exception.ToString())
        {
            this.Exception = exception;
        }

        /// <summary>
        /// Returns a string representation of this LogItem item.
        /// 
        /// {EventTime:g} {Level,-5} {IndentationString}{Message}
        /// 
        /// EventTime - The time this log event was created
        /// Level - The log level ("DEBUG", "INFO", etc)
        /// IndentationString - The current indentation string based on calls to EnterIndentBlock and LeaveIndentBlock
        /// Message - The actual log message
        /// </summary>
        public override string ToString()
        {
            return ToString("{0:g} {1,-5} {2}{3}");
        }

        /// <summary>
        /// Returns a string representation of this LogItem item, formatted according
        /// to the given message format.  The format should be {#} where {0} is the EventTime,
        /// {1} is the Level, {2} is the indentation string, and {3} is the message.
        /// </summary>
        public string ToString(string messageFormat)
        {
            return string.Format(messageFormat, this.EventTime, this.Level.ToShortString(), this.IndentationString != null ? this.IndentationString : string.Empty, this.Message);
        }
    } // LogItem
}
