/*
 * A WinForms user control that edits an ordered list of steps. The list box picks a step, and each
 * editor's change handler writes its value into that step, while the list's ItemPropertyChanged
 * event pushes outside changes back into the editors. UpdateControlStates is the hub: it sets
 * enabled states from the selection, loads values through UpdateValues, then calls
 * RefreshVisibility, which shows or hides the motion rows through two TableLayoutGroup objects.
 * prevSelectedItem is the state that lets it skip repeated selection events. The scene combos and
 * every scene lookup read MultiChannelSingleTabPage.SmartWireScenes and depend on its order
 * staying the same.
 */
using evneRo;
using evraZo.WinForms.LedOperationMode.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.SmartWireGraph
{
    /// <summary>
    /// Edits a SmartWireGraphStepList. The list box picks the step, and the time pickers, scene
    /// combos, motion checkbox and calendar picker edit that step. Changes made to a step from
    /// outside are pushed back into these editors.
    /// </summary>
    public class SmartWireGraphStepListControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Shows or hides the motion checkbox row. It is built once in the constructor and toggled
        /// only by RefreshVisibility.
        /// </summary>
        private readonly TableLayoutGroup m_groupEnableMotion;
        /// <summary>
        /// Shows or hides the motion scene label and combo as one row, toggled by
        /// RefreshVisibility.
        /// </summary>
        private readonly TableLayoutGroup m_groupMotionBrightness;
        /// <summary>
        /// Holds the step the editors were last loaded from. It is compared by reference, so an
        /// equal but different step object counts as a new selection.
        /// </summary>
        private SmartWireGraphStep prevSelectedItem;
        private SmartWireGraphStepList items;
        private bool showMotionSteps;
        /// <summary>
        /// Backing value for MotionDetectionEnabled, starting true.
        /// </summary>
        private bool motionStepsEnabled = true;

        private IContainer components;
        private Label lblScene;
        private Label label16;
        private DateTimePicker dtpStepEndTime;
        private Label label17;
        private DateTimePicker dtpStepStartTime;
        private Button btnMoveItemUp;
        private Button btnMoveItemDown;
        private Button btnAddItem;
        private Button btnDeleteItem;
        private FlatCheckBox ckbStepMotionDetection;
        private ListBox lstItems;
        private Label lblMotionScene;
        private SplitLine lblSelectedItem;
        private DoubleBufferedTableLayoutPanel tableLayoutWhole;
        private DoubleBufferedTableLayoutPanel tableLayoutTime;
        private PopupControl.ComboBox cbxScene;
        private PopupControl.ComboBox cbxMotionScene;
        private evraZo.WinForms.LedOperationMode.Calendar.CalendarPicker calendarPicker;

        /// <summary>
        /// Raises PropertyChanged only when something has subscribed.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Null when no list is bound or nothing is selected.
        /// </summary>
        private SmartWireGraphStep SelectedItem
        {
            // The as cast also gives null for a list box selection that is not a
            // SmartWireGraphStep.
            get
            {
                if (items == null)
                    return null;
                return lstItems.SelectedItem as SmartWireGraphStep;
            }
        }

        /// <summary>
        /// Assigning the same instance does nothing. Assigning null unhooks the old list, clears
        /// the list box and disables every editor and button.
        /// </summary>
        public SmartWireGraphStepList Items
        {
            get => items;
            set
            {
                if (items != value)
                {
                    // Unhook the old list before switching, so its events no longer drive this
                    // control's editors.
                    if (items != null)
                    {
                        // Removing a new delegate built from the same method drops the earlier
                        // subscription, because delegates compare equal by target and method.
                        items.ItemPropertyChanged -= new SmartWireGraphStepList.ItemPropertyChangedDelegate(items_ItemPropertyChanged);
                        items.CanAddNewItemChanged -= new SmartWireGraphStepList.CanAddNewItemChangedDelegate(items_CanAddNewItemChanged);
                    }
                    items = value;
                    if (items != null)
                    {
                        items.ItemPropertyChanged += new SmartWireGraphStepList.ItemPropertyChangedDelegate(items_ItemPropertyChanged);
                        items.CanAddNewItemChanged += new SmartWireGraphStepList.CanAddNewItemChangedDelegate(items_CanAddNewItemChanged);
                    }
                    // Rebinding changes the list box selection, so the forced states below follow
                    // the new list.
                    lstItems.DataSource = items;
                    UpdateControlStates();
                }
            }
        }

        public byte BaseMotionBrightness { get; set; } = 10;

        /// <summary>
        /// Decides whether the motion checkbox row shows; the motion scene row also needs the
        /// checkbox to be checked.
        /// </summary>
        public bool ShowMotionSteps
        {
            get => showMotionSteps;
            set
            {
                if (showMotionSteps != value)
                    showMotionSteps = value;

                // Hiding the motion steps also turns motion detection off on the list.
                if (!value)
                    items.DisableMotionDetection = true;

                // Runs and notifies even when the value did not change.
                UpdateControlStates(true);

                NotifyPropertyChanged(nameof(ShowMotionSteps));
            }
        }

        /// <summary>
        /// Only a real change triggers the forced refresh.
        /// </summary>
        public bool MotionDetectionEnabled
        {
            get => motionStepsEnabled;
            set
            {
                if (value != motionStepsEnabled)
                {
                    motionStepsEnabled = value;
                    UpdateControlStates(true);
                }
            }
        }

        /// <summary>
        /// Write-only; the value goes straight to the calendar picker.
        /// </summary>
        public BridaLio.Calendar.CalendarConfig CalendarConfig
        {
            set
            {
                calendarPicker.CalendarConfig = value;
            }
        }

        /// <summary>
        /// Write-only; it toggles the calendar picker's visibility.
        /// </summary>
        public bool ShowCalendar
        {
            set
            {
                calendarPicker.Visible = value;
            }
        }

        public SmartWireGraphStepListControl()
        {
            // Must run first, because the groups and the Items setter below use the controls it
            // creates.
            InitializeComponent();

            // Rows 4 and 5 must match the rows of the checkbox and the motion scene controls in
            // tableLayoutWhole.
            m_groupEnableMotion = new TableLayoutGroup
            {
                Controls = { ckbStepMotionDetection },
                Rows = { 4 },
                Parent = tableLayoutWhole,
                TableRowHeight = 28
            };

            m_groupMotionBrightness = new TableLayoutGroup
            {
                Controls = { lblMotionScene, cbxMotionScene },
                Rows = { 5 },
                Parent = tableLayoutWhole,
                TableRowHeight = 28
            };

            // Bind an empty list before the combos get data sources, so the scene handlers see a
            // list while the combos fill.
            Items = new SmartWireGraphStepList();
            // Forced because the guard would otherwise skip an empty list with no selection.
            UpdateControlStates(true);

            // Each combo gets its own ToList copy, so the two bindings do not share one position.
            // The copies keep SmartWireScenes' order, which the index lookups in the
            // SelectedValueChanged handlers need, and each scene must expose Name and Value
            // properties.
            cbxScene.DataSource = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.ToList();
            cbxScene.DisplayMember = "Name";
            cbxScene.ValueMember = "Value";

            cbxMotionScene.DataSource = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.ToList();
            cbxMotionScene.DisplayMember = "Name";
            cbxMotionScene.ValueMember = "Value";
        }

        /// <summary>
        /// Called at the end of UpdateControlStates and from the checkbox handler, so the motion
        /// scene row follows the checkbox at once.
        /// </summary>
        private void RefreshVisibility()
        {
            m_groupEnableMotion.Visible = ShowMotionSteps;
            // The motion scene row is shown only when motion steps are shown and the checkbox is
            // checked.
            m_groupMotionBrightness.Visible = ShowMotionSteps && this.ckbStepMotionDetection.Checked;
        }

        /// <summary>
        /// Enables the buttons and editors from the bound list and the selection, then reloads the
        /// editors from the selected step.
        /// </summary>
        private void UpdateControlStates(bool force = false)
        {
            var selectedItem = this.SelectedItem;

            // Skip unless forced when a non-empty list has no selection yet (a transient state
            // while the list box rebinds) or when the same step is still selected, so the editors
            // are not reloaded on every selection event.
            if (!force && ((selectedItem == null && items != null && items.Count > 0) || (prevSelectedItem == selectedItem && selectedItem != null)))
                return;

            bool itemsSet = items != null;
            bool itemSelected = itemsSet && selectedItem != null;

            // Also kept current between refreshes by items_CanAddNewItemChanged.
            this.btnAddItem.Enabled = itemsSet && items.CanAddNewItem;

            this.btnDeleteItem.Enabled = itemSelected;
            // For example, with three steps and index 2 selected, up is enabled (2 > 0) and down
            // is disabled (2 < 2 is false).
            this.btnMoveItemUp.Enabled = itemSelected && lstItems.SelectedIndex > 0;
            this.btnMoveItemDown.Enabled = itemSelected && lstItems.SelectedIndex < (items.Count - 1);

            this.dtpStepStartTime.Enabled = itemSelected;
            this.dtpStepEndTime.Enabled = itemSelected;
            this.cbxScene.Enabled = itemSelected;
            // The motion scene can only be edited while motion detection is on for the selected
            // step.
            this.cbxMotionScene.Enabled = itemSelected && selectedItem.DisableMotionDetection == false;
            this.ckbStepMotionDetection.Enabled = itemSelected;

            this.calendarPicker.Enabled = itemSelected;

            // Values load before RefreshVisibility so the checkbox state loaded here decides
            // whether the motion scene row is shown.
            UpdateValues();
            RefreshVisibility();

            // Remembered so the guard can tell a real selection change from a repeated event.
            prevSelectedItem = selectedItem;
        }

        /// <summary>
        /// Does nothing when no step is selected, so the editors keep whatever they last showed.
        /// </summary>
        private void UpdateValues()
        {
            if (this.SelectedItem != null)
            {
                // The pickers only accept a date between MinDate and MaxDate, so the step's time
                // of day is placed on MinDate's date. For example, a step start of 07:30 on any
                // date becomes MinDate plus 07:30. Assigning the picker raises ValueChanged, which
                // writes that value back into the step. The step then carries MinDate's date, and
                // only its time of day is read back.
                this.dtpStepStartTime.Value = this.dtpStepStartTime.MinDate.Add(this.SelectedItem.StartTime.TimeOfDay);
                this.dtpStepEndTime.Value = this.dtpStepEndTime.MinDate.Add(this.SelectedItem.EndTime.TimeOfDay);

                // FirstOrDefault gives null when no scene has the step's brightness. The combo
                // then has no selection, and the SelectedIndex -1 check in
                // cbxScene_SelectedValueChanged keeps that from writing back.
                this.cbxScene.SelectedItem = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.Where(cbx => cbx.Value == this.SelectedItem.LedBrightness).FirstOrDefault();
                this.cbxMotionScene.SelectedItem = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.Where(cbx => cbx.Value == this.SelectedItem.MotionLedBrightness).FirstOrDefault();
                // Through the CheckedChanged handler, a change here also recomputes
                // IsBaseMotionLedBrightness on the step from the current ShowMotionSteps.
                this.ckbStepMotionDetection.Checked = this.SelectedItem.DisableMotionDetection != true;

                calendarPicker.CalendarId = this.SelectedItem.CalendarId;
            }
        }

        /// <summary>
        /// Does nothing when no list is bound or the list reports that it cannot take another step.
        /// </summary>
        private void AddNewItem()
        {
            if (items != null && items.CanAddNewItem)
            {
                var item = items.AddNew() as SmartWireGraphStep;
                // The new step becomes the selection so it can be edited at once.
                lstItems.SelectedItem = item;
                // Not forced. If setting SelectedItem already raised SelectedIndexChanged and
                // refreshed for the new step, prevSelectedItem matches it and this call returns
                // early.
                UpdateControlStates();
            }
        }

        /// <summary>
        /// Only the selected step can be deleted, matching the delete button being enabled only
        /// while a step is selected.
        /// </summary>
        private void DeleteItem()
        {
            if (this.SelectedItem != null)
            {
                items.Remove(this.SelectedItem);
                // With the deleted step gone, the list box may have no selection, and the editors
                // stay on the previous values until a step is selected.
                UpdateControlStates();
            }
        }

        private void MoveItemUp()
        {
            var item = this.SelectedItem;
            if (item != null)
            {
                // The position comes from the bound list rather than the list box, and it is the
                // source index passed to Move.
                int index = items.IndexOf(item);
                if (index > 0)
                {
                    items.Move(index, index - 1);
                    // Reselect the moved step so it keeps the selection at its new index, and the
                    // up and down buttons are then re-evaluated for that index.
                    lstItems.SelectedItem = item;
                    UpdateControlStates();
                }
            }
        }

        private void MoveItemDown()
        {
            var item = this.SelectedItem;
            if (item != null)
            {
                int index = items.IndexOf(item);
                // Keeps the last step from moving past the end; with four steps, index 3 stops
                // here.
                if (index < items.Count - 1)
                {
                    items.Move(index, index + 1);
                    // Same reselection as in MoveItemUp, so the selection stays on the moved step.
                    lstItems.SelectedItem = item;
                    UpdateControlStates();
                }
            }
        }

        /// <summary>
        /// Touches only the add button, so the other editors keep their state.
        /// </summary>
        void items_CanAddNewItemChanged(SmartWireGraphStepList sender)
        {
            // Ignore events from a list that is no longer bound to this control.
            btnAddItem.Enabled = (items == sender) && sender.CanAddNewItem;
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            AddNewItem();
        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        private void btnMoveItemUp_Click(object sender, EventArgs e)
        {
            MoveItemUp();
        }

        private void btnMoveItemDown_Click(object sender, EventArgs e)
        {
            MoveItemDown();
        }

        /// <summary>
        /// Unforced, so a repeated event for the same step does not reload the editors.
        /// </summary>
        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        /// <summary>
        /// Runs for user edits and also when UpdateValues or items_ItemPropertyChanged loads the
        /// picker; in that case the same time of day is written back.
        /// </summary>
        private void dtpStepStartTime_ValueChanged(object sender, EventArgs e)
        {
            SmartWireGraphStep selectedItem = this.SelectedItem;
            if (selectedItem != null)
                selectedItem.StartTime = this.dtpStepStartTime.Value;
        }

        private void dtpStepEndTime_ValueChanged(object sender, EventArgs e)
        {
            SmartWireGraphStep selectedItem = this.SelectedItem;
            if (selectedItem != null)
                selectedItem.EndTime = this.dtpStepEndTime.Value;
        }

        private void ckbStepMotionDetection_CheckedChanged(object sender, EventArgs e)
        {
            SmartWireGraphStep selectedItem = this.SelectedItem;
            if (selectedItem == null)
                return;

            // The checkbox means detection is on, so the stored flag is its inverse.
            selectedItem.DisableMotionDetection = !ckbStepMotionDetection.Checked;
            // Base motion brightness applies only when motion detection is off and the motion
            // steps are hidden.
            selectedItem.IsBaseMotionLedBrightness = !ckbStepMotionDetection.Checked && !ShowMotionSteps;
            // Shows or hides the motion scene row at once, without a full refresh.
            RefreshVisibility();
        }

        private void items_ItemPropertyChanged(SmartWireGraphStep item, string propertyName)
        {
            if (item == null)
                return;

            // Select the changed step first so the editors updated below belong to it. The
            // property names must match the strings the step raises.
            lstItems.SelectedItem = item;

            // Any other property name changes nothing beyond the selection made above.
            switch (propertyName)
            {
                case "LedBrightness":
                    this.cbxScene.SelectedItem = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.Where(cbx => cbx.Value == item.LedBrightness).FirstOrDefault();
                    break;

                case "MotionLedBrightness":
                    this.cbxMotionScene.SelectedItem = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.Where(cbx => cbx.Value == item.MotionLedBrightness).FirstOrDefault();
                    break;

                case "StartTime":
                    // Uses the same MinDate mapping as UpdateValues, so the value stays inside the
                    // picker's range.
                    this.dtpStepStartTime.Value  = this.dtpStepStartTime.MinDate.Add(item.StartTime.TimeOfDay);
                    break;

                case "EndTime":
                    this.dtpStepEndTime.Value  = this.dtpStepEndTime.MinDate.Add(item.EndTime.TimeOfDay);
                    break;

                case "DisableMotionDetection":
                    // Setting Checked here also runs the checkbox handler, which rewrites the flag
                    // with the same value.
                    this.ckbStepMotionDetection.Checked = item.DisableMotionDetection != true;
                    // Keeps the motion scene combo in step with the checkbox when the flag is
                    // changed from outside the control.
                    this.cbxMotionScene.Enabled = this.ckbStepMotionDetection.Checked;
                    break;
            }
        }

        /// <summary>
        /// For example, with the move-up button at Left 300 and the list box at Left 10, the width
        /// becomes 288.
        /// </summary>
        private void SmartWireGraphStepListControl_SizeChanged(object sender, EventArgs e)
        {
            // The list box fills the width up to 2 pixels left of the move-up button.
            lstItems.Width = btnMoveItemUp.Left - lstItems.Left - 2;
        }

        private void cbxScene_SelectedValueChanged(object sender, EventArgs e)
        {
            SmartWireGraphStep selectedItem = this.SelectedItem;
            // SelectedIndex is -1 while the combo has no matching scene or is rebinding; that
            // state must not overwrite the step.
            if (selectedItem == null || this.cbxScene.SelectedIndex == -1)
                return;

            // The index is used directly in SmartWireScenes, which relies on the combo's data
            // source being built from SmartWireScenes in the same order.
            selectedItem.LedBrightness = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.ElementAt(this.cbxScene.SelectedIndex).Value;
        }

        /// <summary>
        /// Uses the same index-to-scene mapping as cbxScene_SelectedValueChanged, against the
        /// motion combo's own copy of the scenes.
        /// </summary>
        private void cbxMotionScene_SelectedValueChanged(object sender, EventArgs e)
        {
            SmartWireGraphStep selectedItem = this.SelectedItem;
            if (selectedItem == null || this.cbxMotionScene.SelectedIndex == -1)
                return;

            selectedItem.MotionLedBrightness = MultiChannelView.MultiChannelSingleTabPage.SmartWireScenes.ElementAt(this.cbxMotionScene.SelectedIndex).Value;
        }

        /// <summary>
        /// Reacts to every property the picker reports, not only CalendarId. Each time, it copies
        /// the picker's current CalendarId into the selected step.
        /// </summary>
        private void CalendarPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.SelectedItem != null)
                this.SelectedItem.CalendarId = calendarPicker.CalendarId;
        }

        /// <summary>
        /// In this class it is raised only from the ShowMotionSteps setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Disposes the designer container; child controls are disposed by base.Dispose as part of
        /// the control tree.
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
        /// The pickers are limited to a MinDate and MaxDate one day apart, so only the time of day
        /// is edited. Each ValueChanged handler is attached after the initial Value is set, so that
        /// assignment reaches no handler. The grid cells placed in tableLayoutWhole must keep rows
        /// 4 and 5 for the controls the constructor's TableLayoutGroup objects name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartWireGraphStepListControl));
            this.lblScene = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dtpStepEndTime = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpStepStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnMoveItemUp = new System.Windows.Forms.Button();
            this.btnMoveItemDown = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.ckbStepMotionDetection = new evneRo.FlatCheckBox();
            this.lblMotionScene = new System.Windows.Forms.Label();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.lblSelectedItem = new evneRo.SplitLine();
            this.tableLayoutWhole = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.tableLayoutTime = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.cbxScene = new PopupControl.ComboBox();
            this.cbxMotionScene = new PopupControl.ComboBox();
            this.calendarPicker = new evraZo.WinForms.LedOperationMode.Calendar.CalendarPicker();
            this.tableLayoutWhole.SuspendLayout();
            this.tableLayoutTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblScene
            // 
            resources.ApplyResources(this.lblScene, "lblScene");
            this.lblScene.Name = "lblScene";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // dtpStepEndTime
            // 
            resources.ApplyResources(this.dtpStepEndTime, "dtpStepEndTime");
            this.dtpStepEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStepEndTime.MaxDate = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepEndTime.MinDate = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            this.dtpStepEndTime.Name = "dtpStepEndTime";
            this.dtpStepEndTime.ShowUpDown = true;
            this.dtpStepEndTime.Value = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepEndTime.ValueChanged += new System.EventHandler(this.dtpStepEndTime_ValueChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dtpStepStartTime
            // 
            resources.ApplyResources(this.dtpStepStartTime, "dtpStepStartTime");
            this.dtpStepStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStepStartTime.MaxDate = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepStartTime.MinDate = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            this.dtpStepStartTime.Name = "dtpStepStartTime";
            this.dtpStepStartTime.ShowUpDown = true;
            this.dtpStepStartTime.Value = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepStartTime.ValueChanged += new System.EventHandler(this.dtpStepStartTime_ValueChanged);
            // 
            // btnMoveItemUp
            // 
            resources.ApplyResources(this.btnMoveItemUp, "btnMoveItemUp");
            this.btnMoveItemUp.Image = Pictures.up;
            this.btnMoveItemUp.Name = "btnMoveItemUp";
            this.btnMoveItemUp.UseVisualStyleBackColor = true;
            this.btnMoveItemUp.Click += new System.EventHandler(this.btnMoveItemUp_Click);
            // 
            // btnMoveItemDown
            // 
            resources.ApplyResources(this.btnMoveItemDown, "btnMoveItemDown");
            this.btnMoveItemDown.Image = Pictures.down;
            this.btnMoveItemDown.Name = "btnMoveItemDown";
            this.btnMoveItemDown.UseVisualStyleBackColor = true;
            this.btnMoveItemDown.Click += new System.EventHandler(this.btnMoveItemDown_Click);
            // 
            // btnAddItem
            // 
            resources.ApplyResources(this.btnAddItem, "btnAddItem");
            this.btnAddItem.Image = Pictures.add;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnDeleteItem
            // 
            resources.ApplyResources(this.btnDeleteItem, "btnDeleteItem");
            this.btnDeleteItem.Image = Pictures.remove;
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // ckbStepMotionDetection
            // 
            this.ckbStepMotionDetection.BackColor = System.Drawing.Color.Transparent;
            this.ckbStepMotionDetection.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.ckbStepMotionDetection, "ckbStepMotionDetection");
            this.ckbStepMotionDetection.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbStepMotionDetection.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbStepMotionDetection.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.ckbStepMotionDetection.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbStepMotionDetection.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.ckbStepMotionDetection.Name = "ckbStepMotionDetection";
            this.ckbStepMotionDetection.UseVisualStyleBackColor = false;
            this.ckbStepMotionDetection.CheckedChanged += new System.EventHandler(this.ckbStepMotionDetection_CheckedChanged);
            // 
            // lblMotionScene
            // 
            resources.ApplyResources(this.lblMotionScene, "lblMotionScene");
            this.lblMotionScene.Name = "lblMotionScene";
            // 
            // lstItems
            // 
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.FormattingEnabled = true;
            this.lstItems.Name = "lstItems";
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            // 
            // lblSelectedItem
            // 
            this.lblSelectedItem.LineColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.lblSelectedItem, "lblSelectedItem");
            this.lblSelectedItem.Name = "lblSelectedItem";
            // 
            // tableLayoutWhole
            // 
            resources.ApplyResources(this.tableLayoutWhole, "tableLayoutWhole");
            this.tableLayoutWhole.Controls.Add(this.ckbStepMotionDetection, 0, 4);
            this.tableLayoutWhole.Controls.Add(this.tableLayoutTime, 1, 1);
            this.tableLayoutWhole.Controls.Add(this.lblScene, 0, 3);
            this.tableLayoutWhole.Controls.Add(this.lblMotionScene, 0, 5);
            this.tableLayoutWhole.Controls.Add(this.lblSelectedItem, 0, 0);
            this.tableLayoutWhole.Controls.Add(this.label17, 0, 1);
            this.tableLayoutWhole.Controls.Add(this.cbxScene, 1, 3);
            this.tableLayoutWhole.Controls.Add(this.cbxMotionScene, 1, 5);
            this.tableLayoutWhole.Name = "tableLayoutWhole";
            // 
            // tableLayoutTime
            // 
            resources.ApplyResources(this.tableLayoutTime, "tableLayoutTime");
            this.tableLayoutWhole.SetColumnSpan(this.tableLayoutTime, 2);
            this.tableLayoutTime.Controls.Add(this.dtpStepStartTime, 0, 0);
            this.tableLayoutTime.Controls.Add(this.label16, 1, 0);
            this.tableLayoutTime.Controls.Add(this.dtpStepEndTime, 2, 0);
            this.tableLayoutTime.Name = "tableLayoutTime";
            // 
            // cbxScene
            // 
            resources.ApplyResources(this.cbxScene, "cbxScene");
            this.tableLayoutWhole.SetColumnSpan(this.cbxScene, 2);
            this.cbxScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxScene.FormattingEnabled = true;
            this.cbxScene.Name = "cbxScene";
            this.cbxScene.SelectedValueChanged += new System.EventHandler(this.cbxScene_SelectedValueChanged);
            // 
            // cbxMotionScene
            // 
            resources.ApplyResources(this.cbxMotionScene, "cbxMotionScene");
            this.tableLayoutWhole.SetColumnSpan(this.cbxMotionScene, 2);
            this.cbxMotionScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMotionScene.FormattingEnabled = true;
            this.cbxMotionScene.Name = "cbxMotionScene";
            this.cbxMotionScene.SelectedValueChanged += new System.EventHandler(this.cbxMotionScene_SelectedValueChanged);
            // 
            // calendarPicker
            // 
            resources.ApplyResources(this.calendarPicker, "calendarPicker");
            this.calendarPicker.CalendarConfig = null;
            this.calendarPicker.CalendarId = null;
            this.calendarPicker.Name = "calendarPicker";
            this.calendarPicker.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.CalendarPicker_PropertyChanged);
            // 
            // SmartWireGraphStepListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnMoveItemDown);
            this.Controls.Add(this.calendarPicker);
            this.Controls.Add(this.tableLayoutWhole);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnMoveItemUp);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.btnDeleteItem);
            this.Name = "SmartWireGraphStepListControl";
            resources.ApplyResources(this, "$this");
            this.SizeChanged += new System.EventHandler(this.SmartWireGraphStepListControl_SizeChanged);
            this.tableLayoutWhole.ResumeLayout(false);
            this.tableLayoutWhole.PerformLayout();
            this.tableLayoutTime.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
