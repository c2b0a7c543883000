using System;

namespace Logging
{
    /// <summary>
    /// Maps LogLevel values to and from the text forms used in log lines and in settings strings.
    /// Parsing accepts several aliases per level, while the short form always yields the shortest
    /// alias.
    /// </summary>
    public static class LogLevelExtensions
    {
        private const string LOG_LEVEL_TRACE = "TRACE";
        private const string LOG_LEVEL_DEBUG = "DEBUG";
        private const string LOG_LEVEL_INFORMATION = "INFORMATION";
        private const string LOG_LEVEL_INFO = "INFO";
        private const string LOG_LEVEL_WARNING = "WARNING";
        private const string LOG_LEVEL_WARN = "WARN";
        private const string LOG_LEVEL_ERROR = "ERROR";
        private const string LOG_LEVEL_CRITICAL = "CRITICAL";
        private const string LOG_LEVEL_CRIT = "CRIT";
        private const string LOG_LEVEL_FATAL = "FATAL";

        /// <summary>
        /// Returns the long version of the log level, which is the
        /// name of the enum value, such as Debug, Information, Error, etc.
        /// </summary>
        /// <param name="logLevel"></param>
        /// <returns></returns>
        public static string ToLongString(this LogLevel logLevel)
        {
            return Enum.GetName(typeof(LogLevel), logLevel);
        }

        /// <summary>
        /// Returns the short version of the log log level, such as
        /// DEBUG, INFO, ERROR, etc.
        /// </summary>
        /// <param name="logLevel"></param>
        /// <returns></returns>
        public static string ToShortString(this LogLevel logLevel)
        {
            // Short forms are at most five characters, so the default "{1,-5}" column in
            // LogItem.ToString lines up. A value outside the known levels prints as "?".
            switch (logLevel)
            {
                case LogLevel.Trace:
                    return LOG_LEVEL_TRACE;
                case LogLevel.Debug:
                    return LOG_LEVEL_DEBUG;
                case LogLevel.Information:
                    return LOG_LEVEL_INFO;
                case LogLevel.Warning:
                    return LOG_LEVEL_WARN;
                case LogLevel.Error:
                    return LOG_LEVEL_ERROR;
                case LogLevel.Critical:
                    return LOG_LEVEL_CRIT;
                default:
                    return "?";
            }
        }

        /// <summary>
        /// Attempts to parse a string into one of the defined LogLevel values.
        /// </summary>
        /// <param name="logLevelString"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryParse(string logLevelString, out LogLevel result)
        {
            // Matching ignores case and surrounding whitespace, so " warn " parses as Warning. A
            // null argument throws here rather than returning false.
            switch (logLevelString.Trim().ToUpperInvariant())
            {
                case LOG_LEVEL_TRACE:
                    result = LogLevel.Trace;
                    return true;
                case LOG_LEVEL_DEBUG:
                    result = LogLevel.Debug;
                    return true;

                case LOG_LEVEL_INFORMATION:
                case LOG_LEVEL_INFO:
                    result = LogLevel.Information;
                    return true;

                case LOG_LEVEL_WARNING:
                case LOG_LEVEL_WARN:
                    result = LogLevel.Warning;
                    return true;

                case LOG_LEVEL_ERROR:
                    result = LogLevel.Error;
                    return true;

                case LOG_LEVEL_CRITICAL:
                case LOG_LEVEL_CRIT:
                // FATAL is accepted only on input; Critical is always written back as CRIT.
                case LOG_LEVEL_FATAL:
                    result = LogLevel.Critical;
                    return true;
            }
            // On failure the out value is Debug, so callers must check the return value rather
            // than the result.
            result = LogLevel.Debug;
            return false;
        }
    } // LogLevelExtensions
}
