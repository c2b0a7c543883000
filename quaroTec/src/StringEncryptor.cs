/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, using a 256-bit key derived from a pass
 * phrase and a constant initialization vector. Encrypt writes UTF-8 bytes through a CryptoStream
 * and returns the ciphertext as Base64. Decrypt takes the same steps in reverse. The two methods
 * share the key derivation and IV constant, so text round-trips only when both are called with the
 * same pass phrase.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace quaroTec
{
    /// <summary>
    /// Small static helper class to encode strings into b64 form
    /// </summary>
    public static class StringEncryptor
    {

        // This constant string is used as the initialization vector of the cipher.
        // Its 16 ASCII characters give the 16 bytes of the cipher block size.
        private const string initVector = "7blAfg0zaDikjw92";

        // This constant is used to determine the keysize of the encryption algorithm.
        private const int keysize = 256;


        /// <summary>
        /// Encrypts the string using some pass phrase
        /// </summary>
        /// <param name="plainText"></param>
        /// <param name="passPhrase"></param>
        /// <returns></returns>
        static public string Encrypt(string plainText, string passPhrase)
        {
            // Convert strings into byte arrays.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            // Plain text is turned into UTF-8 bytes here and read back by StreamReader in Decrypt,
            // whose default encoding is also UTF-8, so non-ASCII text survives the round trip.
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // The derived key is keysize / 8 = 32 bytes, so Rijndael runs with a 256-bit key and
            // its default 128-bit block, matching the 16-byte IV.
            string password = passPhrase;

            // Derive the key from the specified pass phrase without a salt value.
            PasswordDeriveBytes password2 = new PasswordDeriveBytes(password, null);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password2.GetBytes(keysize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                                         encryptor,
                                                         CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            // cipherTextBytes was copied out after FlushFinalBlock wrote the last padded block;
            // without that flush, ToArray would miss the final block.
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }

        /// <summary>
        /// Decrypts an encrypted string
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="passPhrase"></param>
        /// <returns></returns>
        static public string Decrypt(string cipherText, string passPhrase)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            // Convert.FromBase64String throws FormatException on text that is not valid Base64,
            // before any decryption starts.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // The key must be derived exactly as in Encrypt; a different pass phrase gives a
            // different key, and decryption then usually fails the padding check with a
            // CryptographicException.
            string password = passPhrase;

            // Derive the key from the specified pass phrase without a salt value.
            PasswordDeriveBytes password2 = new PasswordDeriveBytes(password, null);

            // Use the password to generate pseudo-random bytes for the encryption key.
            // Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password2.GetBytes(keysize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream (Read mode for decryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                                         decryptor,
                                                         CryptoStreamMode.Read);

            // Copy the decrypted data into a memory stream and read it as text.
            using (MemoryStream ms = new MemoryStream())
            {
                // Reading through the CryptoStream decrypts the data and strips the padding, so
                // errors from a wrong key or corrupted input surface during this copy.
                cryptoStream.CopyTo(ms);
                // Rewinding is required because CopyTo leaves the position at the end, and
                // ReadToEnd would otherwise return an empty string.
                ms.Position = 0;
                // StreamReader decodes as UTF-8 by default, matching the encoding used in Encrypt.
                string plainText = new StreamReader(ms).ReadToEnd();
                // Close both streams.
                memoryStream.Close();
                // The streams are closed only when CopyTo succeeds; if it throws, only ms is
                // released by the using block.
                cryptoStream.Close();
                ms.Close();
                return plainText;
            }
        }
    }
}
