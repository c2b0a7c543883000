/*
 * Defines the LED blink request, with an optional channel, and its empty response.
 */
namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Request, 2, 136, typeof(LedBlinkResponse), "LedBlink")]
	public class LedBlinkRequest : Command
	{
        public byte? Channel { get; set; }

        public override byte[] GetData()
        {
            // With no channel set, the base payload is sent, so the channel byte is present only
            // when a value exists.
            return Channel.HasValue ? new byte[] { Channel.Value } : base.GetData();
        }
    }

    [Command(CommandTypes.Response, 2, 136, typeof(LedBlinkRequest), "LedBlink")]
    public class LedBlinkResponse : Command
    {
    }
}
