// Stand-in for System.Device.Location (the Windows location service, which Mono lacks): a watcher
// that has no location source, so it never reports a position and its status stays Disabled.
// Only the members the configurator's GPSController calls.
using System;

namespace System.Device.Location
{
    public enum GeoPositionAccuracy
    {
        Default,
        High
    }

    public enum GeoPositionStatus
    {
        Ready,
        Initializing,
        NoData,
        Disabled
    }

    public class GeoCoordinate
    {
        public static readonly GeoCoordinate Unknown = new GeoCoordinate();

        public GeoCoordinate()
        {
            Latitude = double.NaN;
            Longitude = double.NaN;
            HorizontalAccuracy = double.NaN;
            VerticalAccuracy = double.NaN;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public double HorizontalAccuracy { get; private set; }
        public double VerticalAccuracy { get; private set; }

        public bool IsUnknown
        {
            get { return double.IsNaN(Latitude) || double.IsNaN(Longitude); }
        }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(T position)
        {
            Location = position;
        }

        public T Location { get; private set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; private set; }
    }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status)
        {
            Status = status;
        }

        public GeoPositionStatus Status { get; private set; }
    }

    public class GeoCoordinateWatcher
    {
        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy)
        {
            Position = new GeoPosition<GeoCoordinate>(GeoCoordinate.Unknown);
            Status = GeoPositionStatus.Disabled;
        }

        public double MovementThreshold { get; set; }
        public GeoPosition<GeoCoordinate> Position { get; private set; }
        public GeoPositionStatus Status { get; private set; }

#pragma warning disable CS0067 // without a location source these never fire
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;
        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;
#pragma warning restore CS0067

        /// <summary>
        /// There is no location source here, so the watcher stays Disabled, as on a machine whose
        /// location service is off.
        /// </summary>
        public void Start(bool suppressPermissionPrompt)
        {
        }

        public void Stop()
        {
        }
    }
}
