/*
 * Holds a GPS fix for an owning device: latitude, longitude, UTC time and a lock flag. Each setter
 * raises PropertyChanged only when the value actually changes. Position updates go through
 * SetPositionInternal, which sets both coordinates and then announces the derived HasPosition and
 * PositionString. SetPosition does the same and also raises "ManualPosition".
 */
using System;
using System.ComponentModel;

namespace BridaLio
{
    public class GPSModule: INotifyPropertyChanged
    {
        
        public slControlDevice Owner { get; private set; }
        float longitude;
        float lattitude;
        DateTime dateTimeUTC = DateTime.MinValue;
        bool hasLock;

        /// <summary>
        /// A fix exactly at 0,0 counts as no position, and the result is false only when both are
        /// zero; for example, (0, 12.5) gives true.
        /// </summary>
        public bool HasPosition => longitude != 0 || lattitude != 0;
        public float Longitude
        {
            get => longitude;
            private set
            {
                if (value != longitude)
                {
                    longitude = value;
                    NotifyPropertyChanged("Longitude");
                }
            }
        }
        public float Lattitude
        {
            get => lattitude;
            private set
            {
                if (value != lattitude)
                {
                    lattitude = value;
                    NotifyPropertyChanged("Lattitude");
                }
            }
        }
        /// <summary>
        /// Latitude comes first, to four decimals with three spaces between; 48.1 and 11.5 give
        /// "48.1000   11.5000".
        /// </summary>
        public string PositionString => HasPosition ? $"{lattitude:0.0000}   {longitude:0.0000}" : null;
        public DateTime DateTimeUTC { get => dateTimeUTC; set
            {
                if (value != dateTimeUTC)
                {
                    dateTimeUTC = value;
                    NotifyPropertyChanged("DateTimeUTC");
                }
            } }
        public bool HasLock { get => hasLock; set
            {
                if (value != hasLock)
                {
                    hasLock = value;
                    NotifyPropertyChanged("HasLock");
                }
            } }
        public event PropertyChangedEventHandler PropertyChanged;
        public GPSModule(slControlDevice owner)
        {
            Owner = owner;
        }
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void SetPosition(float lattitude, float longitude)
        {
            SetPositionInternal(lattitude, longitude);
            NotifyPropertyChanged("ManualPosition");
        }
        internal void SetPositionInternal(float lat, float lng)
        {
            Lattitude = lat;
            Longitude = lng;
            // The derived properties have no setters of their own, so they are announced here even
            // when neither coordinate changed.
            NotifyPropertyChanged("HasPosition");
            NotifyPropertyChanged("PositionString");
        }
    }
}
