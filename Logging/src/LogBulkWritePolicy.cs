using System;

namespace Logging
{
    /// <summary>
    /// This class encompasses the policy details for the bulk write functionality
    /// of the FileLogWriter.  This class is immutable.
    /// </summary>
    public sealed class LogBulkWritePolicy
    {
        /// <summary>
        /// Error, so an Error or Critical item flushes the buffer at once.
        /// </summary>
        public const LogLevel DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL = LogLevel.Error;
        public const int DEFAULT_BUFFER_SIZE = 100;
        public const int DEFAULT_AUTO_FLUSH_INTERVAL_SECONDS = 20;

        /// <summary>
        /// Gets the maximum number of pending log entries to buffer before writing
        /// them all to the file.
        /// </summary>
        public int BufferSize { get; private set; }

        /// <summary>
        /// Gets the maximum time for log entries to buffer in the buffer before
        /// being written to the file.
        /// </summary>
        public TimeSpan AutoFlushInterval { get; private set; }

        /// <summary>
        /// When an item is added to the log buffer and it exceeds or equals
        /// the option's value, the log buffer will automatically be flushed to disk.
        /// </summary>
        public LogLevel AutoFlushMinLogLevel { get; private set; }

        /// <summary>
        /// Constructs a default auto flush options.
        /// </summary>
        public LogBulkWritePolicy()
            : this(DEFAULT_BUFFER_SIZE, new TimeSpan(0, 0, DEFAULT_AUTO_FLUSH_INTERVAL_SECONDS), DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL)
        {
        }

        /// <summary>
        /// Constructs a default auto flush options.
        /// </summary>
        public LogBulkWritePolicy(int bufferSize)
            : this(bufferSize, new TimeSpan(0, 0, DEFAULT_AUTO_FLUSH_INTERVAL_SECONDS), DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL)
        {
        }

        /// <summary>
        /// Constructs a default auto flush options.
        /// </summary>
        public LogBulkWritePolicy(int bufferSize, TimeSpan autoFlushInterval)
            : this(bufferSize, autoFlushInterval, DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL)
        {
        }


        /// <summary>
        /// Constructs a default auto flush options.
        /// </summary>
        public LogBulkWritePolicy(int bufferSize, LogLevel autoFlushMinLogLevel)
            : this(bufferSize, new TimeSpan(0, 0, DEFAULT_AUTO_FLUSH_INTERVAL_SECONDS), autoFlushMinLogLevel)
        {
        }

        /// <summary>
        /// Constructs an auto log flush options with the given parameters.
        /// </summary>
        /// <param name="bufferSize">See BufferSize</param>
        /// <param name="autoFlushInterval">See AutoFlushInterval</param>
        /// <param name="autoFlushMinLogLevel">See AutoFlushMinLogLevel</param>
        public LogBulkWritePolicy(int bufferSize, TimeSpan autoFlushInterval, LogLevel autoFlushMinLogLevel)
        {
            // Values are not checked; a size of zero or less means disabled to FileLogWriter and
            // to ToString.
            this.BufferSize = bufferSize;
            this.AutoFlushInterval = autoFlushInterval;
            this.AutoFlushMinLogLevel = autoFlushMinLogLevel;
        }

        /// <summary>
        /// Constructs an auto flush option from its string representation.
        /// </summary>
        /// <param name="value"></param>
        public LogBulkWritePolicy(string value)
        {
            // Throws FormatException on bad text; TryParse wraps this constructor.
            this.ReadFromString(value);
        }

