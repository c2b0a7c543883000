/*
 * Decodes the configurator-specific fields from a licence key's 32-bit product data word. The base
 * constructor verifies the key and then calls DecodeProductData, so these properties are filled
 * before this class's constructor body runs, whether or not verification succeeded.
 */
using System;
using System.ComponentModel;

namespace quaroTec
{
    public class iLightConfiguratorLicense : iLightLicense
    {
        #region enums

        /// <summary>
        /// Stored in two bits (18-19), so only values 0 to 3 can be decoded.
        /// </summary>
        public enum LicenceOwnerTypes
        {
            [Description("fenvozo intern (Dev)")]
            Fenvozo,
            [Description("Distributor")]
            Distributor,
            [Description("Customer")]
            EndCustomer,
            // Names the configurator uses: FenvozoInternal is the internal owner above, Resale an
            // owner type of its own.
            [Description("fenvozo intern (Dev)")]
            FenvozoInternal = Fenvozo,
            [Description("Resale")]
            Resale = 3
        }

        #endregion

        public override ProductIds ProductId { get { return ProductIds.iLightConfigurator; } }

        public Distributors Distributor { get; private set; }

        public LicenceTypes LicenceType { get; private set; }

        public LicenceOwnerTypes LicenceOwnerType { get; private set; }

        /// <summary>
        ///     Null for no expiration
        /// </summary>
        public DateTime? ExpirationDate { get; private set; }

        public byte ApplicationVersion { get; private set; }

        public iLightConfiguratorLicense(string key, string ownerName)
            : base(key, ownerName)
        {
        }

        private iLightConfiguratorLicense() : base()
        {
        }

        protected override void DecodeProductData(uint encProdData)
        {
            // Bits read here: distributor 27-31, licence type 24-26, application version 20-23,
            // owner type 18-19, expiration date 0-14.
            Distributor = (Distributors)((encProdData >> 27) & 0x1F);
            LicenceType = (LicenceTypes)((encProdData >> 24) & 0x07);
            ApplicationVersion = (byte)((encProdData >> 20) & 0xF);
            LicenceOwnerType = (LicenceOwnerTypes)((encProdData >> 18) & 0x3);
            var encodedDate = (ushort)(encProdData & 0x7FFF);
            if (encodedDate > 0)
            {
                // The date packs a year offset from 2012 in bits 9-14, the month in bits 5-8 and
                // the day in bits 0-4. For example, offset 12, month 6 and day 15 encode as
                // 6144+192+15 = 6351, and decoding 6351 gives back 12, 6 and 15. A month or day of
                // zero makes the DateTime constructor throw.
                var year = (ushort)((encodedDate >> 9) + 2012);
                var month = (byte)((encodedDate >> 5) & 15);
                var day = (byte)(encodedDate & 31);
                ExpirationDate = new DateTime(year, month, day);
            }
            else
            {
                ExpirationDate = null;
            }
        }
    }
}
