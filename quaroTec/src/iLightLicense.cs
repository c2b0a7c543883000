/*
 * Base for product licences whose keys are checked against an elliptic-curve public key shared
 * through a static property. Construction stores the key and owner name, verifies them through
 * LicenceKeyHelper and hands the returned 32-bit product data to the subclass's DecodeProductData.
 * LoadLicense picks the subclass from the product id embedded in the key. Licences can be stored
 * encrypted in the registry and reloaded by LoadFromRegistry, which returns null on any failure.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Org.BouncyCastle.Crypto.Parameters;

namespace quaroTec
{
    public abstract class iLightLicense
    {
        protected abstract void DecodeProductData(uint encProdData);
 
        #region enums

        /// <summary>
        /// These values must match the product id embedded in a key, which LoadLicense uses to
        /// choose the subclass.
        /// </summary>
        public enum ProductIds
        {
            iLightConfigurator = 1,
            iLightGateway = 2
        }

        /// <summary>
        /// Decoded from a five-bit field (bits 27-31), so keys can carry values up to 31.
        /// </summary>
        public enum Distributors
        {
            [Description("fenvozo")]
            fenvoZo = 0,
            [Description("Garrilio Leuchten")]
            GarrilioLeuchten = 1,
            [Description("Pelbevik")]
            Pelbevik = 2,
            [Description("NortaVia")]
            NortaVia = 3,
            [Description("Jaldetia")]
            Jaldetia = 4,
            [Description("ralroTix")]
            ralroTix = 5,
            [Description("TELLALIN")]
            TELLALIN = 6,
            [Description("ZENLEVEX")]
            Zenlevex = 7
        }

        /// <summary>
        /// Decoded from a three-bit field (bits 24-26), so only 0 to 7 can appear; Site uses the
        /// last of these.
        /// </summary>
        public enum LicenceTypes
        {
            [Description("Preview")]
            Preview,
            [Description("Beta")]
            Beta,
            [Description("Normal")]
            Normal,
            [Description("Full (Normal + Beta)")]
            Full,
            [Description("Full Debug (Normal + Beta + Debug)")]
            FullDebug,
            // Names the configurator uses. BetaT is the beta licence above; the others are licence
            // types of their own, distinct from every value above.
            [Description("Beta")]
            BetaT = Beta,
            [Description("Commercial")]
            Commercial = 5,
            [Description("Configuration only")]
            ConfigOnly = 6,
            [Description("Site")]
            Site = 7
        }

        #endregion

        private const string REG_VALUE_LICENCEKEY = "LicenceKey";
        private const string REG_VALUE_LICENCEOWNERNAME = "LicenceOwnerName";
        private const string REG_PASSWORD = "REPLACE_WITH_REGISTRY_PASSWORD";
        public abstract ProductIds ProductId { get; }
        public string OwnerName { get; protected set; }
        public string LicenseKey { get; private set; }
        /// <summary>
        /// Decodes the string key again on each read; a null or whitespace key gives null.
        /// </summary>
        public byte[] BinLicenseKey
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.LicenseKey))
                {
                    return null;
                }
                return LicenceKeyHelper.DecodeLicenceKey(this.LicenseKey);
            }
        }
       
        /// <summary>
        /// Set once during construction and never re-checked.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Shared by every instance. Verification reads it when a licence is constructed, so
        /// replacing it later does not change IsValid on existing licences.
        /// </summary>
        public static ECPublicKeyParameters PublicKey { get; set; }

        protected iLightLicense(string key)
            : this(key, null)
        {
        }

        protected iLightLicense(string key, string name)
        {
            this.LicenseKey = key;
            this.OwnerName = name;
            VerifyKey();
        }

        protected iLightLicense(byte[] binKey)
            : this(binKey, null)
        {
        }

        protected iLightLicense(byte[] binKey, string name)
        {
            this.LicenseKey = LicenceKeyHelper.EncodeLicenceKey(binKey);
            this.OwnerName = name;
            VerifyKey();

        }

        protected iLightLicense()
        {
            this.IsValid = false;
            this.LicenseKey = null;
            this.OwnerName = null;
        }

        private void VerifyKey()
        {
            byte productId;
            uint productData;
            // DecodeProductData runs whatever the result, so the decoded fields of an invalid
            // licence should not be relied on. As a virtual call from the base constructor, it
            // fills subclass properties before subclass constructor bodies run.
            this.IsValid = LicenceKeyHelper.VerifyLicenceKey(PublicKey, this.OwnerName, this.LicenseKey, out productId, out productData);
            DecodeProductData(productData);
        }

        /// <summary>
        /// Both directions use the same REG_PASSWORD constant, which is what lets LoadFromRegistry
        /// read back what SaveInRegistry wrote.
        /// </summary>
        private static string EncryptRegString(string value)
        {
            return StringEncryptor.Encrypt(value, REG_PASSWORD);
        }

        private static string DecryptRegString(string value)
        {
            return StringEncryptor.Decrypt(value, REG_PASSWORD);
        }

        /// <summary>
        /// registryKey is a full path including the root hive name, as Registry.SetValue requires.
        /// The key and the owner name are stored encrypted as two separate values.
        /// </summary>
        public void SaveInRegistry(string registryKey)
        {
            if (!IsValid)
            {
                throw new Exception("Cannot save invalid product key");
            }

            Registry.SetValue(registryKey, REG_VALUE_LICENCEKEY, EncryptRegString(this.LicenseKey));
            Registry.SetValue(registryKey, REG_VALUE_LICENCEOWNERNAME, EncryptRegString(this.OwnerName));
        }

        /// <summary>
        /// Returns null when either value is missing or blank, and also when decryption, parsing or
        /// construction throws. A returned licence may still be invalid, so check IsValid.
        /// </summary>
        public static iLightLicense LoadFromRegistry(string registryKey)
        {
            try
            {
                var regKey = Registry.GetValue(registryKey, REG_VALUE_LICENCEKEY, null) as string;
                var regName = Registry.GetValue(registryKey, REG_VALUE_LICENCEOWNERNAME, null) as string;
                if (string.IsNullOrWhiteSpace(regKey) || string.IsNullOrWhiteSpace(regName))
                {
                    return null;
                }
                var key = DecryptRegString(regKey);
                var ownerName = DecryptRegString(regName);

                return iLightLicense.LoadLicense(key, ownerName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static iLightLicense LoadLicense(string key)
        {
            return LoadLicense(key, null);
        }

        public static iLightLicense LoadLicense(string key, string name)
        {
            // For example, a key whose embedded id is 2 yields an iLightGatewayLicense that uses
            // name as its hardware id. Any id other than 1 or 2 throws
            // InvalidProductCodeException.
            var productId = (ProductIds)LicenceKeyHelper.ExtractProductId(key);
            switch (productId)
            {
                case ProductIds.iLightConfigurator:
                    return new iLightConfiguratorLicense(key, name);
                case ProductIds.iLightGateway:
                    return new iLightGatewayLicense(key, name);
                default:
                    throw new InvalidProductCodeException();
            }
        }

        public static void LoadPublicKey(string pKey)
        {
            PublicKey = LicenceKeyHelper.DecodePublicKey(pKey);
        }

        public static void LoadPublicKey(Assembly assembly, string resourceName)
        {
            // Takes the first resource whose name contains resourceName, ignoring case, so a short
            // fragment can match an unintended resource.
            var resName = assembly.GetManifestResourceNames().FirstOrDefault(s => s.IndexOf(resourceName, StringComparison.OrdinalIgnoreCase) > -1);
            if (!String.IsNullOrEmpty(resName))
            {
                var pkStream = assembly.GetManifestResourceStream(resName);
                if (pkStream != null)
                {
                    // Disposing the reader also closes the resource stream.
                    using (var sr = new StreamReader(pkStream))
                    {
                        LoadPublicKey(sr.ReadToEnd());
                        return;
                    }
                }
            }
            // Reached when no resource name matches or the resource stream is null.
            throw new Exception("Couldn't find public key!");
        }
    }
}
