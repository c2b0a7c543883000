/*
 * Shows a dialog for editing a device's cellular settings: a server selector, two server columns
 * and the publish and subscribe topic lists. The constructor copies the device's configuration
 * into a clone, fills the controls from it, hides the licence-only parts, and then clears the
 * dirty flag. Apply and OK write the controls back into the clone and upload a fresh copy to the
 * device through a progress dialog. While the form is open it vetoes removal of its device from
 * the application's known-device list.
 */
using evneRo;
using evraZo.WinForms.Progress;
using BridaLio;
using static BridaLio.Gen2Cellular;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace evraZo.WinForms.Gen2Cellular
{
  public class CellularConfigDialog : Form
  {
    #region PROPERTIES

    /// <summary>
    /// The live device: its FirmwareVersion sets the topic limits, it is matched in the removal
    /// veto, and it is the target of every save.
    /// </summary>
    private slControlDevice device;
    /// <summary>
    /// Working copy that the controls read from and write to; it is null only when the constructor
    /// disposed the form straight away.
    /// </summary>
    private BridaLio.Gen2Cellular config;
    /// <summary>
    /// When false, the customer ID, server selector, both server columns and the label column are
    /// hidden and collapsed, and the form shrinks to its narrow width.
    /// </summary>
    private bool IsFenvozoLicense { get; set; }
    private bool ServiceMode { get; set; }

    /// <summary>
    /// The Apply button's enabled state doubles as the unsaved-changes flag, so enabling Apply and
    /// marking the dialog dirty are the same act.
    /// </summary>
    private bool ChangedState
    {
      get { return btnApply.Enabled; }
      set
      {
        if (btnApply.Enabled != value)
        {
          btnApply.Enabled = value;
        }
      }
    }

    #endregion PROPERTIES

    #region CONSTRUCTION

    /// <summary>
    /// Builds the controls only, so the public constructor can rely on every control and event
    /// hookup existing before it loads values.
    /// </summary>
    private CellularConfigDialog() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// A null device yields a null configuration through the null-conditional chain and takes the
    /// early-dispose path.
    /// </summary>
    public CellularConfigDialog(slControlDevice device, bool serviceMode = false, bool isFenvozoLicense = false) : this()
    {
      this.device = device;
      this.ServiceMode = serviceMode;
      this.IsFenvozoLicense = isFenvozoLicense;

      // The dialog edits a clone, so the device's settings stay untouched until a successful save.
      this.config = device?.Gen2Cellular?.Clone();
      if (this.config == null)
      {
        // Without a cellular configuration the form disposes itself and skips the device-removal
        // subscription, so FormClosed has nothing to undo.
        base.Dispose();
        return;
      }

      LoadValues();

      SetVisibility();
      FullRefresh();

      // This must be removed again in FormClosed, or the singleton keeps the closed dialog alive
      // and keeps vetoing removals.
      BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;
    }

    /// <summary>
    /// Blocks removal of the device being edited while this dialog is open; other devices are not
    /// affected.
    /// </summary>
    private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
    {
      // The handler only ever sets cancel to true, so a veto raised by another subscriber is never
      // cleared here.
      if (item.Device == device)
      {
        cancel = true;
      }
    }

    /// <summary>
    /// Pairs with the subscription at the end of the constructor and runs however the form closes,
    /// including Cancel.
    /// </summary>
    private void CellularConfigDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
      BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
    }

    #endregion CONSTRUCTION

    #region EVENTHANDLING

    /// <summary>
    /// The result is ignored: after a failed upload the dirty flag stays set, so Apply stays
    /// enabled for another try.
    /// </summary>
    private void btnApply_Click(object sender, EventArgs e)
    {
      SaveValues();
    }

    /// <summary>
    /// OK on a clean dialog closes without uploading. Setting DialogResult closes a modal form.
    /// Cancel closes through its designer-set DialogResult and only discards the clone.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      if (ChangedState)
      {
        // A failed upload returns early, which leaves the dialog open with the edits intact.
        if (!SaveValues()) return;
      }
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Only these three property names mark the dialog dirty; other notifications from the topic
    /// lists are ignored.
    /// </summary>
    private void ControlChanged(object sender, PropertyChangedEventArgs e)
    {
      // Wired to the PropertyChanged events of both topic listers.
      switch (e.PropertyName)
      {
        case nameof(TopicLister.Topics):
          ChangedState = true;
          break;

        case "ItemValue":
          ChangedState = true;
          break;

        case "ItemName":
          ChangedState = true;
          break;
      }
    }

    /// <summary>
    /// Wired to TextChanged of all six text boxes and ValueChanged of all five numeric boxes, so
    /// any edit there marks the dialog dirty.
    /// </summary>
    private void ControlChanged(object sender, EventArgs e)
    {
      ChangedState = true;
    }

    #endregion EVENTHANDLING

    #region OPERATION

    private void FullRefresh()
    {
      // Loading values into the controls fires their change events, so the dirty flag has to be
      // cleared after LoadValues, not before.
      ChangedState = false;

      this.Select(false, false);
    }

    /// <summary>
    /// Each row is found through one control placed in it, so controls sharing a row, such as
    /// label1 and label2 in row 3 or both server columns in rows 5 to 9, are covered by that single
    /// entry.
    /// </summary>
    private void SetVisibility()
    {
      float rowHeightVisible = 0;
      float rowHeightHeader = 20;
      float rowHeightLine = 10;

      lblCustomerId.Visible = lblCustomerIdValue.Visible = IsFenvozoLicense;
      lblServerSelect.Visible = nupServerSelection.Visible = IsFenvozoLicense;
      lblDummy1.Visible = IsFenvozoLicense;
      label1.Visible = label2.Visible = IsFenvozoLicense;
      splitLine1.Visible = IsFenvozoLicense;
      lblServerConnectionConfig.Visible = nupServerConnectionConfig1.Visible = nupServerConnectionConfig2.Visible = IsFenvozoLicense;
      lblServerPort.Visible = nupServerPort1.Visible = nupServerPort2.Visible = IsFenvozoLicense;
      lblServerUrl.Visible = tbServerUrl1.Visible = tbServerUrl2.Visible = IsFenvozoLicense;
      lblUser.Visible = tbUserName1.Visible = tbUserName2.Visible = IsFenvozoLicense;
      lblPassword.Visible = tbUserPassword1.Visible = tbUserPassword2.Visible = IsFenvozoLicense;
      lblDummy2.Visible = IsFenvozoLicense;
      splitLine2.Visible = IsFenvozoLicense;

      // Hidden rows are collapsed to zero height so the table does not keep empty gaps.
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblCustomerId)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblServerSelect)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblDummy1)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(label1)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(splitLine1)].Height = IsFenvozoLicense ? rowHeightLine : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblServerConnectionConfig)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblServerPort)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblServerUrl)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblUser)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblPassword)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;
      doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(lblDummy2)].Height = IsFenvozoLicense ? rowHeightHeader : rowHeightVisible;

      lblTopic.Visible = IsFenvozoLicense;
      // Column 0 holds every row label, and all of them are hidden without the licence, so the
      // whole column can go to zero width.
      doubleBufferedTableLayoutPanel1.ColumnStyles[doubleBufferedTableLayoutPanel1.GetColumn(lblTopic)].Width = IsFenvozoLicense ? 200 : 0;

      // The table's height at this point is taken as is, plus a fixed 50.
      this.Height = doubleBufferedTableLayoutPanel1.Height + 50;
      // Example: with the licence the width is 582 + 80 + 10 + 41 = 713; without it, 310 + 41 =
      // 351.
      this.Width = (IsFenvozoLicense ? 582 + 80 + 10 : 310) + 41;
    }

    /// <summary>
    /// ServerSelector must be 0 or 1, because nupServerSelection has a Maximum of 1 and
    /// NumericUpDown throws for a value outside its range. Each topic name goes on its own line.
    /// For example, names a and b become a, newline, b, newline, and an empty list becomes an empty
    /// string.
    /// </summary>
    private void LoadValues()
    {
      this.lblCustomerIdValue.Text = this.config.CustomerId.ToString();
      this.nupServerSelection.Value = this.config.ServerSelector;

      // If the device reports fewer than two servers, the missing column keeps the designer
      // defaults.
      if (this.config.Servers.Count >= 1)
      {
        this.nupServerConnectionConfig1.Value = this.config.Servers[0].AuthenticationSettings.ToByte();
        this.nupServerPort1.Value = this.config.Servers[0].Port;
        this.tbServerUrl1.Text = this.config.Servers[0].Url;
        this.tbUserName1.Text = this.config.Servers[0].User;
        this.tbUserPassword1.Text = this.config.Servers[0].Password;
      }
      if (this.config.Servers.Count >= 2)
      {
        this.nupServerConnectionConfig2.Value = this.config.Servers[1].AuthenticationSettings.ToByte();
        this.nupServerPort2.Value = this.config.Servers[1].Port;
        this.tbServerUrl2.Text = this.config.Servers[1].Url;
        this.tbUserName2.Text = this.config.Servers[1].User;
        this.tbUserPassword2.Text = this.config.Servers[1].Password;
      }

      // Every version in the oldCounting range is also in the newCounting range. Example: 1.30 is
      // newCounting only, 0.20 is both, and 1.41 is neither.
      bool oldCounting = device.FirmwareVersion <= new Version(0, 23) || (device.FirmwareVersion >= new Version(1, 0) && device.FirmwareVersion <= new Version(1, 23));
      // Versions between 0.40 and 1.0, and all versions from 2.0 up, fall in neither range. For
      // example, 0.50 and 2.0 both get limits of 16 for publishing and 20 for subscribing.
      bool newCounting = device.FirmwareVersion <= new Version(0, 40) || (device.FirmwareVersion >= new Version(1, 0) && device.FirmwareVersion <= new Version(1, 40));
      StringBuilder sb = new StringBuilder();
      // Example: 1.30 gives a publish limit of 1 and a subscribe limit of 20. 1.41 gives 16 and
      // 20.
      tlTopicsPublish.TopicsMax = oldCounting || newCounting ? 1 : 16;
      this.config.PublishTopics.ForEach(item => sb.AppendLine(item.Name));
      this.tlTopicsPublish.Topics = sb.ToString();

      sb.Clear();
      tlTopicsSubscribe.TopicsMax = oldCounting ? 1 : 20;
      this.config.SubscribeTopics.ForEach(item => sb.AppendLine(item.Name));
      this.tlTopicsSubscribe.Topics = sb.ToString();
    }

    /// <summary>
    /// Returns true only if the progress dialog reports OK. Exceptions are shown in a message box
    /// and count as failure, which leaves the dirty flag set.
    /// </summary>
    private bool SaveValues()
    {
      // The value starts as None, so an exception from the progress dialog leaves it non-OK and
      // the method reports failure.
      DialogResult dlgResult = DialogResult.None;
      try
      {
        dlgResult = ProgressDialog.ExecuteTaskAndShow(
          this,
          Resources.UploadingCellularConnectionConfig,
          ProgressDialog.IconTypes.USBStickSending,
          () =>
          {
            this.SaveValues_Worker();
          });
      }
      catch (Exception ex)
      {
        MessageBox.Show(
          this, ex.Message,
          Resources.MsgBox_Caption_CommunicationError,
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }

      if (dlgResult == DialogResult.OK) ChangedState = false;

      return dlgResult == DialogResult.OK;
    }

    private void SaveValues_Worker()
    {
      // Control values must be read on the UI thread, so a call from another thread is run there
      // and waited for.
      if (this.InvokeRequired)
      {
        //
        // Check if called from different Thread
        //
        this.Invoke(new Action(() => { SaveValues_Worker(); }));
        return;
      }
      // If either is null, nothing is written, and the progress dialog's result alone decides what
      // SaveValues returns.
      if (this.device != null && this.config != null)
      {
        // The cast is in range because the control's Maximum is 1.
        this.config.ServerSelector = (byte)this.nupServerSelection.Value;

        // The server list is rebuilt from the two columns on every save.
        this.config.Servers.Clear();
        // A column with an empty URL is left out entirely. The Id stays tied to the column, so a
        // lone second server is saved with Id 1. The casts cannot overflow because the designer
        // caps the values at 255 and 65535.
        if (tbServerUrl1.Text != string.Empty)
        {
          this.config.Servers.Add(new ServerSettings()
          {
            Id = 0,
            AuthenticationSettings = new AuthenticationSettings((byte)this.nupServerConnectionConfig1.Value),
            Port = (ushort)this.nupServerPort1.Value,
            Url = this.tbServerUrl1.Text,
            User = this.tbUserName1.Text,
            Password = this.tbUserPassword1.Text
          });
        }
        if (this.tbServerUrl2.Text != string.Empty)
        {
          this.config.Servers.Add(new ServerSettings()
          {
            Id = 1,
            AuthenticationSettings = new AuthenticationSettings((byte)this.nupServerConnectionConfig2.Value),
            Port = (ushort)this.nupServerPort2.Value,
            Url = this.tbServerUrl2.Text,
            User = this.tbUserName2.Text,
            Password = this.tbUserPassword2.Text
          });
        }

        List<SubscribeTopic> lstSubscribeTopics = new List<SubscribeTopic>();
        // The list is sorted and cleaned before reading, so the saved topics come out in the
        // lister's cleaned order.
        tlTopicsSubscribe.SortAndClean();
        foreach (string entry in tlTopicsSubscribe.ToList())
        {
          lstSubscribeTopics.Add(new SubscribeTopic()
          {
            CustomerIdentity = this.config.CustomerId,
            Name = entry,
          });
        }
        // Both topic lists are replaced wholesale. Each entry is stamped with the configuration's
        // customer ID.
        this.config.SubscribeTopics.Clear();
        this.config.SubscribeTopics = lstSubscribeTopics;

        List<PublishTopic> lstPublishTopics = new List<PublishTopic>();
        tlTopicsPublish.SortAndClean();
        foreach (string entry in tlTopicsPublish.ToList())
        {
          // Publish topics are rebuilt from names alone, so any Configuration value a loaded topic
          // had is not kept; every saved publish topic gets 0.
          lstPublishTopics.Add(new PublishTopic()
          {
            CustomerIdentity = this.config.CustomerId,
            Name = entry,
            Configuration = 0x00
          });
        }
        this.config.PublishTopics.Clear();
        this.config.PublishTopics = lstPublishTopics;

        // The device receives its own clone, so later edits in this dialog do not alter what was
        // assigned. Errors raised by the assignment are passed on to SaveValues, which shows them.
        this.device.Gen2Cellular = this.config.Clone();
      }
    }

    #endregion OPERATION

    #region DESIGNER

    /// <summary>
    /// Owns the two table panels, which are built with this container and released through it in
    /// Dispose.
    /// </summary>
    private IContainer components;
    private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
    private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
    private Button btnOK;
    private Button btnCancel;
    private Button btnApply;
    private Label lblCustomerId;
    private Label lblServerSelect;
    private Label label1;
    private Label label2;
    private SplitLine splitLine1;
    private SplitLine splitLine2;
    private Label lblServerConnectionConfig;
    private Label lblServerPort;
    private Label lblServerUrl;
    private Label lblUser;
    private Label lblPassword;
    private Label lblPublish;
    private Label lblSubscribe;
    private Label lblTopic;
    private Label lblCustomerIdValue;
    private TextBox tbServerUrl1;
    private TextBox tbUserName1;
    private TextBox tbUserPassword1;
    private TextBox tbServerUrl2;
    private TextBox tbUserName2;
    private TextBox tbUserPassword2;
    private NumericUpDown nupServerSelection;
    private NumericUpDown nupServerConnectionConfig1;
    private NumericUpDown nupServerPort1;
    private NumericUpDown nupServerConnectionConfig2;
    private NumericUpDown nupServerPort2;
    private Label lblDummy1;
    private Label lblDummy2;
    private TopicLister tlTopicsPublish;
    private TopicLister tlTopicsSubscribe;

    /// <summary>
    /// The constructor's early base.Dispose() also ends up here with disposing true, so the
    /// container is released on that path as well.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the control ranges the save code relies on: a selector of 0 to 1, connection bytes of 0
    /// to 255 shown in hex, and ports of 0 to 65535. The topic limits of 16 and 20 are only
    /// defaults, because LoadValues overwrites both. Cancel carries DialogResult.Cancel, so it
    /// closes without any handler. The two topic listers get their empty Topics before
    /// PropertyChanged is hooked up, so that assignment cannot mark the dialog dirty.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(CellularConfigDialog));
      this.doubleBufferedTableLayoutPanel1 = new DoubleBufferedTableLayoutPanel(this.components);
      this.lblCustomerId = new Label();
      this.lblServerSelect = new Label();
      this.splitLine1 = new SplitLine();
      this.lblServerConnectionConfig = new Label();
      this.lblServerPort = new Label();
      this.lblServerUrl = new Label();
      this.lblUser = new Label();
      this.lblPassword = new Label();
      this.label1 = new Label();
      this.label2 = new Label();
      this.lblPublish = new Label();
      this.lblSubscribe = new Label();
      this.splitLine2 = new SplitLine();
      this.lblTopic = new Label();
      this.lblCustomerIdValue = new Label();
      this.tbServerUrl1 = new TextBox();
      this.tbUserName1 = new TextBox();
      this.tbUserPassword1 = new TextBox();
      this.tbServerUrl2 = new TextBox();
      this.tbUserName2 = new TextBox();
      this.tbUserPassword2 = new TextBox();
      this.nupServerSelection = new NumericUpDown();
      this.nupServerConnectionConfig1 = new NumericUpDown();
      this.nupServerPort1 = new NumericUpDown();
      this.nupServerConnectionConfig2 = new NumericUpDown();
      this.nupServerPort2 = new NumericUpDown();
      this.lblDummy1 = new Label();
      this.lblDummy2 = new Label();
      this.tlTopicsPublish = new TopicLister();
      this.tlTopicsSubscribe = new TopicLister();
      this.doubleBufferedTableLayoutPanel2 = new DoubleBufferedTableLayoutPanel(this.components);
      this.btnOK = new Button();
      this.btnCancel = new Button();
      this.btnApply = new Button();
      this.doubleBufferedTableLayoutPanel1.SuspendLayout();
      ((ISupportInitialize)(this.nupServerSelection)).BeginInit();
      ((ISupportInitialize)(this.nupServerConnectionConfig1)).BeginInit();
      ((ISupportInitialize)(this.nupServerPort1)).BeginInit();
      ((ISupportInitialize)(this.nupServerConnectionConfig2)).BeginInit();
      ((ISupportInitialize)(this.nupServerPort2)).BeginInit();
      this.doubleBufferedTableLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      //
      // doubleBufferedTableLayoutPanel1
      //
      resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblCustomerId, 0, 0);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblServerSelect, 0, 1);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine1, 0, 4);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblServerConnectionConfig, 0, 5);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblServerPort, 0, 6);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblServerUrl, 0, 7);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblUser, 0, 8);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblPassword, 0, 9);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label1, 1, 3);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label2, 2, 3);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblPublish, 1, 11);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSubscribe, 2, 11);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine2, 0, 12);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblTopic, 0, 13);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblCustomerIdValue, 1, 0);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbServerUrl1, 1, 7);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbUserName1, 1, 8);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbUserPassword1, 1, 9);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbServerUrl2, 2, 7);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbUserName2, 2, 8);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tbUserPassword2, 2, 9);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupServerSelection, 1, 1);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupServerConnectionConfig1, 1, 5);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupServerPort1, 1, 6);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupServerConnectionConfig2, 2, 5);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupServerPort2, 2, 6);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblDummy1, 0, 2);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblDummy2, 0, 10);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tlTopicsPublish, 1, 13);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.tlTopicsSubscribe, 2, 13);
      this.doubleBufferedTableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel2, 1, 16);
      this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
      //
      // lblCustomerId
      //
      resources.ApplyResources(this.lblCustomerId, "lblCustomerId");
      this.lblCustomerId.Name = "lblCustomerId";
      //
      // lblServerSelect
      //
      resources.ApplyResources(this.lblServerSelect, "lblServerSelect");
      this.lblServerSelect.Name = "lblServerSelect";
      //
      // splitLine1
      //
      resources.ApplyResources(this.splitLine1, "splitLine1");
      this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine1, 3);
      this.splitLine1.LineColor = System.Drawing.SystemColors.ControlDark;
      this.splitLine1.Name = "splitLine1";
      this.splitLine1.TabStop = false;
      //
      // lblServerConnectionConfig
      //
      resources.ApplyResources(this.lblServerConnectionConfig, "lblServerConnectionConfig");
      this.lblServerConnectionConfig.Name = "lblServerConnectionConfig";
      //
      // lblServerPort
      //
      resources.ApplyResources(this.lblServerPort, "lblServerPort");
      this.lblServerPort.Name = "lblServerPort";
      //
      // lblServerUrl
      //
      resources.ApplyResources(this.lblServerUrl, "lblServerUrl");
      this.lblServerUrl.Name = "lblServerUrl";
      //
      // lblUser
      //
      resources.ApplyResources(this.lblUser, "lblUser");
      this.lblUser.Name = "lblUser";
      //
      // lblPassword
      //
      resources.ApplyResources(this.lblPassword, "lblPassword");
      this.lblPassword.Name = "lblPassword";
      //
      // label1
      //
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      //
      // label2
      //
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      //
      // lblPublish
      //
      resources.ApplyResources(this.lblPublish, "lblPublish");
      this.lblPublish.Name = "lblPublish";
      //
      // lblSubscribe
      //
      resources.ApplyResources(this.lblSubscribe, "lblSubscribe");
      this.lblSubscribe.Name = "lblSubscribe";
      //
      // splitLine2
      //
      resources.ApplyResources(this.splitLine2, "splitLine2");
      this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine2, 3);
      this.splitLine2.LineColor = System.Drawing.SystemColors.ControlDark;
      this.splitLine2.Name = "splitLine2";
      this.splitLine2.TabStop = false;
      //
      // lblTopic
      //
      resources.ApplyResources(this.lblTopic, "lblTopic");
      this.lblTopic.Name = "lblTopic";
      //
      // lblCustomerIdValue
      //
      resources.ApplyResources(this.lblCustomerIdValue, "lblCustomerIdValue");
      this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.lblCustomerIdValue, 2);
      this.lblCustomerIdValue.Name = "lblCustomerIdValue";
      //
      // tbServerUrl1
      //
      resources.ApplyResources(this.tbServerUrl1, "tbServerUrl1");
      this.tbServerUrl1.Name = "tbServerUrl1";
      this.tbServerUrl1.TextChanged += new EventHandler(this.ControlChanged);
      //
      // tbUserName1
      //
      resources.ApplyResources(this.tbUserName1, "tbUserName1");
      this.tbUserName1.Name = "tbUserName1";
      this.tbUserName1.TextChanged += new EventHandler(this.ControlChanged);
      //
      // tbUserPassword1
      //
      resources.ApplyResources(this.tbUserPassword1, "tbUserPassword1");
      this.tbUserPassword1.Name = "tbUserPassword1";
      this.tbUserPassword1.TextChanged += new EventHandler(this.ControlChanged);
      //
      // tbServerUrl2
      //
      resources.ApplyResources(this.tbServerUrl2, "tbServerUrl2");
      this.tbServerUrl2.Name = "tbServerUrl2";
      this.tbServerUrl2.TextChanged += new EventHandler(this.ControlChanged);
      //
      // tbUserName2
      //
      resources.ApplyResources(this.tbUserName2, "tbUserName2");
      this.tbUserName2.Name = "tbUserName2";
      this.tbUserName2.TextChanged += new EventHandler(this.ControlChanged);
      //
      // tbUserPassword2
      //
      resources.ApplyResources(this.tbUserPassword2, "tbUserPassword2");
      this.tbUserPassword2.Name = "tbUserPassword2";
      this.tbUserPassword2.TextChanged += new EventHandler(this.ControlChanged);
      //
      // nupServerSelection
      //
      resources.ApplyResources(this.nupServerSelection, "nupServerSelection");
      this.nupServerSelection.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nupServerSelection.Name = "nupServerSelection";
      this.nupServerSelection.ValueChanged += new EventHandler(this.ControlChanged);
      //
      // nupServerConnectionConfig1
      //
      resources.ApplyResources(this.nupServerConnectionConfig1, "nupServerConnectionConfig1");
      this.nupServerConnectionConfig1.Hexadecimal = true;
      this.nupServerConnectionConfig1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.nupServerConnectionConfig1.Name = "nupServerConnectionConfig1";
      this.nupServerConnectionConfig1.ValueChanged += new EventHandler(this.ControlChanged);
      //
      // nupServerPort1
      //
      resources.ApplyResources(this.nupServerPort1, "nupServerPort1");
      this.nupServerPort1.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.nupServerPort1.Name = "nupServerPort1";
      this.nupServerPort1.ValueChanged += new EventHandler(this.ControlChanged);
      //
      // nupServerConnectionConfig2
      //
      resources.ApplyResources(this.nupServerConnectionConfig2, "nupServerConnectionConfig2");
      this.nupServerConnectionConfig2.Hexadecimal = true;
      this.nupServerConnectionConfig2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.nupServerConnectionConfig2.Name = "nupServerConnectionConfig2";
      this.nupServerConnectionConfig2.ValueChanged += new EventHandler(this.ControlChanged);
      //
      // nupServerPort2
      //
      resources.ApplyResources(this.nupServerPort2, "nupServerPort2");
      this.nupServerPort2.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.nupServerPort2.Name = "nupServerPort2";
      this.nupServerPort2.ValueChanged += new EventHandler(this.ControlChanged);
      //
      // lblDummy1
      //
      resources.ApplyResources(this.lblDummy1, "lblDummy1");
      this.lblDummy1.Name = "lblDummy1";
      //
      // lblDummy2
      //
      resources.ApplyResources(this.lblDummy2, "lblDummy2");
      this.lblDummy2.Name = "lblDummy2";
      //
      // tlTopicsPublish
      //
      resources.ApplyResources(this.tlTopicsPublish, "tlTopicsPublish");
      this.tlTopicsPublish.Name = "tlTopicsPublish";
      this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.tlTopicsPublish, 2);
      this.tlTopicsPublish.Topics = "";
      this.tlTopicsPublish.TopicsMax = 16;
      this.tlTopicsPublish.PropertyChanged += new PropertyChangedEventHandler(this.ControlChanged);
      //
      // tlTopicsSubscribe
      //
      resources.ApplyResources(this.tlTopicsSubscribe, "tlTopicsSubscribe");
      this.tlTopicsSubscribe.Name = "tlTopicsSubscribe";
      this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.tlTopicsSubscribe, 2);
      this.tlTopicsSubscribe.Topics = "";
      this.tlTopicsSubscribe.TopicsMax = 20;
      this.tlTopicsSubscribe.PropertyChanged += new PropertyChangedEventHandler(this.ControlChanged);
      //
      // doubleBufferedTableLayoutPanel2
      //
      resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
      this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.doubleBufferedTableLayoutPanel2, 2);
      this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnOK, 0, 0);
      this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnCancel, 2, 0);
      this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnApply, 4, 0);
      this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
      //
      // btnOK
      //
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      //
      // btnCancel
      //
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      //
      // btnApply
      //
      resources.ApplyResources(this.btnApply, "btnApply");
      this.btnApply.Name = "btnApply";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new EventHandler(this.btnApply_Click);
      //
      // CellularConfigDialog
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = "CellularConfigDialog";
      this.FormClosed += new FormClosedEventHandler(this.CellularConfigDialog_FormClosed);
      this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
      this.doubleBufferedTableLayoutPanel1.PerformLayout();
      ((ISupportInitialize)(this.nupServerSelection)).EndInit();
      ((ISupportInitialize)(this.nupServerConnectionConfig1)).EndInit();
      ((ISupportInitialize)(this.nupServerPort1)).EndInit();
      ((ISupportInitialize)(this.nupServerConnectionConfig2)).EndInit();
      ((ISupportInitialize)(this.nupServerPort2)).EndInit();
      this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion DESIGNER
  }
}
