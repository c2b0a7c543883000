using System.Collections.Generic;
using System.ComponentModel;
using BridaLio.TeltaDor.Commands;
using evraZo.WinForms.LedOperationMode.GenericGraph;

namespace evraZo.WinForms.LedOperationMode.FourChannelDimGraph
{
    /// <summary>
    /// One dim step of a channel: the brightness (0 to 100) is kept in States, the motion
    /// brightness in MotionStates, plus a colour index for each.
    /// </summary>
    public class FourChannelDimGraphStep : GraphGenericStep
    {
        private byte colorBrightness;
        private byte colorMotion;

        public FourChannelDimGraphStep()
        {
            // The base raises the names of its own fields; the graph and the list listen for
            // the brightness names.
            PropertyChanged += This_PropertyChanged;
        }

        public byte LedBrightness
        {
            get => States;
            set => States = value;
        }

        public byte MotionLedBrightness
        {
            get => MotionStates;
            set => MotionStates = value;
        }

        public bool IsBaseMotionLedBrightness
        {
            get => IsBaseMotionStates;
            set => IsBaseMotionStates = value;
        }

        public byte ColorBrightness
        {
            get => colorBrightness;
            set
            {
                if (value != colorBrightness)
                {
                    colorBrightness = value;
                    NotifyPropertyChanged(nameof(ColorBrightness));
                }
            }
        }

        public byte ColorMotion
        {
            get => colorMotion;
            set
            {
                if (value != colorMotion)
                {
                    colorMotion = value;
                    NotifyPropertyChanged(nameof(ColorMotion));
                }
            }
        }

        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(States):
                    NotifyPropertyChanged(nameof(LedBrightness));
                    break;
                case nameof(MotionStates):
                    NotifyPropertyChanged(nameof(MotionLedBrightness));
                    break;
                case nameof(IsBaseMotionStates):
                    NotifyPropertyChanged(nameof(IsBaseMotionLedBrightness));
                    break;
            }
        }
    }

    public class FourChannelDimGraphStepList : GraphGenericStepList<FourChannelDimGraphStep>
    {
        public event CanAddNewItemChangedDelegate CanAddNewItemChanged;
        public delegate void CanAddNewItemChangedDelegate(FourChannelDimGraphStepList sender);

        public FourChannelDimGraphStepList()
        {
            // The base raises its own event; listeners of this list hear it through this one.
            base.CanAddNewItemChanged += sender => CanAddNewItemChanged?.Invoke(this);
        }

        /// <summary>
        /// Loads the steps as the base does and adds the colour indexes, which the base does not
        /// know.
        /// </summary>
        public new void LoadItems(List<LedOpModeDimItem> list)
        {
            base.LoadItems(list);
            for (int i = 0; i < list.Count && i < Count; i++)
            {
                this[i].ColorBrightness = list[i].ColorIndexBrightness;
                this[i].ColorMotion = list[i].ColorIndexMotion;
            }
        }
    }
}
