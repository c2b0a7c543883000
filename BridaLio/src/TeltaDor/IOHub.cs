/*
 * Sits between the application and one data link. It sends packages stamped with the host address
 * and a TTL, and it filters received packages and dispatches them to pending request waiters and
 * registered callbacks. Exclusive mode can restrict sending to a single device. Setting DataLink
 * moves the receive and framing-error subscriptions from the old link to the new one. A request
 * adds a waiter to requestWaitList before sending, retries within the total timeout and removes
 * the waiter afterwards. Callbacks live in a copy-on-write array that the receive path reads
 * without locking.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using BridaLio.TeltaDor.Commands;
using BridaLio.TeltaDor.DataLink;
using System.Threading;
using System.Text;

#endregion

namespace BridaLio.TeltaDor
{
    public class IOHub : IDisposable
    {
        // MEMBER VARIABLES  ////////////////////////////
        private bool isDisposed = false;
        /// <summary>
        /// Guards exclusiveModeDestinationAddress, which holds the device allowed in exclusive
        /// mode. Null means exclusive mode is off.
        /// </summary>
        object exclusiveModeVarLock = new object();
        uint? exclusiveModeDestinationAddress = null;
        object callbackListLock = new object();
        /// <summary>
        /// Replaced as a whole and never changed in place. Readers take one snapshot of the
        /// reference and loop over it.
        /// </summary>
        CallbackListItem[] registeredCommandCallbacks = null;

        List<WaitRequestListItem> requestWaitList = new List<WaitRequestListItem>();
        /// <summary>
        /// Dispatch takes the read lock. Request threads take the write lock to add or remove their
        /// waiter.
        /// </summary>
        ReaderWriterLockSlim requestWaitListLock = new ReaderWriterLockSlim();

        // Minimum Version of a received Package before it will be discarded
        public byte MinReceivedPackageProtocolVersion = 1;

        // CONSTANTS     ////////////////////////////
        public const uint BROADCAST_ADDRESS = 0xFFFFFFFF;
        /// <summary>
        /// The dongle address is exempt from the exclusive-mode filter in SendPackage.
        /// </summary>
        public const uint USBDONGLE_ADDRESS = 0xf0000001;
        public const uint NON_ROUTEABLE_DEVICE_ADDRESS_MASK = 0xF0000000;
        public const uint NON_ROUTEABLE_DEVICE_ADDRESS_MASK_VALUE = 0xF0000000; 
        public const byte DEFAULT_MAX_TTL = 100;
        public const int DEFAULT_REQUEST_TIMEOUT = 4000;
        public const int DEFAULT_REQUEST_RETRYCOUNT = 3;


        // PROPERTIES    ////////////////////////////

        public ISLedDataLink DataLink 
        {
            get 
            {
                return dataLink;
            }
            set 
            {
                // Handlers are detached from the old link and attached to the new one inside the
                // lock. Setting the same link again does nothing. The old link is neither closed
                // nor disposed here.
                ISLedDataLink oldDataLink = dataLink;
                lock (this)
                {
                    if (value != oldDataLink)
                    {
                        if (oldDataLink != null)
                        {
                            oldDataLink.OnPackageReceived -= new DataLinkPackageReceivedDelegate(DataLink_OnDataReceived);
                            oldDataLink.OnPackageFramingError -= new DataLinkPackageFramingError(DataLink_OnPackageFramingError);
                        }

                        dataLink = value;
                        if (dataLink != null)
                        {
                            dataLink.OnPackageReceived += new DataLinkPackageReceivedDelegate(DataLink_OnDataReceived);
                            dataLink.OnPackageFramingError += new DataLinkPackageFramingError(DataLink_OnPackageFramingError);
                        }
                    }
                }

                // Raised outside the lock and only when the link actually changed.
                if (oldDataLink != dataLink)
                    if (OnDataLinkChanged != null)
                        OnDataLinkChanged(this, oldDataLink, dataLink);
            }            
        }
        private ISLedDataLink dataLink = null;
        
        public uint HostAddress { get; set; }
        public byte MaxTTL { get; set; }
        public bool IsExclusiveModeEnabled { get { return exclusiveModeDestinationAddress != null; } }
        public bool IsConnected
        {
            get
            {
                lock (this)
                {
                    // A missing link counts as not connected.
                    return (DataLink == null ? false : DataLink.IsOpen);
                }
            }
        }

        // EVENTS        ////////////////////////////

        public delegate void DataLinkChangedDelegate(IOHub sender, ISLedDataLink oldDataLink, ISLedDataLink newDataLink);
        public event DataLinkChangedDelegate OnDataLinkChanged;

        public delegate void FramingErrorDelegate(IOHub sender, byte[] rawFrame);
        public event FramingErrorDelegate OnPackageFramingError;

        public delegate void PackageReceivedDelegate(IOHub sender, Package package, Command cmd);
        public event PackageReceivedDelegate OnInvalidCommandReceived;

        public event PackageReceivedDelegate OnInvalidCRCPackageReceived;

        public event PackageReceivedDelegate OnInvalidPackageProtocolVersionReceived;


        // CONSTRUCTOR   ////////////////////////////
        public IOHub()
        {
            // MaxTTL starts at 100, and HostAddress stays 0 until it is set.
            this.MaxTTL = DEFAULT_MAX_TTL; 
        }

        // UTIL FUNCTIONS AND METHODS   ////////////////
        
        string BytesToHexString(byte[] data)
        {
            // Produces lower-case hex with a trailing space after each byte. For example, {0x0A,
            // 0xFF} gives "0a ff ", and null gives an empty string.
            StringBuilder stringBuilder = new StringBuilder();
            if (data != null)
                foreach (byte b in data)
                    stringBuilder.Append(String.Format("{0:x2} ", b));
            return stringBuilder.ToString();
        }

        // INTERNAL METHODS   ////////////////////////////

        private void DataLink_OnDataReceived(ISLedDataLink sender, Package package)
        {
            // Packages addressed to BROADCAST_ADDRESS are never dispatched on receipt.
            if (package != null && package.DestinationAddress == BROADCAST_ADDRESS)
                return;

            // Non-request packages with source address 0 are dropped, while requests from address
            // 0 pass.
            if (package != null && package.SourceAddress == 0 && package?.IsRequest == false)
                return;


            if (package != null)
                ProcessReceivedPackage(package);
        }

        void DataLink_OnPackageFramingError(ISLedDataLink sender, byte[] rawFrame)
        {
            if (OnPackageFramingError != null)
                OnPackageFramingError(this, rawFrame);
        }

        private void ProcessReceivedPackage(Package package)
        {
            // check if version is OK
            if (package.Version < this.MinReceivedPackageProtocolVersion)
            {
                // For example, with the minimum at 1, a version 0 package is logged, reported with
                // a null command and dropped.
                Logging.Log.Warning($"Invalid package protocol version {package.Version}. Expected min version: { this.MinReceivedPackageProtocolVersion}");
                OnInvalidPackageProtocolVersionReceived?.Invoke(this, package, null);
                return;
            }

            // Packages without a CRC pass this check.
            if (package.HasCRC && !package.IsCRCValid)
            {
                Logging.Log.Warning("Package with invalid CRC received");
                OnInvalidCRCPackageReceived?.Invoke(this, package, null);
                return;
            }

            // The command factory decides what is kept. A null result ends dispatch before any
            // waiter or callback sees the package.
            Command cmd = Command.GetCommandInstance(package);

            if (cmd == null) // process received package and discard package if filtered
                return;

            // An invalid command is reported, but it is still passed on to waiters and callbacks.
            if (cmd.IsInvalid) // notify receive of invalid command
                if (OnInvalidCommandReceived != null)
                {
                    OnInvalidCommandReceived(this, package, cmd);
                }

            requestWaitListLock.EnterReadLock();
            try
            {
                // Every waiter checks the package, so one package can complete several waiters for
                // the same device and reply.
                foreach (WaitRequestListItem item in requestWaitList)
                     item.CheckReceivedPackage(package, cmd);
            }
            finally
            {
                requestWaitListLock.ExitReadLock();
            }


            // The snapshot keeps a concurrent register or unregister from changing the array
            // during this loop.
            CallbackListItem[] tmpRegisteredCallbacks = registeredCommandCallbacks;
           
            // BROADCAST_ADDRESS as a filter matches any address. For example, filters (source
            // 0x100, destination broadcast) match every package from 0x100.
            if (tmpRegisteredCallbacks != null)
                foreach (CallbackListItem item in tmpRegisteredCallbacks)
                    if (item.destinationAddressFilter == BROADCAST_ADDRESS || item.destinationAddressFilter == package.DestinationAddress)
                        if (item.sourceAddressFilter == BROADCAST_ADDRESS || item.sourceAddressFilter == package.SourceAddress)
                            item.callback(this, package, cmd);

        }

        // PUBLIC METHODS ////////////////////////////////

        public void SendPackage(Package package)
        {
            // With exclusive mode on for device D, only packages to D or to the dongle are sent.
            // For example, with the mode on for 0x10, a package to 0x20 or a broadcast is silently
            // dropped.
            lock (exclusiveModeVarLock)
            {
                if (IsExclusiveModeEnabled)
                    if (exclusiveModeDestinationAddress != package.DestinationAddress)
                        if (package.DestinationAddress != USBDONGLE_ADDRESS)
                            return; //discard package;                
            }

            // The link is read once. If no link is set, the package is silently dropped.
            ISLedDataLink currentDataLink = DataLink;
            if (currentDataLink != null)
            {
                package.SourceAddress = HostAddress;
                // Changes the caller's package: the source is set to HostAddress, and a TTL left
                // at Package.DEFAULT_TTL becomes MaxTTL.
                if (package.TimeToLive == Package.DEFAULT_TTL)
                    package.TimeToLive = MaxTTL;
                
                currentDataLink.SendPackage(package);
            }
        }
            

        public void SendPackage(Package package, uint destinationAddress)
        {
            package.DestinationAddress = destinationAddress;
            // Sets the destination on the caller's package before the exclusive-mode filter sees
            // it.
            SendPackage(package);
        }

        public void SendBroadcastPackage(Package package)
        {
            SendPackage(package, BROADCAST_ADDRESS);
        }

        public Command SendRequestPackage(Command request, uint destinationAddress)
        {
            return SendRequestPackage(request, destinationAddress, DEFAULT_REQUEST_TIMEOUT);
        }

        public Command SendRequestPackage(Command request, uint destinationAddress, int timeout)
        {
            return SendRequestPackage(request, destinationAddress, timeout, DEFAULT_REQUEST_RETRYCOUNT);        

        }
        public Command SendRequestPackage(Command request, uint destinationAddress, int timeout, byte retryCount)
        {
            // The waiter is keyed by the destination and by the response id derived from the
            // request id. It is disposed after the finally block removes it from the list.
            using (WaitRequestListItem waitRequestEntry = new WaitRequestListItem(destinationAddress, request.Id.GetResponseCommandId()))
            {

                try
                {
                    // Add ResponseWaitListEntry
                    requestWaitListLock.EnterWriteLock();
                    try
                    {
                        // Registered before the first send, so a fast reply cannot arrive before
                        // its waiter exists.
                        requestWaitList.Add(waitRequestEntry);
                    }
                    finally
                    {
                        requestWaitListLock.ExitWriteLock();
                    }

                    // Each attempt resends a new Package and waits timeout / retryCount ms. For
                    // example, 4000 and 3 give 1333 ms per attempt. With a retryCount of 0,
                    // nothing is sent and null is returned.
                    for (int i = 0; i < retryCount; i++)
                    {
                        // Send Request
                        SendPackage(new Package(request, destinationAddress));

                        // Wait for response
                        if (waitRequestEntry.Wait(timeout / retryCount))
                            return waitRequestEntry.ReceivedCommand;
                    }

                    //Timeout
                    return null;
                }
                finally
                {
                    // Runs on every exit, whether by reply, timeout or exception, so no stale
                    // waiter stays in the list.
                    requestWaitListLock.EnterWriteLock();
                    try
                    {
                        requestWaitList.Remove(waitRequestEntry);
                    }
                    finally
                    {
                        requestWaitListLock.ExitWriteLock();
                    }
                }
            }
        }

        public Package SendRequestPackage(Package package, int timeout, byte retryCount)
        {
            // The expected reply id comes from the package's own command and parameter, and the
            // address from its destination.
            using (WaitRequestListItem waitRequestEntry = new WaitRequestListItem(package.DestinationAddress, new CommandId(package.Command, package.Parameter).GetResponseCommandId()))
            {

                try
                {
                    // Add ResponseWaitListEntry
                    requestWaitListLock.EnterWriteLock();
                    try
                    {
                        requestWaitList.Add(waitRequestEntry);
                    }
                    finally
                    {
                        requestWaitListLock.ExitWriteLock();
                    }

                    for (int i = 0; i < retryCount; i++)
                    {
                        // Send Request
                        package.PackageId++;
                        // PackageId is incremented before every attempt, including the first, so
                        // each retry carries a fresh id. The caller's package keeps the last id
                        // used.
                        SendPackage(package);

                        // Wait for response
                        if (waitRequestEntry.Wait(timeout / retryCount))
                            return waitRequestEntry.ReceivedPackage;
                    }

                    //Timeout
                    return null;
                }
                finally
                {
                    requestWaitListLock.EnterWriteLock();
                    try
                    {
                        requestWaitList.Remove(waitRequestEntry);
                    }
                    finally
                    {
                        requestWaitListLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// One registration. A filter equal to BROADCAST_ADDRESS matches any address.
        /// </summary>
        private class CallbackListItem
        {
            internal uint sourceAddressFilter;
            internal uint destinationAddressFilter;
            internal PackageReceivedDelegate callback;
        }


        public void RegisterCommandReceiver(PackageReceivedDelegate callback)
        {
            // Both filters are broadcast, so the callback gets every package that reaches
            // dispatch.
            RegisterCommandReceiver(callback, BROADCAST_ADDRESS, BROADCAST_ADDRESS);
        }

        public void RegisterCommandReceiver(PackageReceivedDelegate callback, uint sourceAddressFilter, uint destinationAddressFilter)
        {
            lock (callbackListLock)
            {
                CallbackListItem[] newList;
                if (registeredCommandCallbacks != null && registeredCommandCallbacks.Length > 0)
                {
                    // Copy-on-write: a new array one element longer is filled and then published
                    // by a single reference assignment. Duplicate registrations are kept, and each
                    // one is invoked.
                    newList = new CallbackListItem[registeredCommandCallbacks.Length + 1];
                    registeredCommandCallbacks.CopyTo(newList, 0);
                }
                else
                    newList = new CallbackListItem[1];

                newList[newList.Length - 1] = new CallbackListItem() { callback = callback, destinationAddressFilter = destinationAddressFilter, sourceAddressFilter = sourceAddressFilter };

                registeredCommandCallbacks = newList;
            }
        }

        public void UnregisterCommandReceiver(PackageReceivedDelegate callback)
        {
            lock (callbackListLock)
            {
                if (registeredCommandCallbacks == null || registeredCommandCallbacks.Length == 0)
                    return;

                List<CallbackListItem> newList = new List<CallbackListItem>(registeredCommandCallbacks);
                // Removes only the first registration of this delegate. For a delegate that is not
                // registered, the array is left unchanged.
                foreach (CallbackListItem item in registeredCommandCallbacks)
                    if (item.callback == callback)
                    {
                        newList.Remove(item);
                        registeredCommandCallbacks = newList.ToArray();
                        return;
                    }
            }
        }

        #region "Exclusive Mode" Member
        public void EnableExclusiveMode(uint deviceAddress)
        {
            lock (exclusiveModeVarLock)
            {
                // While the mode is on it cannot be enabled again, even for the same device.
                // TryEnableExclusiveMode returns false in that case instead of throwing.
                if (IsExclusiveModeEnabled)
                    throw new Exception(String.Format("Exclusive mode is already activated by Device {0:X8}", exclusiveModeDestinationAddress));

                exclusiveModeDestinationAddress = deviceAddress;
            }
        }

        public bool TryEnableExclusiveMode(uint deviceAddress)
        {
            lock (exclusiveModeVarLock)
            {
                if (IsExclusiveModeEnabled)
                    return false;

                exclusiveModeDestinationAddress = deviceAddress;
                return true;
            }
        }

        public void DisableExclusiveMode(uint deviceAddress)
        {
            lock (exclusiveModeVarLock)
            {
                // Succeeds when the mode is off or the address matches its owner. For example,
                // with the mode enabled for 0x10, disabling with 0x20 throws and disabling with
                // 0x10 clears it.
                if (!IsExclusiveModeEnabled || exclusiveModeDestinationAddress == deviceAddress)
                {
                    exclusiveModeDestinationAddress = null;
                }
                else
                    throw new Exception(String.Format("Exclusive mode was enabled by another device: {0:X8}", exclusiveModeDestinationAddress));
            }
        }

        public bool TryDisableExclusiveMode(uint deviceAddress)
        {
            lock (exclusiveModeVarLock)
            {
                // Same rule as DisableExclusiveMode, but reports a mismatch by returning false.
                if (!IsExclusiveModeEnabled || exclusiveModeDestinationAddress == deviceAddress)
                {
                    exclusiveModeDestinationAddress = null;
                    return true;
                }
                return false;
            }
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            // Disposes the data link once. Later calls do nothing.
            if (!isDisposed)
            {
                isDisposed = true;

                if (dataLink != null)
                    dataLink.Dispose();
            }
        }

        #endregion

        private class WaitRequestListItem : IDisposable
        {
            public readonly uint DeviceAddress;
            public readonly CommandId ReplyCommandId;
            public Command ReceivedCommand { get; private set; }
            public Package ReceivedPackage { get; private set; }
            /// <summary>
            /// A manual-reset event: once a reply sets it, it stays set.
            /// </summary>
            private ManualResetEventSlim notifyEvent = new ManualResetEventSlim(false);

            public WaitRequestListItem(uint deviceAddress, CommandId replyCmdId)
            {
                DeviceAddress = deviceAddress;
                ReplyCommandId = replyCmdId;
            }

            public bool CheckReceivedPackage(Package package, Command cmd)
            {
               // A reply matches when it comes from the requested device and has either the exact
               // reply id or the same main command marked as a failure response.
               if (package.SourceAddress == DeviceAddress)
                    if (cmd.Id == ReplyCommandId || cmd.Id.MainCommand == ReplyCommandId.MainCommand && cmd.IsFailureResponse)
                    {
                        this.ReceivedCommand = cmd;
                        this.ReceivedPackage = package;
                        // A later matching package overwrites ReceivedCommand and ReceivedPackage,
                        // and the event stays set.
                        notifyEvent.Set();
                        return true;
                    }
                return false;
            }

            public bool Wait(int timeout)
            {
                // Returns true at once if a reply already set the event, including during an
                // earlier attempt.
                return notifyEvent.Wait(timeout);
            }

            #region IDisposable Members

            public void Dispose()
            {
                notifyEvent.Dispose();
            }

            #endregion
        };

    }
}
