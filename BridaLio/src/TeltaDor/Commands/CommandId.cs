/*
 * Identifies a command by a main byte and a sub byte. The high bit of the main byte marks a
 * response, and a sub byte of 0xFF on a response marks a failure. Equality, hashing and formatting
 * use just the two bytes, and the Get...CommandId helpers return copies switched to another type.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
    public struct CommandId
    {
        public byte MainCommand;
        public byte SubCommand;

        /// <summary>
        /// Strips the response bit, so 0x70 and 0xF0 share group 0x70.
        /// </summary>
        public byte MainCommandGroup => (byte)(MainCommand & 0x7F);

        public CommandId(byte mainCommand, byte subCommand)
        {
            this.MainCommand = mainCommand;
            this.SubCommand = subCommand;
        }

        public CommandId(CommandTypes type, byte mainCommand, byte subCommand)
            : this(mainCommand, subCommand)
        {
            // Runs after both bytes are set, so a Response type turns main byte 0x70 into 0xF0.
            CommandType = type;
        }

        /// <summary>
        /// Example: F0:81 gives 0xF081.
        /// </summary>
        public ushort RawCommand => (ushort)((MainCommand << 8) | SubCommand);

        public CommandTypes CommandType
        {
            get
            {
                if ((MainCommand & 0x80) > 0)
                {
                    if (SubCommand == 0xFF)
                        return CommandTypes.FailureResponse;
                    else
                        return CommandTypes.Response;
                }
                else
                {
                    return CommandTypes.Request;
                }
            }
            set
            {
                switch (value)
                {
                    case CommandTypes.Request:
                        // Only the high bit is cleared; a 0xFF sub byte left by a failure type
                        // stays, so F0:FF becomes 70:FF.
                        MainCommand &= 0x7F;
                        break;
                    case CommandTypes.Response:
                        MainCommand |= 0x80;
                        break;
                    case CommandTypes.FailureResponse:
                        MainCommand |= 0x80;
                        SubCommand = 0xFF;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("CommandType");
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is CommandId && (CommandId)obj == this)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // RawCommand is distinct for every byte pair, so the hash agrees with ==.
            return RawCommand;
        }

        public static bool operator ==(CommandId x, CommandId y)
        {
            return x.MainCommand == y.MainCommand && x.SubCommand == y.SubCommand;
        }

        public static bool operator !=(CommandId x, CommandId y)
        {
            return x.MainCommand != y.MainCommand || x.SubCommand != y.SubCommand;
        }

        public override string ToString()
        {
            // Each byte is shown as two lowercase hex digits, for example f0:81.
            return string.Format("{0:x2}:{1:x2}", MainCommand, SubCommand);
        }

        public CommandId GetResponseCommandId()
        {
            // A fresh value is built, which leaves this instance unchanged.
            return new CommandId(MainCommand, SubCommand)
            {
                CommandType = CommandTypes.Response
            };
        }

        public CommandId GetRequestCommandId()
        {
            return new CommandId(MainCommand, SubCommand)
            {
                CommandType = CommandTypes.Request
            };
        }

        public CommandId GetFailureResponseCommandId()
        {
            return new CommandId(MainCommand, SubCommand)
            {
                CommandType = CommandTypes.FailureResponse
            };
        }
    }
}
