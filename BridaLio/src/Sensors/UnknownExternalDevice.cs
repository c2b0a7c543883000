/*
 * Device that the factory creates for any ExternalDeviceType it does not list: it reports no
 * config, supplies no read requests and handles no replies.
 */
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors
{
    public class UnknownExternalDevice : ExternalDevice
    {


        public override bool HasConfig => false;

        public UnknownExternalDevice(ExternalDeviceType sensorType, slControlDevice owner)
            : base(sensorType, owner)
        {
        }

        /// <summary>
        /// Returns null rather than an empty array for all three request sets.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return null;
        }

        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            return null;
        }

        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            return null;
        }

        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Returns false for every reply.
            return false;
        }
    }
}
