/*
 * Checks that the marker choices offered for the map survive the XML round trip the application
 * settings use. Each value is converted to its serialize wrapper, written by XmlSerializer as
 * indented text, read back, and converted to the marker type again. Device marker collections must
 * come back equal and of the same type, the predefined icons as the very same instances, and an
 * icon made from a bitmap with its offset.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using GMap.Net.Extensions.Markers;
using Xunit;

public class MarkerTests
{
    // The choices SettingsDialog offers for the map markers.
    static iLightMarkerIcon[] LocalPositionChoices()
    {
        return new[]
        {
            iLightMarkerIcon.Person(MarkerSizes.Small), iLightMarkerIcon.Person(MarkerSizes.Large),
            iLightMarkerIcon.CrossHair(MarkerSizes.Small), iLightMarkerIcon.CrossHair(MarkerSizes.Small, MarkerColors.Red),
            iLightMarkerIcon.CrossHair(MarkerSizes.Medium), iLightMarkerIcon.CrossHair(MarkerSizes.Medium, MarkerColors.Red),
            iLightMarkerIcon.USBStick(MarkerSizes.Small),
        };
    }

    static iLightMapDeviceMarkerCollection[] DeviceChoices()
    {
        return new[] { iLightMapDeviceMarkerCollection.BubbleDefault, iLightMapDeviceMarkerCollection.Circle, iLightMapDeviceMarkerCollection.CircleSmall };
    }

    static T RoundTrip<T>(T value)
    {
        // As the application settings store a value of a custom type: XmlSerializer into a string,
        // indented in the settings file and read back with its whitespace.
        var serializer = new XmlSerializer(typeof(T));
        var writer = new StringWriter();
        serializer.Serialize(XmlWriter.Create(writer, new XmlWriterSettings { Indent = true }), value);
        return (T)serializer.Deserialize(XmlReader.Create(new StringReader(writer.ToString())));
    }

    [Fact]
    public void StoredMarkersReadBackAsTheSameChoice()
    {
        foreach (var collection in DeviceChoices())
        {
            // The collection converts to the wrapper when it is passed as T, and the cast turns
            // the wrapper that is read back into a marker collection again.
            var read = (iLightMarkerCollection)RoundTrip<iLightMarkerCollectionSerializeWrapper>(collection);
            Assert.IsType<iLightMapDeviceMarkerCollection>(read);
            Assert.Equal(collection, read);
        }
        foreach (var icon in LocalPositionChoices())
        {
            // Assert.Same requires the read icon to be the predefined instance itself, not an
            // equal copy.
            Assert.Same(icon, (iLightMarkerIcon)RoundTrip<iLightMarkerIconSerializeWrapper>(icon));
        }
    }

    [Fact]
    public void StoredImageMarkerKeepsItsOffset()
    {
        // This icon is made from a new bitmap, not taken from the predefined choices, so its
        // offset must be written into the XML and restored from it.
        var icon = new iLightMarkerIcon(new System.Drawing.Bitmap(20, 24));

        var read = (iLightMarkerIcon)RoundTrip<iLightMarkerIconSerializeWrapper>(icon);

        Assert.Equal(icon.Offset, read.Offset);
    }
}
