/*
 * Gives the application one static GPS source. It is backed either by a DotSpatial NMEA
 * interpreter reading a serial port or by the Windows Location API watcher, and interfaceType
 * chooses which one; the static constructor seeds that value from the application settings. Each
 * backend is created lazily on first access and wired to private handlers. These translate its
 * events into this class's PositionChanged, Connected, Disconnected and HasPositionChanged events,
 * and each handler returns early unless its backend is the current interface type. Position,
 * HasPosition, IsConnected, Connect and Disconnect all dispatch on interfaceType, and they fall
 * back to an invalid or false result or do nothing for None.
 */
using System;
using System.Linq;
using System.Device;
using System.Device.Location;
using DotSpatial.Positioning;
using System.IO.Ports;
using Logging;


namespace SLedConfigurator.GPS
{
    /// <summary>
    /// Handles GPS positioning
    /// </summary>
    public static class GPSController
    {
        /// <summary>
        /// The type of GPS interfaces supported by this class
        /// </summary>
        public enum GPSInterfaceType
        {
            /// <summary>
            /// No GPS connection is configured.
            /// </summary>
            None,
            /// <summary>
            /// The GPS receiver is connected through a serial (COM) port and provides a NMEA string.
            /// </summary>
            NmeaComPort,
            /// <summary>
            /// Uses the Windows Location API to determine the position.
            /// </summary>
            WindowsLocationAPI,
        }

        /// <summary>
        /// Last IsUnknown state seen from the Windows watcher; it starts true, so the first known
        /// Windows position raises HasPositionChanged.
        /// </summary>
        private static bool winPrevUnknownPosition = true;
        /// <summary>
        /// Last Windows status acted on; starting at Disabled means an initial Disabled report is
        /// ignored, while Initializing or Ready raises Connected.
        /// </summary>
        private static GeoPositionStatus winPrevStatus = GeoPositionStatus.Disabled;
        /// <summary>
        /// Stays None unless the static constructor parses a valid setting or a caller assigns
        /// InterfaceType.
        /// </summary>
        private static GPSInterfaceType interfaceType = GPSInterfaceType.None;

        /// <summary>
        /// NMEA interpreter for interface type NmeaComPort
        /// </summary>
        public static NmeaInterpreter NmeaInterpreter
        {
            get
            {
                // The first read runs CreateNmeaInterpreterInstance, so even Disconnect or
                // IsConnected can construct the interpreter and subscribe its handlers.
                return nmeaInterpreter.Value;
            }
        }
        /// <summary>
        /// Lazy&lt;T&gt; with only a factory uses its thread-safe default mode, so the factory and
        /// its event subscriptions run once.
        /// </summary>
        private static Lazy<NmeaInterpreter> nmeaInterpreter = new Lazy<DotSpatial.Positioning.NmeaInterpreter>(CreateNmeaInterpreterInstance);

        /// <summary>
        /// Windows location watcher for interface type WindowsLocationAPI
        /// </summary>
        public static GeoCoordinateWatcher WinLocationWatcher
        {
            get
            {
                return winLocationWatcher.Value;
            }
        }
        private static Lazy<GeoCoordinateWatcher> winLocationWatcher = new Lazy<GeoCoordinateWatcher>(CreateWinLocationWatcherInstance);

        /// <summary>
        /// Gets the current position provided by the GPS receiver
        /// </summary>
        public static Position Position
        {
            get
            {
                 // With None the result is Position.Invalid, and neither backend is touched or
                 // created.
                 switch (interfaceType)
                    {
                        case GPSInterfaceType.NmeaComPort:
                            return NmeaInterpreter.Position;
                        case GPSInterfaceType.WindowsLocationAPI:
                            // The raw Windows reading goes through the accuracy filter, so a known
                            // but imprecise location still comes back as Position.Invalid.
                            return ToDotSpatialPosition(WinLocationWatcher.Position);
                        default:
                            return Position.Invalid;
                    }
            }
        }

        /// <summary>
        /// Returns the communication device of the NMEA interpreter or null if the NMEA interpreter or this is not of type <see cref="GPSInterfaceType.NmeaComPort"/>
        /// </summary>
        public static SerialDevice NmeaGPSDevice
        {
            get            
            {
                if(interfaceType==GPSInterfaceType.NmeaComPort  && NmeaInterpreter!=null)
                {
                    // The 'as' cast yields null when the interpreter has no device yet or its
                    // device is not a SerialDevice.
                    return NmeaInterpreter.Device as SerialDevice;
                }
                return null;
            }
        }

        /// <summary>
        /// Contains true if the GPS receiver has a valid position
        /// </summary>
        public static bool HasPosition
        {
            get
            {
                 switch (interfaceType)
                    {
                        case GPSInterfaceType.NmeaComPort:
                            return NmeaInterpreter.IsFixed;
                        case GPSInterfaceType.WindowsLocationAPI:
                            // Only IsUnknown is checked here, without the 12 m accuracy limit, so
                            // HasPosition can be true while Position returns Invalid.
                            return !WinLocationWatcher.Position.Location.IsUnknown;
                                default:
                                    return false;
                    }
            }
        }

