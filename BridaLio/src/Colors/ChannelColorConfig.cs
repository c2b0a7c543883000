/*
 * Holds one channel's color settings as XML-serializable values. Mode defaults to 1, and dim item
 * colors and volume control colors are held in arrays.
 */
using System.Linq;
using System.Xml.Serialization;

namespace BridaLio.Colors;

public class ChannelColorConfig : ICloneable<ChannelColorConfig>
{
    [XmlElement("Mode")]
    public byte Mode { get; set; } = 1;

    [XmlElement("BaseColor")]
    public byte BaseColor { get; set; }

    [XmlElement("MotionColor")]
    public byte MotionColor { get; set; }

    [XmlElement("FadingTime")]
    public byte FadingTime { get; set; }

    [XmlElement("Reserved")]
    public byte Reserved { get; set; }

    [XmlArray("DimItemColors")]
    public ColorDimProfile[] DimItemColors { get; set; }

    [XmlArray("VolumeControlColors")]
    public byte[] VolumeControlColors { get; set; }

    /// <summary>
    /// ToArray gives the clone its own arrays, and ColorDimProfile elements are copied by value; a
    /// null array stays null.
    /// </summary>
    public ChannelColorConfig Clone() => new ChannelColorConfig
    {
        Mode = this.Mode,
        BaseColor = this.BaseColor,
        MotionColor = this.MotionColor,
        FadingTime = this.FadingTime,
        Reserved = this.Reserved,
        DimItemColors = this.DimItemColors?.ToArray(),
        VolumeControlColors = this.VolumeControlColors?.ToArray(),
    };
}
