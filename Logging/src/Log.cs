using System;
using System.Diagnostics;

namespace Logging
{
    /// <summary>
    /// Simple logging class that supports multiple concurrent back end classes.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// This overload has an empty body, so formatted trace calls log nothing even in DEBUG
        /// builds. Under [Conditional] the call and its argument evaluation are removed from
        /// callers compiled without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Trace(string message, params object[] args)
        {
        }
        #region Trace Methods
        /// <summary>
        /// Logs a trace message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Trace(string message)
        {
            // Because of [Conditional("DEBUG")], only callers compiled with DEBUG defined reach
            // this line.
            Provider.WriteItem(new LogItem(LogLevel.Trace, message));
        }
        #endregion

        #region Debug Methods
        /// <summary>
        /// Logs a debug message to all registered log writers.
        /// </summary>
        public static void Debug(string message, params object[] args)
        {
            // string.Format throws on a null message or a malformed placeholder, and the exception
            // reaches the caller because it is raised before LogProvider's per-writer catch.
            // Literal braces must be doubled.
            Debug(string.Format(message, args));
        }

        /// <summary>
        /// Logs a debug message.
        /// </summary>
        public static void Debug(string message)
        {
            Provider.WriteItem(new LogItem(LogLevel.Debug, message));
        }
        #endregion

        #region Info Methods
        /// <summary>
        /// Logs an informational message to all registered log writers.
        /// </summary>
        public static void Information(string message, params object[] args)
        {
            Information(string.Format(message, args));
        }

        /// <summary>
        /// Logs an informational message.
        /// </summary>
        public static void Information(string message)
        {
            Provider.WriteItem(new LogItem(LogLevel.Information, message));
        }
        #endregion

        #region Warning Methods
        /// <summary>
        /// Logs a warning message to all registered log writers.
        /// </summary>
        public static void Warning(string message, params object[] args)
        {
            Warning(string.Format(message, args));
        }

        /// <summary>
        /// Logs a warning message.
        /// </summary>
        public static void Warning(string message)
        {
            Provider.WriteItem(new LogItem(LogLevel.Warning, message));
        }
        #endregion

        #region Error Methods
        /// <summary>
        /// Logs an error message to all registered log writers.
        /// </summary>
        public static void Error(string message, params object[] args)
        {
            Error(string.Format(message, args));
        }

        /// <summary>
        /// Logs an error message.
        /// </summary>
        public static void Error(string message)
        {
            Provider.WriteItem(new LogItem(LogLevel.Error, message));
        }
        #endregion

        #region Critical Error Methods
        /// <summary>
        /// Logs an exception.
        /// </summary>
        /// <param name="exp"></param>
        public static void Critical(Exception exp)
        {
            // Unlike Exception(exp), this keeps the Critical level; the message text is the
            // exception's ToString().
            Provider.WriteItem(new LogItem(LogLevel.Critical, exp));
        }

        /// <summary>
        /// Logs an exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exp"></param>
        public static void Critical(string message, Exception exp)
        {
            // Message and exception are joined as "message: exception"; a null exp throws inside
            // the LogItem constructor.
            Provider.WriteItem(new LogItem(LogLevel.Critical, message, exp));
        }

        /// <summary>
        /// Logs a critical message to all registered log writers.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public static void Critical(string message, params object[] args)
        {
            // With one string argument, C# picks Critical(string) over this params overload, so
            // braces are taken literally only in that case.
            Critical(string.Format(message, args));
        }

        /// <summary>
        /// Logs a critical message.
        /// </summary>
        /// <param name="message"></param>
        public static void Critical(string message)
        {
            Provider.WriteItem(new LogItem(LogLevel.Critical, message));
        }
        #endregion

        #region Exceptions
        /// <summary>
        /// Logs an exception.
        /// </summary>
        /// <param name="exp"></param>
        public static void Exception(Exception exp)
        {
            // Items built from an exception alone are always logged at Error level.
            Provider.WriteItem(new LogItem(exp));
        }

        /// <summary>
        /// Logs an exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exp"></param>
        public static void Exception(string message, Exception exp)
        {
            Provider.WriteItem(new LogItem(message, exp));
        }
        #endregion Exceptions

        #region Writer Settings
        /// <summary>
        /// Adds a log writer to the static Log class.  This log writer 
        /// will be called for all future items logged using the Log static
        /// methods.
        /// </summary>
        /// <param name="writer"></param>
        public static void AddLogWriter(ILogWriter writer)
        {
            // Duplicates are ignored, so adding the same writer twice still writes each item once.
            Provider.AddLogWriter(writer);
        }

        /// <summary>
        /// Removes a log writer from the static Log class.  The log writer
        /// will be no longer called with log messages.
        /// </summary>
        /// <param name="writer"></param>
        public static void RemoveLogWriter(ILogWriter writer)
        {
            Provider.RemoveLogWriter(writer);
        }
        #endregion Writer Settings

        #region Indentation
        /// <summary>
        /// Gets or sets the indentation string to use whenever
        /// EnterIndentBlock is called without a string parameter.
        /// The default for this indentation string is two spaces.
        /// </summary>
        public static string DefaultIndentationString
        {
            get { return Provider.DefaultIndentation; }
            // Applies to all threads, but only to blocks entered after the change; text already
            // built for open blocks is kept.
            set { Provider.DefaultIndentation = value; }
        }

        /// <summary>
        /// Gets the current indentation level depth
        /// </summary>
        public static int IndentationLevel
        {
            get { return Provider.IndentationLevel; }
        }

        /// <summary>
        /// Every time EnterIndentBlock is called, the indentString
        /// is pushed onto a stack.  At some point, the LeaveIndentBlock
        /// is called to pop off the indent string.  The current indent
        /// block is prepended to all log messages on a per thread basis.
        /// By default, two spaces will be used if no indent string is specified
        /// in EnterIndentBlock.
        /// 
        /// This is useful when you are entering a method and may do a few
        /// things in the method.  For example, upon entering the method,
        /// you could call EnterIdentBlock.  From here on out, all log messages
        /// will have the indent string in front of the message.  At the end of the method,
        /// you then call LeaveIndentBlock, which pops off the indent string.  
        /// Note that a few keys are not processed very well.  The
        /// '{' and '}' characters are used for string formatting, so if the desired
        /// indent string is one of these, the ToString should be used: '{'.ToString()
        /// 
        /// The default indent string may be modified by setting the 
        /// DefaultIndentationString.
        /// </summary>
        public static void EnterIndentBlock()
        {
            // A null string makes the provider push DefaultIndentation.
            Provider.EnterIndentBlock(null);
        }

        /// <summary>
        /// See EnterIndentBlock().
        /// </summary>
        /// <param name="indentString"></param>
        public static void EnterIndentBlock(string indentString)
        {
            Provider.EnterIndentBlock(indentString);
        }

        /// <summary>
        /// See EnterIndentBlock().
        /// </summary>
        public static void LeaveIndentBlock()
        {
            // Each call must pair with an earlier EnterIndentBlock on the same thread; otherwise
            // the provider's Pop throws.
            Provider.LeaveIndentBlock();
        }

        /// <summary>
        /// One shared provider backs every static method, so writers and indentation settings are
        /// process-wide.
        /// </summary>
        public static readonly LogProvider Provider = new LogProvider();
        #endregion Indentation
    } // Log
}
