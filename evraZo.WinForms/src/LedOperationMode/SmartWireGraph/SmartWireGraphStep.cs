/*
 * Holds one step of an LED dimming schedule: an on/off time pair with brightness, motion-detection
 * and calendar settings, reporting each change through PropertyChanged. Times are kept as OLE
 * Automation dates folded into the noon-to-noon window 0.5–1.5, so a step can run across midnight.
 * The StartTime and EndTime setters push each other to keep start from passing end. A step can be
 * filled from a LedOpModeDimItem and rendered as a one-line summary.
 */
using BridaLio.TeltaDor.Commands;
using System;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using BridaLio;
using BridaLio.OperationMode;
using System.Security.Cryptography;
using MediaSlider;
using evraZo.WinForms.LedOperationMode.Calendar;

#region SmartWireGraphStep

namespace evraZo.WinForms.LedOperationMode.SmartWireGraph
{
    public class SmartWireGraphStep : INotifyPropertyChanged
    {
        private bool disableMotionDetection = false;
        private bool isBaseMotionLedBrightness = false;
        private byte? calendarId;

        public DateTime StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                // OA date 0.5 is noon of day 0 and 1.5 is noon of day 1. A value outside that
                // window is shifted by whole days, e.g. 2.25 minus floor(1.75)=1 gives 1.25, and
                // 0.25 minus floor(-0.25)=-1 also gives 1.25.
                double time = value.ToOADate();

                if (time < 0.5 || time > 1.500001)
                    time -= Math.Floor(time - 0.5);

                // A start at noon of day 1 is the same clock time as the window start, so it snaps
                // to 0.5; the small tolerance absorbs floating-point error from the conversion.
                if (time >= 1.499999 && time <= 1.500001)
                    time = 0.5;

                value = DateTime.FromOADate(time);

                // A start at 0.5 with the end at 1.5 would span the full 24 hours, so the start
                // becomes 12:01 instead.
                if (endTime == DateTime.FromOADate(1.5) && time == 0.5)
                    value = value.AddMinutes(1);

                if (startTime != value)
                {
                    startTime = value;

                    // Moving start past end drags the end along through the EndTime setter, which
                    // applies its own folding.
                    if (startTime > endTime)
                        EndTime = startTime;

                    NotifyPropertyChanged("StartTime");
                }
            }
        }

        public DateTime EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                // Folds like StartTime, but the lower edge is 0.499999 so that noon of day 0
                // reaches the snap below.
                double time = value.ToOADate();

                if (time < 0.499999 || time > 1.5)
                    time -= Math.Floor(time - 0.5);

                // An end at noon of day 0 means the end of the window, so it becomes 1.5; with a
                // start at 0.5 it is then pulled back to 11:59.
                if (time >= 0.499999 && time <= 0.500001)
                    time = 1.5;

                value = DateTime.FromOADate(time);

                if (startTime == DateTime.FromOADate(0.5) && time == 1.5)
                    value = value.AddMinutes(-1);

                if (endTime != value)
                {
                    endTime = value;

                    // Lowering end below start pulls the start down to match.
                    if (startTime > endTime)
                        StartTime = endTime;

                    NotifyPropertyChanged("EndTime");
                }
            }
        }

        public bool DisableMotionDetection
        {
            get => disableMotionDetection;
            set
            {
                if (value != disableMotionDetection)
                {
                    disableMotionDetection = value;
                    NotifyPropertyChanged("DisableMotionDetection");
                }
            }
        }

        public byte LedBrightness
        {
            get => ledBrightness;
            set
            {
                if (value != ledBrightness)
                {
                    ledBrightness = value;
                    NotifyPropertyChanged("LedBrightness");
                }
            }
        }

        public byte MotionLedBrightness
        {
            get => motionLedBrightness;
            set
            {
                if (value != motionLedBrightness)
                {
                    motionLedBrightness = value;
                    NotifyPropertyChanged("MotionLedBrightness");
                }
            }
        }

        public bool IsBaseMotionLedBrightness
        {
            get => isBaseMotionLedBrightness;
            set
            {
                if (value != isBaseMotionLedBrightness)
                {
                    isBaseMotionLedBrightness = value;
                    NotifyPropertyChanged("IsBaseMotionLedBrightness");
                }
            }
        }

        public byte? CalendarId
        {
            get => calendarId;
            set
            {
                if (value != calendarId)
                {
                    calendarId = value;
                    NotifyPropertyChanged("CalendarId");
                }
            }
        }

        /// <summary>
        /// Defaults are 19:12 (0.8) and 04:48 next day (1.2); the setters compare against these, so
        /// they must already sit inside the window.
        /// </summary>
        private DateTime startTime = DateTime.FromOADate(0.8);
        private DateTime endTime = DateTime.FromOADate(1.2);
        private byte ledBrightness = 7;
        private byte motionLedBrightness = 5;

        public SmartWireGraphStep()
        {
        }

        /// <summary>
        /// Assigns through the setters, so times are folded and clamped; StartTime goes first and
        /// may push the default end along. IsBaseMotionLedBrightness is the inverse of the item's
        /// MotionLedBrightnessEnabled.
        /// </summary>
        public SmartWireGraphStep(LedOpModeDimItem item)
        {
            StartTime = item.TurnOnTime.ToOpModeDateTime();
            EndTime = item.TurnOffTime.ToOpModeDateTime();
            DisableMotionDetection = item.DisableMotionDetection;
            LedBrightness = item.LedBrightness;
            MotionLedBrightness = item.MotionLedBrightness;
            IsBaseMotionLedBrightness = !item.MotionLedBrightnessEnabled;
            CalendarId = item.CalendarId;
        }

        public override string ToString()
        {
            // With motion detection off, the motion part is left out and the summary ends after
            // the base brightness; -3 left-aligns each number in three characters.
            string motionBrightness =
                DisableMotionDetection
                    ? ""
                    : $"| LE {MotionLedBrightness,-3}";

            return $"{StartTime:HH:mm} - {EndTime:HH:mm}  LE {LedBrightness,-3:d} {motionBrightness}";
        }

        /// <summary>
        /// SmartWireGraphStepList subscribes here to forward step changes as its own events.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

#endregion
