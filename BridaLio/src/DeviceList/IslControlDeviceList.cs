/*
 * A collection contract for slControlDevice items that adds lookup by a uint address alongside the
 * usual ICollection members.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace BridaLio.DeviceList
{
    public interface IslControlDeviceList : ICollection<slControlDevice>, IEnumerable<slControlDevice>, IEnumerable
    {
        
        slControlDevice this[uint address] { get; }
    }
}