        /// <summary>
        /// Contains true if a connection to the GPS receiver is established
        /// </summary>
        public static bool IsConnected
        {
            get
            {
              switch (interfaceType)
                    {
                        case GPSInterfaceType.NmeaComPort:
                            return NmeaInterpreter.IsRunning;
                        case GPSInterfaceType.WindowsLocationAPI:
                            // Initializing counts as connected, which matches the status handler
                            // raising Connected for both Initializing and Ready.
                            return WinLocationWatcher.Status == GeoPositionStatus.Initializing || WinLocationWatcher.Status == GeoPositionStatus.Ready;                           
                        default:
                            return false;
                    }
            }
        }

        /// <summary>
        /// Gets or sets the type of the GPS receiver´s interface.
        /// </summary>
        public static GPSInterfaceType InterfaceType
        {
            get
            {
                return interfaceType;
            }
            set
            {
                if (value != interfaceType)
                {
                    // The state is read before Disconnect because stopping the old backend changes
                    // IsConnected; the new type is then started only if the old one was running.
                    bool connected = IsConnected;
                    Disconnect();
                    interfaceType = value;
                    if (connected)
                    {
                        Connect();
                    }
                }
            }
        }

        /// <summary>
        /// Raised when the position changes.
        /// </summary>
        public static event PositionDelegate PositionChanged;

        /// <summary>
        /// Raised when the GPS receiver connects
        /// </summary>
        public static event EventHandler Connected;

        /// <summary>
        /// Raised when the GPS receiver disconnects
        /// </summary>
        public static event EventHandler Disconnected;

        /// <summary>
        /// Raised  when <see cref="HasPosition"/> changes.
        /// </summary>
        public static event EventHandler HasPositionChanged;

        /// <summary>
        /// Delegate for position events
        /// </summary>
        /// <param name="e">The event arguments containing the position</param>
        public delegate void PositionDelegate(DotSpatial.Positioning.PositionEventArgs e);

        static GPSController()
        {
            GPSInterfaceType ifType;
            // The setting is parsed case-insensitively; an empty or unrecognised value leaves
            // None, and since None is never connected the property setter does not call Connect
            // here.
            if (Enum.TryParse(Properties.Settings.Default.GPSReceiverInterfaceType, true, out ifType))
            {
                InterfaceType = ifType;
            }
        }

        /// <summary>
        /// Subscribes every handler at creation, so the public events work no matter when the
        /// interpreter is first touched.
        /// </summary>
        private static NmeaInterpreter CreateNmeaInterpreterInstance()
        {
            NmeaInterpreter instance = new DotSpatial.Positioning.NmeaInterpreter();
            instance.Started += NmeaInterpreter_Started;
            instance.Stopped += NmeaInterpreter_Stopped;
            instance.PositionChanged += NmeaInterpreter_PositionChanged;
            instance.FixAcquired += NmeaInterpreter_FixAcquired;
            instance.FixLost += NmeaInterpreter_FixLost;            
            instance.IsFixRequired = true;
            instance.ExceptionOccurred += instance_ExceptionOccurred;
            return instance;
        }

        /// <summary>
        /// Interpreter exceptions are only logged; nothing is rethrown or reported through
        /// Disconnected.
        /// </summary>
        private static void instance_ExceptionOccurred(object sender, DotSpatial.Positioning.ExceptionEventArgs e)
        {
            Logging.Log.Exception("Exception in GPS NMEA Interpreter", e.Exception);
        }

        private static GeoCoordinateWatcher CreateWinLocationWatcherInstance()
        {
            // MovementThreshold is in metres, so PositionChanged is raised only after the reported
            // location moves at least 0.5 m.
            var instance = new GeoCoordinateWatcher(GeoPositionAccuracy.High);
            instance.PositionChanged += WinLocationWatcher_PositionChanged;
            instance.StatusChanged += WinLocationWatcher_StatusChanged;
            instance.MovementThreshold = 0.5;//m
            return instance;
        }

        private static Position ToDotSpatialPosition(GeoPosition<GeoCoordinate> winLocationPosition)
        {
            //return win position only of good position accuracy
            if (!winLocationPosition.Location.IsUnknown && winLocationPosition.Location.HorizontalAccuracy <= 12 && winLocationPosition.Location.VerticalAccuracy <= 12)
            {
                // The DotSpatial Position constructor takes longitude before latitude, which is
                // the reverse of the GeoCoordinate order.
                return new Position(new Longitude(winLocationPosition.Location.Longitude), new Latitude(winLocationPosition.Location.Latitude));
            }
            else
            {
                return Position.Invalid;
            }
        }

