/*
 * Encrypts and decrypts byte arrays, strings and files with the framework's Rijndael cipher, using
 * either a caller-supplied key and IV or a key and IV derived from a password through
 * PasswordDeriveBytes. The password overloads for strings and byte arrays hand off to the key/IV
 * overloads, while the file overloads stream the input through their own CryptoStream. Data must
 * be decrypted with the overload of the same shape, because salt length and key size differ
 * between the shapes.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SoftwareERP.Lib.Security
{
	public class Encryptor
	{
		public static byte[] Encrypt( byte[] clearData, byte[] Key, byte[] IV )
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;
			alg.IV = IV;
			CryptoStream cs = new CryptoStream( ms, alg.CreateEncryptor(), CryptoStreamMode.Write );
			cs.Write( clearData, 0, clearData.Length );
			// Closing the CryptoStream writes the final padded block, so ToArray must come after
			// Close; with the default 128-bit block and PKCS7 padding, 20 input bytes come out as
			// 32.
			cs.Close();
			byte[] encryptedData = ms.ToArray();
			return encryptedData;
		}
		public static string Encrypt( string clearText, string Password )
		{
			// UTF-16 gives two bytes per character, so 10 characters become 20 bytes;
			// Decrypt(string, string) decodes with the same encoding.
			byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes( clearText );
			PasswordDeriveBytes pdb = new PasswordDeriveBytes( Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 } );
			// The two GetBytes calls on one PasswordDeriveBytes return successive output, so the
			// first 16 bytes become the 128-bit key and the next 16 the IV; swapping the calls
			// changes both.
			byte[] encryptedData = Encrypt( clearBytes, pdb.GetBytes( 16 ), pdb.GetBytes( 16 ) );
			return System.Convert.ToBase64String( encryptedData );
		}
		public static byte[] Encrypt( byte[] clearData, string Password )
		{
			PasswordDeriveBytes pdb = new PasswordDeriveBytes( Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 } );
			// This derives a 32-byte key from a 13-byte salt, unlike the string overload, so its
			// output is not readable by Decrypt(string, string).
			return Encrypt( clearData, pdb.GetBytes( 32 ), pdb.GetBytes( 16 ) );
		}
		public static void Encrypt( string fileIn, string fileOut, string Password )
		{
			FileStream fsIn = new FileStream( fileIn, FileMode.Open, FileAccess.Read );
			FileStream fsOut = new FileStream( fileOut, FileMode.Create, FileAccess.Write );
			PasswordDeriveBytes pdb = new PasswordDeriveBytes( Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 } );
			Rijndael alg = Rijndael.Create();
			alg.Key = pdb.GetBytes( 32 );
			alg.IV = pdb.GetBytes( 16 );
			// Closing cs also closes fsOut, which is why only fsIn is closed separately
			// afterwards.
			CryptoStream cs = new CryptoStream( fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write );
			int bufferLen = 4096;
			byte[] buffer = new byte[bufferLen];
			int bytesRead;
			do
			{
				// Chunks of up to 4096 bytes are written as read; the last pass writes zero bytes
				// and ends the loop.
				bytesRead = fsIn.Read( buffer, 0, bufferLen );
				cs.Write( buffer, 0, bytesRead );
			} while( bytesRead != 0 );
			cs.Close();
			fsIn.Close();
		}
		public static byte[] Decrypt( byte[] cipherData, byte[] Key, byte[] IV )
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;
			alg.IV = IV;
			CryptoStream cs = new CryptoStream( ms, alg.CreateDecryptor(), CryptoStreamMode.Write );
			cs.Write( cipherData, 0, cipherData.Length );
			// Padding is checked and stripped on close, so a wrong key or damaged data normally
			// fails here with a CryptographicException.
			cs.Close();
			byte[] decryptedData = ms.ToArray();
			return decryptedData;
		}
		public static string Decrypt( string cipherText, string Password )
		{
			byte[] cipherBytes = System.Convert.FromBase64String( cipherText );
			PasswordDeriveBytes pdb = new PasswordDeriveBytes( Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 } );
			byte[] decryptedData = Decrypt( cipherBytes, pdb.GetBytes( 16 ), pdb.GetBytes( 16 ) );
			return System.Text.Encoding.Unicode.GetString( decryptedData );
		}
		public static byte[] Decrypt( byte[] cipherData, string Password )
		{
			PasswordDeriveBytes pdb = new PasswordDeriveBytes( Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 } );
			return Decrypt( cipherData, pdb.GetBytes( 32 ), pdb.GetBytes( 16 ) );
		}
		public static void Decrypt( string fileIn, string fileOut, string Password )
		{
			FileStream fsIn = new FileStream( fileIn, FileMode.Open, FileAccess.Read );
			FileStream fsOut = new FileStream( fileOut, FileMode.Create, FileAccess.Write );
			PasswordDeriveBytes pdb = new PasswordDeriveBytes( Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 } );
			Rijndael alg = Rijndael.Create();
			alg.Key = pdb.GetBytes( 32 );
			alg.IV = pdb.GetBytes( 16 );
			CryptoStream cs = new CryptoStream( fsOut, alg.CreateDecryptor(), CryptoStreamMode.Write );
			int bufferLen = 4096;
			byte[] buffer = new byte[bufferLen];
			int bytesRead;
			do
			{
				bytesRead = fsIn.Read( buffer, 0, bufferLen );
				cs.Write( buffer, 0, bytesRead );
			} while( bytesRead != 0 );
			cs.Close();
			fsIn.Close();
		}
	}
}
