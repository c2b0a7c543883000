using System;

namespace SLedConfigurator.WirelessPasswordMigration
{
	/// <summary>
	/// Which dialogs <see cref="SystemPasswordHelper"/> shows while it sets the system password.
	/// </summary>
	public sealed class SystemPasswordDialogArguments
	{
		/// <summary>
		/// Cancel button, failure message with retry, success message.
		/// </summary>
		public static readonly SystemPasswordDialogArguments FullUserInteraction = new SystemPasswordDialogArguments(true, true, true, true);

		/// <summary>
		/// Cancel button and a failure message without retry; no success message.
		/// </summary>
		public static readonly SystemPasswordDialogArguments CancelAndFailureNotice = new SystemPasswordDialogArguments(true, true, false, false);

		/// <summary>
		/// Cancel button and a failure message with retry; no success message.
		/// </summary>
		public static readonly SystemPasswordDialogArguments RetryOnFailure = new SystemPasswordDialogArguments(true, true, true, false);

		private SystemPasswordDialogArguments(Boolean showCancelButton, Boolean showFailedMessageBox, Boolean showRetryButtonOnFailed, Boolean showSuccessMessageBox)
		{
			this.ShowCancelButton = showCancelButton;
			this.ShowFailedMessageBox = showFailedMessageBox;
			this.ShowRetryButtonOnFailed = showRetryButtonOnFailed;
			this.ShowSuccessMessageBox = showSuccessMessageBox;
		}

		public Boolean ShowCancelButton { get; private set; }

		public Boolean ShowFailedMessageBox { get; private set; }

		public Boolean ShowRetryButtonOnFailed { get; private set; }

		public Boolean ShowSuccessMessageBox { get; private set; }
	}
}