        private static void WinLocationWatcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            if (interfaceType != GPSInterfaceType.WindowsLocationAPI)
            {
                return;
            }
            // Repeated reports of the same status are dropped, so Connected and Disconnected fire
            // once per transition.
            if (winPrevStatus != e.Status)
            {
                switch (e.Status)
                {
                    // Losing the Windows source first publishes an invalid position, so listeners
                    // clear the old fix, and then raises Disconnected.
                    case GeoPositionStatus.NoData:
                    case GeoPositionStatus.Disabled:
                        if (PositionChanged != null)
                        {
                            PositionChanged.Invoke(new DotSpatial.Positioning.PositionEventArgs(DotSpatial.Positioning.Position.Invalid));
                        }
                        if (Disconnected != null)
                        {
                            Disconnected.Invoke(null, new EventArgs());
                        }
                        break;
                    case GeoPositionStatus.Ready:
                    case GeoPositionStatus.Initializing:
                        if (Connected != null)
                        {
                            Connected.Invoke(null, new EventArgs());
                        }
                        break;
                }
                // Every new status is recorded, including ones with no case above, so a later
                // return to an earlier status counts as a change.
                winPrevStatus = e.Status;
            }
        }

        private static void WinLocationWatcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            if (interfaceType != GPSInterfaceType.WindowsLocationAPI)
            {
                return;
            }
            // HasPositionChanged fires only when the known/unknown state flips; moving between two
            // known locations does not raise it.
            if (e.Position.Location.IsUnknown != winPrevUnknownPosition && HasPositionChanged != null)
            {
                HasPositionChanged.Invoke(null, new EventArgs());
            }
            winPrevUnknownPosition = e.Position.Location.IsUnknown;
            if (PositionChanged != null)
            {
                // The watcher's current position is read instead of e.Position, and it is passed
                // through the accuracy filter, so subscribers may receive Invalid.
                PositionChanged.Invoke(new DotSpatial.Positioning.PositionEventArgs(ToDotSpatialPosition(WinLocationWatcher.Position)));
            }
        }

        /// <summary>
        /// Both fix handlers forward the same event; listeners must read HasPosition to learn
        /// whether the fix was gained or lost.
        /// </summary>
        static void NmeaInterpreter_FixLost(object sender, EventArgs e)
        {
            if (interfaceType != GPSInterfaceType.NmeaComPort)
            {
                return;
            }
            if (HasPositionChanged != null)
            {
                HasPositionChanged.Invoke(null, e);
            }
        }

        static void NmeaInterpreter_FixAcquired(object sender, EventArgs e)
        {
            if (interfaceType != GPSInterfaceType.NmeaComPort)
            {
                return;
            }
            if (HasPositionChanged != null)
            {
                HasPositionChanged.Invoke(null, e);
            }
        }

        /// <summary>
        /// NMEA positions are passed through unchanged, with no accuracy filter like the Windows
        /// path has.
        /// </summary>
        static void NmeaInterpreter_PositionChanged(object sender, DotSpatial.Positioning.PositionEventArgs e)
        {
            if (interfaceType != GPSInterfaceType.NmeaComPort)
            {
                return;
            }
            if (PositionChanged != null)
            {
                PositionChanged.Invoke(e);
            }
        }

        /// <summary>
        /// Stopped and Started map directly to Disconnected and Connected, with none of the status
        /// deduplication used on the Windows path.
        /// </summary>
        static void NmeaInterpreter_Stopped(object sender, EventArgs e)
        {
            if (interfaceType != GPSInterfaceType.NmeaComPort)
            {
                return;
            }
            if (Disconnected != null)
            {
                Disconnected.Invoke(null, e);
            }
        }

        static void NmeaInterpreter_Started(object sender, EventArgs e)
        {
            if (interfaceType != GPSInterfaceType.NmeaComPort)
            {
                return;
            }
            if (Connected != null)
            {
                Connected.Invoke(null, e);
            }
        }

        /// <summary>
        /// Connects to the GPS receiver
        /// </summary>
        public static void Connect()
        {
            // Any failure while starting, such as a port that cannot be opened, is swallowed;
            // callers can detect it only because IsConnected stays false.
            try
            {
                switch (interfaceType)
                {
                    case GPSInterfaceType.NmeaComPort:
                        // Nothing happens when the interpreter is already running or no COM port
                        // is configured, and no event is raised in either case.
                        if (!NmeaInterpreter.IsRunning && !string.IsNullOrEmpty(Properties.Settings.Default.GPSComPort))
                        {
                            NmeaInterpreter.Start(new DotSpatial.Positioning.SerialDevice(Properties.Settings.Default.GPSComPort));
                        }
                        break;
                    case GPSInterfaceType.WindowsLocationAPI:
                        // Passing false allows the permission prompt; Start returns at once, and
                        // connection is reported later through StatusChanged.
                        WinLocationWatcher.Start(false);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects from the GPS receiver
        /// </summary>
        public static void Disconnect()
        {
            // Unlike Connect this has no try/catch, so an exception from Stop reaches the caller,
            // including the InterfaceType setter.
            switch (interfaceType)
            {
                case GPSInterfaceType.NmeaComPort:
                    NmeaInterpreter.Stop();
                    break;
                case GPSInterfaceType.WindowsLocationAPI:
                    WinLocationWatcher.Stop();
                    break;
                default:
                    break;
            }
        }
    }
}
