/*
 * Pairs a device's uint address with its signed received signal strength, and defines four
 * byte-coded DALI commissioning choices.
 */
namespace BridaLio.TeltaDor.Commands
{
    public struct DeviceInRangeInfo
    {
        public uint Address;
        public sbyte RSSI;
    }

    public enum DaliComissioiningMode : byte
    {
        ReinitializeDali                     = 0, 
        AdressOnlyUnadressed            =1,
        NewlyAdressAll              =2,
        ResetDaliAdresses                       =3
    }
}
