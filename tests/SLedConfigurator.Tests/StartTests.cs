/*
 * Tests the program's start-up pieces without launching it. The private command-line parser is
 * called through reflection, and its result fields are read by name. The licence check is driven
 * two ways: directly on the controller singleton, and through its input dialog. The
 * unhandled-exception dialog is fed a log writer that already holds an entry. Dialogs are shown
 * modeless and their controls are reached by designer name, so those names must match the forms.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Logging;
using SLedConfigurator.Licence;
using SLedConfigurator.UnhandledExceptionReport;
using Xunit;

// Windows Forms under Mono does not take forms built on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SLedConfigurator.Tests
{
    public class CommandLineTests
    {
        // Program.ParseCommandLineArgs and its CmdArgs are private to the program: reached by reflection.
        private static object Parse(params string[] args)
        {
            // GetMethod returns null if the method is renamed or its binding changes, which shows
            // up as a NullReferenceException rather than an assertion failure. The arguments array
            // is wrapped in object[] so it arrives as the single parameter.
            return typeof(Program).GetMethod("ParseCommandLineArgs", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        private static T Get<T>(object cmdArgs, string field)
        {
            // GetField without binding flags finds only public fields, so the CmdArgs members read
            // here must stay public fields, not properties. The cast throws if T does not match
            // the field's type.
            return (T)cmdArgs.GetType().GetField(field).GetValue(cmdArgs);
        }

        [Theory]
        [InlineData("/l", "x.log", "appdata")]
        [InlineData("-L", "logs/x.log", "cwd")]
        [InlineData("/log", null, "default")]
        public void LogFileNameFollowsTheFormOfTheName(string option, string name, string expected)
        {
            // In the null case the option is the last argument, with no value after it.
            object cmdArgs = name == null ? Parse(option) : Parse(option, name);

            // A bare name such as "x.log" is expected under the application data folder. A
            // relative name with a directory, "logs/x.log", is expected as "x.log" in the current
            // directory. No name falls back to the default log file.
            string fileName = expected == "appdata" ? Program.GetApplicationDataPath("x.log")
                : expected == "cwd" ? Path.Combine(Directory.GetCurrentDirectory(), "x.log")
                : Program.GetApplicationDataPath("iLightConfigurator.log");
            Assert.True(Get<bool>(cmdArgs, "Log"));
            Assert.Equal(fileName, Get<string>(cmdArgs, "LogFileName"));
        }

        [Fact]
        public void RootedLogFileIsTakenAsGivenUnlessItReadsAsAnOption()
        {
            string rooted = Path.Combine(Path.GetTempPath(), "x.log");

            object cmdArgs = Parse("/l", rooted);

            // A value starting with "/" (every rooted path on Unix) is read as the next option, so
            // the default log file is used there.
            string expected = rooted.StartsWith("/") ? Program.GetApplicationDataPath("iLightConfigurator.log") : rooted;
            Assert.Equal(expected, Get<string>(cmdArgs, "LogFileName"));
        }

        [Fact]
        public void DashAndSlashSwitchesAreTheSameAndUnknownOnesAreIgnored()
        {
            // One call mixes an upper-case dash switch, a slash switch, an unknown switch and
            // "/?". The unknown one must neither throw nor turn on logging.
            object cmdArgs = Parse("-V", "-s", "/unknown", "/?");

            Assert.True(Get<bool>(cmdArgs, "LogVerbose"));
            Assert.True(Get<bool>(cmdArgs, "ShowLightSwitchDialog"));
            Assert.True(Get<bool>(cmdArgs, "ShowHelp"));
            Assert.False(Get<bool>(cmdArgs, "Log"));
            // The "-h" form gets its own parse so its result cannot be credited to "/?".
            Assert.True(Get<bool>(Parse("-h"), "ShowHelp"));
        }
    }

    public class LicenceStartTests
    {
        // Well-formed (configurator product id) but signed by nobody: the shipped public key has no
        // private key, so no key passes.
        private const string MadeUpKey = "CEKBG-FAXC2-MTSGJ-4DNQB-4HS9E-ASUEJ-3EEWV-CQLBK-FJXU2-MKQF6-2ACCB-AAAAA";

        [Fact]
        public void MadeUpKeyIsRefusedAndNoLicenceIsValid()
        {
            // The check goes through the shared Instance, so a refused key must also leave no
            // valid licence, which the next line reads.
            Assert.Equal(LicenceController.LicenceKeyCheckResult.InvalidLicenceKey,
                LicenceController.Instance.CheckAndAddLicenceKey("Jane Doe", MadeUpKey));
            Assert.False(LicenceController.Instance.IsLicenceValidForProduct);
        }

        [Theory]
        [InlineData("Jane Doe", MadeUpKey, "The licence key is not valid.")]
        [InlineData(" ", MadeUpKey, "Please enter the user name and the licence key.")]
        [InlineData("Jane Doe", "", "Please enter the user name and the licence key.")]
        public void LicenceDialogStaysOpenAndTellsWhyTheKeyWasRefused(string userName, string key, string message)
        {
            // A user name of a single space gets the same message as an empty key, so whitespace
            // counts as missing.
            using (var dialog = new LicenceKeyInputDialog())
            {
                // Show rather than ShowDialog keeps the call from blocking, so the test can fill
                // the boxes and click OK itself.
                dialog.Show();
                dialog.Controls["txtUserName"].Text = userName;
                dialog.Controls["txtLicenceKey"].Text = key;

                ((Button)dialog.Controls["btnOK"]).PerformClick();

                Assert.Equal(message, dialog.Controls["lblResult"].Text);
                // Together with the visibility check, this shows a refusal keeps the form open for
                // another try.
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.True(dialog.Visible);
            }
        }
    }

    public class UnhandledExceptionDialogTests
    {
        [Fact]
        public void DialogShowsTheExceptionAndTheRecentLog()
        {
            var memoryLog = new MemoryLogWriter(10, LogLevel.Debug);
            // Registered before the message is written, so the writer already holds it when the
            // dialog reads the recent log.
            Log.AddLogWriter(memoryLog);
            try
            {
                Log.Information("disk almost full");
                using (var dialog = new UnhandledExceptionDialog(new InvalidOperationException("boom"), true, memoryLog))
                {
                    dialog.Show();
                    // Find with true searches nested containers, whereas the Controls indexer used
                    // below only looks at direct children.
                    Control[] log = dialog.Controls.Find("txtLog", true);
                    Assert.Contains("disk almost full", log[0].Text);
                    Assert.Contains("boom", dialog.Controls["lblMessage"].Text);
                    Assert.True(dialog.Controls["btnContinue"].Visible);
                }
            }
            finally
            {
                // Removing the writer in finally keeps later tests from logging into it even when
                // an assertion fails.
                Log.RemoveLogWriter(memoryLog);
            }
        }
    }
}
