/*
 * Tracks, per configuration hash kind, the hash last reported by a device and the hash accepted as
 * valid. DeviceHashManager creates one tracker per ConfigHashType, stores received hashes from a
 * GetConfigHashesResponse, and promotes them to the accepted Hash through SetValid, either for
 * selected kinds or for all. InvalidateAll only clears the valid flags and leaves the stored
 * hashes in place.
 */
using System.Collections;
using System.Collections.Generic;
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    public sealed class DevicePropertyHash
    {
        private uint hash;
        private uint receivedHash;
        private bool isValid;
        public readonly ConfigHashType HashType;

        public bool IsValid { get { return this.isValid; } }

        public uint Hash
        {
            get
            {
                return this.hash;
            }
            set
            {
                this.hash = value;
            }
        }

        public uint ReceivedHash
        {
            get
            {
                return this.receivedHash;
            }
            set
            {
                this.receivedHash = value;
            }
        }

        public DevicePropertyHash(ConfigHashType hashType)
        {
            this.HashType = hashType;
            this.isValid = false;
            this.hash = 0;
            this.receivedHash = 0;
        }

        /// <summary>
        /// Commits the last received hash as the accepted one; until this runs, a new ReceivedHash
        /// does not change Hash.
        /// </summary>
        public void SetValid()
        {
            this.hash = this.receivedHash;
            this.isValid = true;
        }

        /// <summary>
        /// Leaves both hash values untouched, so a later SetValid can accept the same received hash
        /// again.
        /// </summary>
        public void SetInvalid()
        {
            this.isValid = false;
        }
    }

    public sealed class DeviceHashManager : IEnumerable<DevicePropertyHash>
    {
        public DevicePropertyHash this[ConfigHashType htype] { get { return this.HashItems[(int)htype]; } }
        /// <summary>
        /// Indexed by the integer value of each ConfigHashType, which assumes the enum values run
        /// from zero to one less than their count; otherwise the constructor and the indexer go out
        /// of range.
        /// </summary>
        private DevicePropertyHash[] HashItems = new DevicePropertyHash[System.Enum.GetValues(typeof(ConfigHashType)).Length];

        public DeviceHashManager()
        {
            foreach(ConfigHashType type in System.Enum.GetValues(typeof(ConfigHashType)))
            {
                this.HashItems[(int)type] = new DevicePropertyHash(type);
            }
        }

        public void InvalidateAll()
        {
            foreach(DevicePropertyHash hashItem in this.HashItems)
            {
                hashItem.SetInvalid();
            }
        }

        public void ValidateAll()
        {
            foreach (DevicePropertyHash hashItem in this.HashItems)
            {
                hashItem.SetValid();
            }
        }

        public void Validate(params ConfigHashType[] hts)
        {
            foreach(ConfigHashType hType in hts)
            {
                this.HashItems[(int)hType].SetValid();
            }
        }

        public void SetReceivedHashes(GetConfigHashesResponse cmd)
        {
            this.HashItems[(int)ConfigHashType.UserConfig].ReceivedHash = cmd.UserConfigHash;
            this.HashItems[(int)ConfigHashType.DimRemoteDevices].ReceivedHash = cmd.DimRemoteDevicesHash;
            this.HashItems[(int)ConfigHashType.LedOperationMode].ReceivedHash = cmd.OperationModeHash;
            this.HashItems[(int)ConfigHashType.ExtSwitchMode].ReceivedHash = cmd.ExtSwitchConfigHash;
            this.HashItems[(int)ConfigHashType.PowerProfile].ReceivedHash = cmd.PowerProfileHash;
            this.HashItems[(int)ConfigHashType.ServiceConfig].ReceivedHash = cmd.ServiceConfigHash;
            // The periphery hash is optional in the response; when it is absent, that tracker
            // keeps whatever received hash it had before.
            if (cmd.PeripheryDaliConfigHash.HasValue)
            {
                this.HashItems[(int)ConfigHashType.PeripheryDaliConfig].ReceivedHash = cmd.PeripheryDaliConfigHash.Value;
            }
        }

        /// <summary>
        /// Enumerates the trackers in array order, that is, by enum value.
        /// </summary>
        public IEnumerator<DevicePropertyHash> GetEnumerator()
        {
            return ((IEnumerable<DevicePropertyHash>)this.HashItems).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.HashItems.GetEnumerator();
        }
    }
}
