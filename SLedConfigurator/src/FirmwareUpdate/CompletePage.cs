/*
 * Shows the last page of a firmware update wizard, built from the FirmwareUpdateContext that the
 * wizard pages share. On activation it reads the context's mode, device list and overall result to
 * choose the sidebar image, the message, the version text and which wizard buttons are enabled.
 * When more than one device was selected, it also fills a list with one row per device result.
 * Going Back reselects only the failed devices, clears the results and jumps to the selection
 * page, while Finish can start a property refresh on devices that were updated successfully.
 */
using System;
using System.Windows.Forms;
using BridaLio;
using System.ComponentModel;
using BridaLio.TeltaDor.Commands;
using BridaLio.TeltaDor;
using BridaLio.Utils;

namespace SLedConfigurator.FirmwareUpdate
{
    public class CompletePage : Wizard.UI.ExternalWizardPage
	{
        /// <summary>
        /// Shared with the other wizard pages: this page reads Devices, UpdateResults, Firmware and
        /// the mode flags, and rewrites Devices and UpdateResults when the user goes Back.
        /// </summary>
        FirmwareUpdateContext context;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNewFWVersion;
        private System.Windows.Forms.ListView lstDeviceStates;
        private System.Windows.Forms.ColumnHeader colDeviceName;
        private System.Windows.Forms.ColumnHeader colOldVersion;
        private System.Windows.Forms.ColumnHeader colNewVersion;
        private System.Windows.Forms.ColumnHeader colResult;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Holds the row icons under the keys "ok", "failed", "warning" and "skipped", which
		/// FillResultList looks up through ImageKey.
		/// </summary>
		private System.Windows.Forms.ImageList ilStates2;

