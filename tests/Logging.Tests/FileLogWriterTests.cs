/*
 * Tests FileLogWriter through the static Log. Each test adds a writer for a file in its own
 * temporary directory, logs a few lines, and removes the writer in finally so later tests do not
 * write through it; then it reads the files back. The tests cover the level filter and the line
 * format, the rotation of a file left from an earlier hour, and rotation by size with a backup
 * count of 0.
 */
using System;
using System.IO;
using Logging;
using Xunit;

namespace Logging.Tests
{
    public class FileLogWriterTests : IDisposable
    {
        /// <summary>
        /// A new name for each instance; xUnit builds one instance per test, so tests never share
        /// files, and Dispose deletes the directory with its contents.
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
            // Nothing creates the directory here, so the writer must create it before it writes
            // the file.
            var file = Path.Combine(dir, "app.log");
            var writer = new FileLogWriter(file, LogLevel.Information);
            Log.AddLogWriter(writer);
            try
            {
                // Debug is below the writer's Information level, so only the next two lines reach
                // the file.
                Log.Debug("not written");
                Log.Information("first {0}", 1);
                Log.Error("second");
            }
            finally
            {
                Log.RemoveLogWriter(writer);
            }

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
            // The last write time is set three hours back, so the file looks as if it was left
            // from an earlier hour; the hourly policy must rotate it before writing.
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

            // The old content moves to app.log.1, and the new line starts a fresh app.log.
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
                Log.Warning("first");
                Log.Warning("second");
                Log.Warning("third");
            }
            finally
            {
                Log.RemoveLogWriter(writer);
            }

            // Every write rotates the file and replaces app.log.1, so first is lost, second ends
            // up in the backup and third in app.log; a backup count of 0 still keeps one backup.
            Assert.EndsWith("second", Assert.Single(File.ReadAllLines(file + ".1")));
            Assert.EndsWith("third", Assert.Single(File.ReadAllLines(file)));
        }
    }
}
