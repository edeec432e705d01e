/*
 * Encrypts strings to Base64 text and decrypts them again with 128-bit Rijndael in CBC mode and
 * zero padding. The key is built from the first 16 UTF-8 bytes of a password, and every instance
 * uses the same fixed IV, so a round trip only needs the same password. The static Encrypt and
 * Decrypt create a fresh instance with URI escaping turned on, so the static Decrypt expects text
 * in that escaped form. Because zero padding stores no length, decryption treats the first zero
 * byte as the end of the text.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web.Mail;
using System.Web;
using System.IO;

namespace Caldazo.Web.User.Security
{
    public class RijnDaelEncryption
    {
        private string _key;
        private byte[] _IV;
        private const int BLOCK_LENGTH = 16;

        public RijnDaelEncryption()
        {
            // Encrypt and Decrypt must use the same IV. Because this one is fixed, the same text
            // and key always give the same ciphertext.
            _IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef, 0x21,0x43,0x65,0x87,0x09,0xba,0xdc,0xfe};
        }

        public static string Decrypt(string strText,string strPassword)
        {
            RijnDaelEncryption rijnDaelEncryption = new RijnDaelEncryption();

            return rijnDaelEncryption.Decrypt(strText, strPassword, true);

        }

        public static string Encrypt(string strText, string strPassword)
        {
            RijnDaelEncryption rijnDaelEncryption = new RijnDaelEncryption();

            return rijnDaelEncryption.Encrypt(strText, strPassword, true);
        }

        /// <summary>
        /// Builds the key by copying password bytes up to 16 and leaving the rest zero: "abc" gives
        /// 61 62 63 followed by 13 zero bytes, and a 20-byte password loses its last 4 bytes.
        /// </summary>
        private RijndaelManaged InitCipher(string encryptionKey)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.BlockSize = 128;

            byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(encryptionKey);
            byte[] keyBytes = new byte[BLOCK_LENGTH];

            for (int i = 0; i < BLOCK_LENGTH && i < pwdBytes.Length; i++)
            {
                keyBytes[i] = pwdBytes[i];
            }

            rijndaelCipher.Key = keyBytes;

            // The constructor always sets a 16-byte IV, so this branch uses it; an IV from
            // GenerateIV would be random and could not be recovered by Decrypt.
            if (_IV.Length < BLOCK_LENGTH)
                rijndaelCipher.GenerateIV();
            else
                rijndaelCipher.IV = _IV;

            // Because of this padding, the plaintext must not contain zero bytes: Decrypt stops at
            // the first one.
            rijndaelCipher.Padding = PaddingMode.Zeros;
            rijndaelCipher.Mode = CipherMode.CBC;

            return rijndaelCipher;
        }

        public string Decrypt(string stringToDecrypt, string encryptionKey, bool unescape)
        {
                
            if (unescape)
                stringToDecrypt = Uri.UnescapeDataString(stringToDecrypt);

            byte[] encryptedText = new byte[stringToDecrypt.Length];

            try
            {
                RijndaelManaged rijndaelCipher = InitCipher(encryptionKey);
                ICryptoTransform decryptor = rijndaelCipher.CreateDecryptor();
                MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(stringToDecrypt));

                CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
                // Sized by the Base64 length, which always exceeds the decoded byte count (4
                // characters for every 3 bytes); for example, 24 characters decode to 16 bytes.
                byte[] plainTextBytes = new byte[stringToDecrypt.Length];
                cryptoStream.Read(plainTextBytes, 0, stringToDecrypt.Length);

                int decryptedCount = 0;

                // The cipher does not strip zero padding, so counting stops at the first zero
                // byte; any unread space in the buffer is zero as well.
                foreach (byte b in plainTextBytes)
                {
                    if (b == 0)
                    {
                        break;
                    }
                    decryptedCount++;
                }

                return System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, decryptedCount);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public string Encrypt(string stringToEncrypt, string encryptionKey, bool escape)
        {
            try
            {

                RijndaelManaged rijndaelCipher = InitCipher(encryptionKey);
                ICryptoTransform encryptor = rijndaelCipher.CreateEncryptor();
                MemoryStream memoryStream = new MemoryStream();

                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);
                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                // Pads and writes the final partial block; without this step the trailing bytes
                // would be missing. For example, 5 bytes of text become 16 bytes of ciphertext and
                // 24 Base64 characters.
                cryptoStream.FlushFinalBlock();

                // When Decrypt is called with its unescape flag set, UnescapeDataString reverses
                // this escaping.
                return escape ? 
                    Uri.EscapeUriString(Convert.ToBase64String(memoryStream.ToArray())) :
                    Convert.ToBase64String(memoryStream.ToArray()); 
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
