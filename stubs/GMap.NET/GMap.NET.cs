// Stand-in for the GMap.NET map library (GMap.NET and GMap.NET.WindowsForms), which no package registry
// serves. The real control downloads and renders map tiles; this one only keeps the view (centre
// position and zoom, Web-Mercator maths with 256-pixel tiles) and draws a plain background.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GMap.NET
{
    [Serializable]
    [TypeConverter(typeof(PointLatLngConverter))]
    public struct PointLatLng
    {
        public static readonly PointLatLng Empty = new PointLatLng();

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
        public bool IsEmpty => Lat == 0 && Lng == 0;

        public static bool operator ==(PointLatLng a, PointLatLng b) => a.Lat == b.Lat && a.Lng == b.Lng;
        public static bool operator !=(PointLatLng a, PointLatLng b) => !(a == b);
        public override bool Equals(object obj) => obj is PointLatLng p && p == this;
        public override int GetHashCode() => Lat.GetHashCode() ^ Lng.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}, {1}", Lat, Lng);
    }

    /// <summary>Reads "lat, lng" (invariant culture), as a .resx entry holds it.</summary>
    public class PointLatLngConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string s)) return base.ConvertFrom(context, culture, value);
            string[] parts = s.Split(',');
            return new PointLatLng(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }

    public struct SizeLatLng
    {
        public SizeLatLng(double heightLat, double widthLng)
        {
            HeightLat = heightLat;
            WidthLng = widthLng;
        }

        public double HeightLat { get; set; }
        public double WidthLng { get; set; }
    }

    public struct RectLatLng
    {
        public RectLatLng(PointLatLng locationTopLeft, SizeLatLng size)
        {
            LocationTopLeft = locationTopLeft;
            Size = size;
        }

        public PointLatLng LocationTopLeft { get; set; }
        public SizeLatLng Size { get; set; }
    }
}

namespace GMap.NET.WindowsForms
{
    public class GMapControl : UserControl
    {
        private const int TileSize = 256;
        private const int MaxZoom = 19;
        private PointLatLng position;
        private double zoom;

        public GMapControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.FromArgb(229, 227, 223);
        }

        /// <summary>Centre of the view.</summary>
        [Browsable(false)]
        public PointLatLng Position
        {
            get => position;
            set
            {
                position = value;
                Invalidate();
            }
        }

        [DefaultValue(0d)]
        public double Zoom
        {
            get => zoom;
            set
            {
                zoom = Math.Max(0, Math.Min(MaxZoom, value));
                Invalidate();
            }
        }

        [Browsable(false)]
        public RectLatLng ViewArea
        {
            get
            {
                PointLatLng tl = FromLocalToLatLng(0, 0);
                PointLatLng br = FromLocalToLatLng(Width, Height);
                return new RectLatLng(tl, new SizeLatLng(tl.Lat - br.Lat, br.Lng - tl.Lng));
            }
        }

        private double WorldSize => TileSize * Math.Pow(2, zoom);

        private PointF ToWorld(PointLatLng p)
        {
            double lat = Math.Max(-85.05112878, Math.Min(85.05112878, p.Lat)) * Math.PI / 180;
            double x = (p.Lng + 180) / 360 * WorldSize;
            double y = (1 - Math.Log(Math.Tan(lat) + 1 / Math.Cos(lat)) / Math.PI) / 2 * WorldSize;
            return new PointF((float)x, (float)y);
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            PointF c = ToWorld(position);
            double wx = c.X + x - Width / 2.0;
            double wy = c.Y + y - Height / 2.0;
            double lng = wx / WorldSize * 360 - 180;
            double lat = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * wy / WorldSize))) * 180 / Math.PI;
            return new PointLatLng(lat, lng);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Over the plain background, only the centre and zoom are written, in grey at the
            // bottom right, where the library draws map tiles.
            TextRenderer.DrawText(e.Graphics, string.Format(CultureInfo.InvariantCulture, "{0:0.#####}, {1:0.#####}  z{2:0.#}", position.Lat, position.Lng, zoom),
                Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Bottom | TextFormatFlags.Right);
        }
    }
}
