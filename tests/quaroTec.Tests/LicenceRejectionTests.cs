/*
 * Checks that licence keys are refused. Malformed keys fail the structure check, and LoadLicense
 * throws a format exception for them. A well-formed key whose signature does not verify still
 * loads as a configurator licence, but that licence is not valid and cannot be saved.
 */
using System;
using System.IO;
using quaroTec;
using Xunit;

namespace quaroTec.Tests
{
    public class LicenceRejectionTests
    {
        // 60 characters of the key alphabet, product id 1 (configurator) in the last five bytes;
        // the signature bytes are arbitrary, so no public key can accept it.
        private const string WellFormedKey = "CEKBG-FAXC2-MTSGJ-4DNQB-4HS9E-ASUEJ-3EEWV-CQLBK-FJXU2-MKQF6-2ACCB-AAAAA";

        /// <summary>
        /// xUnit creates a new instance for each test, so the public key is loaded from the output
        /// folder before every test.
        /// </summary>
        public LicenceRejectionTests()
        {
            iLightLicense.LoadPublicKey(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicencePublicKey.PEM")));
        }

        /// <summary>
        /// The first key has only two groups. The second has twelve groups of five, like the
        /// well-formed key, so the structure check tests more than length.
        /// </summary>
        [Theory]
        [InlineData("ABCDE-FGHJK")]
        [InlineData("ABCDE-FGHJK-LMNPQ-RSTUV-WXYZ2-34567-89ABC-DEFGH-JKLMN-PQRST-UVWXY-Z2340")]
        public void MalformedKeysAreRefusedBeforeAnySignatureCheck(string key)
        {
            int invalidChar;
            Assert.False(LicenceKeyHelper.VerifyLicenceKeyStructure(key, out invalidChar));
            Assert.Throws<InvalidLicenseKeyFormatException>(() => iLightLicense.LoadLicense(key, "Jane Doe"));
        }

        [Fact]
        public void WellFormedKeyWithWrongSignatureIsNotValid()
        {
            int invalidChar;
            Assert.True(LicenceKeyHelper.VerifyLicenceKeyStructure(WellFormedKey, out invalidChar));
            Assert.Equal(1, LicenceKeyHelper.ExtractProductId(WellFormedKey));

            byte productId;
            uint productData;
            Assert.False(LicenceKeyHelper.VerifyLicenceKey(iLightLicense.PublicKey, "Jane Doe", WellFormedKey, out productId, out productData));
            var licence = iLightLicense.LoadLicense(WellFormedKey, "Jane Doe");
            // The licence type follows the product id 1 read from the key, even though the
            // signature fails.
            Assert.IsType<iLightConfiguratorLicense>(licence);
            Assert.False(licence.IsValid);
            // Assert.Throws matches the exact type, so SaveInRegistry must throw a plain
            // Exception.
            Assert.Throws<Exception>(() => licence.SaveInRegistry(@"HKEY_CURRENT_USER\SOFTWARE\quaroTecTests"));
        }
    }
}
