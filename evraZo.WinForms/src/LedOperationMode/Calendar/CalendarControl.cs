/*
 * Edits a list of calendar items held in a CalendarConfig: a read-only grid bound to the config's
 * Calendars list selects an item by Id, and the editor controls (mode combo box, yearly check box
 * and one of two date pickers) write changes back into that item. Each public property raises
 * PropertyChanged, which the control feeds into RefreshProperty; that runs the UpdateTable actions
 * whose key lists the property name. Nothing refreshes until a caller sets EnableRefresh to true.
 * An edit replaces the selected item with a new CalendarItem and notifies the config, and
 * CalendarsChanged returns as a CalendarConfig notification that rebinds the grid.
 */
using PopupControl;
using BridaLio.Calendar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.Calendar
{
    public partial class CalendarControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Property or Method Name and Update Action, when the property or method notifies a change.
        /// </summary>
        private Dictionary<string[], Action> m_updateTable;

        private CalendarConfig _calendarConfig;
        /// <summary>
        /// Id of the item being edited; null while no grid row has given one.
        /// </summary>
        private byte? _id;
        private CalendarMode _mode;
        private bool _yearly;
        /// <summary>
        /// The picker that is currently shown and read from; always one of the two values in
        /// _datePickers.
        /// </summary>
        private IDatePicker _datePicker;

        /// <summary>
        /// Keyed by the Yearly flag, so _datePickers[Yearly] is the active picker and
        /// _datePickers[!Yearly] the hidden one.
        /// </summary>
        private readonly Dictionary<bool, IDatePicker> _datePickers;

        /// <summary>
        /// This is the number of calendar items that can be stored on the sign.
        /// </summary>
        private int _maxCalendarItems = 24;
        public CalendarControl()
        {
            InitializeComponent();

            _datePickers = new Dictionary<bool, IDatePicker>
            {
                [false] = noRepeatDatePicker,
                [true] = yearlyDatePicker
            };
            // Starts with the non-repeating picker, matching the default false of _yearly.
            _datePicker = _datePickers[false];

            dataGrid.Font = DefaultFont;

            foreach (IDatePicker picker in _datePickers.Values)
            {
                picker.Start = DateTime.Now;
                picker.End = DateTime.Now.AddDays(7);
                // Any date change in either picker rewrites the selected item through
                // SetCalendarItem.
                picker.PropertyChanged += DatePicker_PropertyChanged;
            }

            // Routes every property notification of this control into the update table.
            PropertyChanged += (_, e) => RefreshProperty(e.PropertyName);
            cbxMode.Items.AddRange(Enum.GetValues(typeof(CalendarMode)).Cast<object>().ToArray());
            // Selecting index 0 fires CbxMode_SelectedIndexChanged, which sets Mode to the first
            // listed enum value.
            cbxMode.SelectedIndex = 0;
        }

        /// <summary>
        /// This event is fired whenever a public property of this class changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method notifies the event subscribers about the value change of the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This is a dictionary of properties and what to do if they get updated.
        /// </summary>
        private Dictionary<string[], Action> UpdateTable => m_updateTable ??= new Dictionary<string[], Action>
        {
            [new[] { nameof(CalendarConfig) }] = () =>
            {
                // When no config is set, assigning through the setter subscribes to
                // CalendarsChanged and re-enters this action once with the new config before the
                // lines below run.
                CalendarConfig ??= new CalendarConfig();

                btnRemove.Enabled = CalendarConfig.Calendars.Any();
                // Add stays enabled only below the limit; with the default 24, the 24th item
                // disables it.
                btnAdd.Enabled = CalendarConfig.Calendars.Count < MaxCalendarItems;

                // The grid binds straight to the config's list, so BindingSource Add and RemoveAt
                // in the handlers change that list itself.
                calendarItemBindingSource.DataSource = _calendarConfig.Calendars;
                calendarItemBindingSource.ResetCurrentItem();
            },
            [new[] { nameof(Id) }] = () =>
            {
                if (!Id.HasValue)
                {
                    return;
                }

                // FindIndex returns -1 when the Id is no longer in the list, for example after
                // removal, and the editors are then left unchanged.
                int index = CalendarConfig.Calendars.FindIndex(c => c.Id == Id);

                if (index == -1)
                {
                    return;
                }

                CalendarItem item = CalendarConfig.Calendars[index];

                // Setting the check box goes through ChkYearly_CheckedChanged into Yearly, so it
                // can switch the active picker before the item's dates are loaded.
                chkYearly.Checked = item.RepeatYearly;

                foreach (IDatePicker picker in _datePickers.Values)
                {
                    picker.SetCalendarItem(item);
                }

                // Goes through CbxMode_SelectedIndexChanged into Mode.
                cbxMode.SelectedItem = item.Mode;
            },
            [new[] { nameof(Yearly) }] = () =>
            {
                IDatePicker temp = _datePicker;
                _datePicker = _datePickers[Yearly];

                _datePickers[Yearly].Visible = true;
                _datePickers[!Yearly].Visible = false;

                // Carries the dates over from the picker that was active, so switching between
                // yearly and one-time keeps the chosen range.
                _datePicker.SetCalendar(temp.Start, temp.End);
            },
            [new[] { nameof(Mode), nameof(Yearly) }] = SetCalendarItem
        };

        /// <summary>
        /// This method invokes the actions associated with the given property if the property is passed or any property if none was specified.
        /// </summary>
        /// <param name="propertyName">The name of the property that should update the User Interface or null if all properties should be refreshed.</param>
        private void RefreshProperty(string? propertyName, bool force = false)
        {
            if (!EnableRefresh)
            {
                return;
            }

            if (force)
            {
                // A forced refresh runs all four actions, whatever the property name.
                foreach (Action action in UpdateTable.Select(pair => pair.Value))
                {
                    InvokeActionIfRequired(action);
                }
            }
            else
            {
                // Keys are arrays, so the match is by Contains, not by dictionary lookup; a null
                // name without force matches no entry and runs nothing.
                foreach (Action action in UpdateTable.Where(x => x.Key.Contains(propertyName)).Select(pair => pair.Value))
                {
                    InvokeActionIfRequired(action);
                }
            }
        }

        /// <summary>
        /// This method invokes the given action, if <see cref="Control.InvokeRequired"/> returns <see langword="true"/>.
        /// </summary>
        /// <param name="action">The action that should update the User Interface if required.</param>
        private void InvokeActionIfRequired(Action? action)
        {
            if (InvokeRequired)
            {
                // Off the UI thread the action is queued with BeginInvoke and runs later, not
                // before this method returns.
                BeginInvoke(action);
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>
        /// This method can be called if one of the displayed elements are not reflecting the current state of the class and should be called if the implementing class calls <see cref="NotifyPropertyChanged"/> manually.
        /// </summary>
        public void ForceRefresh()
        {
            RefreshProperty(null, true);
        }

        public bool EnableRefresh { get; set; }

        public CalendarConfig? CalendarConfig
        {
            get => _calendarConfig;
            set
            {
                // Unsubscribing first means assigning the same instance again does not add a
                // second handler.
                if (_calendarConfig != null)
                {
                    _calendarConfig.CalendarsChanged -= CalendarConfig_CalendarsChanged;
                }

                _calendarConfig = value;

                if (_calendarConfig != null)
                {
                    _calendarConfig.CalendarsChanged += CalendarConfig_CalendarsChanged;
                }

                // Raised on every assignment, even of the same instance, so reassigning is a way
                // to rebind the grid.
                NotifyPropertyChanged(nameof(CalendarConfig));
            }
        }

        public int MaxCalendarItems
        {
            get => _maxCalendarItems;
            set
            {
                if (value == _maxCalendarItems)
                {
                    return;
                }

                _maxCalendarItems = value;
                // No table entry lists MaxCalendarItems, so the Add button state follows a new
                // limit only at the next CalendarConfig refresh.
                NotifyPropertyChanged(nameof(MaxCalendarItems));
            }
        }

        public byte? Id
        {
            get => _id;
            set
            {
                if (value == _id)
                {
                    return;
                }

                _id = value;
                NotifyPropertyChanged(nameof(Id));
            }
        }

        public CalendarMode Mode
        {
            get => _mode;
            set
            {
                if (value == _mode)
                {
                    return;
                }

                _mode = value;
                NotifyPropertyChanged(nameof(Mode));
            }
        }

        public bool Yearly
        {
            get => _yearly;
            set
            {
                if (value == _yearly)
                {
                    return;
                }

                _yearly = value;
                NotifyPropertyChanged(nameof(Yearly));
            }
        }

        private void DatePicker_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            SetCalendarItem();
        }

        private void SetCalendarItem()
        {
            if (CalendarConfig?.Calendars == null)
            {
                return;
            }

            // When Id is null, c.Id == Id is false for every item, so the index is -1 and Id.Value
            // below is never reached.
            int index = CalendarConfig.Calendars.FindIndex(c => c.Id == Id);

            if (index == -1)
            {
                return;
            }

            // The whole item is replaced, not mutated; DateOnly.FromDateTime drops the time part
            // of the picker values.
            CalendarConfig.Calendars[index] = new CalendarItem
            {
                Id = Id.Value,
                Start = DateOnly.FromDateTime(_datePicker.Start),
                End = DateOnly.FromDateTime(_datePicker.End),
                Mode = Mode,
                RepeatYearly = Yearly
            };

            // Lets the config's subscribers, including CalendarConfig_CalendarsChanged, know the
            // list changed.
            CalendarConfig.NotifyCalendarsChanged();
        }

        private void CalendarConfig_CalendarsChanged(object? sender, EventArgs e)
        {
            // Turns a list change into a CalendarConfig refresh, which rebinds the grid and
            // recomputes the button states.
            NotifyPropertyChanged(nameof(CalendarConfig));
        }

        private void BtnAdd_Click(object? sender, EventArgs e)
        {
            CalendarItem item = new CalendarItem
            {
                Id = GetFreeId(),
                Start = DateOnly.FromDateTime(_datePicker.Start),
                End = DateOnly.FromDateTime(_datePicker.End),
                Mode = Mode,
                RepeatYearly = Yearly
            };

            // Adding through the binding source appends to the config's Calendars list and shows
            // the new row.
            calendarItemBindingSource.Add(item);

            dataGrid.ClearSelection();
            // Selects the appended last row, and setting Id then loads the new item back into the
            // editors.
            dataGrid.Rows[dataGrid.Rows.Count - 1].Selected = true;
            Id = item.Id;

            CalendarConfig.NotifyCalendarsChanged();
        }

        private byte GetFreeId()
        {
            // Returns the smallest Id not in use by walking the sorted Ids from 0: for Ids 0, 1, 3
            // it matches 0 and 1, stops at 3 and returns 2; for 0, 1, 2 it returns 3.
            List<byte> ids = CalendarConfig.Calendars.Select(c => c.Id).OrderBy(i => i).ToList();

            byte id = 0;

            foreach(byte n in ids)
            {
                if(n != id)
                {
                    break;
                }

                id++;
            }

            return id;
        }

        private void DataGrid_SelectionChanged(object? sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rows = dataGrid.SelectedRows;

            if (rows.Count == 0)
            {
                return;
            }

            // Cell 0 is the Id column; a value that is not a byte gives null, which leaves the
            // editors unchanged.
            Id = rows[0].Cells[0].Value as byte?;
        }

        private void BtnRemove_Click(object? sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.RemoveCalendar, Strings.RemoveCalendarCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Removes the item at the selected row's index from the bound list.
            calendarItemBindingSource.RemoveAt(dataGrid.SelectedRows[0].Index);

            if (dataGrid.SelectedRows.Count == 0 && dataGrid.Rows.Count > 0)
            {
                // Keeps a row selected after removal by selecting the last one, so the editors
                // follow an existing item.
                dataGrid.Rows[dataGrid.Rows.Count - 1].Selected = true;
            }

            CalendarConfig.NotifyCalendarsChanged();
        }

        private void BtnHelp_Click(object? sender, EventArgs e)
        {
            new RepeatDailyInfoForm().ShowDialog();
        }

        private void CbxMode_SelectedIndexChanged(System.Object? sender, System.EventArgs e)
        {
            // The type pattern skips a null selection, such as when the combo box is cleared.
            if (cbxMode.SelectedItem is CalendarMode m)
            {
                Mode = m;
            }
        }

        private void ChkYearly_CheckedChanged(object? sender, EventArgs e)
        {
            Yearly = chkYearly.Checked;
        }
    }
}
