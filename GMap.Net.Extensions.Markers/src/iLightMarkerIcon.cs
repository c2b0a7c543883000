/*
 * Provides marker icons taken from the iLightMarkers resources or from a given image, along with
 * their XML form. Named factories build a resource key from shape, size and colour through the
 * enum GetId extensions. GetById loads the image and offset for that key and keeps the icon in a
 * static, locked cache, so each key yields one shared instance. Offset is stored negated relative
 * to its text form and defaults to the image centre. iLightMarkerIconSerializeWrapper writes a
 * resource-backed icon as its Id alone and any other icon as an Offset attribute plus PNG bytes in
 * base64, and rebuilds each one the same way on reading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace GMap.Net.Extensions.Markers
{
    internal static class MarkerEnumExtensions
    {
        /// <summary>
        /// Default maps to an empty string and any unlisted value maps to null; CreateId never uses
        /// Default's id, because it drops the colour part instead.
        /// </summary>
        internal static string GetId(this MarkerColors markerColor)
        {
            switch (markerColor)
            {
                case (MarkerColors.Default):
                    return string.Empty;
                case (MarkerColors.Blue):
                    return "blue";
                case (MarkerColors.Gray):
                    return "gray";
                case (MarkerColors.Green):
                    return "green";
                case (MarkerColors.Orange):
                    return "orange";
                case (MarkerColors.Red):
                    return "red";
                case (MarkerColors.Yellow):
                    return "yellow";
                case (MarkerColors.White):
                    return "white";
                case (MarkerColors.Black):
                    return "black";
                case (MarkerColors.Pink): 
                    return "pink";
                case (MarkerColors.Cyan):
                    return "cyan";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives the size part of a resource key; an unlisted value yields null, which
        /// string.Format writes as empty, so the key ends in a bare underscore.
        /// </summary>
        internal static string GetId(this MarkerSizes markerSize)
        {
            switch (markerSize)
            {
                case (MarkerSizes.Tiny):
                    return "tiny";
                case (MarkerSizes.Small):
                    return "small";
                case (MarkerSizes.Medium):
                    return "medium";
                case (MarkerSizes.Large):
                    return "large";
                default:
                    return null;
            }
        }
    }

    public sealed class iLightMarkerIcon : IDisposable
	{

        /// <summary>
        /// Looks the id up in the shared cache under a lock. On a miss it loads from resources and
        /// caches the icon only if an image was found. An unknown id returns null and is looked up
        /// in the resources again on every call. A cached icon is handed to every caller that asks
        /// for the same id.
        /// </summary>
        public static iLightMarkerIcon GetById(string id)
        {
            lock (cache)
            {
                iLightMarkerIcon marker;
                if (!cache.TryGetValue(id, out marker))
                {
                    marker = new iLightMarkerIcon(id);
                    if (!marker.IsEmpty)
                    {
                        cache.Add(id, marker);
                    }
                    else
                    {
                        marker = null;
                    }
                }
                return marker;
            }
        }

        private static iLightMarkerIcon Get(string name, MarkerSizes size, MarkerColors color)
        {
            var id = CreateId(name, size, color);
            return GetById(id);
        }

        private static iLightMarkerIcon Get(string name, MarkerSizes size)
        {
            var id = CreateId(name, size);
            return GetById(id);
        }

        public static iLightMarkerIcon Bubble(MarkerSizes size, MarkerColors color)
        {
            return Get("bubble", size, color);
        }

        public static iLightMarkerIcon Circle(MarkerSizes size, MarkerColors color)
        {
            return Get("circle", size, color);
        }

        public static iLightMarkerIcon USBStick(MarkerSizes size)
        {
            // No colour is passed, so the key has only name and size, for example usbStick_small.
            return Get("usbStick", size);
        }

        public static iLightMarkerIcon CrossHair(MarkerSizes size)
		{
            return Get("crosshair", size, MarkerColors.Default);
		}

        public static iLightMarkerIcon CrossHair(MarkerSizes size, MarkerColors color)
        {
            return Get("crosshair", size, color);
        }


        public static iLightMarkerIcon Person(MarkerSizes size)
        {
            // Always asks for the blue variant.
            return Get("person", size, MarkerColors.Blue);
        }


        private static readonly Dictionary<string, iLightMarkerIcon> cache = new Dictionary<string, iLightMarkerIcon>();

        private static string CreateId(string name, MarkerSizes size)
        {
            return CreateId(name, size, MarkerColors.Default);
        }

        /// <summary>
        /// Bubble(Small, Red) gives bubble_small_red, while the Default colour leaves out the third
        /// part, so CrossHair(Medium) gives crosshair_medium.
        /// </summary>
        private static string CreateId(string name, MarkerSizes size, MarkerColors color)
        {
            if (color == MarkerColors.Default)
            {
                return string.Format("{0}_{1}", name, size.GetId());
            }
            else
            {
                return string.Format("{0}_{1}_{2}", name, size.GetId(), color.GetId());
            }
        }

        public bool IsEmpty
        { get { return Image == null; } }

        public Point Offset
        { get; private set; }

        public Size Size
        {
            // Reads through Image, so it needs an icon whose image is still present.
            get { return Image.Size; }
        }

        /// <summary>
        /// Set only for icons loaded from resources; icons built from an Image keep it null, and
        /// that decides how the wrapper serializes them.
        /// </summary>
        public string Id
        { get; private set; }

        public Image Image
        { get; private set; }

        public iLightMarkerIcon()
        { }

		public iLightMarkerIcon(Image image)
		{
            Image = image;
            // Null text centres the offset on the image, so image must not be null here.
            this.OffsetAsString = null;
		}

        private iLightMarkerIcon(string id)
        {
            LoadImageById(id);
        }

        private void LoadImageById(string id)
        {
            Id = id;
            // A missing resource, or one that is not an Image, leaves Image null, which is what
            // IsEmpty and GetById check.
            Image = iLightMarkers.ResourceManager.GetObject(id) as Image;
            if (Image != null)
            {
                string offsetString = iLightMarkers.ResourceManager.GetString("offset_" + id);
                // Falls back to the key without its last segment, so for bubble_small_red the
                // lookup becomes offset_bubble_small and colour variants share their shape's
                // offset.
                if (string.IsNullOrEmpty(offsetString) && id.Contains('_'))
                {
                    //remove color and retry
                    offsetString = iLightMarkers.ResourceManager.GetString("offset_" + id.Substring(0, id.LastIndexOf('_')));
                }
                this.OffsetAsString = (offsetString);
            }
        }

        internal string OffsetAsString
        {
            // Returns the stored offset negated so that it round-trips through the setter: Offset
            // (16,20) reads as "-16,-20", and setting that string gives (16,20) again.
            get { return string.Format("{0},{1}", -Offset.X, -Offset.Y); }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Text "a,b" becomes Offset (-a,-b); int.Parse throws on a non-numeric part,
                    // and text without a comma fails at index 1.
                    var offsetArray = value.Split(',');
                    Offset = new Point(-int.Parse(offsetArray[0]), -int.Parse(offsetArray[1]));
                }
                else
                {
                    // Empty or null text puts the offset at half the image size, so a 32x40 image
                    // gives (16,20).
                    Offset = new Point(Image.Size.Width / 2, Image.Size.Height / 2);
                }
            }
        }

        public void Dispose()
        {
            // Clearing Image after disposing makes a second call do nothing.
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }

        public override bool Equals(object obj)
        {
            // Two icons are equal when they share a non-null Id, or otherwise when object.Equals
            // holds for their images and their offsets match.
            return (obj is iLightMarkerIcon) &&
                   ((this.Id != null && ((iLightMarkerIcon)obj).Id == this.Id) || (object.Equals(((iLightMarkerIcon)obj).Image, this.Image) && ((iLightMarkerIcon)obj).Offset.Equals(this.Offset)));
        }

        public override int GetHashCode()
        {
            // Folds in Offset, then Image and Id where present, multiplying by 17 before each
            // step.
            int hashCode = 23446246;
            hashCode = hashCode * 17 + Offset.GetHashCode();

            if (Image != null)
            {
                hashCode = hashCode * 17 + Image.GetHashCode();
            }
            if (Id != null)
            {
                hashCode = hashCode * 17 + Id.GetHashCode();
            }
            return hashCode;
        }
	}

    public sealed class iLightMarkerIconSerializeWrapper : IXmlSerializable
    {

        public iLightMarkerIcon Instance
        { get; set; }

        public iLightMarkerIconSerializeWrapper(iLightMarkerIcon instance)
        {
            Instance = instance;
        }

        public iLightMarkerIconSerializeWrapper()
        { }

        public System.Xml.Schema.XmlSchema GetSchema()
        { return null; }

        public void ReadXml(XmlReader reader)
        {
            // Try reading type from resource
            reader.MoveToContent();
            // A resource icon comes back from GetById and so shares the cached instance; an Id
            // with no matching resource leaves Instance null.
            string id = reader.GetAttribute("Id");
            if (id == null)
            {

                // Without an Id, the icon is rebuilt from the Offset attribute and the base64
                // content, and an empty element leaves Instance null.
                string offset = reader.GetAttribute("Offset");
                if (!reader.IsEmptyElement)
                {
                    // The content is decoded into a 1 MiB buffer in a single call, and the first
                    // length bytes are wrapped in a read-only stream for Bitmap.
                    byte[] buffer = new byte[1024 * 1024];
                    int length = reader.ReadElementContentAsBase64(buffer, 0, buffer.Length);

                    var memoryStream = new MemoryStream(buffer, 0, length, false);
                    Image image = new Bitmap(memoryStream);
                    Instance = new iLightMarkerIcon(image);
                    // Set after construction so that the stored offset replaces the centre default
                    // chosen by the constructor; a missing attribute gives null, which centres the
                    // offset again.
                    Instance.OffsetAsString = offset;
                    // No ReadEndElement: the reader moves past the end tag itself on its next read.
                }
            }
            else
            {
                Instance = iLightMarkerIcon.GetById(id);
                // Moves past the element, as the caller reads on after it.
                reader.Skip();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is iLightMarkerIconSerializeWrapper)
                return ((iLightMarkerIconSerializeWrapper)obj).Instance.Equals(this.Instance);
            else if (obj is iLightMarkerIcon)
                return ((iLightMarkerIcon)obj).Equals(this.Instance);
            else
                return false;
        }

        public override int GetHashCode()
        {
            if (Instance != null)
                return Instance.GetHashCode();
            return 28340;
        }

        /// <summary>
        /// Attributes go before any content. A resource icon becomes an Id attribute only, any
        /// other icon an Offset attribute followed by its image as PNG in base64, and an icon
        /// without an image writes only the offset.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (Instance == null)
                return;

            if (Instance.Id == null)
            {
                writer.WriteAttributeString("Offset", Instance.OffsetAsString);

                if (!Instance.IsEmpty)
                {
                    var memoryStream = new MemoryStream();
                    Instance.Image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                    writer.WriteBase64(memoryStream.ToArray(), 0, (int)memoryStream.Length);

                }
            }
            else
            {
                writer.WriteAttributeString("Id", Instance.Id);
            }
        }

        #region Explicit operators

        public static explicit operator iLightMarkerIcon(iLightMarkerIconSerializeWrapper value)
        { return (value == null) ? null : value.Instance; }

        /// <summary>
        /// Wrapping always creates a new wrapper, while unwrapping a null wrapper gives null.
        /// </summary>
        public static implicit operator iLightMarkerIconSerializeWrapper(iLightMarkerIcon value)
        { return new iLightMarkerIconSerializeWrapper(value); }

        #endregion
	}
}
