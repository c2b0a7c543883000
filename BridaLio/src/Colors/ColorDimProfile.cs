/*
 * Base and motion color bytes for one dim item entry.
 */
using System.Xml.Serialization;

namespace BridaLio.Colors;

public struct ColorDimProfile
{
    [XmlElement("BaseColor")]
    public byte BaseColor { get; set; }

    [XmlElement("MotionColor")]
    public byte MotionColor { get; set; }
}
