using BridaLio.Utils;
using System;
using System.IO;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Specified the settings for transmitting the manual override switch setting
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 2, 0x0D, typeof(GetManualOverrideSwitchGroupsResponse), "GetManualOverrideSwitchGroups")]
    public class GetManualOverrideSwitchGroupsRequest : Command
    {
        /// <summary>
        /// Serialize and return the data
        /// </summary>
        /// <returns></returns>
        public override byte[] GetData()
        {
            // The request payload is always the single byte 1.
            return new byte[] { 1 };
        }
    }

    /// <summary>
    /// Specified the settings for transmitting the manual override switch setting (Response of GetManualOverrideSwitchGroupsRequest)
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 2, 0x0D, typeof(GetManualOverrideSwitchGroupsRequest), "GetManualOverrideSwitchGroups")]
    public class GetManualOverrideSwitchGroupsResponse : Command
    {
        /// <summary>
        /// Contains the group settings
        /// </summary>
        public ManualOverrideSwitchGroupSelection Groups = new ManualOverrideSwitchGroupSelection();
        public bool? IgnoreLightSwitchIfOpModeNotActiveForDimmInterface;
        public bool? IgnoreLightSwitchIfOpModeNotActiveForExtSwitch;
        /// <summary>
        /// Serialize and return the data
        /// </summary>
        /// <returns></returns>
        public override byte[] GetData()
        {
            // The layout is the 8 group bytes, reversed, followed by one flag byte (bit 0 for the
            // dimming interface, bit 1 for the external switch).
            MemoryStream memoryStream = new MemoryStream(9);
            BinaryWriter dataStream = new BinaryWriter(memoryStream);
            byte flags = 0;
            // A null flag is sent as a cleared bit.
            if(IgnoreLightSwitchIfOpModeNotActiveForDimmInterface.HasValue && IgnoreLightSwitchIfOpModeNotActiveForDimmInterface.Value)
            {
                flags |=(byte)(1 << 0);
            }

            if(IgnoreLightSwitchIfOpModeNotActiveForExtSwitch.HasValue && IgnoreLightSwitchIfOpModeNotActiveForExtSwitch.Value)
            {
                flags |=(byte)(1 << 1);
            }

            dataStream.Write(Groups.GetRawBytesReversed());
            dataStream.Write(flags);
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Deserialize data
        /// </summary>
        /// <param name="data">serialized data</param>
        protected override void DeserializeData(byte[] data)
        {
            // The flag byte is optional. On an 8-byte frame both flags stay null, so the shorter
            // layout is still accepted.
            AssertDataSizeMin(data, 8);
            byte[] groupsRaw = new byte[8];
            Array.Copy(data, groupsRaw, groupsRaw.Length);
            Groups = new ManualOverrideSwitchGroupSelection(groupsRaw, true);
            if (data.Length >= 9)
            {
                IgnoreLightSwitchIfOpModeNotActiveForDimmInterface =((data[8] &(1 << 0)) > 0);
                IgnoreLightSwitchIfOpModeNotActiveForExtSwitch = ((data[8] &(1 << 1)) > 0);
            }
        }
    }

    /// <summary>
    /// Specifies the manual override switch group setting
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 2, 0x8D, typeof(SetManualOverrideSwitchGroupsResponse), "SetManualOverrideSwitchGroups", true)]
    public class SetManualOverrideSwitchGroupsRequest : GetManualOverrideSwitchGroupsResponse
    {
    }

    /// <summary>
    /// Specifies the manual override switch group setting (Response of SetManualOverrideSwitchGroupsRequest)
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 2, 0x8D, typeof(SetManualOverrideSwitchGroupsRequest), "SetManualOverrideSwitchGroups")]
    public class SetManualOverrideSwitchGroupsResponse : Command
    {
    }
}