        /// <summary>
        /// The context is stored before InitializeComponent, and the event handlers that
        /// InitializeComponent wires up read it.
        /// </summary>
        public CompletePage(FirmwareUpdateContext context)
		{
            this.context = context;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void CompletePage_SetActive(object sender, CancelEventArgs e)
        {
            string newFirmwareVersion = context.Firmware.VersionAsString;

            // In any remote upload mode the page returns early, before the overall result is
            // checked, so it always shows the OK image, hides the list and offers only Finish.
            if (context.RemoteUploadMode != FirmwareRemoteUploadMode.None)
            {
                this.Sidebar.BackgroundImage = Pictures.OK128;
                this.lblMessage.Text = FirmwareUpdateResources.Complete_Remote_Upload_Subtitle;
                // The firmware's Info value is cast to ExternalDeviceType so that the device type,
                // followed by the version string, fills the resource format.
                this.lblNewFWVersion.Text = string.Format(FirmwareUpdateResources.Complete_Upload_Version, (ExternalDeviceType)this.context.Firmware.Info, newFirmwareVersion);

                this.lstDeviceStates.Visible = false;
				this.label3.Visible = false;
				SetWizardButtons(Wizard.UI.WizardButtons.Finish);
                return;
			}

            bool uploadMode = (context.Mode == FirmwareUpdateContext.UpdateMode.StoredUpload);
            //replace the format string with actual new firmware version string:
            if (uploadMode == true)
            {
                this.lblNewFWVersion.Text = string.Format(FirmwareUpdateResources.Complete_Upload_Version, (ExternalDeviceType)this.context.Firmware.Info, newFirmwareVersion);
            }
            else
            {
                // The label's designer text serves as the format string, so the new version is
                // inserted where that text has its placeholder.
                this.lblNewFWVersion.Text = string.Format(this.lblNewFWVersion.Text, newFirmwareVersion);
            }

            // With zero devices or one device, the list and its caption stay hidden and
            // FillResultList is not called.
            if (context.Devices.Count > 1)
            { // several devices selected: fill out the result grid view:   
                this.lstDeviceStates.Visible = true;
                this.FillResultList();
            }
            else
            { // only one device selected: hide the the result grid view and do not show anything.
                this.lstDeviceStates.Visible = false;
            }
            label3.Visible = lstDeviceStates.Visible;

            // adapt the column width to the content. Only do this, if device states are visible and if I could retrieve a handle. 
            // (fails if active with a team viewer open and the handle would access a remote monitor.)
            if (this.IsHandleCreated == true && lstDeviceStates.Visible == true)
            {
                // Resizing the columns needs a created window handle, so it is skipped when the
                // page has no handle or the list is hidden.
                this.lstDeviceStates.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            
            // update page content depending on overall result of all devices:
            switch (context.GetOverallResult())
            {
                // Only a fully successful run limits the buttons to Finish, while AllFailed and
                // Mixed also enable Back so the failed devices can be retried.
                case FirmwareUpdateContext.OverallUpdateResult.AllSuccessful:
                    this.Sidebar.BackgroundImage = Pictures.OK128;
                    if (uploadMode == true)
                    {
                        this.lblMessage.Text = FirmwareUpdateResources.Complete_Upload_Subtitle;
                    }
                    else
                    {
                        this.lblMessage.Text = FirmwareUpdateResources.CompletePageMsg_AllSuccessfull;
                    }
                    SetWizardButtons(Wizard.UI.WizardButtons.Finish);
                    break;

                case FirmwareUpdateContext.OverallUpdateResult.AllFailed:
                    this.Sidebar.BackgroundImage = Pictures.error128;
                    this.lblMessage.Text = FirmwareUpdateResources.CompletePageMsg_AllFailed;
                    SetWizardButtons(Wizard.UI.WizardButtons.Back | Wizard.UI.WizardButtons.Finish);
                    break;

                // Because there is no default case, any other result leaves the image, message and
                // buttons as they were.
                case FirmwareUpdateContext.OverallUpdateResult.Mixed:
                    this.Sidebar.BackgroundImage = Pictures.warning128;
                    this.lblMessage.Text = FirmwareUpdateResources.CompletePageMsg_Mixed;
                    SetWizardButtons(Wizard.UI.WizardButtons.Back | Wizard.UI.WizardButtons.Finish);
                    break;
            }
        }

        /// <summary>
        /// Each row holds, in order, the device name, the old version, the new version and the
        /// result text, matching the four columns added in InitializeComponent.
        /// </summary>
        private void FillResultList()
        {
            this.lstDeviceStates.BeginUpdate();
            // The try/finally pairs BeginUpdate with EndUpdate, so the list starts redrawing again
            // even if filling it throws.
            try
            {
                // Clearing first stops rows from piling up each time the page is activated again.
                this.lstDeviceStates.Items.Clear();
                foreach (FirmwareUpdateContext.DeviceUpdateResult devResult in context.UpdateResults)
                {
                    ListViewItem item = this.lstDeviceStates.Items.Add(devResult.Device.Name); //add item with name in first column.
                    System.Version oldDevFWVersion = devResult.OldFWVersion;
                    if (oldDevFWVersion != null)
                    {
                        item.SubItems.Add(oldDevFWVersion.ToFirmwareString());
                    }
                    else
                    {
                        item.SubItems.Add(""); // var can be null, thats OK.
                    }
                    if (devResult.UpdateResult == FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Ok)
                    {
                        // For a successful device, the "new" column shows the device's current
                        // firmware version string, while other results leave it blank.
                        item.SubItems.Add(devResult.Device.FirmwareVersionAsString);
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }

                    // A result value that none of these cases handles gets no result text and no
                    // image.
                    switch (devResult.UpdateResult)
                    {
                        case FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Ok:
                            item.ImageKey = "ok";
                            item.SubItems.Add(FirmwareUpdateResources.State_Successful);
                            break;

                        case FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Failed:
                            item.ImageKey = "failed";
                            // The device's ErrorMessage fills the failure format string.
                            item.SubItems.Add(string.Format(FirmwareUpdateResources.State_Failed, devResult.ErrorMessage));
                            break;

                        case FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Ignored:
                            item.ImageKey = "skipped";
                            item.SubItems.Add(string.Format(FirmwareUpdateResources.State_Ignored, devResult.ErrorMessage));
                            break;
                    }
                }
            }
            finally
            {
                this.lstDeviceStates.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the selection from the Failed results only, dropping Ok and Ignored devices.
        /// For example, with results A Ok, B Failed and C Ignored, Devices ends up holding only B.
        /// </summary>
        private void CompletePage_WizardBack(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            // clear update result and create a new selection consisting of all failed devices:
            this.context.Devices.Clear();
            foreach (FirmwareUpdateContext.DeviceUpdateResult devResult in context.UpdateResults)
            {
                if (devResult.UpdateResult == FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Failed)
                {
                    context.Devices.Add(devResult.Device);
                }                  
            }

            // The selection page is found by its position, so this depends on it being the
            // wizard's second page.
            e.NewPage = this.GetWizard().Pages[1].Name; // Selection page.
            // The results are cleared only after the loop above has finished reading them.
            this.context.UpdateResults.Clear(); //clear all results, since they get re-assigned to the appropriate devices.
        }

        private void CompletePage_WizardFinish(object sender, CancelEventArgs e)
        { // actualize firmware version of devices, since the update is now finished and FW-version might have changed.
                
            // this is only needed (and possible) for all devices that have been successfully updated or reset.
            if (context.RefreshUpdatedDevices == true)
            {
                foreach (FirmwareUpdateContext.DeviceUpdateResult devResult in context.UpdateResults)
                {
                    // Only devices with an Ok result are refreshed, and MeteoSensor devices are
                    // skipped. The refresh call is not waited on here, so Finish goes ahead at
                    // once.
                    if (devResult.UpdateResult == FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Ok
                        && devResult.Device.HWDeviceClass != HWDeviceClasses.MeteoSensor) // firmware version not supported
                    {
                        // re-read FW-version of this device:
                        devResult.Device.RefreshDevicePropertiesAsync(true);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// The components container owns the ImageList, which was created with it, so disposing
			// the container also releases the icons.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
			this.lblMessage = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblNewFWVersion = new System.Windows.Forms.Label();
			this.lstDeviceStates = new System.Windows.Forms.ListView();
			this.colDeviceName = new System.Windows.Forms.ColumnHeader();
			this.colOldVersion = new System.Windows.Forms.ColumnHeader();
			this.colNewVersion = new System.Windows.Forms.ColumnHeader();
			this.colResult = new System.Windows.Forms.ColumnHeader();
			this.ilStates2 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Sidebar
			// 
			this.Sidebar.BackgroundImage = Pictures.OK128;
			resources.ApplyResources(this.Sidebar, "Sidebar");
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblNewFWVersion
			// 
			resources.ApplyResources(this.lblNewFWVersion, "lblNewFWVersion");
			this.lblNewFWVersion.Name = "lblNewFWVersion";
			// 
			// lstDeviceStates
			// 
			resources.ApplyResources(this.lstDeviceStates, "lstDeviceStates");
			this.lstDeviceStates.BackColor = System.Drawing.SystemColors.Control;
			this.lstDeviceStates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstDeviceStates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDeviceName,
            this.colOldVersion,
            this.colNewVersion,
            this.colResult});
			this.lstDeviceStates.FullRowSelect = true;
			this.lstDeviceStates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstDeviceStates.HideSelection = false;
			this.lstDeviceStates.MultiSelect = false;
			this.lstDeviceStates.Name = "lstDeviceStates";
			this.lstDeviceStates.ShowGroups = false;
			this.lstDeviceStates.SmallImageList = this.ilStates2;
			this.lstDeviceStates.UseCompatibleStateImageBehavior = false;
			this.lstDeviceStates.View = System.Windows.Forms.View.Details;
			// 
			// colDeviceName
			// 
			resources.ApplyResources(this.colDeviceName, "colDeviceName");
			// 
			// colOldVersion
			// 
			resources.ApplyResources(this.colOldVersion, "colOldVersion");
			// 
			// colNewVersion
			// 
			resources.ApplyResources(this.colNewVersion, "colNewVersion");
			// 
			// colResult
			// 
			resources.ApplyResources(this.colResult, "colResult");
			// 
			// ilStates2
			// 
			this.ilStates2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStates2.ImageStream")));
			this.ilStates2.TransparentColor = System.Drawing.Color.Transparent;
			this.ilStates2.Images.SetKeyName(0, "ok");
			this.ilStates2.Images.SetKeyName(1, "failed");
			this.ilStates2.Images.SetKeyName(2, "warning");
            this.ilStates2.Images.SetKeyName(3, "skipped");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// CompletePage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lstDeviceStates);
			this.Controls.Add(this.lblNewFWVersion);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.label2);
			this.Name = "CompletePage";
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetActive);
			this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.CompletePage_WizardBack);
			this.WizardFinish += new System.ComponentModel.CancelEventHandler(this.CompletePage_WizardFinish);
			this.Controls.SetChildIndex(this.Sidebar, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.Controls.SetChildIndex(this.lblNewFWVersion, 0);
			this.Controls.SetChildIndex(this.lstDeviceStates, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
