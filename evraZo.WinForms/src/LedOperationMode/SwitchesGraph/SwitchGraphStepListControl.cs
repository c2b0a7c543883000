using evneRo;
using evraZo.WinForms.LedOperationMode.Calendar;
using BridaLio.Calendar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    public partial class SwitchGraphStepListControl : UserControl, INotifyPropertyChanged
    {
        #region Properties Changed

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Private members

        private SwitchGraphStep prevSelectedItem = null;
        private SwitchGraphStepList items;
        private readonly TableLayoutGroup m_groupEnableMotion;
        private readonly TableLayoutGroup m_groupMotionState;

        #endregion

        #region Properties

        /// <summary>
        /// gets the currently selected item
        /// </summary>
        private SwitchGraphStep SelectedItem
        {
            get
            {
                // Returns null when no list is set, nothing is selected, or the selected entry is
                // not a SwitchGraphStep.
                if ((items == null) ||
                    (lstItems?.SelectedItem == null))
                    return null;

                return lstItems.SelectedItem as SwitchGraphStep;
            }
        }

        /// <summary>
        /// get or sets a list of GraphStep object to work with
        /// </summary>
        public SwitchGraphStepList Items
        {
            get
            {
                return items;
            }
            set
            {
                // Assigning the same list again would add the handlers a second time, so it is
                // skipped.
                if (items == value)
                    return;

                if (items != null)
                {
                    // Detach from the old list so its events no longer update this control.
                    items.ItemPropertyChanged -= new SwitchGraphStepList.ItemPropertyChangedDelegate(this.Items_ItemPropertyChanged);
                    items.CanAddNewItemChanged -= new SwitchGraphStepList.CanAddNewItemChangedDelegate(this.Items_CanAddNewItemChanged);
                }

                items = value;

                if (items != null)
                {
                    items.ItemPropertyChanged += new SwitchGraphStepList.ItemPropertyChangedDelegate(this.Items_ItemPropertyChanged);
                    items.CanAddNewItemChanged += new SwitchGraphStepList.CanAddNewItemChangedDelegate(this.Items_CanAddNewItemChanged);
                }

                // Rebinding the list box can change the selection, and the forced update below
                // refreshes every button for the new list.
                lstItems.DataSource = items;

                UpdateControlStates(forceUpdate: true);
            }
        }

        private int maxNumberOfRelays;
        /// <summary>
        /// gut or sets the max number of relays on the board
        /// </summary>
        public int MaxNumberOfRelays
        {
            get
            {
                return maxNumberOfRelays;
            }
            set
            {
                if (maxNumberOfRelays != value)
                {
                    maxNumberOfRelays = value;
                }

                // This runs even when the value is unchanged, and it needs Items to be set. Each
                // call passes the limit on to the list.
                UpdateControlStates(forceUpdate: true);
                Items.MaxNumberOfStates = this.maxNumberOfRelays;
            }
        }

        /// <summary>
        /// gets or sets the initial states of the control boxes/steps, cane be 0/1 or a bit mask - each bit represent the relay's state
        /// </summary>
        public byte BaseMotionStates { get; set; }

        /// <summary>
        /// All bits set, so every state is visible by default.
        /// </summary>
        private byte stateVisibilityMask = 0xff;

        public byte StateVisibilityMask
        {
            get
            {
                return stateVisibilityMask;
            }

            set
            {
                if (stateVisibilityMask != value)
                {
                    stateVisibilityMask = value;

                    // Only items in the list now get the new mask. Items added later are not set
                    // here.
                    foreach (SwitchGraphStep item in this.Items)
                    {
                        item.StateVisibilityMask = stateVisibilityMask;
                    }
                }
            }
        }

        private bool showMotionSteps = false;

        public bool ShowMotionSteps
        {
            get { return showMotionSteps; }
            set
            {
                if (showMotionSteps != value)
                {
                    showMotionSteps = value;
                }

                // Hiding motion steps sets DisableMotionDetection on the whole list. Showing them
                // again does not clear it.
                if (!value)
                    items.DisableMotionDetection = true;

                UpdateControlStates(forceUpdate: true);

                NotifyPropertyChanged("ShowMotionSteps");
            }
        }

        #endregion

        public CalendarConfig CalendarConfig { set { this.calendarPicker.CalendarConfig = value; } }

        public bool ShowCalendar { set { this.calendarPicker.Visible = value; } }

        #region Public Functions/Methods

        public SwitchGraphStepListControl()
        {
            InitializeComponent();

            // Row 3 matches fcbMotionDetection's row and row 4 matches lblMotionState's row in the
            // designer layout, so the groups must change together with that layout.
            m_groupEnableMotion = new TableLayoutGroup
            {
                Controls = { fcbMotionDetection },
                Rows = { 3 },
                Parent = this.tableLayoutStates,
                TableRowHeight = 27
            };

            m_groupMotionState = new TableLayoutGroup
            {
                Controls = { lblMotionState, btnMotionOn, btnMotionOff },
                Rows = { 4 },
                Parent = this.tableLayoutStates,
                TableRowHeight = 20
            };

            // Items must be assigned after both groups exist, since its setter calls
            // UpdateControlStates and then RefreshVisibility, which reads the groups.
            // MaxNumberOfRelays is still 0 at this point.
            Items = new SwitchGraphStepList()
            {
                MaxNumberOfStates = this.MaxNumberOfRelays
            };

            UpdateControlStates(forceUpdate: true);
        }

        private void RefreshVisibility()
        {
            m_groupEnableMotion.Visible = ShowMotionSteps;
            // Motion on/off is only shown while motion steps are shown and detection is checked
            // for the step.
            m_groupMotionState.Visible = ShowMotionSteps && fcbMotionDetection.Checked;
        }

        /// <summary>
        /// update the states (enabled or not enabled) of all the controls on the form
        /// </summary>
        /// <param name="forceUpdate">boolean value to force update or to update only if needed</param>
        private void UpdateControlStates(bool forceUpdate = false)
        {
            //get the currently selected item
            SwitchGraphStep selectedItem = this.SelectedItem;

            //in case we dont need to force update and either the last selected item is the same as
            //the new one, or there is no item selected and the list has items in it - return without updating
            if (!forceUpdate &&
                (((selectedItem == null) && (items != null) && (items.Count > 0)) ||
                ((prevSelectedItem == selectedItem) && (selectedItem != null))))
            {
                //no need to update states
                return;
            }

            bool itemsExist = items != null;
            bool itemSelected = itemsExist && (selectedItem != null);
            

            //activate add item button if items are a in the right state to enable it
            btnAddItem.Enabled = itemsExist && items.CanAddNewItem;
            btnDeleteItem.Enabled = itemSelected;
            // Up is enabled only from index 1 on, and down only before the last index, so moves
            // stay inside the list.
            btnMoveItemUp.Enabled = itemSelected && (lstItems.SelectedIndex > 0);
            btnMoveItemDown.Enabled = itemSelected && (lstItems.SelectedIndex < items.Count - 1);
            dtpStepStartTime.Enabled = itemSelected;
            dtpStepEndTime.Enabled = itemSelected;
            btnBaseStateOff.Enabled = itemSelected;
            btnBaseStateOn.Enabled = itemSelected;
            btnMotionOn.Enabled = itemSelected;
            btnMotionOff.Enabled = itemSelected;
            fcbMotionDetection.Enabled = itemSelected;
            this.calendarPicker.Enabled = itemSelected;
            UpdateValues();
            RefreshVisibility();
            // Recorded so a later unforced call with the same selection can skip the refresh.
            prevSelectedItem = selectedItem;
        }

        private void UpdateValues()
        {
            var item = SelectedItem;
            if (item == null)
                return;

            // The pickers only allow 1899-12-30 00:00 up to 1899-12-31 00:00, so only the time of
            // day is shown. The item's date part is dropped and its time is added to MinDate: a
            // step starting at 13:30 shows as 1899-12-30 13:30, and 23:59:59 still stays under
            // MaxDate.
            dtpStepStartTime.Value = dtpStepStartTime.MinDate.Add(item.StartTime.TimeOfDay);
            dtpStepEndTime.Value = dtpStepEndTime.MinDate.Add(item.EndTime.TimeOfDay);
            btnBaseStateOn.Checked = item.State;
            btnBaseStateOff.Checked = !item.State;
            btnMotionOn.Checked = item.MotionState;
            btnMotionOff.Checked = !item.MotionState;
            fcbMotionDetection.Checked = !item.DisableMotionDetection;
            this.calendarPicker.CalendarId = item.CalendarId;
        }

        /// <summary>
        /// add a new item by the parrent
        /// </summary>
        private void AddNewItem()
        {
            //only work with initialized items
            if ((items != null) && (items.CanAddNewItem))
            {
                //let the item list add a new item, it might fix the time or set some 
                //properties
                SwitchGraphStep newItem = items.AddNew() as SwitchGraphStep;
                // A new step takes its motion detection setting from the checkbox as it stands,
                // which still reflects the step selected before.
                newItem.DisableMotionDetection = !fcbMotionDetection.Checked;

                //select the item on the ui control
                lstItems.SelectedItem = newItem;

                //ensure ui is updated on selected item changed, sometimes its not called
                //without this
                UpdateControlStates();

                // UpdateControlStates above may return early, because selecting the new item can
                // already have run it and stored newItem as prevSelectedItem. Setting the radio
                // buttons here makes them show the new item's states either way.
                btnBaseStateOn.Checked = newItem.State;
                btnBaseStateOff.Checked = !newItem.State;
                btnMotionOn.Checked = newItem.MotionState;
                btnMotionOff.Checked = !newItem.MotionState;
            }
        }

        /// <summary>
        /// deletes the selected item from the items list
        /// </summary>
        private void DeleteItem()
        {
            //in case we have an object that is loded and something is selected on the ui control
            if (SelectedItem != null)
            {
                // The step is removed from the list that the list box is bound to, and the update
                // below refreshes the buttons for the new selection.
                items.Remove(SelectedItem);

                UpdateControlStates();
            }
        }

        /// <summary>
        /// moves the selected item up on the items list
        /// </summary>
        private void MoveItemUp()
        {
            //get selected item
            SwitchGraphStep item = this.SelectedItem;

            //in case item is valid
            if (item != null)
            {
                //get item index
                int index = items.IndexOf(item);

                //in case this is not the first item on the list
                if (index > 0)
                {
                    //move the item up on the list
                    items.Move(index, index - 1);

                    //select the item moved
                    lstItems.SelectedItem = item;

                    //update the states (btn enable/disable) of all the controls on the ui form
                    UpdateControlStates();
                }
            }
        }

        /// <summary>
        /// moves the selected item down on the items list
        /// </summary>
        private void MoveItemDown()
        {
            //get selected item
            SwitchGraphStep item = this.SelectedItem;

            //in case item is valid
            if (item != null)
            {
                //get item index
                int index = items.IndexOf(item);

                //in case this is not the last item on the list
                if (index < items.Count - 1)
                {
                    //move the item down on the list
                    items.Move(index, index + 1);

                    //select the item moved
                    lstItems.SelectedItem = item;

                    //update the states (btn enable/disable) of all the controls on the ui form
                    UpdateControlStates();
                }
            }
        }

        #endregion

        #region Ui Events and Delegates

        #region Form Controls

        /// <summary>
        /// update the button states and the selected item on the ui control
        /// </summary>
        private void LstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        /// <summary>
        /// clicks the add item button
        /// </summary>
        private void BtnAddItem_Click(object sender, EventArgs e)
        {
            AddNewItem();
        }

        /// <summary>
        /// clicks the delete button
        /// </summary>
        private void BtnDeleteItem_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        /// <summary>
        /// clicks the move item up button
        /// </summary>
        private void BtnMoveItemUp_Click(object sender, EventArgs e)
        {
            MoveItemUp();
        }

        /// <summary>
        /// clicks the move item down button
        /// </summary>
        private void BtnMoveItemDown_Click(object sender, EventArgs e)
        {
            MoveItemDown();
        }

        #endregion

        #region Items list Events and delegates to support cross controls interaction

        /// <summary>
        /// in case the item list can no longer accept new items, disable the add new item button 
        /// </summary>
        /// <param name="sender">the item list sending the delegate</param>
        private void Items_CanAddNewItemChanged(SwitchGraphStepList sender)
        {
            // Events from a list that is no longer the current Items are ignored, so they cannot
            // change the add button.
            this.btnAddItem.Enabled = (this.items == sender) && (sender.CanAddNewItem);
        }

        /// <summary>
        /// in case the item list has changed for a specific item, update the value on the form control
        /// NOTICE: this does not cause an endless loop if checking prev values since we get the 
        /// call for value changed only if the value has really changed
        /// </summary>
        /// <param name="item">the item have been changed on the items list</param>
        /// <param name="propertyName">the property name that have changed</param>
        private void Items_ItemPropertyChanged(SwitchGraphStep item, string propertyName)
        {
            if (item == null)
                return;

            //update the selected item on the UI
            lstItems.SelectedItem = item;

            //update any specific properties chanages that affect other controls on the UI that are not 
            //directly dependent or cannot be easily updated using tabkle layouy and bindings
            switch (propertyName)
            {
                case "State":
                case "States":
                    {
                        btnBaseStateOn.Checked = item.State;
                        btnBaseStateOff.Checked = !item.State;
                    }
                    break;
                case "MotionState":
                case "MotionStates":
                    {
                        btnMotionOn.Checked = item.MotionState;
                        btnMotionOff.Checked = !item.MotionState;
                    }
                    break;
                case "DisableMotionDetection":
                    {
                        fcbMotionDetection.Checked = !item.DisableMotionDetection;
                    }
                    break;
                case "StartTime":
                   {
                        dtpStepStartTime.Value = dtpStepStartTime.MinDate.Add(item.StartTime.TimeOfDay);
                    }
                    break;
                case "EndTime":
                   {
                        dtpStepEndTime.Value = dtpStepEndTime.MinDate.Add(item.EndTime.TimeOfDay);
                    }
                    break;
                default:
                    return;
            }
            // The event is raised with the changed item as sender, not this control. Properties
            // not handled above return early and raise nothing.
            PropertyChanged?.Invoke(item, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Edit controls events handling

        private void DtpStepStartTime_ValueChanged(object sender, EventArgs e)
        {
            //in case we have a selected item
            SwitchGraphStep item = this.SelectedItem;

            //in case we have a valid item
            if (item != null)
            {
                //save the start time change to the item
                item.StartTime = dtpStepStartTime.Value;
            }
        }

        private void DtpStepEndTime_ValueChanged(object sender, EventArgs e)
        {
            //in case we have a selected item
            SwitchGraphStep item = this.SelectedItem;

            //in case we have a valid item
            if (item != null)
            {
                //save the end time change to the item
                item.EndTime = dtpStepEndTime.Value;
            }
        }

        private void BtnBaseStateOn_Click(object sender, EventArgs e)
        {
            //in case we have a selected item
            var item = this.SelectedItem;

            //in case we have a valid item
            if ((item != null) && (!item.State))
            {
                item.State = true;
                // The radio buttons are set here directly as well as through the item's change
                // event.
                btnBaseStateOn.Checked = true;
                btnBaseStateOff.Checked = false;
            }
        }

        private void BtnBaseStateOff_Click(object sender, EventArgs e)
        {
            //in case we have a selected item
            var item = this.SelectedItem;

            //in case we have a valid item
            if ((item != null) && (item.State))
            {
                item.State = false;
                btnBaseStateOff.Checked = true;
                btnBaseStateOn.Checked = false;
            }
        }

        private void BtnMotionOn_Click(object sender, EventArgs e)
        {
            //in case we have a selected item
            var item = this.SelectedItem;

            //in case we have a valid item
            if ((item != null) && (!item.MotionState))
            {
                item.MotionState = true;
                btnMotionOn.Checked = true;
                btnMotionOff.Checked = false;
            }
        }

        private void BtnMotionOff_Click(object sender, EventArgs e)
        {
            //in case we have a selected item
            var item = this.SelectedItem;

            //in case we have a valid item
            if ((item != null) && (item.MotionState))
            {
                item.MotionState = false;
                btnMotionOff.Checked = true;
                btnMotionOn.Checked = false;
            }
        }

        private void FcbMotionDetection_CheckedChanged(object sender, EventArgs e)
        {
            //in case we have a selected item
            var item = this.SelectedItem;

            //in case we have a valid item
            if (item != null)
            {
                item.DisableMotionDetection = !fcbMotionDetection.Checked;
                // A step counts as base motion states only when detection is off and motion steps
                // are hidden.
                item.IsBaseMotionStates = !fcbMotionDetection.Checked && !this.ShowMotionSteps;
                RefreshVisibility();
            }
        }

        private void CalendarPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.SelectedItem != null)
            {
                // The picker's current calendar id is written to the selected step. Nothing
                // happens when no step is selected.
                this.SelectedItem.CalendarId = calendarPicker.CalendarId;
            }
        }
        #endregion

        #endregion
    }
}
