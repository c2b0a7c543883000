using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Logging
{
    /// <summary>
    /// Logs to a file.
    /// </summary>
    public class FileLogWriter : LogWriterBase, IDisposable
    {
        /// <summary>
        /// ISO-8601-style timestamp with offset, and an eight-wide level column; short level names
        /// are at most five characters.
        /// </summary>
        public const string DEFAULT_MESSAGE_FORMAT = "{0:yyyy-MM-ddTHH:mm:ssK} {1,-8} {2}{3}";
        /// <summary>
        /// Keeps files .1 through .9 besides the live file.
        /// </summary>
        public const int DEFAULT_ROTATION_BACKUP_FILE_COUNT = 9;
        public const string DEFAULT_ROTATION_BACKUP_FILE_FORMAT = "{0}.{1}";

        private readonly object writeLock = new object();
        /// <summary>
        /// MinValue means no schedule has been set, which applies to size rotation and to no
        /// rotation at all.
        /// </summary>
        private DateTime nextLogRotation = DateTime.MinValue;

        /// <summary>
        /// Gets/sets a log message's format
        /// 
        /// Based on formatting of string.Format
        /// 
        /// Formatting optiosn:
        /// {0} - Timestamp
        /// {1} - Severity
        /// {2} - Indentation string
        /// {3} - Message
        /// </summary>
        public string MessageFormat { get; set; }

        /// <summary>
        /// The filename for the log file.
        /// </summary>
        public readonly string FileName;

        /// <summary>
        /// When the log file is rotated, it is renamed into the
        /// existing file name with a .# appended to it, for example,
        /// if the log file was named "Application.log" then after rotation
        /// its name would be "Application.log.1".
        /// </summary>
        public LogRotationPolicy RotationPolicy { get; private set; }

        /// <summary>
        /// Gets the rotation backup file count, which specifies how
        /// many backup files should be created before old ones are
        /// overwritten.
        /// </summary>
        public byte RotationBackupFileCount { get; private set; }
        
        /// <summary>
        /// Gets the rotation backup file format.  This is a string.Format
        /// string where {0} is the filename and {1} is the rotation number.
        /// </summary>
        public string RotationBackupFileFormat { get; private set; }

        #region Bulk Write Variables

        private StringBuilder bulkBuffer;
        private int bulkBufferItemCount;
        private Stopwatch bulkBufferStopwatch;

        /// <summary>
        /// Gets the bulk write policy.  This indicates if the log
        /// file should buffer its writes up to a certain size
        /// (to increase performance on slow logging).
        /// This value may be null to indicate disabled.
        /// </summary>
        public LogBulkWritePolicy BulkWriteBufferPolicy { get; private set; }

        #endregion Bulk Write Variables

        #region Constructors
        /// <summary>
        /// Constructs a log file writer with the given file name, log level, rotation policy
        /// rotation backup file count and bulk write buffer policy.
        /// </summary>
        public FileLogWriter(string fileName, LogLevel logLevel,
                            LogRotationPolicy rotationPolicy, byte rotationBackupFileCount,
                            LogBulkWritePolicy bulkWriteBufferPolicy) : base(logLevel)
        {
            this.MessageFormat = DEFAULT_MESSAGE_FORMAT;
            this.RotationBackupFileCount = rotationBackupFileCount;
            this.RotationBackupFileFormat = DEFAULT_ROTATION_BACKUP_FILE_FORMAT;
            this.FileName = fileName;

            // A bare file name has no directory part, so the current directory is checked instead;
            // that one always exists.
            string directory = System.IO.Path.GetDirectoryName(fileName);
            if (string.IsNullOrEmpty(directory))
            {
                // Make it the current directory
                directory = System.Environment.CurrentDirectory;
            }
            if (!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }
            
            this.RotationPolicy = rotationPolicy;
            // Seeding from an existing file's last write time means a log left over from an
            // earlier period is rotated on the first write.
            if (this.RotationPolicy != null && this.RotationPolicy.Style != LogRotationPolicy.Styles.Size)
            {
                // For day / hour styles, we need to set the first log rotation time
                if (File.Exists(this.FileName))
                {

                    FileInfo fi = new FileInfo(this.FileName);
                    this.nextLogRotation = this.RotationPolicy.GetNextSchedule(fi.LastWriteTimeUtc);
                }
                else
                {
                    this.nextLogRotation = this.RotationPolicy.GetNextSchedule(DateTime.UtcNow);
                }
            }
            
            // Bulk write buffer never changes
            this.BulkWriteBufferPolicy = bulkWriteBufferPolicy;
            // Buffering turns on only if the interval, the size and the flush level are all
            // positive; any zero leaves bulkBuffer null and every item is written at once. Because
            // of the last test, a flush level of value zero disables buffering.
            if (this.BulkWriteBufferPolicy != null               // Not disabled
                && this.BulkWriteBufferPolicy.AutoFlushInterval.TotalMilliseconds > 0   // Auto flush enabled
                && this.BulkWriteBufferPolicy.BufferSize > 0                            // Buffering is enabled
                && this.BulkWriteBufferPolicy.AutoFlushMinLogLevel > 0)                 // Error logging is enabled
            {
                // Use bulk writes
                this.bulkBuffer = new StringBuilder();
                // Measures the age of the oldest unflushed item; FlushBuffer restarts it.
                this.bulkBufferStopwatch = Stopwatch.StartNew();
            }
            // else Don't use bulk writes

            // Ensure we have write permissions for the file, otherwise we can't log
            // anything useful as an exception would be thrown
            if (!File.Exists(this.FileName))
            {
                // Just create the file
                using (File.Create(this.FileName))
                {
                    // Nothing here
                }
            }
            else
            {
                // Try to open the file to see if we can write to it.
                // Demanding write privileges alone isn't enough when the
                // file may be locked by someone else, so we force an open here.
                using (File.OpenWrite(this.FileName))
                {
                    // Nothing here
                }
            }
        }

        /// <summary>
        /// Constructs a log file writer with the given file name, log level, 
        /// rotation policy and rotation backup file count.
        /// </summary>
        public FileLogWriter(string fileName, LogLevel logLevel, LogRotationPolicy rotationPolicy, byte rotationBackupFileCount)
            : this(fileName, logLevel, rotationPolicy, rotationBackupFileCount, null)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name, log level, 
        /// rotation policy and bulk write buffer policy.
        /// </summary>
        public FileLogWriter(string fileName, LogLevel logLevel, LogRotationPolicy rotationPolicy, LogBulkWritePolicy bulkWriteBufferPolicy)
            : this(fileName, logLevel, rotationPolicy, DEFAULT_ROTATION_BACKUP_FILE_COUNT, bulkWriteBufferPolicy)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name, log level,
        /// and rotation policy.
        /// </summary>
        public FileLogWriter(string fileName, LogLevel logLevel, LogRotationPolicy rotationPolicy)
            : this(fileName, logLevel, rotationPolicy, DEFAULT_ROTATION_BACKUP_FILE_COUNT, null)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name at
        /// the given log level.
        /// </summary>
        public FileLogWriter(string fileName, LogLevel logLevel)
            : this(fileName, logLevel, null)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name, at the Debug level.
        /// </summary>
        public FileLogWriter(string fileName)
            : this(fileName, LogLevel.Debug)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name, rotation policy,
        /// and backup file count
        /// </summary>
        public FileLogWriter(string fileName, LogRotationPolicy rotationPolicy, byte rotationBackupFileCount)
            : this(fileName, LogLevel.Debug, rotationPolicy, rotationBackupFileCount, null)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name, rotation policy,
        /// and bulk write buffer policy
        /// </summary>
        public FileLogWriter(string fileName, LogRotationPolicy rotationPolicy, LogBulkWritePolicy bulkWriteBufferPolicy)
            : this(fileName, LogLevel.Debug, rotationPolicy, bulkWriteBufferPolicy)
        {
        }

        /// <summary>
        /// Constructs a log file writer with the given file name and rotation policy.
        /// </summary>
        public FileLogWriter(string fileName, LogRotationPolicy rotationPolicy)
            : this(fileName, LogLevel.Debug, rotationPolicy)
        {
        }
        #endregion
        
        #region WriteItem
        /// <summary>
        /// All exceptions are swallowed inside the lock; only the item formatting above it can
        /// throw to the caller.
        /// </summary>
        protected override void WriteItemInternal(LogItem item)
        {
            if (this.FileName != null)
            {
                // Compute the log item message before the lock so we can better utilize
                // multiple threads.
                string message = item.ToString(this.MessageFormat);
                
                lock (writeLock)
                {
                    try
                    {
                        // If there is no bulk buffer, write the item now.
                        // Otherwise, add the item to the buffer and flush the buffer if
                        // it is full, the autoflush interval has elapsed, or the item level
                        // is at or above the auto flush trigger.
                        if (this.bulkBuffer != null)
                        {
                            // Bulk write version, add to buffer and determine if we should flush
                            this.bulkBuffer.AppendLine(message);
                            // Rotation is checked only in FlushBuffer, so a buffered batch always
                            // lands in a single file.
                            ++this.bulkBufferItemCount;

                            // Because the check runs only when an item arrives, a quiet log can
                            // keep buffered items long past the interval. Dispose is the only
                            // other place that flushes.
                            if (this.CheckBulkBufferFlush(item.Level))
                            {
                                // Write bytes
                                this.FlushBuffer();
                            }
                        }
                        else
                        {
                            // Regular write version, check rotation
                            this.CheckRotation();

                            // Opens, appends and closes the file for every item, so other
                            // processes can rotate or read it between writes.
                            File.AppendAllText(this.FileName, message + Environment.NewLine);
                        }
                    }
                    catch
                    {
                        // Don't allow this to throw since we are a log file that
                        // can easily throw out of access exceptions if for instance
                        // Norton Antivirus is scanning our directory.  Since we have
                        // no logger to log these errors...we'll just ignore them.
                    }
                }
            }
        }

        /// <summary>
        /// When a bulk write policy is enabled, this method determines if the
        /// current buffer has enough messages or enough time has elapsed such that
        /// the buffer should be flushed to disk immediately.
        /// </summary>
        /// <returns>True if the buffer should be flushed to disk now, false otherwise.</returns>
        private bool CheckBulkBufferFlush(LogLevel curItemLogLevel)
        {
            // Flushes on any one of three triggers. With size 64, the 64th buffered item flushes;
            // an Error item flushes at once under the default Error threshold.
            return (this.bulkBufferItemCount >= this.BulkWriteBufferPolicy.BufferSize
                    || curItemLogLevel >= this.BulkWriteBufferPolicy.AutoFlushMinLogLevel
                    || this.bulkBufferStopwatch.Elapsed >= this.BulkWriteBufferPolicy.AutoFlushInterval);
        }

        /// <summary>
        /// This method checks if the log should be rotated and if so, performs
        /// the log file backup rotation.
        /// </summary>
        private void CheckRotation()
        {
            // Perform log file rotation if needed
            // If null, then we don't rotate logs
            if (this.RotationPolicy != null && this.RotationPolicy.Style != LogRotationPolicy.Styles.None)
            {
                switch (this.RotationPolicy.Style)
                {
                    case LogRotationPolicy.Styles.Hourly:
                    case LogRotationPolicy.Styles.Daily:
                    case LogRotationPolicy.Styles.Weekly:
                    case LogRotationPolicy.Styles.Monthly:
                        // Compared in UTC, the same clock the schedule was computed from.
                        if (DateTime.UtcNow >= this.nextLogRotation)
                        {
                            // Log rotate
                            Rotate();
                        }
                        break;
                    case LogRotationPolicy.Styles.Size:
                        if (File.Exists(this.FileName))
                        {
                            FileInfo fi = new FileInfo(this.FileName);
                            // Size is checked before the write, so a file may grow past
                            // MaxFileSize by one item or one flushed batch.
                            if (fi.Length >= this.RotationPolicy.MaxFileSize)
                            {
                                // Rotate
                                Rotate();
                            }
                            // else not log big enough to rotate
                        }
                        // else no file, no rotation
                        break;
                }
            }
            // else log rotation is disabled
        }
        
        /// <summary>
        /// Rotates the log file.
        /// </summary>
        protected void Rotate()
        {
            // First, check backup files to see if they
            // need to be deleted or renamed

            // Do this in reverse order so we don't overwrite
            // any log files
            // Try to rotate the oldest log file first, which
            // means we are sequentially rotating log files
            // from Num-1 .. 1.
            // If we hit a log file that is about to be rotated and
            // we're the maximum, delete the file now instead of
            // renaming it.  This is an optimization.
            for (int i = Math.Max((int)this.RotationBackupFileCount, 1); i >= 1 ; i--)
            {
                // The default format gives "app.log.3" for i = 3.
                string backupFileName = string.Format(this.RotationBackupFileFormat, this.FileName, i);
                if (File.Exists(backupFileName))
                {
                    // Counting down means slot i+1 has already been moved or deleted before slot i
                    // is moved into it, so File.Move never hits an existing target. With a count
                    // of 0 the loop still visits slot 1, so the previous ".1" is deleted before
                    // the move below.
                    if (i >= this.RotationBackupFileCount)
                    {
                        // This will go above the maximum allowed
                        // so delete the file now as an optimization
                        File.Delete(backupFileName);
                    }
                    else
                    {
                        // We can rotate this into the next number
                        File.Move(backupFileName, string.Format(this.RotationBackupFileFormat, this.FileName, i + 1));
                    }
                }
                // else that one doesn't exist, move onto next rotation
            }
            
            // Now, rename the current log file to the -1 one
            // This step should be skipped if for some reason the log file doesn't exist
            if (File.Exists(this.FileName))
            {
                // Slot 1 was emptied by the loop.
                File.Move(this.FileName, string.Format(this.RotationBackupFileFormat, this.FileName, 1));
            }

            // Computing next scheduled rotation time
            this.nextLogRotation = this.RotationPolicy.GetNextSchedule(DateTime.UtcNow);
        }

        /// <summary>
        /// Flushes the current buffer out to the log file
        /// </summary>
        public void FlushBuffer()
        {
            lock (this.writeLock)
            {
                if (this.bulkBuffer != null && this.bulkBufferItemCount > 0)
                {
                    // Do rotation now
                    this.CheckRotation();

                    // A failure here leaves the buffer intact; when called from WriteItemInternal
                    // it is swallowed, and the same items are retried on the next flush.
                    File.AppendAllText(this.FileName, this.bulkBuffer.ToString());
                    this.bulkBuffer.Clear();
                    this.bulkBufferItemCount = 0;

                    // Reset the autoflush timer
                    this.bulkBufferStopwatch = Stopwatch.StartNew();
                }
                // else nothing to flush, ignore
            }
        }
        #endregion

        /// <summary>
        /// Flushing requires that no write is made after disposal; any exception from the flush
        /// propagates from Dispose.
        /// </summary>
        public void Dispose()
        {
            // Flush any remaining bytes in the buffer
            this.FlushBuffer();
        }
    } // FileLogWriter
}
