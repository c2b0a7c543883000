/*
 * A wizard dialog that updates firmware on one or more devices. It creates a single context and
 * hands it to its five pages in a fixed order: file selection, check summary, upload progress,
 * completion, and the error page last, which other pages jump to. While the dialog is open it
 * blocks removal of any device being updated from the application's known-device list, and it
 * drops that hook when the form closes. When the dialog is shown, a preloaded valid file or the
 * StoredFlash mode starts it on the second page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BridaLio;
using BridaLio.FirmwareUpdate;
using Wizard.UI;

namespace SLedConfigurator.FirmwareUpdate
{
    public class FirmwareUpdateDialog 
        : WizardSheet
    {
        private FirmwareUpdateContext context;
        private bool skipFileSelectionPage;

        private IContainer components;

        /// <summary>
        /// Refresh the updated devices after the upgrade
        /// </summary>
        public bool RefreshUpdatedDevices
        {
            get
            {
                return this.context.RefreshUpdatedDevices;
            }
            set
            {
                this.context.RefreshUpdatedDevices = value;
            }
        }

        /// <summary>
        /// Set firmware uploadmode: Normal, StoredUpload, StoredFlash
        /// </summary>
        public FirmwareUpdateContext.UpdateMode Mode
        {
            get
            {
                return context.Mode;
            }
            set
            {
                context.Mode = value;
            }
        }

        public FirmwareInfo? FirmwareInfo
        {
            get
            {
                return context.FirmwareInfo;
            }
            set
            {
                context.FirmwareInfo = value;
                // Setting the info also replaces the loaded firmware. A null value clears it
                // through the null-conditional call.
                context.Firmware = context.FirmwareInfo?.GetFirmware();
            }
        }

        /// <summary>
        /// Each public constructor chains here, so every dialog gets a fresh context and the same
        /// page order.
        /// </summary>
        private FirmwareUpdateDialog()
            : base()
        {
            this.InitializeComponent();
            this.context = new FirmwareUpdateContext();
            this.Pages.Add(new FileSelectionPage(context));
            this.Pages.Add(new CheckSummaryPage(context));
            this.Pages.Add(new UploadProgressPage(context));
            this.Pages.Add(new CompletePage(context));
            this.Pages.Add(new ErrorPage(context));
            
            // This subscription must be removed in FormClosed, which the handler below does.
            BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += this.KnownDevices_BeforeItemRemoved;
        }

        /// <summary>
        /// Vetoes the removal of any device that is part of this update by setting cancel.
        /// </summary>
        private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
        {
            if (context.Devices.Contains(item.Device))
            {
                cancel = true;
            }
        }

        /// <summary>
        /// Singledevice constructor
        /// </summary>
        public FirmwareUpdateDialog(slControlDevice ledDevice, FirmwareUpdateContext.FirmwareType allowedFirmwareTypes = FirmwareUpdateContext.FirmwareType.AllFiles)
            :this()
        {
            this.context.Devices.Add(ledDevice);
            // A single device is updated even if its firmware is not older.
            this.context.UpdateOlderFWVersionOnly = false;
            this.context.AllowedFirmwareTypes = allowedFirmwareTypes;
        }

        /// <summary>
        /// Multidevice constructor
        /// </summary>
        public FirmwareUpdateDialog(IEnumerable<slControlDevice> devices, FirmwareUpdateContext.FirmwareType allowedFirmwareTypes = FirmwareUpdateContext.FirmwareType.AllFiles)
            :this()
        {
            this.context.Devices.AddRange(devices);
            // Only a real batch of more than one device is limited to older firmware. A one-item
            // sequence behaves like the single-device constructor.
            if (this.context.Devices.Count > 1)
            {
                this.context.UpdateOlderFWVersionOnly = true;
            }
            else
            {
                this.context.UpdateOlderFWVersionOnly = false;
            }
            this.context.AllowedFirmwareTypes = allowedFirmwareTypes;
        }

        private void FirmwareUpdateDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= this.KnownDevices_BeforeItemRemoved;
        }

        /// <summary>
        /// The file selection page is skipped only when the file loads and fits the devices. Call
        /// this before the dialog is shown, because the check happens in the Shown handler.
        /// </summary>
        public void SetFirmwareFileName(string fileName)
        {
            skipFileSelectionPage = context.LoadFirmwareFromFile(fileName) == FirmwareUpdateContext.FirmwareCheckResult.Successful;
        }

        private void FirmwareUpdateDialog_Shown(object sender, EventArgs e)
        {
            if (context.Devices.Count == 0)
            {
                MessageBox.Show(this,
                    FirmwareUpdateResources.NoDevicesSelected_Text,
                    FirmwareUpdateResources.NoDevicesSelected_Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // For a modal form, setting DialogResult makes it close.
                this.DialogResult = DialogResult.Abort;
            }

            if (skipFileSelectionPage || this.Mode == FirmwareUpdateContext.UpdateMode.StoredFlash)
            {
                // Index 1 is the check summary page, so the file selection page is bypassed.
                SetActivePage(1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareUpdateDialog));
            this.SuspendLayout();
            // 
            // FirmwareUpdateDialog
            // 
            this.AcceptButton = this.nextButton;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpdateDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new FormClosedEventHandler(this.FirmwareUpdateDialog_FormClosed);
            this.Shown += new EventHandler(this.FirmwareUpdateDialog_Shown);
            this.ResumeLayout(false);
        }

    }
}
