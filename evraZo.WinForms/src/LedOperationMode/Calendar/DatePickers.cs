using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BridaLio.Calendar;

namespace evraZo.WinForms.LedOperationMode.Calendar
{
    /// <summary>
    /// A from and a to date picker side by side; the format tells whether the year is shown.
    /// </summary>
    public class DatePickerBase : UserControl, IDatePicker
    {
        private readonly DateTimePicker dtpStart;
        private readonly DateTimePicker dtpEnd;
        private bool isUpdating;

        public event PropertyChangedEventHandler PropertyChanged;

        protected DatePickerBase(string format)
        {
            dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format, Location = new Point(0, 3), Width = 110 };
            dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format, Location = new Point(140, 3), Width = 110 };
            var lblTo = new Label { Text = "-", AutoSize = true, Location = new Point(120, 6) };
            dtpStart.ValueChanged += (s, e) => OnDateChanged(nameof(Start));
            dtpEnd.ValueChanged += (s, e) => OnDateChanged(nameof(End));
            Controls.AddRange(new Control[] { dtpStart, lblTo, dtpEnd });
            Size = new Size(260, 30);
        }

        public DateTime Start
        {
            get => dtpStart.Value.Date;
            set => dtpStart.Value = Clamp(dtpStart, value);
        }

        public DateTime End
        {
            get => dtpEnd.Value.Date;
            set => dtpEnd.Value = Clamp(dtpEnd, value);
        }

        public void SetCalendar(DateTime start, DateTime end)
        {
            // Both dates change together, so listeners hear of it once, after both are set.
            isUpdating = true;
            try
            {
                Start = start;
                End = end;
            }
            finally
            {
                isUpdating = false;
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(End)));
        }

        public void SetCalendarItem(CalendarItem item)
        {
            SetCalendar(item.Start.ToDateTime(), item.End.ToDateTime());
        }

        private void OnDateChanged(string propertyName)
        {
            if (!isUpdating)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps a date (the designer writes DateTime(0)) inside the picker's range.
        /// </summary>
        private static DateTime Clamp(DateTimePicker picker, DateTime value)
        {
            if (value < picker.MinDate)
                return picker.MinDate;
            return value > picker.MaxDate ? picker.MaxDate : value;
        }
    }

    /// <summary>
    /// Range of a calendar entry that happens once: day, month and year.
    /// </summary>
    public class NoRepeatDatePicker : DatePickerBase
    {
        public NoRepeatDatePicker() : base("dd.MM.yyyy")
        {
        }
    }

    /// <summary>
    /// Range of a calendar entry that repeats every year: day and month only.
    /// </summary>
    public class YearlyRepeatDatePicker : DatePickerBase
    {
        public YearlyRepeatDatePicker() : base("dd. MMMM")
        {
        }
    }
}
