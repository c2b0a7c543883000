using System;
using System.Runtime.InteropServices;

namespace Logging
{
    /// <summary>
    /// Log writer that writes to a console window.  This log
    /// takes care of the console's pseudo window handle to 
    /// ensure that its constructor and dispose are called
    /// properly.
    /// </summary>
    public class ConsoleLogWriter : LogWriterBase, IDisposable
    {
        [DllImport("kernel32.dll")]
        private static extern bool AttachConsole(int dwProcessId);
        private const int ATTACH_PARENT_PROCESS = -1;

        static int instanceCount = 0;
        static object instanceCountLock = new object();
        /// <summary>
        /// Attaches to the parent's console only when the first instance is created on Windows;
        /// later instances just increase the count. The result of AttachConsole is ignored, so a
        /// process that already has a console keeps writing to it.
        /// </summary>
        static void IncConsoleInstance()
        {
            if (IsWindows)
            {
                lock (instanceCountLock)
                {
                    if (instanceCount == 0)
                    {
                        AttachConsole(ATTACH_PARENT_PROCESS);
                    }
                    ++instanceCount;
                }
            }
        }
        /// <summary>
        /// Counts down only and never detaches, so the attached console lasts for the rest of the
        /// process.
        /// </summary>
        static void DecConsoleInstance()
        {
            if (IsWindows)
            {
                lock (instanceCountLock)
                {
                    --instanceCount;
                    //Theorectially, we never need to detach the console
                    //since it is attached to the parent process.
                }
            }
        }
        
        /// <summary>
        /// A lock used to prevent mutiple threads from
        /// writing this console at the same time.
        /// </summary>
        private static object ConsoleLock = new object();

        /// <summary>
        /// If true, warning messages will be printed in yellow,
        /// errors printed in red, criticals printed black on dark red,
        /// and debugs printed blue.  False to print all messages
        /// in the default console color.
        /// </summary>
        public bool UseColors { get; private set; }

        /// <summary>
        /// Guards Dispose, so a second call does not lower the shared instance count again.
        /// </summary>
        private bool isDisposed;

        private static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }
            
        /// <summary>
        /// Constructs a new console window (if necessary) to write
        /// log messages to.
        /// </summary>
        public ConsoleLogWriter(LogLevel loggingLevel, bool useColors) : this(loggingLevel)
        {
            this.UseColors = useColors;
        }

        /// <summary>
        /// Constructs a new console window (if necessary) to write
        /// log messages to.
        /// </summary>
        public ConsoleLogWriter(LogLevel loggingLevel) : base(loggingLevel)
        {
            // This constructor and the parameterless one each increment the instance count; the
            // two-argument constructor chains here, so it counts exactly once.
            this.UseColors = true;
            IncConsoleInstance();
        }

        /// <summary>
        /// Constructs a new console window (if necessary) to write
        /// log messages to.
        /// </summary>
        public ConsoleLogWriter()
        {
            this.UseColors = true;
            IncConsoleInstance();
        }

        /// <summary>
        /// Writes the given log item to the console
        /// </summary>
        /// <param name="item"></param>
        protected override void WriteItemInternal(LogItem item)
        {
            // The lock is static, so all instances serialize writes. That keeps one item's colour
            // change and WriteLine from interleaving with another item's.
            lock (ConsoleLock)
            {
                if (this.UseColors)
                {
                    // Colours are set before each line and never reset between items, so each item
                    // sets both foreground and background. Unknown levels keep the previous item's
                    // colours.
                    switch (item.Level)
                    {
                        case LogLevel.Trace:
                            Console.ForegroundColor = ConsoleColor.White;
                            Console.BackgroundColor = ConsoleColor.Black;
                            break;
                        case LogLevel.Debug:
                            Console.ForegroundColor = ConsoleColor.Blue;
                            Console.BackgroundColor = ConsoleColor.Black;
                            break;
                        case LogLevel.Information:
                            Console.ForegroundColor = ConsoleColor.Green;
                            Console.BackgroundColor = ConsoleColor.Black;
                            break;
                        case LogLevel.Warning:
                            Console.ForegroundColor = ConsoleColor.Yellow;
                            Console.BackgroundColor = ConsoleColor.Black;
                            break;
                        case LogLevel.Error:
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.BackgroundColor = ConsoleColor.Black;
                            break;
                        case LogLevel.Critical:
                            Console.ForegroundColor = ConsoleColor.Black;
                            Console.BackgroundColor = ConsoleColor.DarkRed;
                            break;
                    }
                }
                // else Don't need to change colors

                Console.WriteLine(item.ToString());
            }
        }

        /// <summary>
        /// Disposes of the console window if necessary.
        /// </summary>
        public void Dispose()
        {
            if (!this.isDisposed)
            {
                try
                {
                    // Marked disposed first, so a failure inside still prevents a second
                    // decrement.
                    this.isDisposed = true;
                    DecConsoleInstance();
                    // Resets the process-wide console colours even if other ConsoleLogWriter
                    // instances are still writing.
                    Console.ResetColor();
                }
                catch (Exception)
                {
                    // Dispose must not generate exceptions!
                }
            }
        }
    }
}
