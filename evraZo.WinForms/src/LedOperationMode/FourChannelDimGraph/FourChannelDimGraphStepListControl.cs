/*
 * Binds a step list to a WinForms editor: a list box shows one owner-drawn row per step, and the
 * controls below it edit the selected step. Selection changes go through UpdateControlStates,
 * which sets enabled states, copies the step's values into the editors through UpdateValues, and
 * shows or hides rows through RefreshVisibility. Each editor's change handler writes its value
 * back into the selected step. The list's ItemPropertyChanged event pushes step changes into the
 * editors, so a write back re-sets the editor to the value it already holds. Color changes from
 * the shared drop-down are passed through its ValidateValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using evneRo;
using evneRo.Colors;

namespace evraZo.WinForms.LedOperationMode.FourChannelDimGraph
{
    public partial class FourChannelDimGraphStepListControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides or shows row 4 of tableLayoutWhole, which holds the motion-detection checkbox, as
        /// one unit through its Visible property.
        /// </summary>
        private readonly TableLayoutGroup m_groupEnableMotion;
        /// <summary>
        /// Groups the motion label, slider and color picker in row 5, so RefreshVisibility can hide
        /// the whole row.
        /// </summary>
        private readonly TableLayoutGroup m_groupMotionBrightness;
        /// <summary>
        /// The step that was selected at the end of the last UpdateControlStates run; it lets
        /// unforced calls skip work when the selection has not changed.
        /// </summary>
        private FourChannelDimGraphStep prevSelectedItem = null;

        private FourChannelDimGraphStepList items = null;
        private bool motionStepsEnabled = true;
        private bool showMotionSteps = false;
        private bool showColor = false;
        private IColorDropDown colorDropDown = null;

        public FourChannelDimGraphStepListControl()
        {
            InitializeComponent();

            // Builds the parts of one list row. For a step from 06:00 to 08:30 at 40% with motion
            // at 70% and no colors, this gives "06:00 - 08:30   40%" and then " | 70%". The
            // {2,3:d} format right-aligns the brightness in three characters.
            lstItems.DrawItemsSelector = item =>
            {

                // An item that is not a step yields an empty part list, so its row draws nothing.
                if (!(item is FourChannelDimGraphStep step))
                    return new List<DrawableListBoxItem>();

                var newItem = new List<DrawableListBoxItem>
                {
                    new DrawableTextItem(string.Format("{0:HH:mm} - {1:HH:mm}  {2,3:d}%", step.StartTime, step.EndTime, step.LedBrightness))
                };

                // The brightness color swatch is drawn at a fixed X position, so the swatches line
                // up from row to row whatever the width of the time text.
                if (ShowColor)
                    newItem.Add(new DrawableColorItem(ColorDropDown.GetDisplayingColor(step.ColorBrightness))
                    {
                        FixedX = 105
                    });

                // Steps with motion detection turned off end after the brightness part, so their
                // rows have no motion text or motion swatch.
                if (step.DisableMotionDetection)
                    return newItem;

                // motion brightness 
                newItem.Add(new DrawableTextItem(string.Format(" | {0,3}%", step.MotionLedBrightness))
                {
                    FixedX = !ShowColor ? 100 : (int?)null
                });

                // The motion swatch gets its own fixed X position, to the right of the brightness
                // swatch.
                if (ShowColor)
                    newItem.Add(new DrawableColorItem(ColorDropDown.GetDisplayingColor(step.ColorMotion))
                    {
                        FixedX = 160
                    });

                return newItem;

            };

            // Motion detection group
            m_groupEnableMotion = new TableLayoutGroup
            {
                Controls = { ckbStepMotionDetection },
                Rows = { 4 },
                Parent = tableLayoutWhole,
                TableRowHeight = 28
            };

            // The motion color picker is in this group, so hiding the row also hides it, whatever
            // ShowColor is.
            m_groupMotionBrightness = new TableLayoutGroup
            {
                Controls = { lblMotionPower, tbStepMotionPower, clrMotion },
                Rows = { 5 },
                Parent = tableLayoutWhole,
                TableRowHeight = 28
            };

            // Create new data source
            Items = new FourChannelDimGraphStepList();

            // Both sliders fill their table cells, so SetColumnSpan in RefreshVisibility changes
            // their width.
            tbStepLedPower.Dock = DockStyle.Fill;
            tbStepMotionPower.Dock = DockStyle.Fill;

            // Forced so the first run sets every enabled state, even with no selection and an
            // empty list.
            UpdateControlStates(true);
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PropertyTab("item.Category.Value"), Category("Behavior"), Description("Flag, if this control is used in the 4Channel Dim Graph Mode")]

        [DefaultValue(false)]
        public bool ShowMotionSteps
        {
            // Also read by RefreshVisibility and by the checkbox handler when it sets
            // IsBaseMotionLedBrightness.
            get => showMotionSteps;
            set
            {
                showMotionSteps = value;

                // Turning motion steps off sets DisableMotionDetection on the whole list, not just
                // on the visible editors. Turning them back on does not re-enable it. This uses
                // items without a null check, so the list must be set first.
                if (!value)
                    items.DisableMotionDetection = true;


                // Forced, because the change affects the layout even when the selection is the
                // same. There is no equality guard, so assigning the same value still refreshes
                // and raises PropertyChanged.
                UpdateControlStates(true);
                NotifyPropertyChanged();
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PropertyTab("item.Category.Value"), Category("Behavior"), Description("Flag, if color sliders are visible")]
        [RefreshProperties(RefreshProperties.Repaint), DefaultValue(false)]

        public bool ShowColor
        {
            get => showColor;
            set
            {
                // The guard stops repeated assignments from re-laying out the table and raising
                // PropertyChanged.
                if (value == showColor) return;

                showColor = value;



                RefreshVisibility();
                NotifyPropertyChanged();
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PropertyTab("item.Category.Value"), Category("Behavior"), Description("ColorDropDown")]
        public IColorDropDown ColorDropDown
        {
            get => colorDropDown;
            set
            {
                // Reference comparison, so assigning the same drop-down again does not subscribe
                // to ColorsChanged twice.
                if (ReferenceEquals(value, colorDropDown)) return;

                // Unsubscribe from the old drop-down before replacing it, so it no longer rewrites
                // this control's steps.
                if (colorDropDown != null)
                    colorDropDown.ColorsChanged -= ColorDropDown_ColorsChanged;

                colorDropDown = value;
                if (colorDropDown != null)
                    colorDropDown.ColorsChanged += ColorDropDown_ColorsChanged;

                // Both color pickers share the one drop-down. The list renderer also uses it
                // through ColorDropDown.GetDisplayingColor.
                clrBrightness.DropDown = value;
                clrMotion.DropDown = value;

                NotifyPropertyChanged();

            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PropertyTab("item.Category.Value"), Category("Behavior"), Description("Adds the ability to enable motion detection for all steps")]

        [DefaultValue(false)]
        public bool MotionDetectionEnabled
        {
            get => motionStepsEnabled;
            set
            {
                // A forced refresh only runs when the value really changes.
                if (value == motionStepsEnabled) return;

                motionStepsEnabled = value;
                UpdateControlStates(true);
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PropertyTab("item.Category.Value"), Category("Behavior"), Description("CalendarConfig")]
        public BridaLio.Calendar.CalendarConfig CalendarConfig
        {
            // Write-only; passed straight to the calendar picker.
            set => calendarPicker.CalendarConfig = value;
        }

        [Bindable(false)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PropertyTab("item.Category.Value"), Category("Behavior"), Description("Shows CalendarPicker")]
        public bool ShowCalendar
        {
            set => calendarPicker.Visible = value;
        }

        [Browsable(false)]
        [Bindable(false)]
        [DefaultValue((byte)100)]
        public byte BaseMotionBrightness { get; set; } = 100;


        /// <summary>
        /// Swaps the bound step list. Handlers move from the old list to the new one, so events
        /// from a list that was replaced do not reach this control.
        /// </summary>
        public FourChannelDimGraphStepList Items
        {
            get => items;
            set
            {
                if (items != value)
                {
                    if (items != null)
                    {
                        items.ItemPropertyChanged -= items_ItemPropertyChanged;
                        items.CanAddNewItemChanged -= items_CanAddNewItemChanged;
                    }

                    items = value;

                    if (items != null)
                    {
                        items.ItemPropertyChanged += items_ItemPropertyChanged;
                        items.CanAddNewItemChanged += items_CanAddNewItemChanged;
                    }

                    // Binding the list box to the collection makes lstItems.SelectedItem the
                    // source of the SelectedItem property below.
                    lstItems.DataSource = items;

                    // Unforced: if the new list has items but nothing is selected yet, the refresh
                    // returns early.
                    UpdateControlStates(false);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Null while no list is bound or the list box's selection is not a step.
        /// </summary>
        private FourChannelDimGraphStep SelectedItem => items == null ? null : lstItems.SelectedItem as FourChannelDimGraphStep;

        private void RefreshVisibility()
        {
            clrBrightness.Visible = ShowColor;
            clrMotion.Visible = ShowColor;

            // Row visibility goes through the groups. The motion row shows only when motion steps
            // are enabled and the checkbox is checked.
            m_groupEnableMotion.Visible = ShowMotionSteps;
            m_groupMotionBrightness.Visible = ShowMotionSteps && ckbStepMotionDetection.Checked;


            // With colors shown, each slider spans one column and leaves the other for the color
            // picker. Without colors it spans both columns.
            var colColumRightSpan = ShowColor ? 1 : 2;

            tblBrightness.SetColumnSpan(tbStepLedPower, colColumRightSpan);
            tblMotion.SetColumnSpan(tbStepMotionPower, colColumRightSpan);

        }

        /// <summary>
        /// Refreshes buttons, editors and layout from the current selection. An unforced call
        /// returns early when the list has items but none is selected, or when the same non-null
        /// step is still selected. Switching from step A to step B runs in full, while re-selecting
        /// A right after A does not.
        /// </summary>
        public void UpdateControlStates(bool force = false)
        {
            var selectedItem = SelectedItem;

            if (!force && (selectedItem == null && items != null && items.Count > 0 || ReferenceEquals(prevSelectedItem, selectedItem) && selectedItem != null))
                return;

            var hasItems = items != null;
            var itemSelected = hasItems && selectedItem != null;

            btnAddItem.Enabled = hasItems && items.CanAddNewItem;
            btnDeleteItem.Enabled = itemSelected;

            btnMoveItemUp.Enabled = itemSelected && lstItems.SelectedIndex > 0;
            // The Up button needs an index above 0 and the Down button an index below Count - 1.
            // With three steps and the middle one selected, both are enabled.
            btnMoveItemDown.Enabled = itemSelected && lstItems.SelectedIndex < items.Count - 1;

            dtpStepStartTime.Enabled = itemSelected;
            dtpStepEndTime.Enabled = itemSelected;
            tbStepLedPower.Enabled = itemSelected;
            // The motion slider is enabled only for a selected step whose motion detection is on.
            tbStepMotionPower.Enabled = itemSelected && selectedItem?.DisableMotionDetection == false;
            ckbStepMotionDetection.Enabled = itemSelected;

            clrBrightness.Enabled = itemSelected;
            clrMotion.Enabled = itemSelected;
            calendarPicker.Enabled = itemSelected;
            // Values are copied before RefreshVisibility, so the motion row's visibility follows
            // the checkbox state of the newly selected step.
            UpdateValues();
            RefreshVisibility();
            // Recorded last, after the editors have been filled, so later unforced calls can
            // compare against this step.
            prevSelectedItem = selectedItem;
        }

        private void UpdateValues()
        {
            var selectedItem = SelectedItem;

            if (selectedItem != null)
            {
                // The pickers only allow a one-day range starting at MinDate. Adding just the
                // step's time of day to MinDate keeps the value in range: a step starting at 07:30
                // becomes MinDate plus 07:30.
                dtpStepStartTime.Value = dtpStepStartTime.MinDate.Add(selectedItem.StartTime.TimeOfDay);
                dtpStepEndTime.Value = dtpStepEndTime.MinDate.Add(selectedItem.EndTime.TimeOfDay);
                tbStepLedPower.Value = selectedItem.LedBrightness;
                tbStepMotionPower.Value = selectedItem.MotionLedBrightness;
                // Setting these editors fires their change handlers, which write the same values
                // back into the step.
                ckbStepMotionDetection.Checked = !selectedItem.DisableMotionDetection;
                clrBrightness.SelectedValue = selectedItem.ColorBrightness;
                clrMotion.SelectedValue = selectedItem.ColorMotion;
                calendarPicker.CalendarId = selectedItem.CalendarId;
            }
        }

        private void AddNewItem()
        {
            if (items != null && items.CanAddNewItem)
            {
                var newStep = items.AddNew() as FourChannelDimGraphStep;

                // The drop-down's default color goes only to the first step of a list. Later steps
                // keep whatever AddNew gives them.
                if (items.Count == 1 && ColorDropDown != null)
                {
                    newStep.ColorBrightness = ColorDropDown.DefaultValue;
                    newStep.ColorMotion = ColorDropDown.DefaultValue;
                }

                // Selecting the new step fires SelectedIndexChanged, which refreshes the editors
                // for it.
                lstItems.SelectedItem = newStep;

                UpdateControlStates(false);
            }
        }

        private void DeleteItem()
        {
            if (SelectedItem != null)
            {
                // The property is read again for removal; the list box selection changes after
                // removal, and then UpdateControlStates follows the new selection.
                items.Remove(SelectedItem);

                UpdateControlStates(false);
            }
        }

        private void MoveItemUp()
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                var index = items.IndexOf(selectedItem);
                if (index > 0)
                {
                    // Moving the step changes its index in the bound list, so the same object is
                    // selected again afterwards so that editing continues on it.
                    items.Move(index, index - 1);
                    lstItems.SelectedItem = selectedItem;
                    UpdateControlStates();
                }
            }
        }

        private void MoveItemDown()
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                var index = items.IndexOf(selectedItem);
                // Moving down needs an index below Count - 1; for the last step nothing happens.
                if (index < items.Count - 1)
                {
                    items.Move(index, index + 1);
                    lstItems.SelectedItem = selectedItem;
                    UpdateControlStates();
                }
            }
        }

        private void items_CanAddNewItemChanged(FourChannelDimGraphStepList sender)
        {
            // The reference check keeps an event from a list that is no longer bound from enabling
            // the button.
            btnAddItem.Enabled = ReferenceEquals(items, sender) && sender.CanAddNewItem;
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

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlStates(false);
        }

        private void dtpStepStartTime_ValueChanged(object sender, EventArgs e)
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                // The picker value carries the picker's date. Only its time of day matters when it
                // is copied back in UpdateValues.
                selectedItem.StartTime = dtpStepStartTime.Value;
            }
        }

        private void dtpStepEndTime_ValueChanged(object sender, EventArgs e)
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                selectedItem.EndTime = dtpStepEndTime.Value;
            }
        }

        private void tbStepLedPower_ValueChanged(object sender, EventArgs e)
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                // The cast to byte fits because the slider range is 0 to 100.
                selectedItem.LedBrightness = (byte)tbStepLedPower.Value;
            }
        }

        private void tbStepMotionPower_ValueChanged(object sender, EventArgs e)
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                selectedItem.MotionLedBrightness = (byte)tbStepMotionPower.Value;
            }
        }

        private void ckbStepMotionDetection_CheckedChanged(object sender, EventArgs e)
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                // Unchecking turns motion detection off for this step only.
                selectedItem.DisableMotionDetection = !ckbStepMotionDetection.Checked;
                // The step is marked as using base motion brightness only when the checkbox is
                // unchecked and motion steps are hidden.
                selectedItem.IsBaseMotionLedBrightness = !ckbStepMotionDetection.Checked && !ShowMotionSteps;
                RefreshVisibility();
            }
        }

        private void items_ItemPropertyChanged(FourChannelDimGraphStep item, string propertyName)
        {
            if (item == null) return;

            // A change in any step selects that step, so the editors show the step that changed.
            lstItems.SelectedItem = item;

            switch (propertyName)
            {
                case "LedBrightness":
                    tbStepLedPower.Value = item.LedBrightness;
                    break;
                case "MotionLedBrightness":
                    tbStepMotionPower.Value = item.MotionLedBrightness;
                    break;
                case nameof(FourChannelDimGraphStep.StartTime):
                    dtpStepStartTime.Value = dtpStepStartTime.MinDate.Add(item.StartTime.TimeOfDay);
                    break;
                case nameof(FourChannelDimGraphStep.EndTime):
                    dtpStepEndTime.Value = dtpStepEndTime.MinDate.Add(item.EndTime.TimeOfDay);
                    break;
                case nameof(FourChannelDimGraphStep.DisableMotionDetection):
                    ckbStepMotionDetection.Checked = !item.DisableMotionDetection;
                    // Keeps the motion slider's enabled state in line with the checkbox that was
                    // just set.
                    tbStepMotionPower.Enabled = ckbStepMotionDetection.Checked;
                    break;
                case nameof(FourChannelDimGraphStep.ColorBrightness):
                    clrBrightness.SelectedValue = item.ColorBrightness;
                    // Only the row of the changed step is redrawn, so its color swatch repaints
                    // without redrawing the whole list.
                    var rectItem = lstItems.GetItemRectangle(lstItems.Items.IndexOf(item));
                    lstItems.Invalidate(rectItem);
                    break;
                case nameof(FourChannelDimGraphStep.ColorMotion):
                    clrMotion.SelectedValue = item.ColorMotion;
                    var rectItem2 = lstItems.GetItemRectangle(lstItems.Items.IndexOf(item));
                    lstItems.Invalidate(rectItem2);
                    break;
                case nameof(FourChannelDimGraphStep.CalendarId):
                    calendarPicker.CalendarId = item.CalendarId;
                    break;
            }
        }

        private void FourChannelDimGraphStepListControl_SizeChanged(object sender, EventArgs e)
        {
            // Stretches the list box to end 2 pixels left of the Up button whenever the control is
            // resized.
            lstItems.Width = btnMoveItemUp.Left - lstItems.Left - 2;
        }

        private void ClrBrightness_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectedItem != null)
                SelectedItem.ColorBrightness = clrBrightness.SelectedValue;
        }

        private void ClrMotion_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectedItem != null)
                SelectedItem.ColorMotion = clrMotion.SelectedValue;
        }

        private void ColorDropDown_ColorsChanged(object sender, EventArgs e)
        {
            foreach (FourChannelDimGraphStep step in items)
            {
                // Steps whose two colors are both 0 are skipped. Otherwise both colors are passed
                // through ValidateValue, which updates the step and, through ItemPropertyChanged,
                // its row.
                if (step.ColorBrightness != 0 || step.ColorMotion != 0)
                {
                    step.ColorBrightness = ColorDropDown.ValidateValue(step.ColorBrightness);
                    step.ColorMotion = ColorDropDown.ValidateValue(step.ColorMotion);
                }

            }
        }

        #region Calendar

        private void CalendarPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The calendar picker's id is written into the selected step; with no selection the
            // change is ignored.
            if (SelectedItem != null)
                SelectedItem.CalendarId = calendarPicker.CalendarId;
        }

        #endregion Calendar
    }
}
