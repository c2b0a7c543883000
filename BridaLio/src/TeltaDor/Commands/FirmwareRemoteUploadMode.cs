/*
 * Byte codes for the remote firmware upload choices, with EnumDescriptionConverter attached; None
 * has no Description text.
 */
using System.ComponentModel;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands;

[TypeConverter(typeof(EnumDescriptionConverter))]
public enum FirmwareRemoteUploadMode : byte
{
    None	= 0x00,
    [Description("Upload")]
    Upload = 0x01,
    [Description("Upload & Update")]
    UploadAndUpdate = 0x02,
    [Description("Update")]
    Update = 0x03,
}
