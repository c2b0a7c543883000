/*
 * Checks ProgressDialog's static helpers with no owner window. A plain task runs once and gives
 * OK, and an exception from the task reaches the caller with its type and message intact. A
 * background worker that cancels itself gives Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using evraZo.WinForms.Progress;
using Xunit;

// Windows Forms under Mono takes one UI thread at a time, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace evraZo.WinForms.Tests
{
    public class ProgressDialogTests
    {
        [Fact]
        public void ExecuteTaskAndShow_RunsTheTaskAndGivesOk()
        {
            int runs = 0;

            DialogResult result = ProgressDialog.ExecuteTaskAndShow(null, "Uploading", ProgressDialog.IconTypes.USBStickSending, () => runs++);

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void ExecuteTaskAndShow_ThrowsTheTasksExceptionToTheCaller()
        {
            // Assert.Throws requires this exact type, so a wrapping exception would fail the test.
            var error = Assert.Throws<InvalidOperationException>(() =>
                ProgressDialog.ExecuteTaskAndShow(null, "Uploading", ProgressDialog.IconTypes.Save, () => throw new InvalidOperationException("no answer")));

            Assert.Equal("no answer", error.Message);
        }

        [Fact]
        public void ExecuteTaskAndShowProgress_GivesCancelForACancelledWorker()
        {
            // WorkerReportsProgress must be true or ReportProgress throws. The worker reports 50
            // and then marks itself cancelled.
            using (var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true })
            {
                worker.DoWork += (s, e) =>
                {
                    worker.ReportProgress(50);
                    e.Cancel = true;
                };

                DialogResult result = ProgressDialog.ExecuteTaskAndShowProgress(null, "Checking", ProgressDialog.IconTypes.Search, worker);

                Assert.Equal(DialogResult.Cancel, result);
            }
        }
    }
}
