using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Logging
{
    /// <summary>
    /// Writes log items to memory.
    /// </summary>
    public class MemoryLogWriter : LogWriterBase
    {
        private object syncLock = new object();
        private int maxItemCount;
        private Queue<LogItem> items = new Queue<LogItem>();

        /// <summary>
        /// Gets or sets the maximum number of items to keep in memory.
        /// </summary>
        public int MaxItemCount
        {
            get { return maxItemCount; }

            set
            {
                // A negative count is clamped to 0, and 0 means the queue has no upper bound.
                if (value < 0)
                {
                    value = 0;
                }

                lock (syncLock)
                {
                    maxItemCount = value;
                    // Trimming at once after a smaller limit is set drops the oldest items right
                    // away.
                    CheckSize();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the MemoryLogWriter class.
        /// </summary>
        /// <param name="maxItemCount">The maximum count of log items to retain in memory.</param>
        /// <param name="logLevel">The log level to use.</param>
        public MemoryLogWriter(int maxItemCount, LogLevel logLevel)
            : base(logLevel)
        {
            MaxItemCount = maxItemCount;
        }

        /// <summary>
        /// Initializes a new instance of the MemoryLogWriter class.
        /// </summary>
        /// <param name="maxItemCount">The maximum count of log items to retain in memory.</param>
		public MemoryLogWriter(int maxItemCount)
		{
			MaxItemCount = maxItemCount;
		}

        /// <summary>
        /// Initializes a new instance of the MemoryLogWriter class.
        /// </summary>
        /// <param name="logLevel">The log level to use.</param>
        public MemoryLogWriter(LogLevel logLevel)
            : base(logLevel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MemoryLogWriter class.
        /// </summary>
        public MemoryLogWriter()
        {
        }

        private void CheckSize()
        {
            lock (syncLock)
            {
                // With a limit above zero, the oldest items are removed first until the count is
                // back at the limit, so the newest items are the ones kept.
                if (maxItemCount > 0)
                {
                    while (items.Count > maxItemCount)
                    {
                        items.Dequeue();
                    }
                }
            }
        }
        
        protected override void WriteItemInternal(LogItem item)
        {
            lock (syncLock)
            {
                items.Enqueue(item);
                CheckSize();
            }
        }

        /// <summary>
        /// Gets a copy of all the LogItems in the cache.
        /// </summary>
        /// <returns>
        /// The list of LogItems currently in the memory queue.
        /// </returns>
        public LogItem[] GetItems()
        {
            lock (syncLock)
            {
                // The copy is made under the lock, so callers can enumerate it while new items are
                // being written.
                return items.ToArray();
            }
        }

        /// <summary>
        /// Returns a formatted list of all the entries currently in the memory cache.
        /// </summary>
        /// <returns>
        /// A string representation of all the LogItems currently in the cache.
        /// </returns>
        public string GetItemsAsString()
        {
            return GetItemsAsString("{0:u}: {1,-8} {2}{3}");
        }

        /// <summary>
        /// Returns a formatted list of all the entries currently in the memory cache.
        /// </summary>
        /// <param name="messageFormat">
        /// Format for the string output. Here is the numbering of each field: 
        ///			0 -> DateTime
        ///			1 -> LogLevel
        ///			2 -> Indentation string
        ///			3 -> Message
        /// </param>
        /// <returns>
        /// A string representation of all the LogItems currently in the cache.
        /// </returns>
        public string GetItemsAsString(string messageFormat)
        {
            // The work goes through a snapshot, so formatting runs outside the lock and does not
            // block writers.
            LogItem[] itemContents = GetItems();
            StringBuilder builder = new StringBuilder();
            foreach (LogItem li in itemContents)
            {
                builder.AppendLine(li.ToString(messageFormat));
            }
            return builder.ToString();
        }
    }
}
