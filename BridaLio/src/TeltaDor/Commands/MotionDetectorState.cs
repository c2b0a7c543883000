/*
 * Reports motion activity as a single flag byte. The normal state uses bit 0 for local activity
 * and bit 1 for neighbor activity. The raw state carries only the local bit.
 */
namespace BridaLio.TeltaDor.Commands
{
    [CommandAttribute(CommandTypes.Request, 0x06, 0x03, typeof(GetMotionDetectorStateResponse), "GetMotionDetectorState")]
    public class GetMotionDetectorStateRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x06, 0x03, typeof(GetMotionDetectorStateRequest), "GetMotionDetectorState")]
    public class GetMotionDetectorStateResponse : Command
    {
        public bool LocalMotionActivity { get; set; }

        public bool NeighborMotionActivity { get; set; }

        public override byte[] GetData()
        {
            // For example, local and neighbor activity together give 0x03.
            byte flags = 0x00;
            if (LocalMotionActivity)
                flags |= 0x01;
            if (NeighborMotionActivity)
                flags |= 0x02;
            return new byte[] { flags };
        }

        protected override void DeserializeData(byte[] data)
        {
            // The payload must be exactly one byte. Bits other than 0 and 1 are ignored.
            AssertDataSize(data, 1);
            LocalMotionActivity = (data[0] & 0x01) > 0;
            NeighborMotionActivity = (data[0] & 0x02) > 0;
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x06, 0x06, typeof(GetRawMotionDetectorStateResponse), "GetRawMotionDetectorState")]
    public class GetRawMotionDetectorStateRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x06, 0x06, typeof(GetRawMotionDetectorStateRequest), "GetRawMotionDetectorState")]
    public class GetRawMotionDetectorStateResponse : Command
    {
        public bool LocalMotionActivity { get; set; }

        public override byte[] GetData()
        {
            byte flags = 0x00;
            if (LocalMotionActivity)
                flags |= 0x01;
            return new byte[] { flags };
        }

        protected override void DeserializeData(byte[] data)
        {
            // Only bit 0 is read, so a device that also sets bit 1 here has that bit ignored.
            AssertDataSize(data, 1);
            LocalMotionActivity = (data[0] & 0x01) > 0;
        }
    }
}
