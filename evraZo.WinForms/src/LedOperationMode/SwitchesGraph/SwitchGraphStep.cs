/*
 * Defines the single-state step used by the switch graph, along with its list type.
 * SwitchGraphStep exposes its on/off relay and motion states as booleans over the byte States and
 * MotionStates, and formats itself as a time range followed by those states. SwitchGraphStepList
 * re-raises the base list's CanAddNewItemChanged with itself as the sender.
 */
using evraZo.WinForms.LedOperationMode.GenericGraph;
using BridaLio;
using BridaLio.TeltaDor.Commands;
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    public class SwitchGraphStep : GraphGenericStep
    {
        /// <summary>
        /// All bits are visible by default. The setter notifies even when the value is unchanged.
        /// </summary>
        private byte stateVisibilityMask = 255;

        public SwitchGraphStep() 
        {
            // Limits the step to one state, matching the other constructor, which passes 1 to the
            // base.
            this.MaxNumberOfStates = 1;
            this.State = false;
            this.MotionState = false;
        }

        public SwitchGraphStep(LedOpModeDimItem item)
            : base(item, 1) 
        {
            this.State = false;
            this.MotionState = false;
        }

        #region Properties

        public byte StateVisibilityMask
        {
            get { return stateVisibilityMask; }
            set
            {
                stateVisibilityMask = value;
                NotifyPropertyChanged("StateVisibilityMask");
            }
        }

        public bool State
        {
            // Any nonzero States reads as on; setting writes 1 or 0.
            get { return Convert.ToBoolean(States); }
            set { this.States = Convert.ToByte(value); }
        }

        public bool MotionState
        {
            // Only MotionStates from 1 to 100 reads as on; 0 and values above 100 read as off.
            get { return (MotionStates > 0) && (MotionStates <= 100); }
            set { this.MotionStates = Convert.ToByte(value); }
        }
        #endregion

        public override string ToString()
        {
            StringBuilder MotionStateOperationRelTriggerDetailsText = new StringBuilder();
            MotionStateOperationRelTriggerDetailsText.Append(State ? Resources.Relay_ON_Text : Resources.Relay_OFF_Text);
            // The result has the form start - end in HH:mm, a semicolon, then the relay on/off
            // text. The motion label and its on/off text are added only while motion detection is
            // enabled.
            if (!DisableMotionDetection)
            {
                MotionStateOperationRelTriggerDetailsText.Append(", " + Resources.Relay_Motion_ON_Text + ": ");
                MotionStateOperationRelTriggerDetailsText.Append(MotionState ? Resources.Relay_ON_Text : Resources.Relay_OFF_Text);
            }
            return string.Format("{0:HH:mm} - {1:HH:mm}; {2}", this.StartTime, this.EndTime, MotionStateOperationRelTriggerDetailsText);
        }
    }

    public class SwitchGraphStepList : GraphGenericStepList<SwitchGraphStep>
    {
        public event CanAddNewItemChangedDelegate CanAddNewItemChanged;
        public delegate void CanAddNewItemChangedDelegate(SwitchGraphStepList sender);

        public SwitchGraphStepList()
        {
            // The base raises its own event; listeners of this list hear it through this one.
            base.CanAddNewItemChanged += sender => CanAddNewItemChanged?.Invoke(this);
        }
    }
}
