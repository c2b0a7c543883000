/*
 * Abstract base for devices attached to an owning slControlDevice. A static factory maps an
 * ExternalDeviceType to a concrete subclass and hands it the owner's load-state callback. Each
 * subclass supplies three sets of read requests (static, config and volatile) and interprets the
 * matching replies in ProcessReceivedCommand. The base keeps the shared identity fields, raises
 * property-change notifications and holds a disposed flag that CheckDisposed tests.
 */
using System;
using System.ComponentModel;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors
{
    public abstract class ExternalDevice : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Signature for a command round trip: it takes the request, a timeout and a retry count,
        /// and returns a Command.
        /// </summary>
        public delegate Command SendCommandDelegate(Command request, int timeout, int retryCount);

        /// <summary>
        /// Callback through which a device reports a load state for a DeviceProperties value to its
        /// owner.
        /// </summary>
        public delegate void SetPropertiesLoadStateDelegate(DeviceProperties properties, bool state);
        /// <summary>
        /// CreateTypeInstance sets this for each listed type; the UnknownExternalDevice it returns
        /// for other types keeps null here.
        /// </summary>
        protected SetPropertiesLoadStateDelegate ownerLoadStateSetCallback;



        public ExternalDeviceType SensorType { get; }
        public bool StaticDataLoaded { get; set; }
        public slControlDevice Owner { get; }
        private bool isDisposed;

        public Version FirmwareVersion { get; set; }
        public Version HardwareVersion { get; set; }
        public UInt16 HardwareType { get; set; }
        public string SerialNumber { get; set; }

        /// <summary>
        /// False unless a subclass overrides it.
        /// </summary>
        public virtual bool HasConfig { get { return false; } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected ExternalDevice(ExternalDeviceType sensorType, slControlDevice owner)
        {
            SensorType = sensorType;
            Owner = owner;
        }

        /// <summary>
        /// Returns null for Unknown, and an UnknownExternalDevice for any
        /// type not listed. Galvitor and GalvitorOne both build a GalvitorOne, and the two Quazhar types
        /// share one class that keeps the passed type.
        /// </summary>
        public static ExternalDevice CreateTypeInstance(ExternalDeviceType type, slControlDevice owner, SetPropertiesLoadStateDelegate ownerLoadStateSetCallback)
        {
            switch (type)
            {
                case ExternalDeviceType.Unknown:
                    return null;
                case ExternalDeviceType.Ralab:
                    // The object initializer assigns the callback only after the subclass
                    // constructor has finished, so no constructor can use it.
                    return new RalabMotionSensor(owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.Galvitor:
                case ExternalDeviceType.GalvitorOne:
                    return new Galvitor.GalvitorOne(type, owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.GalvitorPure:
                    return new Galvitor.GalvitorPure(type, owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.QuazharERS:
                case ExternalDeviceType.QuazharIRS:
                    return new QuazharMotionSensor(type, owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.AsetronicsAselight:
                    return new ASELightMotionSensor(owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.AdditionalRgbwLight:
                    return new RgbwController(owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.NordicFireFlyConverter:
                    return new NordicFireFlyConverter(owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                case ExternalDeviceType.PhotinusPilg:
                    return new PhotinusPilg(owner) { ownerLoadStateSetCallback = ownerLoadStateSetCallback };
                default:
                    // No callback is assigned on this path.
                    return new UnknownExternalDevice(type, owner);

            }
        }

        /// <summary>
        /// Each of these three returns the register reads for one kind of data, and
        /// ProcessReceivedCommand takes the replies and returns a bool.
        /// </summary>
        internal abstract ReadExternalDeviceCommandRequest[] GetStaticReadCommands();

        internal abstract ReadExternalDeviceCommandRequest[] GetConfigReadCommands();

        internal abstract ReadExternalDeviceCommandRequest[] GetVolatileReadCommands();

        internal abstract bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd);

        public void CheckDisposed()
        {
            // The exception uses the runtime type's name, so it names the concrete subclass.
            if (isDisposed) throw new ObjectDisposedException(this.GetType().Name);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only sets the flag, so an override that skips the base call leaves CheckDisposed
        /// passing.
        /// </summary>
        public virtual void Dispose()
        {
            isDisposed = true;
        }
    }
}
