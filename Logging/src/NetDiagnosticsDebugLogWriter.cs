using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace Logging
{
    /// <summary>
    /// Passes log entries to the .Net framework's trace system.
    /// To output traced messages, use:
    /// TextWriterTraceListener traceOutput = new TextWriterTraceListener(Console.Out);
    /// Trace.Listeners.Add(traceOutput);
    /// Trace.AutoFlush = true;
    /// </summary>
    ///See: http://msdn.microsoft.com/en-us/library/615hwb1x(v=vs.110).aspx
    public class NetDiagnosticsDebugLogWriter : LogWriterBase
    {
        public string Category { get; set; }
        public bool UseSeverityAsCategory { get; set; }
        public bool PrependSeverityString { get; set; }

        /// <summary>
        /// Initializes a new instance of the NetDiagnosticsDebugLogWriter class.
        /// </summary>
        /// <param name="loglevel">The class log level.</param>
        public NetDiagnosticsDebugLogWriter(LogLevel loglevel)
            : base(loglevel)
        {

        }

        /// <summary>
        /// Initializes a new instance of the NetDiagnosticsDebugLogWriter class.
        /// </summary>
        public NetDiagnosticsDebugLogWriter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NetDiagnosticsDebugLogWriter class.
        /// </summary>
        /// <param name="category">
        /// The category passed to the trace system with each message.
        /// This is only used when UseSeverityAsCategory is false.
        /// </param>
        /// <param name="loglevel">The class log level.</param>
        public NetDiagnosticsDebugLogWriter(string category, LogLevel loglevel)
            : base(loglevel)
        {
            Category = category;
        }


        /// <summary>
        /// Initializes a new instance of the NetDiagnosticsDebugLogWriter class.
        /// </summary>
        /// <param name="category">
        /// The category passed to the trace system with each message.
        /// </param>
        public NetDiagnosticsDebugLogWriter(string category)
        {
            Category = category;
        }
        
		protected override void WriteItemInternal(LogItem item)
		{
			// Field 1 is the level, padded to 5 characters, and field 2 is the indentation
			// string, as described in LogItem.ToString.
			var message = PrependSeverityString ? item.ToString("{1,-5} {2}{3}") : item.ToString("{2}{3}");
            // In this mode Category is ignored, and the severity picks the Trace method that is
            // called.
            if (UseSeverityAsCategory)
			{
                switch (item.Level)
				{
					// Trace has no critical method, so Critical items are sent through
					// TraceError, the most severe one.
					case LogLevel.Critical:
					case LogLevel.Error:
						Trace.TraceError(message);
						break;
					case LogLevel.Warning:
						Trace.TraceWarning(message);
						break;
					default:
						Trace.TraceInformation(message);
						break;
				}
			}
			else
			{
				if (null != Category)
				{
					Trace.WriteLine(message, Category);
				}
				else
				{
					Trace.WriteLine(message);
				}
			}
		}

    }
}
