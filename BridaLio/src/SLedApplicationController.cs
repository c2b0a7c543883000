using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaLio.Configuration;
using BridaLio.DeviceList;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.DataLink;
using BridaLio.DeviceManagement;
using BridaLio.Utils;
using Logging;
using System.Threading;
using Microsoft.Win32;
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// (Singleton) class to control all aspects of the library.
    /// </summary>
    public class SLedApplicationController : Singleton<SLedApplicationController>, IDisposable
    {
        /// <summary>
        /// RSSI thresholds in dBm for rating device reception; more negative is worse, so a reading
        /// of -90 is below good but above medium.
        /// </summary>
        public const sbyte DEV_RECEIPTION_RSSI_GOOD = -85;
        public const sbyte DEV_RECEIPTION_RSSI_MEDIUM = -92;
        public const sbyte DEV_RECEIPTION_RSSI_POOR = -95;

        private volatile bool disposed = false;
        private bool wasConnectedBeforeStandby = false;

        /// <summary>
        /// list with all known devices
        /// </summary>
        public slControlDeviceList KnownDevices { get { return this.KnownDevicesManager.KnownDevices; } }
        /// <summary>
        /// group tree with all known devices
        /// </summary>
        public slControlGroupTree KnowDevicesTree { get { return this.KnownDevicesManager.KnownDevicesTree; } }

        /// <summary>
        /// Owns the known device list and tree; the constructor builds it with the same IOHub and
        /// dongle instance used here.
        /// </summary>
        public KnownDevicesManager KnownDevicesManager { get; private set; }

        /// <summary>
        /// Fixed address 0xF0000001 is used for exclusive mode while the stick is initialized.
        /// </summary>
        public slControlDevice USBDongle { get; private set; }

        /// <summary>
        /// The IOController handling all incoming and outgoing packages.
        /// </summary>
        public IOHub IOController { get; private set; }

        /// <summary>
        /// The password used for communication with modules in actual network
        /// </summary>
        private ushort wirelessPassword = 0;
        /// <summary>
        /// The password to set in the connected USB-Stick
        /// </summary>
        public ushort WirelessPassword
        { 
            get { return wirelessPassword; }
            set
            {
                // With an open link the stick must accept the value first; the field is then
                // updated only on success. Without a link the value is just stored.
                if (this.IOController.DataLink != null && this.IOController.DataLink.IsOpen)
                {
                    // A blocked change throws WirelessPasswordChangeBlockedException from
                    // SetUSBStickWirelessPassword before this check; a plain false becomes this
                    // generic exception.
                    if (!this.SetUSBStickWirelessPassword(value)) throw new Exception("Could not set wireless password!");
                }
                else
                { 
                    wirelessPassword = value;
                }
            }
        }

        private WirelessChannels wirelessChannel = WirelessChannels.Channel0;
        /// <summary>
        /// The wireless channel to send the Simple wireless protocol commands to.
        /// </summary>
        public WirelessChannels WirelessChannel
        {
            get { return wirelessChannel; }
            set
            {
                // Choosing a channel by hand turns off the channel scan of the known devices
                // manager.
                this.AutoDetectWirelessChannel = false;
                this.wirelessChannel = value;
                // Does nothing without an open link, and may fall back to channel 0 if the stick
                // rejects the value.
                SetUSBStickWirelessChannel();
            }
        }

        /// <summary>
        /// Determines whether the backend shall auto detect the wireless channel of new modules [default: true]
        /// </summary>
        public bool AutoDetectWirelessChannel
        {
            get
            {
                // No own field; the value lives in the known devices manager, so it must exist
                // before this is read.
                return this.KnownDevicesManager.ChannelScanEnabled;
            }
            set
            {
                this.KnownDevicesManager.ChannelScanEnabled = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SLedApplicationController()
        {
            Log.Debug("Creating SLedApplicationController");
            // The IOHub must exist before the dongle and manager, which both take it in their
            // constructors.
            this.IOController = new IOHub();
            this.IOController.OnInvalidCommandReceived += IOController_OnInvalidCommandReceived;
            this.IOController.HostAddress = 0;

            Log.Debug("  Creating USB-Dongle device");
            this.USBDongle = new slControlDevice(0xF0000001u, HWDeviceTypes.USB_Stick, null, this.IOController);

            Log.Debug("  Creating KnownDevicesManager");
            this.KnownDevicesManager = new KnownDevicesManager(this.IOController, this.USBDongle);

            // The dongle is pinned in the known device list.
            this.KnownDevices.Add(this.USBDongle).IsPinned = true;
            // Subscribes to a static system event; Close unsubscribes, otherwise the static event
            // keeps this instance alive.
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

            Log.Debug("  SLedApplicationController constructor finished");
        }


        // close datalink on standby and reconnect on resume
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            try
            {
                if (e.Mode == PowerModes.Suspend)
                {                    
                    if (this.IOController.DataLink != null && this.IOController.DataLink.IsOpen)
                    {
                        // Remembered so that resume only reconnects links that were open before
                        // standby.
                        this.wasConnectedBeforeStandby = true;
                        this.IOController.DataLink.Close();
                    }
                    else
                    {
                        this.wasConnectedBeforeStandby = false;
                    }
                }
                else if (e.Mode == PowerModes.Resume)
                {
                    if (this.wasConnectedBeforeStandby)
                    {
                        try
                        {
                            // Reopens the same link object and reruns initialization with the
                            // password set to 0.
                            this.IOController.DataLink.Open();
                            this.InitializeUSBStick(true);
                        }
                        catch
                        {
                            // If reopening fails, the link is detached before disposal so no
                            // caller sees a disposed link; errors here are swallowed.
                            try
                            {
                                ISLedDataLink aDataLink = this.IOController.DataLink;
                                this.IOController.DataLink = null;
                                aDataLink.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void IOController_OnInvalidCommandReceived(IOHub sender, Package package, TeltaDor.Commands.Command cmd)
        {
            Log.Error(cmd.InvalidDataException.Message);
        }

        /// <summary>
        /// Initializes the USB-Stick.
        /// </summary>
        /// <param name="setUSBStickPassword">true, if the USB-Stick password should be set to 0 afterwards</param>
        private void InitializeUSBStick(bool setUSBStickPassword)
        {
            // Exclusive mode for the dongle address during setup; the finally block always
            // releases it, even when initialization throws.
            this.IOController.EnableExclusiveMode(this.USBDongle.Address);
            try
            {
                Thread.Sleep(500); //give the dongle time to answer...
                // Start with protocol version 1 so the first queries work with any stick; raised
                // to 2 below once serial CRC support is confirmed.
                Package.DefaultProtocolVersion = 1; // Assuming that the stick has no Serial CCITT CRC. This will be updated after the device information has been read.
                // Properties must be read before IsActivated and Capabilities below are
                // meaningful.
                if (this.USBDongle.CheckOnlineStatus(0, 0) && this.USBDongle.RefreshDeviceProperties(true))
                {
                    if (!this.USBDongle.IsActivated)
                    {
                        throw new Exception("Could not initialize USB-Stick: Stick not activated! Please contact your vendor.");
                    }
                
                    // The password is set to 0 before the channel; a failure aborts without
                    // setting the channel.
                    if (setUSBStickPassword && !this.SetUSBStickWirelessPassword(0))
                    {
                        throw new Exception("Could not initialize USB-Stick: Cannot set system password! Please contact your vendor.");
                    }
                    if (this.USBDongle.Capabilities.SupportsSerialCRC)
                    {
                        Package.DefaultProtocolVersion = 2;
                    }

                    this.SetUSBStickWirelessChannel();
                }
                else
                {
                    throw new Exception("Could not initialize USB-Stick");
                }
            }
            finally
            {
                this.IOController.DisableExclusiveMode(this.USBDongle.Address);
            }
        }

        /// <summary>
        /// Sets the wireless channel of the connected USB-Stick.
        /// </summary>
        private void SetUSBStickWirelessChannel()
        {
            if (IOController.DataLink != null && IOController.DataLink.IsOpen)
            {
                try
                {
                    // An unsupported channel raises ArgumentOutOfRangeException; the fallback
                    // stores channel 0 so the getter reflects what the stick uses.
                    USBDongle.SetWirelessChannel(wirelessChannel);
                }
                catch (ArgumentOutOfRangeException)
                {
                    Log.Warning("USB Stick does not support wireless channel {0}. Switched to channel 0.", (int)wirelessChannel);
                    wirelessChannel = WirelessChannels.Channel0;
                    // Not guarded; if channel 0 also fails the exception propagates.
                    this.USBDongle.SetWirelessChannel(wirelessChannel);
                }
            }
        }

        /// <summary>
        /// Closes the current connection (if any) to a USB-Stick and releases all resources.
        /// </summary>
        private void Close()
        {            
            // Order: detach handlers first so no power event reopens a link that is about to be
            // disposed.
            this.IOController.OnInvalidCommandReceived -= IOController_OnInvalidCommandReceived;
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            if (this.IOController.DataLink != null)
            {
                this.IOController.DataLink.Dispose();
            }
            this.KnownDevicesManager.Dispose();
            this.USBDongle.Dispose();
        }

        /// <summary>
        /// Disposes the SLedApplicationController releasing all resources.
        /// Calling <see cref="Close"/> to close existing connection is performed automatically.
        /// </summary>
        public void Dispose()
        {
            // Repeat calls do nothing; disposed is set in finally, so a throwing Close is never
            // retried.
            if (this.disposed) return;
            try
            {
                this.Close();
            }
            finally
            {
                this.disposed = true;
            }
        }

        #region Connection related methods
        /// <summary>
        /// Connects to the USB-Stick by searching for a known COM port.
        /// </summary>
        /// <param name="setUSBPassword">true, if the USB-Stick password should be set to 0</param>
        /// <returns>true, if connection could be opened</returns>
        public bool Connect(bool setUSBPassword)
        {
            // Searches COM ports by the listed device names; only the first match found is used.
            ComPortFinder.COMPortInfo comPortInfo = ComPortFinder.FindComPort(new string[] { "zenraTo USB", "fenvozo USB" });
            if (comPortInfo != null)
            {
                ConnectionConfiguration config = new ConnectionConfiguration() { ConnectionType = ConnectionConfiguration.ConnectionTypes.Serial, ComPort = comPortInfo.Name };
                // Exceptions from the configured Connect propagate, so true means only that a port
                // was found and initialization did not throw.
                Connect(config, setUSBPassword);
                return true;
            }
            return false;
        }

        public void ConnectNetwork(string hostname, bool setUSBPassword)
        {
            // -1 means no port given; the default port is chosen in Connect.
            this.ConnectNetwork(hostname, -1, setUSBPassword);
        }

        public void ConnectNetwork(string hostname, int port, bool setUSBPassword)
        {
            ConnectionConfiguration config = new ConnectionConfiguration();
            config.ConnectionType = ConnectionConfiguration.ConnectionTypes.Network;
            // Negative ports become null, which Connect maps to 9999.
            config.NetworkPort = port >= 0 ? port : (int?)null;
            config.NetworkHost = hostname;
            this.Connect(config, setUSBPassword);
        }

        public void ConnectSerial(string comPort, bool setUSBPassword)
        {
            this.ConnectSerial(comPort, -1, setUSBPassword);
        }
        public void ConnectSerial(string comPort, int baudrate, bool setUSBPassword)
        {
            ConnectionConfiguration config = new ConnectionConfiguration();
            config.ConnectionType = ConnectionConfiguration.ConnectionTypes.Serial;
            // Negative rates become null, so SerialDataLink uses its own default rate.
            config.Baudrate = baudrate >= 0 ? baudrate : (int?)null;
            config.ComPort = comPort;
            this.Connect(config, setUSBPassword);
        }

        /// <summary>
        /// Connects to the USB-Stick via the properties contained within the given configuration.
        /// </summary>
        /// <param name="config">The configuration of the connection to use</param>
        /// <param name="setUSBPassword">true, if the USB-Stick password should be set to 0</param>
        public void Connect(ConnectionConfiguration config, bool setUSBPassword)
        {
            ISLedDataLink newDL = null;
            switch (config.ConnectionType)
            {
                case ConnectionConfiguration.ConnectionTypes.Serial:
                    int? nullableBaud = config.Baudrate;
                    // Only a positive baud rate is passed; null or zero uses the link's default
                    // rate.
                    if (nullableBaud.HasValue && nullableBaud.GetValueOrDefault() > 0 && config.Baudrate.HasValue)
                    {
                        newDL = new SerialDataLink(config.ComPort, config.Baudrate.Value);
                    }
                    else
                    {
                        newDL = new SerialDataLink(config.ComPort);
                    }
                    break;
                case ConnectionConfiguration.ConnectionTypes.Network:
                    // An empty or null host falls back to a fixed default address.
                    string host = !String.IsNullOrEmpty(config.NetworkHost) ? config.NetworkHost : "192.168.178.106";
                    int port = config.NetworkPort == null ? 9999 : config.NetworkPort.Value;
                    newDL = new NetworkDataLinkClient(host, port);
                    break;
            }

            // An unknown connection type leaves newDL null and the call returns without changing
            // anything.
            if (newDL != null)
            {
                ISLedDataLink oldDL = null;
                try
                {
                    // The new link is opened before replacing the current one, so an open failure
                    // leaves the existing connection untouched.
                    newDL.Open();
                    oldDL = this.IOController.DataLink; //save current datalink.
                }
                catch (Exception e)
                {
                    newDL.Dispose();
                    Log.Exception(e);
                    // Rethrowing with "throw e" resets the stack trace of the original exception.
                    throw e;
                }

                try
                {
                    // The new link is installed before initialization because the stick is reached
                    // through IOController.DataLink.
                    this.IOController.DataLink = newDL;

                    this.InitializeUSBStick(setUSBPassword);

                    this.KnownDevicesManager.NetScanner.TriggerScanLazy();
                }
                finally
                {
                    // The old link is disposed whether or not initialization succeeds; on failure
                    // the new link stays installed.
                    if (oldDL != null)
                        oldDL.Dispose();
                }
            }
        }

        /// <summary>
        /// Disconnects from the USB-Stick.
        /// </summary>
        public void Disconnect()
        {
            // If IsConnected is true but DataLink is null, dataLink.Dispose below throws a
            // NullReferenceException.
            if (this.IOController.IsConnected || this.IOController.DataLink != null)
            {
                ISLedDataLink dataLink = this.IOController.DataLink;
                this.IOController.DataLink = null;
                dataLink.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Sets the password to use for wireless connection of the USB-Stick.
        /// </summary>
        /// <param name="newPassword">The new password</param>
        /// <returns>true, if password could be changed</returns>
        public bool SetUSBStickWirelessPassword(ushort newPassword)
        {
            if (this.IOController.DataLink != null && this.IOController.DataLink.IsOpen)
            {
                try
                {
                    // The stored password changes only after the stick confirms; false or a closed
                    // link returns false and keeps the old value.
                    if (USBDongle.SetWirelessPassword(newPassword))
                    {
                        this.wirelessPassword = newPassword;
                        return true;
                    }
                }
                catch (WirelessPasswordChangeBlockedException)
                {
                    Log.Information("USB Stick wireless password change blocked => wait");
                    // Rethrown so callers can wait and retry; the property setter lets it pass
                    // through unchanged.
                    throw;
                }
            }
            return false;
        }
    }
}
