/*
 * Sets the wireless system password through the application controller and can also save it in the
 * user settings. SetSystemPassword first assigns the password directly. If that throws
 * WirelessPasswordChangeBlockedException, it shows a timed wait dialog, offering retries when the
 * arguments allow. Every overload, and both UpdateUSBStickPassword overloads, end in the
 * five-argument SetSystemPassword. UpdateUSBStickPassword re-sends the stored password and leaves
 * the settings unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using evraZo.WinForms.Progress;
using Logging;
using BridaLio;
using BridaLio.Configuration;
using BridaLio.Utils;
using SLedConfigurator.Properties;

namespace SLedConfigurator.WirelessPasswordMigration
{
	public static class SystemPasswordHelper
	{
		public static DialogResult ShowSystemPasswordProgressDialog(IWin32Window parentWindow, UInt16 password, Boolean showCancelButton)
		{
			try
			{
				BackgroundWorker bgWorker = new BackgroundWorker();
				bgWorker.WorkerSupportsCancellation = showCancelButton;
				bgWorker.WorkerReportsProgress = true;

				// The wait is counted in seconds, because the loop below sleeps one second per
				// step. For example, a PasswordSetWaitTime of 30 gives 36 steps, and the message
				// shows 36 / 60 = 0.6 minutes.
				Int32 waitTime = (SLedApplicationController.Instance.USBDongle.Capabilities.PasswordSetWaitTime + 6);

				bgWorker.DoWork += (sender, e) =>
				{
					// The result stays false unless the whole wait finishes and the password is
					// assigned.
					e.Result = false;

					bgWorker.ReportProgress(0);

					for (int i = 0; i < waitTime; i++)
					{
						if (bgWorker.CancellationPending == true)
						{
							e.Cancel = true;
							return;
						}
						else
						{
							// This uses integer division, so progress only reaches (waitTime - 1)
							// * 100 / waitTime inside the loop. With 36 steps, step 18 reports 50.
							// The final 100 is reported after the loop.
							bgWorker.ReportProgress(i * 100 / waitTime);

							System.Threading.Thread.Sleep(1000);
						}
					}

					bgWorker.ReportProgress(100);

					// The password is assigned again only after the full wait has passed without
					// cancellation.
					SLedApplicationController.Instance.WirelessPassword = password;

					e.Result = true;
				};

				// The caller treats OK as success and Cancel as a user cancellation.
				return ProgressDialog.ExecuteTaskAndShowProgress(parentWindow,
					Resources.SetSystemPasswordWaitCaption,
					Resources.SetSystemPasswordWaitCaption,
					String.Format(Resources.SetSystemPasswordWaitMsg, ((Double)waitTime / 60)),
					true,
					true,
					ProgressDialog.IconTypes.Information,
					bgWorker);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}

			// Abort is reached only when setting up the dialog throws. The caller counts it as a
			// failure but not as a cancellation.
			return DialogResult.Abort;
		}

		public static Boolean SetSystemPassword(IWin32Window parentWindow, UInt16 password, Boolean updateAppSettings)
		{
			Boolean canceled;
			return SetSystemPassword(parentWindow, password, updateAppSettings, out canceled);
		}

		public static Boolean SetSystemPassword(IWin32Window parentWindow, UInt16 password, Boolean updateAppSettings, out Boolean canceled)
		{
			return SetSystemPassword(parentWindow, password, updateAppSettings, SystemPasswordDialogArguments.FullUserInteraction, out canceled);
		}

		public static Boolean SetSystemPassword(IWin32Window parentWindow, UInt16 password, Boolean updateAppSettings, SystemPasswordDialogArguments args)
		{
			Boolean canceled;
			return SetSystemPassword(parentWindow, password, updateAppSettings, args, out canceled);
		}

		public static Boolean SetSystemPassword(IWin32Window parentWindow, UInt16 password, Boolean updateAppSettings, SystemPasswordDialogArguments args, out Boolean canceled)
		{
			// An empty settings entry is created before any attempt, so it remains even if setting
			// the password fails.
			if (updateAppSettings == true && Settings.Default.SystemPassword == null)
			{
				Settings.Default.SystemPassword = new WirelessPassword();
			}

			Boolean success = false;
			canceled = false;

			try
			{
				// Only the blocked exception is caught. It leaves success false, which starts the
				// dialog loop. Any other exception propagates to the caller.
				SLedApplicationController.Instance.WirelessPassword = password;
				success = true;
			}
			catch (WirelessPasswordChangeBlockedException)
			{
			}

			Boolean again = true;

			// The loop shows one wait dialog per pass. It repeats only when the user chooses
			// Retry.
			while (!success && again == true)
			{
				DialogResult result = ShowSystemPasswordProgressDialog(parentWindow, password, args.ShowCancelButton);
				canceled = result == DialogResult.Cancel;
				success = result == DialogResult.OK;
				again = false;

				if (!success && !canceled && args.ShowFailedMessageBox)
				{
					if (args.ShowRetryButtonOnFailed)
					{
						again = MessageBox.Show(parentWindow,
							Resources.MsgBox_Text_SystemPasswordChangeFailureRetry,
							Resources.MsgBox_Caption_SystemPasswordChangeFailure,
							MessageBoxButtons.RetryCancel,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button2) == DialogResult.Retry;

						// Declining to retry is reported to the caller as a cancellation.
						canceled = again == false;
					}
					else
					{
						MessageBox.Show(parentWindow,
							Resources.MsgBox_Text_SystemPasswordChangeFailure,
							Resources.MsgBox_Caption_SystemPasswordChangeFailure,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
			}

			if (success)
			{
				if (args.ShowSuccessMessageBox)
				{
					MessageBox.Show(parentWindow,
						Resources.MsgBox_Text_SystemPasswordChangeSuccess,
						Resources.MsgBox_Caption_SystemPasswordChangeSuccess,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}

				if (updateAppSettings)
				{
					// The settings are saved only after a successful change.
					Settings.Default.SystemPassword = new WirelessPassword(password);
					Settings.Default.Save();
				}
			}

			return success;
		}

		public static Boolean UpdateUSBStickPassword(IWin32Window parentWindow, SystemPasswordDialogArguments args)
		{
			Boolean canceled;
			return UpdateUSBStickPassword(parentWindow, args, out canceled);
		}

		public static Boolean UpdateUSBStickPassword(IWin32Window parentWindow, SystemPasswordDialogArguments args, out Boolean canceled)
		{
			// Passing false for updateAppSettings means the settings entry is neither created nor
			// overwritten.
			return SetSystemPassword(parentWindow, SystemPasswordHelper.CurrentPassword, false, args, out canceled);
		}

		public static UInt16 CurrentPassword
		{
			get
			{
				// WirelessPassword.None is returned when no settings entry exists.
				return (Settings.Default.SystemPassword == null ? WirelessPassword.None : Settings.Default.SystemPassword.Password);
			}
		}

		public static Boolean IsPasswordSet
		{
			get
			{
				return Settings.Default.SystemPassword == null ? false : Settings.Default.SystemPassword.HasPassword;
			}
		}
	}
}
