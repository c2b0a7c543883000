/*
 * Base type for protocol commands that turns a device package into a typed command object and back
 * into payload bytes. Each subclass is bound by a CommandAttribute to a CommandDescriptor,
 * overrides GetData to build its payload and overrides DeserializeData to parse one. SetData runs
 * the parser and stores any exception instead of throwing it. GetCommandInstance first fills,
 * once, a table from CommandId to compiled constructor delegates by scanning the executing
 * assembly for attributed classes. It then picks a failure reply, a registered type or an
 * UnknownCommand and feeds it the package data, swapping in a FailureReplyCommand when parsing
 * raises CommandFailureResponseException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace BridaLio.TeltaDor.Commands
{
    public abstract class Command
    {
        /// <summary>
        /// Signature of the dynamic methods built by GetActivator, so each registered type is
        /// created by a direct constructor call instead of a reflection lookup for every package.
        /// </summary>
        private delegate Command ObjectActivatorDelegate();

        public readonly CommandDescriptor Descriptor;

        /// <summary>
        /// Set only by SetData when DeserializeData throws; IsInvalid and
        /// IsInvalidOrFailureResponse both depend on it being non-null.
        /// </summary>
        public Exception InvalidDataException { get; private set; }

        public bool IsInvalid { get { return InvalidDataException != null; } }

        /// <summary>
        ///     The used Command Name
        /// </summary>
        public virtual string Name
        {
            get
            {
                return Descriptor.Name;
            }
        }

        public CommandId Id { get { return Descriptor.Id; } }

        /// <summary>
        /// Each of these three flags compares the CommandType part of Id with a different value, so
        /// at most one of them is true.
        /// </summary>
        public bool IsRequest { get { return Id.CommandType == BridaLio.TeltaDor.Commands.CommandTypes.Request; } }
        public bool IsResponse { get { return Id.CommandType == BridaLio.TeltaDor.Commands.CommandTypes.Response; } }
        public bool IsFailureResponse { get { return Id.CommandType == BridaLio.TeltaDor.Commands.CommandTypes.FailureResponse; } }

        public bool IsInvalidOrFailureResponse
        {
            get
            {
                return IsInvalid || IsFailureResponse;
            }
        }

        /// <summary>
        /// For a request this is the object's own runtime type; otherwise it is the descriptor's
        /// related type, e.g. GetDateTimeResponse yields GetDateTimeRequest from its attribute.
        /// </summary>
        public Type RequestCommandType
        {
            get
            {
                if (IsRequest)
                    return GetType();

                return Descriptor.RelatedCommandType;
            }
        }

        /// <summary>
        /// Mirror of RequestCommandType: a request yields its descriptor's related type, e.g.
        /// GetDateTimeRequest yields GetDateTimeResponse.
        /// </summary>
        public Type ResponseCommandType
        {
            get
            {
                if (IsResponse)
                    return GetType();

                return Descriptor.RelatedCommandType;
            }
        }

        public bool HasFlashDelay { get { return Descriptor.IsFlashWriteCommand; } }

        /// <summary>
        /// Lets commands without an attribute supply a descriptor directly, as UnknownCommand does
        /// with one built from the bare id.
        /// </summary>
        protected Command(CommandDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        /// <summary>
        ///     Base constructor for creating a command without passing any parameter.
        ///     ---------------------------------------------------------------------
        ///     This constructor can only be used, if the class is marked with the CommandAttribute.
        /// </summary>
        public Command()
        {
            // Reads the attribute of the runtime subclass, and only one declared directly on it,
            // so SetDateTimeRequest gets its own 0x04/0x81 descriptor even though it derives from
            // GetDateTimeResponse. The subclasses' implicit parameterless constructors reach this
            // one, and those are what the compiled activators call.
            CommandAttribute attr = GetCommandAttribute(GetType());
            if (attr == null)
            {
                throw new Exception("The default constructor of the Command class can only be used, if the derived class is marked with a CommandAttribute.");
            }

            Descriptor = attr.CommandDescriptor;
        }

        /// <summary>
        ///     Used to do the command-specific deserialization of some given data
        ///     Override this method to extract the payload of a certain command
        /// </summary>
        /// <param name="data">Byte Array which is containing the data e.g. received by the device</param>
        protected virtual void DeserializeData(byte[] data)
        {
            /* do nothing */
        }

        /// <summary>
        /// Null counts as length zero. An empty payload when min is positive raises
        /// CommandFailureResponseException, which GetCommandInstance turns into a
        /// FailureReplyCommand, while a shorter non-empty payload raises CommandPayloadTooSmall.
        /// There is no upper bound: with min 2, 0 bytes takes the failure path, 1 byte is too small
        /// and 5 bytes pass.
        /// </summary>
        protected void AssertDataSizeMin(byte[] data, int min)
        {
            int size = 0;
            if (data != null)
                size = data.Length;

            if (size == 0 && min > 0)
                throw new CommandFailureResponseException(this, null);

            if (size < min)
                throw new CommandPayloadTooSmall(this, data, min);
        }

        /// <summary>
        /// Both bounds are inclusive and null counts as zero; unlike AssertDataSizeMin, an empty
        /// payload gets no failure-response treatment and passes when min is 0.
        /// </summary>
        protected void AssertDataSizeRange(byte[] data, int min, int max)
        {
            int size = 0;
            if (data != null)
                size = data.Length;

            if (size < min)
                throw new CommandPayloadTooSmall(this, data, min);

            if (size > max)
                throw new CommandPayloadTooLarge(this, data, max);
        }

        /// <summary>
        /// The length must equal one of the allowed sizes. Otherwise a plain Exception is thrown,
        /// which SetData stores without GetCommandInstance replacing the command. Example: allowed
        /// 6 with 5 bytes received gives "Received data size (5 Byte(s)) invalid (Expected: 6
        /// Byte(s))".
        /// </summary>
        protected void AssertDataSize(byte[] data, params int[] allowedSize)
        {
            int size = 0;
            if (data != null)
                size = data.Length;

            if (!allowedSize.Contains(size))
            {
                if (allowedSize.Length == 1)
                {
                    throw new Exception(string.Format("Exception in command \"{0}\": Received data size ({1} Byte(s)) invalid (Expected: {2} Byte(s)).", Name, size, allowedSize[0]));
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (int i in allowedSize)
                    {
                        sb.Append(i.ToString());
                        // The separator is left out after the value equal to the last allowed
                        // size, so sizes 1 and 2 are listed as "1, 2".
                        if (i != allowedSize[allowedSize.Length - 1])
                            sb.Append(", ");
                    }
                    throw new Exception(string.Format("Exception in command \"{0}\": Received data size ({1} Byte(s)) invalid (Expected (one of): {2} Byte(s)).", Name, size, sb.ToString()));
                }
            }
        }

        protected void AssertValidString(string value)
        {
            if (value == null)
            {
                return;
            }

            bool containsInvalidChars = false;
            foreach (char c in value)
            {
                if (c < ' ')
                {
                    containsInvalidChars = true;
                    break;
                }
            }

            if (containsInvalidChars)
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in value)
                {
                    if (c >= ' ')
                        sb.Append(c);
                    else
                        sb.Append(string.Format("\\u{0:X4}", (int)c));
                }

                throw new Exception("Exception in command \"" + Name + "\": Received a string with invalid characters ('" + sb.ToString() + "')");
            }
        }

        /// <summary>
        ///     Gets the specific data payload of the command
        ///     Override this method to send a command with a payload
        /// </summary>
        /// <returns>byte Array representation of the payload</returns>
        public virtual byte[] GetData()
        {
            return null; /* do nothing */
        }

        /// <summary>
        /// Runs the subclass parser and turns any exception into a false return plus
        /// InvalidDataException, so callers check the result rather than catch.
        /// </summary>
        public bool SetData(byte[] data)
        {
            try
            {
                DeserializeData(data);
            }
            catch (Exception e)
            {
                InvalidDataException = e;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Payload bytes are listed as lowercase two-digit hex, each followed by a space, e.g. 0x0A
        /// and 0xFF give "0a ff "; a null payload leaves only the id part.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            byte[] data = GetData();
            if (data != null)
            {
                foreach (byte c in data)
                {
                    sb.Append(string.Format("{0:x2} ", c));
                }
            }

            return "Cmd(" + Id.ToString() + ") " + sb.ToString();
        }

        /// <summary>
        /// Builds a dynamic method that runs newobj on the type's public parameterless constructor
        /// and returns the new object, then wraps it in the delegate type.
        /// </summary>
        private static ObjectActivatorDelegate GetActivator(Type t)
        {
            ConstructorInfo ctor = t.GetConstructor(Type.EmptyTypes);
            DynamicMethod dynMethod = new DynamicMethod("CreateInstance", t, null);
            ILGenerator gen = dynMethod.GetILGenerator();
            gen.Emit(OpCodes.Newobj, ctor);
            gen.Emit(OpCodes.Ret);
            return (ObjectActivatorDelegate)dynMethod.CreateDelegate(typeof(ObjectActivatorDelegate));
        }

        #region Command Instance Generator

        /// <summary>
        /// Shared static state: the flag and the table are filled once under syncRoot and
        /// afterwards only read by GetCommandInstance.
        /// </summary>
        private static bool isInitialized = false;
        private static object syncRoot = new object();
        private static Dictionary<CommandId, ObjectActivatorDelegate> knownCommandTypes = new Dictionary<CommandId, ObjectActivatorDelegate>();

        /// <summary>
        /// The unlocked test skips the lock once the table is filled, and the test inside the lock
        /// stops a second thread from adding the same ids again, which Dictionary.Add would reject
        /// with ArgumentException. The flag is set only after every type has been added. Two
        /// attributed classes sharing one id also make Add throw.
        /// </summary>
        private static void InitializeKnownCommandTypes()
        {
            if (isInitialized)
                return;

            lock (syncRoot)
            {
                if (isInitialized)
                    return;

                Assembly assembly = Assembly.GetExecutingAssembly();
                foreach (Type t in GetTypesWithCommandAttribute(assembly))
                {
                    var attr = GetCommandAttribute(t);
                    // Skips any type the scan returned whose attribute is not declared directly on
                    // that type.
                    if (attr != null)
                    {
                        knownCommandTypes.Add(attr.CommandDescriptor.Id, GetActivator(t));
                    }
                }

                isInitialized = true;
            }

        }

        /// <summary>
        /// Lazy iterator over every type in the assembly that carries a CommandAttribute.
        /// </summary>
        private static IEnumerable<Type> GetTypesWithCommandAttribute(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.GetCustomAttributes(typeof(CommandAttribute), true).Length > 0)
                {
                    yield return type;
                }
            }
        }

        public static CommandAttribute GetCommandAttribute(Type t)
        {
            // Only attributes declared on t itself count, and anything but exactly one yields
            // null.
            object[] attr = t.GetCustomAttributes(typeof(CommandAttribute), false);
            if (attr.Length != 1)
                return null;

            return attr[0] as CommandAttribute;
        }

        /// <summary>
        /// Creates an Instance of the Command which is contained in the Package
        /// </summary>
        /// <param name="package">The package which contains the CommandID</param>
        /// <returns></returns>
        public static Command GetCommandInstance(Package package)
        {
            // Initialize the internal dictionary of known command types
            InitializeKnownCommandTypes();


            // The CommandType of this id decides which of the three paths below builds the
            // command.
            CommandId commandId = new CommandId(package.Command, package.Parameter);
            Command cmd = null;

            // Failure responses never use the table, whatever types are registered.
            if (commandId.CommandType == CommandTypes.FailureResponse)
            {
                cmd = new FailureReplyCommand(commandId);
            }
            else
            {
                ObjectActivatorDelegate activator;
                if (knownCommandTypes.TryGetValue(commandId, out activator))
                {
                    // Each call yields a new instance, built through the attribute-reading base
                    // constructor.
                    cmd = activator();
                }
                else
                {
                    // Ids with no registered type still produce a command, which keeps the raw
                    // bytes.
                    cmd = new UnknownCommand(commandId);
                }
            }

            // A failed parse keeps the command, now marked invalid. Only a
            // CommandFailureResponseException, such as AssertDataSizeMin throws for an empty
            // payload, swaps in a FailureReplyCommand; that command is fed the same data, and its
            // result is not checked.
            if (!cmd.SetData(package.Data))
            {
                if (cmd.InvalidDataException is CommandFailureResponseException)
                {
                    cmd = new FailureReplyCommand(commandId);
                    cmd.SetData(package.Data);
                }
            }

            return cmd;
        }

        #endregion
    }

    /// <summary>
    /// Allows one attribute per class and is not inherited, so each derived command such as
    /// SetDeviceNameRequest must declare its own id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CommandAttribute : Attribute
    {
        public readonly CommandDescriptor CommandDescriptor;

        /// <summary>
        /// Every overload ends here with one descriptor. Several that take a shortName but no name
        /// pass it on as the name too, and those without CommandTypes leave the type to CommandId's
        /// two-byte constructor.
        /// </summary>
        public CommandAttribute(CommandDescriptor commandDescriptor)
        {
            this.CommandDescriptor = commandDescriptor;
        }

        public CommandAttribute(CommandId commandId, Type relatedCommandType, string shortName, string name, bool isFlashWriteCommand)
            : this(new CommandDescriptor(commandId, relatedCommandType, shortName, name, isFlashWriteCommand))
        {
        }

        public CommandAttribute(CommandId commandId, Type relatedCommandType, string shortName, string name)
            : this(new CommandDescriptor(commandId, relatedCommandType, shortName, name))
        {
        }

        public CommandAttribute(CommandId commandId, Type relatedCommandType, string shortName, bool isFlashWriteCommand)
            : this(new CommandDescriptor(commandId, relatedCommandType, shortName, isFlashWriteCommand))
        {
        }

        public CommandAttribute(CommandId commandId, Type relatedCommandType, string shortName)
            : this(commandId, relatedCommandType, shortName, shortName)
        {
        }

        public CommandAttribute(CommandId commandId, Type relatedCommandType)
            : this(commandId, relatedCommandType, null)
        {
        }

        public CommandAttribute(CommandId commandId)
            : this(commandId, null)
        {
        }

        public CommandAttribute(byte mainCmdId, byte subCmdId)
            : this(mainCmdId, subCmdId, null)
        {
        }

        public CommandAttribute(byte mainCmdId, byte subCmdId, string shortName)
            : this(new CommandId(mainCmdId, subCmdId), null, shortName)
        {
        }

        public CommandAttribute(byte mainCmdId, byte subCmdId, string shortName, bool isFlashWriteCommand)
            : this(new CommandId(mainCmdId, subCmdId), null, shortName, isFlashWriteCommand)
        {
        }

        public CommandAttribute(byte mainCmdId, byte subCmdId, string shortName, string name)
            : this(new CommandId(mainCmdId, subCmdId), null, shortName, name)
        {
        }

        public CommandAttribute(byte mainCmdId, byte subCmdId, string shortName, string name, bool isFlashWriteCommand)
            : this(new CommandId(mainCmdId, subCmdId), null, shortName, name, isFlashWriteCommand)
        {
        }

        public CommandAttribute(CommandTypes commandType, byte mainCmdId, byte subCmdId, Type relatedCommandType, string shortName, string name, bool isFlashWriteCommand)
            : this(new CommandId(commandType, mainCmdId, subCmdId), relatedCommandType, shortName, name, isFlashWriteCommand)
        {
        }

        public CommandAttribute(CommandTypes commandType, byte mainCmdId, byte subCmdId, Type relatedCommandType, string shortName, string name)
            : this(new CommandId(commandType, mainCmdId, subCmdId), relatedCommandType, shortName, name)
        {
        }

        public CommandAttribute(CommandTypes commandType, byte mainCmdId, byte subCmdId, Type relatedCommandType, string shortName, bool isFlashWriteCommand)
            : this(new CommandId(commandType, mainCmdId, subCmdId), relatedCommandType, shortName, shortName, isFlashWriteCommand)
        {
        }

        public CommandAttribute(CommandTypes commandType, byte mainCmdId, byte subCmdId, Type relatedCommandType, string shortName)
            : this(new CommandId(commandType, mainCmdId, subCmdId), relatedCommandType, shortName, shortName)
        {
        }

        public CommandAttribute(CommandTypes commandType, byte mainCmdId, byte subCmdId, Type relatedCommandType)
            : this(new CommandId(commandType, mainCmdId, subCmdId), relatedCommandType, null)
        {
        }
    }

}
