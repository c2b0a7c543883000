/*
 * Converts licence keys between text and binary and checks them against an elliptic-curve public
 * key. A key is 60 symbols from a 32-character alphabet, 5 bits each, usually grouped with dashes.
 * DecodeLicenceKey packs the symbols into 37 bytes, and EncodeLicenceKey reverses that. In those
 * bytes, two equal halves hold the ECDSA values r and s, and the trailing five bytes hold a
 * product id and 32 bits of product data. VerifySignature uses the trailing five bytes as the
 * HMAC-SHA1 key over the normalized user name and checks that hash against r and s. The
 * DecodePublicKey and DecodePrivateKey overloads load keys through BouncyCastle's key factories.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;


namespace quaroTec
{
    /// <summary>
    /// Licence key helper class
    /// </summary>
    public static class LicenceKeyHelper
    {

        /// <summary>
        /// The length of the key in characters without the separator -
        /// </summary>
        public const int KEY_LENGTH_RAW = 60;

        /// <summary>
        /// The lenght of the key in characters including the separators -
        /// </summary>
        public const int KEY_LENGTH = 71;

        /// <summary>
        /// Licence key encoding table
        /// based on RFC 4648 with the exception that no lower case values are used and not padding is done
        /// </summary>
        public const String LICENCEKEY_ENCODING_TABLE = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// This is used as 'key'for the HMAC codes
        /// </summary>
        private static byte[] AUTH_CODE = { 0x00, 0x00, 0x00, 0x00, 0x00 };//5bytes just like the product data


        /// <summary>
        /// Calculates the HMAC hash for the given username.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        static private byte[] GetHash(string userName, byte[] code)
        {
            // Blank or whitespace-only names hash an empty message, so all such names give the
            // same hash for a given code.
            if (string.IsNullOrWhiteSpace(userName))
            {
                var hmac = new HMACSHA1(code);
                return hmac.ComputeHash(new byte[0]);
            }
            else 
            {
                // The name is normalized so that surrounding whitespace, umlaut spelling and case
                // do not change the hash: " Müller " becomes "MUEller", then "MUELLER".
                var uname = userName.Trim().Replace("ä", "AE").Replace("ö", "OE").Replace("ü", "UE").Replace("Ä", "AE").Replace("Ö", "OE").Replace("Ü", "UE");
                // Replace runs once over non-overlapping pairs, so two spaces become one, while
                // three or four spaces become two.
                uname = uname.ToUpper().Replace("  "," ");

                // The UTF-8 bytes of the normalized name form the HMAC message, and the caller's
                // code bytes are the HMAC key.
                byte[] binaryUser = Encoding.UTF8.GetBytes(uname);
                var hmac = new HMACSHA1(code);
                return hmac.ComputeHash(binaryUser);
            }
        }


        /// <summary>
        /// encodes the product data in the right form for signing and checking a licence key
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="productData"></param>
        /// <returns></returns>
        static private byte[] EncodeProductData(byte productId, uint productData)
        {
            // The layout is the product id followed by productData in big-endian order: id 7 with
            // 0x01020304 gives 07 01 02 03 04, and DecodeProductData reverses it.
            byte[] toSign = new byte[5];
            toSign[0] = productId;
            toSign[1] = (byte)(productData >> 24);
            toSign[2] = (byte)(productData >> 16);
            toSign[3] = (byte)(productData >> 8);
            toSign[4] = (byte)(productData);
            return toSign;
        }

        /// <summary>
        /// Decodes product id and product data from binary encoded form
        /// </summary>
        /// <param name="encData"></param>
        /// <param name="productId"></param>
        /// <param name="productData"></param>
        static public void DecodeProductData(byte[] encData, out byte productId, out uint productData)
        {
            productId = encData[0];
            // Only the first five bytes are read, so a shorter array makes the indexing throw.
            productData = (uint)encData[1] << 24 | (uint)encData[2] << 16 | (uint)encData[3] << 8 | (uint)encData[4];
        }

        /// <summary>
        /// decodes the given licence key into its binary form
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        static public byte[] DecodeLicenceKey(string key)
        {

            //first remove any other chars
            String trimmedKey = key.Trim().Replace("-", "").Replace(" ", "").ToUpperInvariant();

            //check key length
            if (trimmedKey.Length != KEY_LENGTH_RAW)
                throw new InvalidLicenseKeyFormatException("Invalid key length");

            // 60 symbols × 5 bits = 300 bits; integer division gives 37 bytes, so the last 4 bits
            // of the final symbol are not stored.
            int licKeyLenBin = trimmedKey.Length * 5 / 8;
            byte[] bin = new byte[licKeyLenBin];

            // the &7 gets the bit shift number out of bitShiftNum
            for (int cn = 0; cn < trimmedKey.Length; cn++)
            {
                // Symbol cn starts at bit cn*5; for example, cn = 3 starts at bit 15, which is
                // byte 1 at offset 7.
                int bitShiftNum = cn * 5;
                int bitShiftOffs = bitShiftNum & 7;
                int numberOfBytes = bitShiftNum / 8;

                // The lookup is case-sensitive against the uppercase table, which is why the key
                // was upper-cased first.
                int pos = LICENCEKEY_ENCODING_TABLE.IndexOf(trimmedKey[cn]);
                // The reported position comes from IndexOf on the original key, so dashes and
                // spaces are counted and the first occurrence of that character is used.
                if (pos < 0)
                    throw new InvalidLicenseKeyFormatException(key.IndexOf(trimmedKey[cn]));
                byte ch = (byte)pos;


                // A byte is cleared when a symbol starts exactly on its boundary, and spill-over
                // into the next byte is assigned rather than OR-ed, so every byte starts from
                // zero.
                if (bitShiftOffs == 0)
                {
                    //first bit shiftnum means zero value in high byte
                    bin[numberOfBytes] = 0;
                }

                // shrNum is how far the 5-bit value moves left to sit at its offset; a negative
                // value means the symbol straddles two bytes. For example, offset 7 gives -4: the
                // top 1 bit goes into this byte, and the low 4 bits, shifted left by 4, start the
                // next byte.
                int shrNum = (8 - 5) - bitShiftOffs;
                if (shrNum >= 0)
                {
                    bin[numberOfBytes] |= (byte)(ch << shrNum);
                }
                else
                {
                    bin[numberOfBytes] |= (byte)(ch >> -shrNum);
                    // This guard stops the last symbol's leftover bits from writing past the end
                    // of the 37-byte array.
                    if (numberOfBytes + 1 < licKeyLenBin)
                    {
                        bin[numberOfBytes + 1] = (byte)(ch << (8 + shrNum));
                    }
                }
            }

            return bin;
        }





        /// <summary>
        /// encodes the given licence key into its string Base32 form
        /// </summary>
        /// <param name="signature"></param>
        /// <returns></returns>
        static public string EncodeLicenceKey(byte[] signature)
        {
            // The symbol count is bits divided by 5, rounded up: 37 bytes are 296 bits, which
            // gives 59 remainder 1, so 60 symbols, matching KEY_LENGTH_RAW.
            int licKeyLenBin = signature.Length * 8 / 5;
            if ((signature.Length * 8) % 5 > 0)
                licKeyLenBin++;

            StringBuilder strKeyBuilder = new StringBuilder();

            for (int byteNum = 0; byteNum < licKeyLenBin; byteNum++)
            {
                int bitShiftNum = byteNum * 5;
                int numberOfBytes = bitShiftNum / 8;
                int bitShiftOffs = bitShiftNum % 8;
                // len is how many of the symbol's 5 bits come from the current byte, capped at 5.
                int len = 8 - bitShiftNum % 8;
                if (len > 5)
                    len = 5;

                // The current byte is shifted so the wanted bits sit at the top, then the top len
                // bits are masked, so the symbol is built in the high 5 bits of a byte.
                byte ch = (byte)((signature[numberOfBytes] << bitShiftOffs) & (((1 << len) - 1) << (8 - len)));
                if (len < 5)
                {
                    if (numberOfBytes + 1 < signature.Length)
                    {
                        // The remaining 5 - len bits come from the top of the next byte; past the
                        // end they stay zero, which pads the final symbol.
                        ch |= (byte)(signature[numberOfBytes + 1] >> len);
                    }
                }
                // Moving the high 5 bits down gives an index from 0 to 31 into the encoding table.
                ch = (byte)(ch >> 3);

                // A dash follows every fifth symbol except the last, so 60 symbols form 12 groups
                // and 71 characters, matching KEY_LENGTH.
                strKeyBuilder.Append(LICENCEKEY_ENCODING_TABLE[ch]);

                //aggregate to key parts of five characters each
                if (byteNum % 5 == 4 && byteNum < licKeyLenBin - 1)
                    strKeyBuilder.Append('-');

            }

            return strKeyBuilder.ToString();
        }






        /// <summary>
        /// Checks if the given signature is a valid signature for the given user name.
        /// It decodes the product id and product data into the given variables.
        /// </summary>
        /// <param name="publicKey"></param>
        /// <param name="userName"></param>
        /// <param name="signature"></param>
        /// <param name="productId"></param>
        /// <param name="productData"></param>
        /// <returns></returns>
        static public bool VerifySignature(ECPublicKeyParameters publicKey, String userName, byte[] signature, out byte productId, out uint productData)
        {
            
            //create the hash from the given string
            byte[] authData = new byte[5];
            // The trailing five bytes hold productId and productData and also serve as the HMAC
            // key, so the signed hash depends on both the user name and the product fields.
            Array.Copy(signature, signature.Length - 5, authData, 0, 5);
            byte[] hashValue = GetHash(userName, authData);

            DecodeProductData(authData, out productId, out productData);

            //create signature check object
            ECDsaSigner signer = new ECDsaSigner();
            // Passing false puts the signer in verification mode with the public key.
            signer.Init(false, publicKey);

            //verify signature
            int sigLen = (signature.Length - 5) / 2;
            // The bytes before the trailing five are split into equal halves, read as unsigned
            // big-endian r and s; a 37-byte key gives 16 bytes each.
            BigInteger r = new BigInteger(1, signature, 0, sigLen);
            BigInteger s = new BigInteger(1, signature, sigLen, sigLen);

            // productId and productData are filled whether or not the signature matches, so
            // callers must check the result before trusting them.
            return signer.VerifySignature(hashValue, r, s);
        }

        /// <summary>
        /// A badly formed key makes DecodeLicenceKey throw InvalidLicenseKeyFormatException instead
        /// of this method returning false.
        /// </summary>
        static public bool VerifyLicenceKey(ECPublicKeyParameters publicKey, String userName, String licenceKey, out byte productId, out uint productData)
        {

            //decode
            byte[] signature = DecodeLicenceKey(licenceKey);

            //last 5 bytes are the product data
            return VerifySignature(publicKey, userName, signature, out productId, out productData);            
        }

        /// <summary>
        /// Just decodes a public key given en b64 encoded form
        /// </summary>
        /// <param name="publicKey"></param>
        /// <returns></returns>
        static public ECPublicKeyParameters DecodePublicKey(string publicKey)
        {
            // Convert.FromBase64String throws FormatException on malformed text before any key
            // parsing starts.
            return DecodePublicKey(Convert.FromBase64String(publicKey));
        }

        /// <summary>
        /// Just decodes a public key given in binary encoded form
        /// </summary>
        /// <param name="publicKey"></param>
        /// <returns></returns>
        static public ECPublicKeyParameters DecodePublicKey(byte[] publicKey)
        {
            // PublicKeyFactory parses a DER SubjectPublicKeyInfo structure, and the cast throws
            // InvalidCastException when the key is not an elliptic-curve key.
            return (ECPublicKeyParameters)PublicKeyFactory.CreateKey(publicKey);
        }


        /// <summary>
        /// Just decodes a private key given en b64 encoded form
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        static public ECPrivateKeyParameters DecodePrivateKey(string privateKey)
        {
            return DecodePrivateKey(Convert.FromBase64String(privateKey));
        }


        /// <summary>
        /// Just decodes a private key given in binary encoded form
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        static public ECPrivateKeyParameters DecodePrivateKey(byte[] privateKey)
        {
            // PrivateKeyFactory parses a DER PKCS#8 PrivateKeyInfo structure, and the cast throws
            // InvalidCastException for a key that is not elliptic-curve.
            return (ECPrivateKeyParameters)PrivateKeyFactory.CreateKey(privateKey);
        }

        /// <summary>
        /// Reads the product id without checking the signature, so any well-formed key yields a
        /// value, while a malformed key still throws.
        /// </summary>
        static public byte ExtractProductId(string licenceKey)
        {

            //decode
            byte[] signature = DecodeLicenceKey(licenceKey);

            //last 5 bytes are the product data
            byte[] authData = new byte[5];
            Array.Copy(signature, signature.Length - 5, authData, 0, 5);

            byte productId;
            uint productData;
            DecodeProductData(authData, out productId, out productData);
            return productId;
        }


        /// <summary>
        /// verifies that the licence key has a valid format
        /// if there are invalid characters the invalidCharIndex is set to the position on which the first
        /// char is located
        /// </summary>
        /// <returns>true if it has a valid format</returns>
        static public bool VerifyLicenceKeyStructure(string key, out int invalidCharIndex)
        {
            // A value of -1 means no bad character was found, so a false result with -1 signals a
            // wrong symbol count.
            invalidCharIndex = -1;

            //first remove separators ' ' and '-'
            int validChars = 0;
            for (int i = 0; i < key.Length;i++)
            {
                switch (key[i])
                {
                    // Spaces and dashes are skipped wherever they appear, so only the number of
                    // alphabet characters is checked, not the grouping.
                    case ' ':
                        break;
                    case '-':
                        break;
                    default:
                        // This check is case-sensitive, so lowercase letters are rejected here
                        // even though DecodeLicenceKey upper-cases them first.
                        if (!LICENCEKEY_ENCODING_TABLE.Contains(key[i]))
                        {
                            // This index is one-based, unlike the zero-based position that
                            // DecodeLicenceKey puts into its exception.
                            invalidCharIndex = i + 1;
                            return false;
                        }
                        validChars++;
                        break;                                        
                }
            }


            // now check the correct length
            return validChars == KEY_LENGTH_RAW;           
        }



    }
}
