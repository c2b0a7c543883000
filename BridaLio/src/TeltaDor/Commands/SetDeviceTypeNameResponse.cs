using System.Text;
namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Set the Device Type Name (Max 64 Bytes in UTF-8 Encoding)
    /// Implemented by <see cref="SetDeviceTypeNameResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x02, 0xA6, typeof(SetDeviceTypeNameResponse), "SetDeviceTypeName", true)]
    public class SetDeviceTypeNameRequest : GetDeviceTypeNameResponse
    {
    }

    /// <summary>
    /// Set the Device Type Name (Max 64 Bytes in UTF-8 Encoding)
    /// Implemented by <see cref="SetDeviceTypeNameRequest"/>
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x02, 0xA6, typeof(SetDeviceTypeNameRequest), "SetDeviceTypeName")]
    public class SetDeviceTypeNameResponse : Command
    {
    }
}
