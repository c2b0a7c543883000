/*
 * Keeps a cellular modem's configuration (customer id, server selector, server list, MQTT publish
 * and subscribe topics) and a status snapshot for one owning device, and raises PropertyChanged
 * when a property is reassigned to a different value. GetUpdateCommands turns the stored
 * configuration into an ordered array of set-requests while holding a read lock.
 * SetParamsFromCommand applies one incoming response under the write lock. When a topic list needs
 * more than one response, it sends the follow-up read request after releasing that lock. Topic
 * lists are split at 8 publish and 10 subscribe entries per command, and Clone copies the state
 * into a new instance with the same Owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// Configuration fields are read and written under rwLock only inside GetUpdateCommands and
    /// SetParamsFromCommand; the public property setters take no lock themselves.
    /// </summary>
    public class Gen2Cellular : INotifyPropertyChanged
    {
        /// <summary>
        /// Device used by SetParamsFromCommand to send follow-up topic requests; it is also passed
        /// into DeviceNotRespondingException and carried over unchanged by Clone.
        /// </summary>
        public slControlDevice Owner { get; private set; }
        public Gen2Cellular(slControlDevice owner)
        {
            Owner = owner;
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Enums
        /// <summary>
        /// Codes fall into three ranges, marked by the comments inside: application errors from 0
        /// to 133, message errors from 300 to 332 and extended errors from 500 upward. A trailing
        /// digit in a name tells apart entries of the same meaning in different ranges.
        /// </summary>
        public enum ErrorCodes
        {
            //Application Errors
            NoError = 0,
            NoConnectionToPhone = 1,
            PhoneAdaptorLinkRes = 2,
            OperationNotAllowed1 = 3,
            OperationNotSupported1 = 4,
            PhSimPinRequired = 5,
            PhFSimPinRequired = 6,
            PhFSimPukRequired = 7,
            USimNotInserted1 = 10,
            USimPinRequired1 = 11,
            USimPukRequired1 = 12,
            USimFailure1 = 13,
            USimBusy1 = 14,
            USimWrong1 = 15,
            IncorrectPassword = 16,
            USimPin2Required1 = 17,
            USimPuk2Required1 = 18,
            MemoryFull1 = 20,
            InvalidIndex = 21,
            NotFound = 22,
            MemoryFailure1 = 23,
            TextStringTooLong = 24,
            InvalidCharactersInTextString = 25,
            DialStringTooLong = 26,
            InvalidCharactersInDialString = 27,
            NoNetwork1 = 30,
            NetworkTimeout1 = 31,
            NetworkNotAllowedEmergencyCallsOnly = 32,
            NetworkPersonalizationPinRequired = 40,
            NetworkPersonalizationPukRequired = 41,
            NetworkSubsetPersonalizationPinRequired = 42,
            NetworkSubsetPersonalizationPukRequired = 43,
            ServiceProviderPersonalizationPinRequired = 44,
            ServiceProviderPersonalizationPukRequired = 45,
            CorporatePersonalizationPinRequired = 46,
            CorporatePersonalizationPukRequired = 47,
            ServiceOptionNotSupportedByNetwork = 132,
            ServiceOptionSubscriptionProblem = 133,
            //Message Errors
            MemoryFailure2 = 300,
            SmsMeReserved = 301,
            OperationNotAllowed2 = 302,
            OperationNotSupported2 = 303,
            InvalidPduMode = 304,
            InvalidTextMode = 305,
            USimNotInserted2 = 310,
            USimPinRequired2 = 311,
            PhUSimPinRequired = 312,
            USimFailure2 = 313,
            USimBusy2 = 314,
            USimWrong2 = 315,
            USimPukRequired2 = 316,
            USimPin2Required2 = 317,
            USimPuk2Required2 = 318,
            MemoryFailure3 = 320,
            InvalidMemoryIndex = 321,
            MemoryFull2 = 322,
            SmscAddressUnknown = 330,
            NoNetwork2 = 331,
            NetworkTimeout2 = 332,
            //Extended Errors
            Unknown = 500,
            USimNotReady = 512,
            MessageLengthExceeded = 513,
            InvalidRequestPassword = 514,
            MemoryFailure4 = 515,
            InvalidServiceMode = 517,
            MoreMessageToSendStateError = 528,
            MoSmsIsNotAllow = 529,
            GprsIsSuspended = 530,
            MemoryFull3 = 531
        }

        /// <summary>
        /// Members count up one by one from 0x00 to CheckRegistrationCellularNetwork (0x14 = 20),
        /// and RegisterCellularNetwork then jumps to 0x32. Info.ModemState is stored as a plain
        /// Byte, so a cast is needed to compare it with these names.
        /// </summary>
        public enum ModemStates : byte
        {
            StartInit = 0x00,
            InitHardware,
            InitModem,
            EnableGnss,
            InitCellularNetwork,
            UploadCertificates,
            MqttConfig,
            MqttConnect,
            MqttSubscribe,
            MqttPublishMessage,
            PeriodicUpdate,
            Idle,
            AtCommand,
            ManualMode,
            StartPowerDown,
            PowerOff,
            RtcTimeSync,
            ReceivingWait,
            GnssQueryPos,
            GnssDisable,
            CheckRegistrationCellularNetwork,
            RegisterCellularNetwork = 0x32,
            LastState = 0xFF
        }

        public enum NetworkModes : byte
        {
            NotRegistered = 0x00,
            NoService = 0x01,
            GSM = 0x02,
            eMTC = 0x03,
            NBIoT = 0x04
        }

        /// <summary>
        /// Error is 0x32 and sits outside the 0x00 to 0x05 run. Info.RegistrationState is a raw
        /// Byte and is not checked against this enum here.
        /// </summary>
        public enum RegistrationStates : byte
        {
            NotRegistered = 0x00,
            Home = 0x01,
            Trying = 0x02,
            Denied = 0x03,
            Unknown = 0x04,
            Roaming = 0x05,
            Error = 0x32
        }

        #endregion

        private Info status;
        /// <summary>
        /// Comparison is by reference, and Info does not override equality here, so assigning a
        /// fresh clone raises Status even when every field matches the old snapshot.
        /// </summary>
        public Info Status
        {
            get { return status; }
            set
            {
                if (status != value)
                {
                    status = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }

        private UInt32 customerId;
        public UInt32 CustomerId
        {
            get { return customerId; }
            set
            {
                if (customerId != value)
                {
                    customerId = value;
                    NotifyPropertyChanged("CustomerId");
                }
            }
        }

        /// <summary>
        /// Packs the authentication options for one server into a single byte. Bits 0 and 1 hold
        /// SecurityLevel, bit 2 CaCertificate, bit 3 ClientCertificate, bit 4 ClientKey and bit 5
        /// UseCredentials, and no setter touches bits 6 and 7. For example, server-and-client
        /// authentication with CA certificate Nr2 and credentials on gives 0x02 | 0x04 | 0x20 =
        /// 0x26.
        /// </summary>
        public class AuthenticationSettings 
        {
            public enum SecurityLevels
            {
                NoAuthentication = 0x00,
                ServerAuthenticationOnly,
                ServerAndClientAuthentication
            }

            public enum Index
            {
                Nr1 = 0x00,
                Nr2
            }
            
            private byte data;
            /// <summary>
            /// data starts at 0, and each setter returns early when the value already matches, so
            /// these assignments leave the byte at 0x00.
            /// </summary>
            public AuthenticationSettings()
            {                
                SecurityLevel = SecurityLevels.NoAuthentication;
                CaCertificate = Index.Nr1;
                ClientCertificate = Index.Nr1;
                ClientKey = Index.Nr1;
                UseCredentials = false;
            }
            /// <summary>
            /// The raw byte is stored as it is, including bits 6 and 7, which no property reads.
            /// </summary>
            public AuthenticationSettings(byte settings)
            {
                data = settings;
            }
            public SecurityLevels SecurityLevel
            {
                get
                {
                    return (SecurityLevels)(data & 0x03);
                }
                set
                {
                    if (SecurityLevel != value)
                    {
                        // Clears both level bits with 0xFC before setting the new one, so moving
                        // from level 2 to level 1 turns 0x02 into 0x01 and not 0x03.
                        // NoAuthentication just leaves the bits cleared.
                        data &= 0xFC;
                        if (value == SecurityLevels.ServerAuthenticationOnly)
                        {
                            data |= 0x01;
                        }
                        else if (value == SecurityLevels.ServerAndClientAuthentication)
                        {
                            data |= 0x02;
                        }
                    }
                }
            }
            public Index CaCertificate
            {
                get
                {
                    // Each Index property maps its single bit to Nr1 when clear and Nr2 when set.
                    // The setters use the inverse masks 0xFB, 0xF7 and 0xEF to clear only that
                    // bit.
                    return 0 == (data & 0x04) ? Index.Nr1 : Index.Nr2;                    
                }
                set
                {
                    if (CaCertificate != value)
                    {
                        if (value == Index.Nr1)
                            data &= 0xFB;
                        else
                            data |= 0x04;
                    }
                }
            }
            public Index ClientCertificate
            {
                get
                {
                    return 0 == (data & 0x08) ? Index.Nr1 : Index.Nr2;
                }
                set
                {
                    if (ClientCertificate != value)
                    {
                        if (value == Index.Nr1)
                            data &= 0xF7;
                        else
                            data |= 0x08;
                    }
                }
            }
            public Index ClientKey
            {
                get
                {
                    return 0 == (data & 0x10) ? Index.Nr1 : Index.Nr2;
                }
                set
                {
                    if (ClientKey != value)
                    {
                        if (value == Index.Nr1)
                            data &= 0xEF;
                        else
                            data |= 0x10;
                    }
                }
            }
            public bool UseCredentials
            {
                get 
                {
                    return 0 < (data & 0x20);
                }
                set
                {
                    if (UseCredentials != value)
                    { 
                        if (value)
                        {
                            data |= 0x20;
                        }
                        else
                        {
                            data &= 0xDF;
                        }
                    }
                }
            }
            /// <summary>
            /// Returns the packed byte, so new AuthenticationSettings(x.ToByte()) rebuilds an equal
            /// instance, which is exactly what Clone does.
            /// </summary>
            public byte ToByte()
            {
                return data;
            }

            public AuthenticationSettings Clone()
            {
                return new AuthenticationSettings(data);
            }
        }

        /// <summary>
        /// Value type, but AuthenticationSettings is a class reference. Plain copies of this struct
        /// (list copies, assignment) therefore share the same settings object, and only Clone gives
        /// it its own.
        /// </summary>
        public struct ServerSettings
        {
            public byte Id;
            public AuthenticationSettings AuthenticationSettings;
            public UInt16 Port;
            public string Url;
            public string User;
            public string Password;

            /// <summary>
            /// Calls AuthenticationSettings.Clone(), so AuthenticationSettings must be non-null
            /// here or a NullReferenceException is thrown. The strings are immutable and are
            /// shared.
            /// </summary>
            public ServerSettings Clone() 
            {
                return new ServerSettings
                {
                    Id = Id,
                    AuthenticationSettings = AuthenticationSettings.Clone(),
                    Port = Port,
                    Url = Url,
                    User = User,
                    Password = Password
                };
            }
        }

        private byte serverSelector;
        /// <summary>
        /// Passed unchanged into the SetServerSelectionRequest that GetUpdateCommands builds.
        /// </summary>
        public byte ServerSelector
        {
            get { return serverSelector; }
            set
            {
                if (serverSelector != value)
                {
                    serverSelector = value;
                    NotifyPropertyChanged("ServerSelector");
                }
            }
        }

        private List<ServerSettings> servers;
        /// <summary>
        /// Only replacing the list raises PropertyChanged. SetParamsFromCommand adds, removes and
        /// inserts entries in place, which raises nothing.
        /// </summary>
        public List<ServerSettings> Servers
        {
            get { return servers; }
            set
            {
                if (servers != value)
                {
                    servers = value;
                    NotifyPropertyChanged("Servers");
                }
            }
        }

        /// <summary>
        /// Status snapshot with its own PropertyChanged event. Every field is a raw number or
        /// string, not one of the outer enums.
        /// </summary>
        public class Info : INotifyPropertyChanged
        {
            private Byte modemState;
            public Byte ModemState
            {
                get { return modemState; }
                set
                {
                    if (modemState != value)
                    {
                        modemState = value;
                        NotifyPropertyChanged("ModemState");
                    }
                }
            }
            private Byte modemSubState;
            public Byte ModemSubState
            {
                get { return modemSubState; }
                set
                {
                    if (modemSubState != value)
                    {
                        modemSubState = value;
                        NotifyPropertyChanged("ModemSubState");
                    }
                }
            }
            private Byte memoryState;
            public Byte MemoryState
            {
                get { return memoryState; }
                set
                {
                    if (memoryState != value)
                    {
                        memoryState = value;
                        NotifyPropertyChanged("MemoryState");
                    }
                }
            }
            private Byte registrationState;
            public Byte RegistrationState
            {
                get { return registrationState; }
                set
                {
                    if (registrationState != value)
                    {
                        registrationState = value;
                        NotifyPropertyChanged("RegistrationState");
                    }
                }
            }
            private Byte networkMode;
            public Byte NetworkMode
            {
                get { return networkMode; }
                set
                {
                    if (networkMode != value)
                    {
                        networkMode = value;
                        NotifyPropertyChanged("NetworkMode");
                    }
                }
            }
            private sbyte rssiQualtityForEMTC;
            public sbyte RssiQualtityForEMTC
            {
                get { return rssiQualtityForEMTC; }
                set
                {
                    if (rssiQualtityForEMTC != value)
                    {
                        rssiQualtityForEMTC = value;
                        NotifyPropertyChanged("RssiQualtityForEMTC");
                    }
                }
            }
            private UInt16 modemErrorCode;
            public UInt16 ModemErrorCode
            {
                get { return modemErrorCode; }
                set
                {
                    if (modemErrorCode != value)
                    {
                        modemErrorCode = value;
                        NotifyPropertyChanged("ModemErrorCode");
                    }
                }
            }
            private string cellularProvider;
            public string CellularProvider
            {
                get { return cellularProvider; }
                set
                {
                    if (cellularProvider != value)
                    {
                        cellularProvider = value;
                        NotifyPropertyChanged("CellularProvider");
                    }
                }
            }

            #region Events

            public event PropertyChangedEventHandler PropertyChanged;
            private void NotifyPropertyChanged(String propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            #endregion

            /// <summary>
            /// Writes the backing fields directly, so building the copy raises no PropertyChanged,
            /// and the copy starts with no subscribers.
            /// </summary>
            public Info Clone()
            {
                return new Info
                {
                    modemState = modemState,
                    modemSubState = modemSubState,
                    memoryState = memoryState,
                    registrationState = registrationState,
                    networkMode = networkMode,
                    rssiQualtityForEMTC = rssiQualtityForEMTC,
                    modemErrorCode = modemErrorCode,
                    cellularProvider = cellularProvider
                };
            }
        }

        public struct PublishTopic
        {           
            public uint CustomerIdentity;            
            public string Name;            
            public ushort Configuration;
        }

        /// <summary>
        /// Like Servers, only reassignment notifies. The in-place Clear and AddRange done while
        /// topics are read back are silent.
        /// </summary>
        private List<PublishTopic> publishTopics;
        public List<PublishTopic> PublishTopics
        {
            get { return publishTopics; }
            set
            {
                if (publishTopics != value)
                {
                    publishTopics = value;
                    NotifyPropertyChanged("PublishTopics");
                }
            }
        }

        public struct SubscribeTopic
        {
            public uint CustomerIdentity;
            public string Name;            
        }

        private List<SubscribeTopic> subscribeTopics;
        public List<SubscribeTopic> SubscribeTopics
        {
            get { return subscribeTopics; }
            set
            {
                if (subscribeTopics != value) 
                { 
                    subscribeTopics = value;
                    NotifyPropertyChanged("SubscribeTopics");
                }
            }
        }

        /// <summary>
        /// Uses the default NoRecursion policy. A thread already holding the write lock that calls
        /// EnterReadLock or EnterWriteLock again gets a LockRecursionException, and that includes a
        /// PropertyChanged handler calling GetUpdateCommands while SetParamsFromCommand holds the
        /// lock.
        /// </summary>
        ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Builds requests in a fixed order: customer id, server selection, one settings request
        /// per stored server, blank placeholders for any missing server id 0 or 1, then publish
        /// topics and subscribe topics. Results are collected in a local list so the read lock is
        /// released in finally even if building a request throws.
        /// </summary>
        public Command[] GetUpdateCommands()
        {   
            List<Command> cmd = new List<Command>();          
            rwLock.EnterReadLock();
            try
            {
                cmd.Add(new SetCustomerIdentityRequest { CustomerId = customerId });
                cmd.Add(new SetServerSelectionRequest() {ServerSelector = serverSelector });
                if (servers != null)
                { 
                    foreach (ServerSettings server in servers)
                    {
                        cmd.Add(new SetServerSettingsRequest { Server = server });
                    }
                }
                // Placeholder server: no authentication, port 0 and empty strings. tmp is a
                // struct, so each request below gets its own copy after Id is changed, but both
                // copies share one AuthenticationSettings instance.
                ServerSettings tmp = new ServerSettings { AuthenticationSettings = new AuthenticationSettings(), Port = 0, Url = string.Empty, User = string.Empty, Password = string.Empty };
                // Cases traced: null or empty list gives placeholders for Id 0 and Id 1. A single
                // server with Id 1 adds Id 0, and a single server with Id 0 adds Id 1. Two or more
                // servers, or a single server with some other id such as 5, add none.
                if (servers == null || servers.Count == 0 || (servers.Count == 1 && servers[0].Id == 1))
                {
                    tmp.Id = 0;
                    cmd.Add(new SetServerSettingsRequest { Server = tmp });
                }
                if (servers == null || servers.Count == 0 || (servers.Count <= 1 && servers[0].Id == 0))
                {
                    tmp.Id = 1;
                    cmd.Add(new SetServerSettingsRequest { Server = tmp });
                }
                // Up to 8 publish topics go in one request at offset 0, and a null list is sent as
                // count 0 with an empty list. When the list fits, the request gets the stored list
                // itself, not a copy.
                if (publishTopics == null || publishTopics.Count <= 8)
                {
                    cmd.Add(new SetMqttPublishTopicsRequest { TopicCount = (byte)(publishTopics == null ? 0 : publishTopics.Count), TopicOffset = 0, Topics = publishTopics ?? new List<PublishTopic>() });
                }
                else
                {
                    // More than 8 topics: the first 8 go at offset 0 and all the rest at offset 8.
                    // With 11 topics that gives counts 8 and 3, and with 20 topics the second
                    // request carries 12.
                    List<PublishTopic> topics = new List<PublishTopic>();
                    topics.Clear();
                    topics.AddRange(publishTopics.GetRange(0, 8));
                    cmd.Add(new SetMqttPublishTopicsRequest { TopicCount = (byte)topics.Count, TopicOffset = 0, Topics = topics });
                    List<PublishTopic> moreTopics = new List<PublishTopic>();
                    moreTopics.Clear();
                    moreTopics.AddRange(publishTopics.GetRange(8, publishTopics.Count - 8));
                    cmd.Add(new SetMqttPublishTopicsRequest { TopicCount = (byte)moreTopics.Count, TopicOffset = 8, Topics = moreTopics });
                }

                // Same split as publish topics, but at 10. For example, 14 subscribe topics become
                // a request of 10 at offset 0 and one of 4 at offset 10.
                if (subscribeTopics == null || subscribeTopics.Count <= 10)
                {
                    cmd.Add(new SetMqttSubscribeTopicsRequest { TopicCount = (byte)(subscribeTopics == null ? 0 : subscribeTopics.Count), TopicOffset = 0, Topics = subscribeTopics ?? new List<SubscribeTopic>() });
                }
                else
                {
                    List<SubscribeTopic> topics = new List<SubscribeTopic>();
                    topics.Clear();
                    topics.AddRange(subscribeTopics.GetRange(0, 10));
                    cmd.Add(new SetMqttSubscribeTopicsRequest { TopicCount = (byte)topics.Count, TopicOffset = 0, Topics = topics });
                    List<SubscribeTopic> moreTopics = new List<SubscribeTopic>();
                    moreTopics.Clear();
                    moreTopics.AddRange(subscribeTopics.GetRange(10, subscribeTopics.Count - 10));
                    cmd.Add(new SetMqttSubscribeTopicsRequest { TopicCount = (byte)moreTopics.Count, TopicOffset = 10, Topics = moreTopics });
                }
            }
            finally
            {
                rwLock.ExitReadLock();
            }
            return cmd.ToArray();
        }

        /// <summary>
        /// Applies one response according to its runtime type, and any other CellularCommand type
        /// changes nothing. The write lock is entered before the try, so it is released in finally
        /// on every path that acquired it. Property setters called inside raise PropertyChanged
        /// while the lock is still held.
        /// </summary>
        public void SetParamsFromCommand(CellularCommand cmd)
        {
            rwLock.EnterWriteLock();
            GetMqttSubscribeTopicsRequest subscribeMore = null;
            GetMqttPublishTopicsRequest publishMore = null;
            try{
            if (cmd is GetNetworkInfoResponse)
            {
                // Stores a clone, so later changes to the response's Info object do not reach
                // Status.
                Status = ((GetNetworkInfoResponse)cmd).Info.Clone();
            }
            else if (cmd is GetCustomerIdentityResponse)
            {
                CustomerId = ((GetCustomerIdentityResponse)cmd).CustomerId;
            }
            else if (cmd is GetServerSelectionResponse)
            {
                ServerSelector = ((GetServerSelectionResponse)cmd).ServerSelector;
            }
            else if (cmd is GetServerSettingsResponse)
            {
                if (Servers == null)
                {
                    Servers = new List<ServerSettings>();
                }                
                // Merges by server Id. An unknown Id is appended, and a known Id is replaced at
                // the same index so the list order stays stable. Each response carries one server,
                // and list entries are struct copies.
                int idx = Servers.FindIndex(x => x.Id == ((GetServerSettingsResponse)cmd).Server.Id);
                if (idx < 0)
                {
                    Servers.Add(((GetServerSettingsResponse)cmd).Server);
                }
                else
                {
                    Servers.RemoveAt(idx);                    
                    Servers.Insert(idx, ((GetServerSettingsResponse)cmd).Server);
                }
            }
            else if (cmd is GetMqttSubscribeTopicsResponse)
            {
                // TopicOffset is the position of this batch, and TopicCount is the total number of
                // topics the node reports.
                byte offset = ((GetMqttSubscribeTopicsResponse)cmd).TopicOffset;
                byte topCount = ((GetMqttSubscribeTopicsResponse)cmd).TopicCount;
                                
                if (SubscribeTopics == null)
                {
                    SubscribeTopics = new List<SubscribeTopic>();
                }
                // Offset 0 starts a fresh read, so old entries are dropped. A non-zero offset
                // appends to what is already there, which relies on the offset-0 batch having been
                // applied first.
                if (offset == 0)
                {
                    SubscribeTopics.Clear();
                }
                SubscribeTopics.AddRange(((GetMqttSubscribeTopicsResponse)cmd).Topics);
                // Example: the node reports 14 topics. The offset-0 response brings 10, so 10 < 14
                // and a request at offset 10 is queued. The next response brings 4, reaching 14,
                // which ends the read.
                if (SubscribeTopics.Count == topCount)
                {
                    //Done
                }
                else if (SubscribeTopics.Count < topCount)
                {//Continue to read the next set of topics                    
                    // The follow-up offset is fixed at 10, the batch size used in
                    // GetUpdateCommands, not computed from the current count.
                    subscribeMore = new GetMqttSubscribeTopicsRequest { TopicOffset = 10 };                    
                }
                else
                {
                    //OBS: We attempted to read more topics than we initially observerd from the node - the number of topics is probably going to change. Start over
                    SubscribeTopics.Clear();
                    // More topics were gathered than the node reports, so the list is emptied and
                    // the read restarts from offset 0.
                    subscribeMore = new GetMqttSubscribeTopicsRequest { TopicOffset = 0 };
                }
            }
            else if (cmd is GetMqttPublishTopicsResponse)
            {
                byte offset = ((GetMqttPublishTopicsResponse)cmd).TopicOffset;
                byte topCount = ((GetMqttPublishTopicsResponse)cmd).TopicCount;

                if (PublishTopics == null)
                {
                    PublishTopics = new List<PublishTopic>();
                }
                if (offset == 0)
                {
                    PublishTopics.Clear();
                }
                // Publish topics are read in the same way, with batches of 8. For example, 11
                // reported topics arrive as 8, then a request at offset 8 returns the remaining 3.
                PublishTopics.AddRange(((GetMqttPublishTopicsResponse)cmd).Topics);
                if (PublishTopics.Count == topCount)
                {
                    //Done
                }
                else if(PublishTopics.Count < topCount)
                {//Continue to read the next set of topics                    
                    publishMore = new GetMqttPublishTopicsRequest { TopicOffset = 8 };
                }
                else
                {
                    //OBS: We attempted to read more topics than we initially observerd from the node - the number of topics is probably going to change. Start over
                    PublishTopics.Clear();
                    publishMore = new GetMqttPublishTopicsRequest { TopicOffset = 0 };
                }
            }
            }
            finally
            {
                // Releasing the lock here, before any follow-up is sent, keeps the lock free if
                // sending the next request leads back into this method on the same thread. Under
                // NoRecursion that would otherwise throw.
                rwLock.ExitWriteLock();
            }

            // Send follow-up requests outside the lock to prevent blocking
            if(cmd is GetMqttSubscribeTopicsResponse)
            {
                if(subscribeMore != null)
                {
                    // The as cast yields null for a reply of any other type, and
                    // IsReplyNullOrFailure then treats it like no reply, so the exception names
                    // Owner as unresponsive.
                    GetMqttSubscribeTopicsResponse reply = Owner.SendCommand(subscribeMore) as GetMqttSubscribeTopicsResponse;
                    if (slControlNetDeviceBase.IsReplyNullOrFailure(reply))
                    {
                        throw new DeviceNotRespondingException(Owner);
                    }
                    // We don't use the reply, since the Set/GetParamsFromCommand is recursive
                }
            }
            else if(cmd is GetMqttPublishTopicsResponse)
            {
                if(publishMore != null)
                {
                    // Same handling for publish topics: a missing, failed or wrongly typed reply
                    // ends the read with DeviceNotRespondingException.
                    GetMqttPublishTopicsResponse reply = Owner.SendCommand(publishMore) as GetMqttPublishTopicsResponse;
                    if (slControlNetDeviceBase.IsReplyNullOrFailure(reply))
                    {
                        throw new DeviceNotRespondingException(Owner);
                    }
                }
            }
        }

        /// <summary>
        /// The new instance shares Owner and copies no PropertyChanged subscribers. Fields are
        /// assigned directly, so no events fire.
        /// </summary>
        public Gen2Cellular Clone()
        {
            Gen2Cellular result = new Gen2Cellular(Owner);
            result.status = status == null ? null : status.Clone();
            result.customerId = customerId;
            result.serverSelector = serverSelector;
            // Null lists in the source become empty lists in the copy. Server entries are struct
            // copies that still share their AuthenticationSettings objects with the original.
            result.servers = new List<ServerSettings>();
            if (servers != null)
            {
                result.servers.AddRange(servers);
            }
            result.publishTopics = new List<PublishTopic>();
            if (publishTopics != null)
            {
                result.publishTopics.AddRange(publishTopics);
            }
            result.subscribeTopics = new List<SubscribeTopic>();
            if (subscribeTopics != null)
            {
                result.subscribeTopics.AddRange(subscribeTopics);
            }
            return result;
        }
    }
}
