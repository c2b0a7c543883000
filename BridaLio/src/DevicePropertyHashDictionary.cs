/*
 * Caches cloned objects keyed by a configuration hash together with the firmware version and the
 * property flags the hash covers on that device, so data loaded once can be reused for another
 * device reporting the same hash. HashDictionaryKey gives value equality over those three parts.
 * CheckAdd stores only when the hash is valid and the covered properties are loaded, and
 * TryGetValue rebuilds the same masked key for lookup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace BridaLio
{
    internal sealed class HashDictionaryKey
    {
        private readonly int internalHash;
        public readonly uint HashCode;
        public readonly Version FWVersion;
        public readonly DeviceProperties SupportedHashDeviceProperties;
        public HashDictionaryKey(uint hashCode, Version fwVersion, DeviceProperties supportedHashDeviceProperties)
        {
            this.HashCode = hashCode;
            this.FWVersion = fwVersion;
            this.SupportedHashDeviceProperties = supportedHashDeviceProperties;
            // The combined hash is computed once here; fwVersion must not be null, since its
            // GetHashCode is called.
            this.internalHash = (int)hashCode ^ fwVersion.GetHashCode() ^ supportedHashDeviceProperties.GetHashCode();
        }

        public override int GetHashCode()
        {
            return this.internalHash;
        }

        public override bool Equals(object obj)
        {
            if (obj is HashDictionaryKey other)
            {
                // Comparing the cached hash first rejects most unequal keys before the field
                // comparisons.
                return other.internalHash == this.internalHash
                    && other.HashCode == this.HashCode
                    && other.FWVersion.Equals(this.FWVersion)
                    && other.SupportedHashDeviceProperties == this.SupportedHashDeviceProperties;
            }
            return false;
        }
    }

    public sealed class DevicePropertyHashDictionary<T> where T : class, ICloneable<T>
    {
        private ConcurrentDictionary<HashDictionaryKey, T> dict = new ConcurrentDictionary<HashDictionaryKey, T>();
        public readonly ConfigHashType HashType;
        public DevicePropertyHashDictionary(ConfigHashType hashType)
        {
            this.HashType = hashType;
        }

        public bool CheckAdd(DevicePropertyHash hash, DeviceProperties loadedProperties, DeviceProperties supportedDeviceProperties, T obj, Version fwVersion)
        {
            return this.CheckAdd(hash, loadedProperties, supportedDeviceProperties, () => obj, fwVersion);
        }

        public bool CheckAdd(DevicePropertyHash hash, DeviceProperties loadedProperties, DeviceProperties supportedDeviceProperties, Func<T> GetObjFunction, Version fwVersion)
        {
            if (!hash.IsValid) return false;
            DeviceProperties checkProperties = DeviceProperties.None;
            // Only properties both covered by this hash kind and supported by the device enter the
            // key, which matches the mask TryGetValue applies.
            checkProperties = this.HashType.GetAffectedProperties() & supportedDeviceProperties;

            if (checkProperties == DeviceProperties.None || !loadedProperties.AllFlagsSet(checkProperties)) return false;

            HashDictionaryKey key = new HashDictionaryKey(hash.Hash, fwVersion, checkProperties);
            if (dict.ContainsKey(key)) return false;

            // The factory runs only for a key not yet present, and the stored value is a clone, so
            // later changes to the caller's object do not reach the cache. A null from the factory
            // is stored as null.
            return this.dict.TryAdd(key, GetObjFunction.Invoke()?.Clone());
        }

        public bool TryGetValue(uint hash, Version fwVersion, DeviceProperties supportedDeviceProperties, out T value)
        {
            HashDictionaryKey key = new HashDictionaryKey(hash, fwVersion, supportedDeviceProperties & this.HashType.GetAffectedProperties());
            return this.dict.TryGetValue(key, out value);
        }
    }
}
