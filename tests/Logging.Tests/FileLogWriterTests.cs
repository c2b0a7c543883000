/*
 * Exercises the static Log front end with writers registered on it: a FileLogWriter that filters
 * by level and rotates by time or by size, the weekly schedule of a LogRotationPolicy, and a
 * NetDiagnosticsDebugLogWriter that feeds System.Diagnostics trace listeners. Each test adds its
 * writer, logs through Log, and removes the writer in finally, because Log is shared by every test
 * in the run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Logging;
using Xunit;

namespace Logging.Tests
{
    public class FileLogWriterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory under a
        /// fresh GUID; the directory is not created here.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "logtest_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void LogWritesLinesAtOrAboveTheWriterLevelIntoTheFile()
        {
            var file = Path.Combine(dir, "app.log");
            // The directory does not exist yet, so this test relies on the writer creating it.
            var writer = new FileLogWriter(file, LogLevel.Information);
            Log.AddLogWriter(writer);
            try
            {
                Log.Debug("not written");
                Log.Information("first {0}", 1);
                Log.Error("second");
            }
            finally
            {
                Log.RemoveLogWriter(writer);
            }

            // Read only after the writer is removed. Debug is below Information and is dropped, so
            // two lines remain, the first formatted from "first {0}" and 1 into "first 1".
            var lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("first 1", lines[0]);
            Assert.Contains(" INFO ", lines[0]);
            Assert.EndsWith("second", lines[1]);
        }

        [Fact]
        public void HourlyPolicyRotatesALogLeftFromAnEarlierHour()
        {
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "app.log");
            File.WriteAllText(file, "old line" + Environment.NewLine);
            // Backdating the file by three hours puts its content in an earlier hour, which is
            // what makes the first write move it to app.log.1.
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddHours(-3));

            var writer = new FileLogWriter(file, LogLevel.Debug, new LogRotationPolicy((byte)0), 2);
            Log.AddLogWriter(writer);
            try
            {
                Log.Warning("new line");
            }
            finally
            {
                Log.RemoveLogWriter(writer);
            }

            Assert.Equal(new[] { "old line" }, File.ReadAllLines(file + ".1"));
            var lines = File.ReadAllLines(file);
            Assert.Single(lines);
            Assert.EndsWith("new line", lines[0]);
        }

        [Fact]
        public void SizePolicyWithNoBackupCountKeepsRotating()
        {
            var file = Path.Combine(dir, "app.log");
            var writer = new FileLogWriter(file, LogLevel.Debug, new LogRotationPolicy(1u), 0);
            Log.AddLogWriter(writer);
            try
            {
                // With a limit of 1, "first" starts the file; before "second" the file is over the
                // limit and moves to .1; before "third" the file holding "second" moves to .1
                // again, replacing "first", so a backup count of 0 still rotates.
                Log.Warning("first");
                Log.Warning("second");
                Log.Warning("third");
            }
            finally
            {
                Log.RemoveLogWriter(writer);
            }

            Assert.EndsWith("second", Assert.Single(File.ReadAllLines(file + ".1")));
            Assert.EndsWith("third", Assert.Single(File.ReadAllLines(file)));
        }

        [Fact]
        public void WeeklyPolicyRotatesLaterOnItsOwnWeekdayAndOtherwiseNextWeek()
        {
            var policy = new LogRotationPolicy(DayOfWeek.Sunday, 5, 0);
            var sunday = new DateTime(2026, 12, 13);

            // At 03:00 on the Sunday the 05:00 slot is still ahead that day; at 06:00 it has
            // passed, so the next slot is 05:00 seven days later.
            Assert.Equal(sunday.AddHours(5), policy.GetNextSchedule(sunday.AddHours(3)));
            Assert.Equal(sunday.AddDays(7).AddHours(5), policy.GetNextSchedule(sunday.AddHours(6)));
        }

        [Fact]
        public void TraceWriterSendsCriticalItemsAsErrors()
        {
            var listener = new EventTypeListener();
            var writer = new NetDiagnosticsDebugLogWriter(LogLevel.Debug) { UseSeverityAsCategory = true };
            Trace.Listeners.Add(listener);
            Log.AddLogWriter(writer);
            try
            {
                Log.Critical("lost");
            }
            finally
            {
                Log.RemoveLogWriter(writer);
                Trace.Listeners.Remove(listener);
            }

            // The writer reports Critical as Error, and exactly one TraceEvent call must reach the
            // listener.
            Assert.Equal(TraceEventType.Error, Assert.Single(listener.EventTypes));
        }

        class EventTypeListener : TraceListener
        {
            public readonly List<TraceEventType> EventTypes = new List<TraceEventType>();

            public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
                => EventTypes.Add(eventType);

            /// <summary>
            /// Write and WriteLine(string) are abstract on TraceListener, so they are overridden as
            /// no-ops; only TraceEvent calls are recorded.
            /// </summary>
            public override void Write(string message) { }

            public override void WriteLine(string message) { }
        }
    }
}
