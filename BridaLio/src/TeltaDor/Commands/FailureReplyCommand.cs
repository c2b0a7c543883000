/*
 * Keeps a reply for any command id as raw bytes, and GetData returns the received payload without
 * interpreting it.
 */
namespace BridaLio.TeltaDor.Commands
{
    public class FailureReplyCommand : Command
    {
        public byte[] Data { get; set; }

        public FailureReplyCommand(CommandId commandId)
            : base(new CommandDescriptor(commandId))
        {

        }

        public override byte[] GetData()
        {
            return Data;
        }

        protected override void DeserializeData(byte[] data)
        {
            Data = data;
        }
    }
}
