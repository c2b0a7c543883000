using System;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.TimeZone;
using evraZo.WinForms;

namespace SLedConfigurator.DateTimeSettings
{
    /// <summary>
    /// The clock and the time zone of a device. OK writes what was changed to the device; "Time of
    /// this computer" takes the computer's clock, in the chosen time zone.
    /// </summary>
    public class DateTimeDialog : ConfigTableDialog
    {
        private readonly slControlDevice device;
        private readonly DateTimePicker dtpDateTime;
        private readonly ComboBox cboTimeZone;
        private readonly DateTime shownDateTime;

        public DateTimeDialog(slControlDevice device)
        {
            this.device = device;
            Text = device?.Name;

            // A device whose clock was not read yet shows the computer's time.
            shownDateTime = device != null && device.DateTime > DateTimePicker.MinimumDateTime ? device.DateTime : DateTime.Now;
            dtpDateTime = AddRow("Date and time", new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm:ss", Width = 180, Value = shownDateTime });
            var btnComputerTime = AddRow(string.Empty, new Button { Text = "Time of this computer", AutoSize = true });
            cboTimeZone = AddRow("Time zone", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 });
            cboTimeZone.Items.AddRange(SLedTimeZoneInfo.GetDBTimezones().OrderBy(tz => tz.UtcOffset).ThenBy(tz => tz.Name).ToArray());
            cboTimeZone.SelectedItem = cboTimeZone.Items.Cast<SLedTimeZoneInfo>().FirstOrDefault(tz => tz.Id == device?.TimeZone?.Id);
            cboTimeZone.Format += (s, e) => e.Value = ((SLedTimeZoneInfo)e.ListItem).Name;
            btnComputerTime.Click += (s, e) => dtpDateTime.Value = ComputerTimeIn(cboTimeZone.SelectedItem as SLedTimeZoneInfo);
        }

        /// <summary>
        /// The computer's clock in the given zone (in the computer's own zone when the zone has no
        /// counterpart on this system).
        /// </summary>
        private static DateTime ComputerTimeIn(SLedTimeZoneInfo timeZone)
        {
            TimeZoneInfo systemZone = timeZone == null ? null : timeZone.SystemTimeZone ?? SLedTimeZoneInfo.GetSystemTimeZoneById(timeZone.Id);
            return systemZone == null ? DateTime.Now : TimeZoneInfo.ConvertTime(DateTime.Now, systemZone);
        }

        protected override bool Apply()
        {
            if (cboTimeZone.SelectedItem is SLedTimeZoneInfo timeZone && timeZone.Id != device.TimeZone?.Id)
                device.TimeZone = timeZone;
            if (dtpDateTime.Value != shownDateTime)
                device.DateTime = dtpDateTime.Value;
            return true;
        }
    }
}
