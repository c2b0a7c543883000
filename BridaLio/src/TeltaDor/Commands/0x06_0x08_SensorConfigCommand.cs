/*
 * Carries the sensor configuration as a single enum byte. The set request inherits the get
 * response, so both directions share that one-byte layout, while the get request and the set
 * response add no fields.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x06, 0x08, typeof(GetSensorConfigResponse), "GetSensorConfig")]
    public class GetSensorConfigRequest : Command
    { }

    [Command(CommandTypes.Response, 0x06, 0x08, typeof(GetSensorConfigRequest), "GetSensorConfig")]
    public class GetSensorConfigResponse : Command
    {
        public DeviceSensorConfig SensorConfig { get; set; }

        public override byte[] GetData() => new byte[] { (byte)SensorConfig };

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);

            // Extra bytes past the first are ignored.
            SensorConfig = (DeviceSensorConfig)data[0];
        }
    }

    [Command(CommandTypes.Request, 0x06, 0x88, typeof(SetSensorConfigResponse), "SetSensorConfig", true)]
    public class SetSensorConfigRequest : GetSensorConfigResponse
    { }

    [Command(CommandTypes.Response, 0x06, 0x88, typeof(SetSensorConfigRequest), "SetSensorConfig")]
    public class SetSensorConfigResponse : Command
    { }
}
