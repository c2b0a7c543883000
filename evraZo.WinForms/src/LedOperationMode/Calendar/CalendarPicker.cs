/*
 * Offers "-" followed by one entry per calendar of the assigned config, and keeps the combo box
 * selection in step with CalendarId. Both the list and the selection are rebuilt whenever the
 * config is replaced or raises CalendarsChanged. The isUpdating flag silences the combo box's own
 * change events during these programmatic updates. As a result, PropertyChanged fires only for
 * choices the user makes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BridaLio.Calendar;

namespace evraZo.WinForms.LedOperationMode.Calendar
{
    /// <summary>
    /// Picks the calendar entry (by id) a step is bound to, or none. PropertyChanged is raised
    /// when the user picks another entry.
    /// </summary>
    public class CalendarPicker : UserControl, INotifyPropertyChanged
    {
        private readonly ComboBox cbxCalendar;
        private CalendarConfig calendarConfig;
        /// <summary>
        /// Null stands for no calendar, which is shown as "-".
        /// </summary>
        private byte? calendarId;
        private bool isUpdating;

        public event PropertyChangedEventHandler PropertyChanged;

        public CalendarPicker()
        {
            var lblCalendar = new Label { Text = "Calendar", AutoSize = true, Location = new Point(0, 6) };
            cbxCalendar = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 2), Width = 180 };
            cbxCalendar.SelectedIndexChanged += CbxCalendar_SelectedIndexChanged;
            Controls.AddRange(new Control[] { lblCalendar, cbxCalendar });
            Size = new Size(260, 28);
            // Filling the list here makes "-" present and selected before any config is assigned.
            FillList();
        }

        public CalendarConfig CalendarConfig
        {
            get => calendarConfig;
            set
            {
                // Unhooking the old config stops its events from refilling this list.
                if (calendarConfig != null)
                    calendarConfig.CalendarsChanged -= CalendarConfig_CalendarsChanged;
                calendarConfig = value;
                if (calendarConfig != null)
                    calendarConfig.CalendarsChanged += CalendarConfig_CalendarsChanged;
                FillList();
            }
        }

        public byte? CalendarId
        {
            get => calendarId;
            set
            {
                // Does not raise PropertyChanged. An id that matches no entry shows "-" but is
                // still returned by the getter. For example, with entries 1 and 2 and an id of 3,
                // the box shows "-" and CalendarId stays 3.
                calendarId = value;
                SelectCurrent();
            }
        }

        private void CalendarConfig_CalendarsChanged(object sender, System.EventArgs e)
        {
            FillList();
        }

        /// <summary>
        /// The first entry is "none"; the others are the calendar entries in the order of the
        /// configuration.
        /// </summary>
        private void FillList()
        {
            isUpdating = true;
            try
            {
                // Clearing the items changes the selection, and the handler ignores that change
                // because isUpdating is set.
                cbxCalendar.Items.Clear();
                cbxCalendar.Items.Add("-");
                if (calendarConfig?.Calendars != null)
                    foreach (var item in calendarConfig.Calendars)
                        cbxCalendar.Items.Add(new Entry(item));
            }
            finally
            {
                isUpdating = false;
            }
            SelectCurrent();
        }

        private void SelectCurrent()
        {
            isUpdating = true;
            try
            {
                // If several entries share an id, the first one wins.
                object entry = cbxCalendar.Items.OfType<Entry>().FirstOrDefault(x => x.Item.Id == calendarId);
                // Items[0] always exists, because FillList adds "-" first.
                cbxCalendar.SelectedItem = entry ?? cbxCalendar.Items[0];
            }
            finally
            {
                isUpdating = false;
            }
        }

        private void CbxCalendar_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (isUpdating)
                return;
            // The "-" item is a plain string, so choosing it yields null.
            calendarId = (cbxCalendar.SelectedItem as Entry)?.Item.Id;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CalendarId)));
        }

        private class Entry
        {
            public Entry(CalendarItem item)
            {
                Item = item;
            }

            public CalendarItem Item { get; }

            /// <summary>
            /// This text is what the combo box displays for each entry.
            /// </summary>
            public override string ToString() => $"{Item.Id}: {Item.Start} - {Item.End}";
        }
    }
}
