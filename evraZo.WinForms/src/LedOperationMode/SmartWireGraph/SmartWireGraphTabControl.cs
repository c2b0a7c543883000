/*
 * Hosts one SmartWire step list and connects it to the graph host through IGraphControl and
 * INotifyPropertyChanged. Steps come in through LoadDimSteps and go out through SaveDimSteps as
 * LedOpModeDimItem values. Every change to the step list raises a property change and recomputes
 * whether another step may be added, so the MaxStepsCount limit holds both after edits and after
 * the limit itself changes. The brightness, calendar and display settings are kept here, passed on
 * to the list, or both.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BridaLio.Calendar;
using BridaLio.TeltaDor.Commands;
using evraZo.WinForms.LedOperationMode.Shared;

namespace evraZo.WinForms.LedOperationMode.SmartWireGraph
{
    /// <summary>
    /// The SmartWire steps of one channel: each step selects a scene (and a motion scene) for a
    /// time window. The steps apply on every day.
    /// </summary>
    public class SmartWireGraphTabControl : UserControl, INotifyPropertyChanged, IGraphControl
    {
        /// <summary>
        /// Owns the step items. The constructor subscribes to their ListChanged event, so edits
        /// made in the list reach the host.
        /// </summary>
        private readonly SmartWireGraphStepListControl listControl;
        /// <summary>
        /// Only stored and reported through PropertyChanged. Unlike the motion value, it is not
        /// passed to the list.
        /// </summary>
        private byte baseBrightness;
        private byte baseMotionBrightness;
        private int maxStepsCount;

        public event PropertyChangedEventHandler PropertyChanged;

        public SmartWireGraphTabControl()
        {
            listControl = new SmartWireGraphStepListControl { Dock = DockStyle.Fill };
            Controls.Add(listControl);
            listControl.Items.ListChanged += Items_ListChanged;
        }

        public byte BaseBrightness
        {
            get => baseBrightness;
            set
            {
                if (value != baseBrightness)
                {
                    baseBrightness = value;
                    NotifyPropertyChanged(nameof(BaseBrightness));
                }
            }
        }

        public byte BaseMotionBrightness
        {
            get => baseMotionBrightness;
            set
            {
                // Passed to the list on every set, even when the value is unchanged, but
                // PropertyChanged is raised only when it changes.
                listControl.BaseMotionBrightness = value;
                if (value != baseMotionBrightness)
                {
                    baseMotionBrightness = value;
                    NotifyPropertyChanged(nameof(BaseMotionBrightness));
                }
            }
        }

        public bool ShowMotionSteps
        {
            set => listControl.ShowMotionSteps = value;
        }

        /// <summary>
        /// No step can be added once the list holds this many.
        /// </summary>
        public int MaxStepsCount
        {
            get => maxStepsCount;
            set
            {
                maxStepsCount = value;
                // Applied here as well as after list changes, so a lower limit takes effect at
                // once. With a limit of 8 and 8 steps, no step can be added; with 7 steps, one
                // more can.
                listControl.Items.CanAddNewItem = listControl.Items.Count < maxStepsCount;
            }
        }

        public CalendarConfig CalendarConfig
        {
            get => calendarConfig;
            set
            {
                calendarConfig = value;
                listControl.CalendarConfig = value;
            }
        }
        private CalendarConfig calendarConfig;

        public bool ShowCalendar
        {
            set => listControl.ShowCalendar = value;
        }

        public Control Control => this;

        bool IGraphControl.Visible
        {
            get => Visible;
            set => Visible = value;
        }

        public void LoadDimSteps(IEnumerable<LedOpModeDimItem> dimSteps)
        {
            // A null sequence loads an empty list, which clears the steps.
            listControl.Items.LoadItems(dimSteps?.ToList() ?? new List<LedOpModeDimItem>());
        }

        /// <summary>
        /// One item per step, for every day. When motion detection is off for a step, 254 is
        /// written instead of its motion scene, as the other graphs do.
        /// </summary>
        public IEnumerable<LedOpModeDimItem> SaveDimSteps()
        {
            // TimeOfDay drops the date part of the start and end times. ToList builds the result
            // once, so the caller gets a fixed snapshot of the list.
            return listControl.Items.Select(step => new LedOpModeDimItem
            {
                TurnOnTime = step.StartTime.TimeOfDay,
                TurnOffTime = step.EndTime.TimeOfDay,
                LedBrightness = step.LedBrightness,
                DisableMotionDetection = step.DisableMotionDetection,
                MotionLedBrightness = step.DisableMotionDetection ? (byte)254 : step.MotionLedBrightness,
                CalendarId = step.CalendarId
            }).ToList();
        }

        private void Items_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Runs on every add, remove or item change, so the add button follows the count.
            listControl.Items.CanAddNewItem = listControl.Items.Count < maxStepsCount;
            NotifyPropertyChanged("DimItems");
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
