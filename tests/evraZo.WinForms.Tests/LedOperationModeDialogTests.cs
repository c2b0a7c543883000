using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;
using evraZo.WinForms.LedOperationMode;
using Xunit;

namespace evraZo.WinForms.Tests
{
    public class LedOperationModeDialogTests
    {
        [Fact]
        public void LoadsAModeFileAndGivesTheChangedModeOnOk()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".iLightOpMode");
            var mode = new BridaLio.OperationMode.LedOperationMode { MotionDetectionEnabled = true, MotionHoldTime = 90 };
            new LedOperationModeConfiguration(mode, ExtSwitchOperationMode.Default.Clone(), false).Save(file);
            try
            {
                using (var dialog = new LedOperationModeDialog { ShowOkCancelButton = true, ShowNotSavedWarning = false })
                {
                    dialog.Show();
                    // The Load menu asks for the file; its handler loads it like this.
                    typeof(LedOperationModeDialog).GetMethod("LoadFromFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { file });
                    var holdTime = (MediaSlider.MediaSlider)dialog.Controls.Find("tbMotionHoldTime", true).Single();
                    Assert.Equal(90, holdTime.Value);

                    holdTime.Value = 120;
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Equal(120, dialog.LedOperationMode.MotionHoldTime);
                    Assert.True(dialog.LedOperationMode.MotionDetectionEnabled);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
