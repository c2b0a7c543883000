using System;
using System.ComponentModel;
using BridaLio.Calendar;

namespace evraZo.WinForms.LedOperationMode.Calendar
{
    /// <summary>
    /// Edits the date range of a calendar entry. PropertyChanged is raised when Start or End
    /// changes.
    /// </summary>
    public interface IDatePicker : INotifyPropertyChanged
    {
        DateTime Start { get; set; }

        DateTime End { get; set; }

        bool Visible { get; set; }

        /// <summary>
        /// Shows the given range.
        /// </summary>
        void SetCalendar(DateTime start, DateTime end);

        /// <summary>
        /// Shows the range of the given entry.
        /// </summary>
        void SetCalendarItem(CalendarItem item);
    }
}