        private void ReadFromString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null or empty text means disabled, because the size is zero.
                this.BufferSize = 0;
                this.AutoFlushInterval = TimeSpan.Zero;
                this.AutoFlushMinLogLevel = DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL;
            }
            else
            {
                value = value.Trim();

                // Accepts "Size=50 Interval=00:00:30 Level=WARN" as well as space- or
                // tab-separated pairs. The split is capped at 10 parts, so extra text stays in the
                // tenth part.
                string[] parts = value.Split(new char[] { ' ', '=', '\t' }, 10, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0
                    || parts[0].Equals("DISABLED", StringComparison.InvariantCultureIgnoreCase)
                    || parts[0].Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.BufferSize = 0;
                    this.AutoFlushInterval = TimeSpan.Zero;
                    this.AutoFlushMinLogLevel = DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL;
                }
                else
                {
                    // Set defaults
                    this.AutoFlushInterval = new TimeSpan(0, 0, DEFAULT_AUTO_FLUSH_INTERVAL_SECONDS);
                    this.AutoFlushMinLogLevel = DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL;
                    this.BufferSize = DEFAULT_BUFFER_SIZE;
                    
                    bool sizeAssigned = false;
                    bool intervalAssigned = false;
                    bool logLevelAssigned = false;

                    int i = 0;
                    // Stops as soon as all three keys are set, so anything after them is ignored
                    // without error.
                    while (i < parts.Length && !(sizeAssigned && intervalAssigned && logLevelAssigned))
                    {
                        string token = parts[i++].ToUpperInvariant().Trim();
                        switch (token)
                        {
                            case "BUFFERSIZE":
                            case "SIZE":
                            case "S":
                                if (sizeAssigned)
                                {
                                    throw new FormatException("Duplicate size parameter found");
                                }
                                if (i >= parts.Length)
                                {
                                    throw new FormatException("Missing size parameter value");
                                }
                                // int.Parse and TimeSpan.Parse below throw their own
                                // FormatException or OverflowException on bad values.
                                this.BufferSize = int.Parse(parts[i++]);
                                sizeAssigned = true;
                                break;
                            case "FLUSHINTERVAL":
                            case "INTERVAL":
                            case "I":
                                if (intervalAssigned)
                                {
                                    throw new FormatException("Duplicate interval parameter found");
                                }
                                if (i >= parts.Length)
                                {
                                    throw new FormatException("Missing interval parameter value");
                                }
                                // Uses TimeSpan format, so "00:00:30" is 30 seconds while a bare
                                // "30" is 30 days.
                                this.AutoFlushInterval = TimeSpan.Parse(parts[i++]);
                                intervalAssigned = true;
                                break;
                            case "FLUSHLEVEL":
                            case "LEVEL":
                            case "LOGLEVEL":
                            case "FLUSHLOGLEVEL":
                            case "L":
                                if (logLevelAssigned)
                                {
                                    throw new FormatException("Duplicate level parameter found");
                                }
                                if (i >= parts.Length)
                                {
                                    throw new FormatException("Missing level parameter value");
                                }
                                LogLevel level;
                                string levelString = parts[i++];
                                if (!LogLevelExtensions.TryParse(levelString, out level))
                                {
                                    throw new FormatException(string.Format("Invalid level parameter value {0}", levelString));
                                }
                                this.AutoFlushMinLogLevel = level;
                                logLevelAssigned = true;
                                break;
                            default:
                                throw new FormatException(string.Format("Unknown Parameter \"{0}\"", token));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every policy with a size of zero or less prints as "None", whatever its other values;
        /// the other form reads back through the string constructor.
        /// </summary>
        public override string ToString()
        {
            if (BufferSize <= 0)
            {
                return "None";
            }
            else
            {
                return string.Format("Size={0} FlushInterval={1} FlushLevel={2}", this.BufferSize, this.AutoFlushInterval.ToString(), this.AutoFlushMinLogLevel.ToShortString());
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is LogBulkWritePolicy)
            {
                LogBulkWritePolicy rhs = (LogBulkWritePolicy)obj;

                // Two disabled policies with different intervals are not equal, although both hash
                // to 0; that stays consistent because equal objects still hash equally.
                return this.BufferSize == rhs.BufferSize
                        && this.AutoFlushInterval.Equals(rhs.AutoFlushInterval)
                        && this.AutoFlushMinLogLevel == rhs.AutoFlushMinLogLevel;
            }
            return false;
        }

        public override int GetHashCode()
        {
            if (this.BufferSize <= 0)
            {
                return 0;
            }
            else
            {
                return this.BufferSize.GetHashCode()
                        ^ this.AutoFlushInterval.GetHashCode()
                        ^ this.AutoFlushMinLogLevel.GetHashCode();
            }
        }

        /// <summary>
        /// Any exception, including OverflowException and a null value, becomes false.
        /// </summary>
        public static bool TryParse(string value, out LogBulkWritePolicy result)
        {
            try
            {
                result = new LogBulkWritePolicy(value);
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// A null or empty value gives a disabled policy, not an exception.
        /// </summary>
        public static LogBulkWritePolicy Parse(string value)
        {
            return new LogBulkWritePolicy(value);
        }

        /// <summary>
        /// Gets an instance of LogBulWritePolicy with no bulk writes (each item is immediately written to the log file).
        /// </summary>
        public static LogBulkWritePolicy Disabled { get { return new LogBulkWritePolicy(null); } }

        /// <summary>
        /// Gets an instance of LogBulkWritePolicy with a default setup
        /// </summary>
        public static LogBulkWritePolicy Default { get { return new LogBulkWritePolicy(64, new TimeSpan(0, 0, 0, 10), DEFAULT_AUTO_FLUSH_MIN_LOG_LEVEL); } }
    }
}
