/*
 * Drives the calendar UI of the LED operation mode in-process. One test adds an entry through the
 * calendar control's no-repeat date picker and its Add button, then reads the entry back from the
 * CalendarConfig it was given. The other test checks that the calendar picker lists the config's
 * entries after a leading "none" item, and that it raises PropertyChanged for CalendarId when an
 * entry is chosen.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BridaLio.Calendar;
using evraZo.WinForms.LedOperationMode.Calendar;
using Xunit;

namespace evraZo.WinForms.Tests
{
    public class CalendarTests
    {
        [Fact]
        public void CalendarControl_AddsAnEntryWithTheDatesOfThePicker()
        {
            var config = new CalendarConfig();
            using (var form = new Form())
            using (var control = new CalendarControl { EnableRefresh = true })
            {
                // The entry grid binds its rows once the control is shown.
                form.Controls.Add(control);
                form.Show();
                control.CalendarConfig = config;
                // Find searches all nested controls by name, and Single fails the test if that
                // name is missing or appears twice.
                var picker = (IDatePicker)control.Controls.Find("noRepeatDatePicker", true).Single();
                picker.SetCalendar(new DateTime(2031, 3, 1), new DateTime(2031, 3, 15));

                ((Button)control.Controls.Find("btnAdd", true).Single()).PerformClick();

                // The control writes into the same config object it was handed, so the entry is
                // read straight from config.Calendars. As the first entry it gets Id 0, and the
                // picker's DateTime values come back as DateOnly.
                CalendarItem item = Assert.Single(config.Calendars);
                Assert.Equal(0, item.Id);
                Assert.Equal(new DateOnly(2031, 3, 1), item.Start);
                Assert.Equal(new DateOnly(2031, 3, 15), item.End);
                Assert.False(item.RepeatYearly);
            }
        }

        [Fact]
        public void CalendarPicker_OffersTheEntriesAndReportsThePickedId()
        {
            var config = new CalendarConfig();
            config.Calendars.Add(new CalendarItem { Id = 4, Start = new DateOnly(2030, 1, 1), End = new DateOnly(2030, 1, 2) });
            using (var picker = new CalendarPicker { CalendarConfig = config })
            {
                var combo = picker.Controls.OfType<ComboBox>().Single();
                string changed = null;
                picker.PropertyChanged += (s, e) => changed = e.PropertyName;

                // Index 0 is the "none" item, so index 1 is the entry with Id 4.
                combo.SelectedIndex = 1;

                Assert.Equal(nameof(CalendarPicker.CalendarId), changed);
                Assert.Equal((byte?)4, picker.CalendarId);

                // Removing the entry leaves only "none" to pick.
                config.Calendars.Clear();
                config.NotifyCalendarsChanged();
                Assert.Equal(1, combo.Items.Count);
            }
        }
    }
}
