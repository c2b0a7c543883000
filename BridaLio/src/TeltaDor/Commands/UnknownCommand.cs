/*
 * Fallback for ids without a registered type: it keeps the received payload array and sends the
 * same array back from GetData.
 */
namespace BridaLio.TeltaDor.Commands
{
    public class UnknownCommand : Command
    {
        public byte[] Data { get; set; }

        public UnknownCommand(CommandId commandId) : base(new CommandDescriptor(commandId))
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
