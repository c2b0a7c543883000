/*
 * One motion volume control step: a ushort counter volume and a byte brightness, each written as a
 * named XML element.
 */
using System;
using System.Xml.Serialization;

namespace BridaLio.TeltaDor.Commands
{
    public struct MotionVolumeControlStepItem
    {
        [XmlElement("CounterVolume")]
        public UInt16 CounterVolume;
        [XmlElement("Brightness")]
        public byte Brightness;
    }
}
