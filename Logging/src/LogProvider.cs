using System;
using System.Threading;
using System.Collections.Generic;
using System.Text;

namespace Logging
{
    /// <summary>
    /// A log provider takes in log messages and dispatches them to
    /// all registered ILogWriter objects.
    /// </summary>
    public class LogProvider
    {
        const string DEFAULT_INDENTATION_STRING = "  ";

        /// <summary>
        /// Gets/sets the default indentation string to use whenever EnterIndentBlock is called
        /// with a null or empty indent string.
        /// </summary>
        public string DefaultIndentation { get; set; }

        /// <summary>
        /// Indent stacks are per thread because they are static ThreadLocals. Every LogProvider
        /// instance shares them, so one thread's indentation applies to all providers.
        /// </summary>
        private static ThreadLocal<Stack<string>> indentationStrings = new ThreadLocal<Stack<string>>();
        /// <summary>
        /// Cache of the joined indent text for this thread. Null means stale, and the next read
        /// rebuilds it.
        /// </summary>
        private static ThreadLocal<string> currentIndentationString = new ThreadLocal<string>();

        public string CurrentIndentationString
        {
            get
            {
                if (currentIndentationString.Value == null)
                {
                    UpdateIndentationString();
                }
                return currentIndentationString.Value;
            }
        }

        public int IndentationLevel
        {
            get
            {
                if (indentationStrings.Value != null)
                {
                    return indentationStrings.Value.Count;
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Stack.ToArray returns the newest entry first, so walking it backwards joins the oldest
        /// indent first. A separating space follows any part that does not end in whitespace: "A"
        /// then "B" gives "A B ".
        /// </summary>
        private void UpdateIndentationString()
        {
            if (indentationStrings.Value != null
                && indentationStrings.Value.Count > 0)
            {
                // This is slow but very rare
                string[] parts = indentationStrings.Value.ToArray();

                StringBuilder builder = new StringBuilder();
                // Now, iterate through the strings in reverse order (that is, the
                // newest starting with the oldest)
                for (int i = parts.Length - 1; i >= 0; i--)
                {
                    builder.Append(parts[i]);
                    // Parts are never empty, because EnterIndentBlock swaps null or empty input
                    // for DefaultIndentation. The last character therefore always exists, unless
                    // DefaultIndentation itself was set to an empty string.
                    if (builder.Length > 0 && !char.IsWhiteSpace(builder[builder.Length - 1]))
                    {
                        // The last character was not a space, so insert a space
                        builder.Append(" ");
                    }
                }

                currentIndentationString.Value = builder.ToString();
            }
            else
            {
                // Empty, not null, so the cache counts as built and is not rebuilt on every write.
                currentIndentationString.Value = string.Empty;
            }
        }

        /// <summary>
        /// Gets the log writers for this provider
        /// </summary>
        public IEnumerable<ILogWriter> LogWriters { get { return writers; } }
        
        /// <summary>
        /// A thread safe list of log writers.
        /// </summary>
        private object writersModifyLock = new object();
        /// <summary>
        /// Copy-on-write list: changes build a new list and swap the reference. A WriteItem already
        /// looping keeps the old list and never sees a change made while it runs.
        /// </summary>
        private List<ILogWriter> writers = new List<ILogWriter>();
        
        /// <summary>
        /// Constructs the LogProvier.
        /// </summary>
        public LogProvider()
        {
            this.DefaultIndentation = DEFAULT_INDENTATION_STRING;
        }
        
        /// <summary>
        /// Writes the log item to all of the registered log writers.
        /// </summary>
        /// <param name="logItem"></param>
        public void WriteItem(LogItem logItem)
        {
            // The indent is captured on the calling thread before dispatch, so writers that buffer
            // still print the caller's indentation.
            logItem.IndentationString = this.CurrentIndentationString;
            foreach (ILogWriter writer in writers)
            {
                try
                {
                    // Writers are called one after another on the calling thread. An exception
                    // from one writer is swallowed and does not stop the writers after it.
                    writer.WriteItem(logItem);
                }
                catch
                {
                    // Ignore, this is a logger, we don't need a logger
                    // to log errors with another logger that will probably
                    // be giving problems too
                }
            }
        }

        /// <summary>
        /// Adds a writer to receive log write requests.
        /// </summary>
        /// <param name="writer"></param>
        public void AddLogWriter(ILogWriter writer)
        {
            lock (writersModifyLock)
            {
                // We make a new List<ILogWriter> of the
                // writers so one can iterate through the
                // current writers for the duration
                // of a WriteItem call
                List<ILogWriter> newWriterList = new List<ILogWriter>(this.writers);
                // Membership uses the writer's Equals, so writers that compare equal are stored
                // only once.
                if (!newWriterList.Contains(writer))
                {
                    newWriterList.Add(writer);
                    this.writers = newWriterList;
                }
            }
        }

        /// <summary>
        /// Removes a writer from receiving log write requests.
        /// </summary>
        /// <param name="writer"></param>
        /// <returns></returns>
        public bool RemoveLogWriter(ILogWriter writer)
        {
            lock (writersModifyLock)
            {
                // We make a new List<ILogWriter> of the
                // writers so one can iterate through the
                // current writers for the duration
                // of a WriteItem call
                List<ILogWriter> newWriterList = new List<ILogWriter>(this.writers);
                if (newWriterList.Remove(writer))
                {
                    this.writers = newWriterList;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every time EnterIndentBlock is called, the indentString
        /// is pushed onto a stack.  At some point, the LeaveIndentBlock
        /// is called to pop off the indent string.  The current indent
        /// block is prepended to all log messages on a per thread basis.
        /// By default, "  " will be used if no indent string is specified
        /// in EnterIndentBlock.
        /// 
        /// This is useful when you are entering a method and may do a few
        /// things in the method.  For example, upon entering the method,
        /// you could call EnterIdentBlock.  From here on out, all log messages
        /// will have the indent string in front of the message.  At the end of the method,
        /// you then call LeaveIndentBlock, which pops off the "  " string.  
        /// Note that a few keys are not processed very well.
        /// </summary>
        /// <param name="indentString"></param>
        public void EnterIndentBlock(string indentString)
        {
            // ThreadLocal starts null on each new thread, so the stack is created on that thread's
            // first Enter.
            if (indentationStrings.Value == null)
            {
                indentationStrings.Value = new Stack<string>();
            }

            if (string.IsNullOrEmpty(indentString))
            {
                indentationStrings.Value.Push(DefaultIndentation);
            }
            else
            {
                indentationStrings.Value.Push(indentString);
            }
            
            // Cleared so the next CurrentIndentationString read rebuilds the text with the new
            // entry.
            currentIndentationString.Value = null;
        }

        /// <summary>
        /// See EnterIndentBlock()
        /// </summary>
        public void LeaveIndentBlock()
        {
            // Throws if this thread never entered a block: the stack is null before the first
            // Enter and empty after balanced calls.
            indentationStrings.Value.Pop();
            currentIndentationString.Value = null;
        }
    } // LogProvider
}
