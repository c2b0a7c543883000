// Stand-in for DotSpatial.Positioning (GPS library): a position in decimal degrees.
using System;

namespace DotSpatial.Positioning
{
    public struct Latitude
    {
        public Latitude(double decimalDegrees)
        {
            DecimalDegrees = decimalDegrees;
        }

        public double DecimalDegrees { get; private set; }
    }

    public struct Longitude
    {
        public Longitude(double decimalDegrees)
        {
            DecimalDegrees = decimalDegrees;
        }

        public double DecimalDegrees { get; private set; }
    }

    public struct Position
    {
        /// <summary>
        /// A position with no coordinates (both NaN).
        /// </summary>
        public static readonly Position Invalid = new Position(new Longitude(double.NaN), new Latitude(double.NaN));

        public Position(Longitude longitude, Latitude latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

        public Latitude Latitude { get; private set; }
        public Longitude Longitude { get; private set; }

        public bool IsInvalid
        {
            get { return double.IsNaN(Latitude.DecimalDegrees) || double.IsNaN(Longitude.DecimalDegrees); }
        }

        public override string ToString()
        {
            return IsInvalid ? "Invalid" : String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000000}, {1:0.000000}", Latitude.DecimalDegrees, Longitude.DecimalDegrees);
        }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position;
        }

        public Position Position { get; private set; }
    }

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
