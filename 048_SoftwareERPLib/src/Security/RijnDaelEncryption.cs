/*
 * Encrypts text to Base64 and back with a 128-bit Rijndael cipher in CBC mode with zero padding,
 * whose key is the password's UTF-8 bytes cut or padded to 16 bytes. The static Encrypt and
 * Decrypt build a fresh instance and always URI-escape or unescape the Base64 text, so their
 * output pairs with an instance call only when the flag is set.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SoftwareERP.Lib.Security
{
	
	public class RijnDaelEncryption
	{
		private const int BLOCK_LENGTH = 16;
		private string _key;
		byte[] _IV;

		public RijnDaelEncryption()
		{
			// Because this IV is 16 bytes long, InitCipher always copies _IV instead of generating
			// one, so every instance encrypts with the same IV.
			_IV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		}


		public static string Decrypt(string strText, string strPassword)
		{
			
			RijnDaelEncryption objClient = new RijnDaelEncryption();

			return objClient.Decrypt(strText, strPassword, true);
			
		}


		public static string Encrypt(string strText, string strPassword)
		{
			RijnDaelEncryption objClient = new RijnDaelEncryption();

			return objClient.Encrypt(strText, strPassword, true);
		}


		private RijndaelManaged InitCipher(string encryptionKey)
		{
			RijndaelManaged objRm = new RijndaelManaged();

			objRm.KeySize = 128;
			objRm.BlockSize = 128;

			byte[] baKey = Encoding.UTF8.GetBytes(encryptionKey);
			byte[] baKeyPadded = new byte[BLOCK_LENGTH];

			// Passwords longer than 16 bytes are truncated; a 3-byte password fills bytes 0 to 2
			// and leaves bytes 3 to 15 at their default.
			for (int i = 0; i < BLOCK_LENGTH && i < baKey.Length; i++)
				baKeyPadded[i] = baKey[i];

			objRm.Key = baKeyPadded;

			if (_IV.Length < BLOCK_LENGTH)
				objRm.GenerateIV();
			else
				objRm.IV = _IV;

			// Zero padding fills the last block with zero bytes, which Decrypt removes by stopping
			// at the first zero byte, so text containing a NUL character comes back cut off there.
			objRm.Padding = PaddingMode.Zeros;
			objRm.Mode = CipherMode.CBC;

			return objRm;
		}

		public string Decrypt(string stringToDecrypt, string encryptionKey, bool unescape)
		{

			if (unescape)
				stringToDecrypt = Uri.UnescapeDataString(stringToDecrypt);

			int iLen = stringToDecrypt.Length;

			RijndaelManaged objRj = null;
			ICryptoTransform decryptor = null;
			MemoryStream memStream = null;
			CryptoStream cryptoStream = null;
			byte[] baText = null;
			int iDecryptedTextLen = 0;
			string decryptedtext = null;

			try
			{
				objRj = InitCipher(encryptionKey);

				//Create a decryptor from the rijndael manager
				decryptor = objRj.CreateDecryptor();

				memStream = new MemoryStream(Convert.FromBase64String(stringToDecrypt));
				cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read);

				// The Base64 text is always longer than the bytes it encodes (32 cipher bytes are
				// 44 characters), so this buffer holds the whole plaintext.
				baText = new Byte[stringToDecrypt.Length];
				cryptoStream.Read(baText, 0, stringToDecrypt.Length);

				foreach (byte b in baText)
				{
					if (b == 0) 
						break;

					iDecryptedTextLen++;
				}
				
				decryptedtext = Encoding.UTF8.GetString(baText, 0, iDecryptedTextLen);
				
			}
			catch (Exception e) 
			{
				throw e;
			}

			return decryptedtext;
		}

		public string Encrypt(string stringToEncrypt, string encryptionKey, bool escape)
		{
			try
			{
				RijndaelManaged objRj = InitCipher(encryptionKey);

				ICryptoTransform encryptor = objRj.CreateEncryptor();

				MemoryStream memStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);
				byte[] baText = Encoding.UTF8.GetBytes(stringToEncrypt);

				cryptoStream.Write(baText, 0, baText.Length);
				// FlushFinalBlock writes the padded last block into memStream; calling ToArray
				// before it would miss that block.
				cryptoStream.FlushFinalBlock();

				if (escape)
					return Uri.EscapeUriString(Convert.ToBase64String(memStream.ToArray()));
				else
					return Convert.ToBase64String(memStream.ToArray());
			}
			catch (Exception e) 
			{
				throw e;
			}
		}
	}
}
