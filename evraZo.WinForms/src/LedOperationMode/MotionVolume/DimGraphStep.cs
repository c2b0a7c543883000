/*
 * A bindable step holding a counter volume and an LED brightness in percent, with brightness
 * starting at 80. Each setter raises PropertyChanged only when the value actually changes. A step
 * can be built from a MotionVolumeControlStepItem. ToString pads the brightness to three
 * characters so the list text lines up; for example, volume 200 and brightness 40 give "200: 40 %
 * ".
 */
using System;
using System.ComponentModel;
using BridaLio.TeltaDor.Commands;

namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
    public class DimGraphStep : INotifyPropertyChanged
    {
        private ushort counterVolume;
        public ushort CounterVolume
        {
            get => this.counterVolume;
            set
            {
                if (value != this.counterVolume)
                {
                    this.counterVolume = value;
                    this.NotifyPropertyChanged("CounterVolume");
                }
            }
        }

        private byte ledBrightness = 80;
        public byte LedBrightness
        {
            get => this.ledBrightness;
            set
            {
                if (value != this.ledBrightness)
                {
                    this.ledBrightness = value;
                    this.NotifyPropertyChanged("LedBrightness");
                }
            }
        }

        public DimGraphStep() { }

        /// <summary>
        /// The values go through the setters, so a brightness equal to the default 80 raises no
        /// event.
        /// </summary>
        public DimGraphStep(MotionVolumeControlStepItem item)
        {
            LedBrightness = item.Brightness;
            CounterVolume = item.CounterVolume;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1,-3:d}% ", CounterVolume, LedBrightness);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
