/*
 * Describes a command by its id, an optional related command type, short and long names, and a
 * flash-write flag. The shorter constructors chain into the full one; the long name defaults to
 * the short name and the flash flag defaults to false.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
    public struct CommandDescriptor
    {
        public readonly CommandId Id;
        public readonly string Name;
        public readonly string ShortName;
        public readonly Type RelatedCommandType;
        public readonly bool IsFlashWriteCommand;

        public CommandDescriptor(CommandId id, Type relatedCommandType, string shortName, string name, bool isFlashWriteCommand)
        {
            // A null related type is allowed. Otherwise the type must derive from Command, and
            // Command itself is rejected because IsSubclassOf is false for the same type.
            if (relatedCommandType != null && !relatedCommandType.IsSubclassOf(typeof(Command)))
                throw new ArgumentException("The Parameter \"linkedCommandType\" must contain a subclass type of Command.", "linkedCommandType");

            this.Id = id;
            this.RelatedCommandType = relatedCommandType;
            this.Name = name;
            this.ShortName = shortName;
            this.IsFlashWriteCommand = isFlashWriteCommand;
        }

        public CommandDescriptor(CommandId id, Type relatedCommandType, string shortName, string name) : this(id, relatedCommandType, shortName, name, false)
        {
        }
        public CommandDescriptor(CommandId id, Type relatedCommandType, string shortName, bool isFlashWriteCommand) : this(id, relatedCommandType, shortName, shortName, isFlashWriteCommand)
        {
        }
        public CommandDescriptor(CommandId id, Type relatedCommandType, string shortName) : this(id, relatedCommandType, shortName, shortName)
        {
        }
        public CommandDescriptor(CommandId id, Type relatedCommandType) : this(id, relatedCommandType, null)
        {
        }
        /// <summary>
        /// Only the id is set here, so the names and the related type end up null.
        /// </summary>
        public CommandDescriptor(CommandId id) : this(id, null)
        {
        }
    }
}
