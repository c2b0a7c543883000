/*
 * Groups a byte voltage reading with its byte maximum and minimum.
 */
namespace BridaLio.Sensors
{
    public struct VoltagesSample
    {
        public byte Voltage;
        public byte VoltageMax;
        public byte VoltageMin;
    }
}
