/*
 * Gateway licences whose owner name doubles as the gateway hardware id, which is passed with the
 * key to the base class's verification. DecodeProductData reads the same distributor and licence
 * type bits as the configurator licence. It uses bits 18-23 for the hardware type, which is where
 * the configurator keeps its version and owner type.
 */
using System.ComponentModel;

namespace quaroTec
{
    public class iLightGatewayLicense : iLightLicense
    {
        #region enums

        /// <summary>
        /// Decoded from a six-bit field, so values 0 to 63 can arise; any value not listed here
        /// still casts, as an unnamed enum value.
        /// </summary>
        public enum GWHardwareTypes : byte
        {
            [Description("Unknown")]
            Unknown = 0x0,
            [Description("ACME Terraboard")]
            AcmeTerra = 0x1,
            [Description("fenvozo slGateway V1")]
            slGatewayV1 = 0x10,
            [Description("fenvozo slGateway V1 GPS")]
            slGatewayV1GPS = 0x11,
            [Description("fenvozo slGateway V2")]
            slGatewayV2 = 0x12,
            [Description("fenvozo slGateway V2 GPS")]
            slGatewayV2GPS = 0x13,
            [Description("fenvozo slGateway V3")]
            slGatewayV3 = 0x14,
            [Description("fenvozo slGateway V3 GPS")]
            slGatewayV3GPS = 0x15,
            [Description("fenvozo slGateway V3 - Asia")]
            slGatewayV3_Asia = 0x16,
            [Description("fenvozo slGateway V3 GPS - Asia")]
            slGatewayV3GPS_Asia = 0x17,
            [Description("RaspberriPi")]
            RaspberryPi = 0x30,
            [Description("PC Windows")]
            PCWindows = 0x31,
            [Description("PC Linux")]
            PCLinux = 0x32
        };
      
        #endregion

        /// <summary>
        /// Aliases OwnerName rather than storing a separate value, so both always read the same
        /// string.
        /// </summary>
        public string GatewayHardwareId { get { return OwnerName; } protected set { OwnerName = value; } }

        public override ProductIds ProductId { get { return ProductIds.iLightGateway; } }

        public Distributors Distributor { get; private set; }

        public LicenceTypes LicenseType { get; private set; }

        public GWHardwareTypes GWHardwareType { get; private set; }
        
        public iLightGatewayLicense(string key, string gwHwId)
            : base(key, gwHwId)
        {
        }

        /// <summary>
        /// The base class converts the binary key to its string form before verification.
        /// </summary>
        public iLightGatewayLicense(byte[] binKey, string gwHwId)
            : base(binKey, gwHwId)
        {
        }

        /// <summary>
        /// Without a hardware id, the owner name is null during verification.
        /// </summary>
        public iLightGatewayLicense(string key)
            : base(key)
        {
        }

        public iLightGatewayLicense(byte[] binKey)
            : base(binKey)
        {
        }

        private iLightGatewayLicense()
            : base()
        {
        }

        protected override void DecodeProductData(uint encProdData)
        {
            Distributor = (Distributors)((encProdData >> 27) & 0x1F);
            LicenseType = (LicenceTypes)((encProdData >> 24) & 0x07);
            // For example, bits 18-23 holding 0x14 decode to slGatewayV3.
            GWHardwareType = (GWHardwareTypes)((encProdData >> 18) & 0x3F);
        }
    }
}
