using System;
using System.Globalization;
using System.Text;
using System.Security.Cryptography;

namespace ControlsLib.Security
{
	/// <summary>
	/// Serviço de encriptação e desencriptação baseado em DES
	/// </summary>
	public class CryptoService
	{
		#region Global variable:

		// Array de uso geral para processar
		// o vector de inicialização (Register)
		private static readonly byte[] Register = 
			new byte[] {123, 0x2b, 0x17, 0x38, 0x4a, 0x2b, 12, 4};
		#endregion

		#region Class constructors:
	
		public CryptoService()
		{
			// The field initializer for mobjCryptService runs before this body, so the provider
			// already exists here.
			mobjKeySize = mobjCryptService.LegalKeySizes[0];
		}
	
		public CryptoService(byte[] bytKey)
		{
			mobjKeySize = mobjCryptService.LegalKeySizes[0];
			Key = bytKey;
		}

		#endregion
		
		#region Class public properties:

		private byte[] mbytKey;
		private KeySizes mobjKeySize;
		private DESCryptoServiceProvider  mobjCryptService = new DESCryptoServiceProvider();
		
		public byte[] Key
		{
			get
			{
				// Returns the stored array itself; changes made through it alter the key in use.
				return(mbytKey);
			}
			set
			{
				//--- Verificar o comprimento da chave fornecida
				if(value == null)
				{
					throw(new ArgumentNullException("Key", "A chave de encriptação não pode ser nula"));
				}

				// Bits, to compare with KeySizes: 8 bytes give 64.
				int intKeyLength = value.Length * 8;

				// For DES the legal range is 64 to 64 bits, so only an 8-byte array passes these
				// checks.
				if(intKeyLength < mobjKeySize.MinSize)
				{
					throw(new ArgumentOutOfRangeException("Key", 
						"A chave de encriptação não pode ser menor do que " + mobjKeySize.MinSize.ToString() + 
							" bits de comprimeto"));
				}

				if(intKeyLength > mobjKeySize.MaxSize)
				{
					throw(new ArgumentOutOfRangeException("Key", 
						"A chave de encriptação não pode ser maior do que " + mobjKeySize.MaxSize.ToString() + 
							" bits de comprimeto"));
				}

				// DES reports a SkipSize of 0, so this guard keeps the modulo from dividing by
				// zero and the step check never runs.
				if((mobjKeySize.SkipSize > 0) && (intKeyLength % mobjKeySize.SkipSize != 0))
				{
					throw(new ArgumentOutOfRangeException("Key", "O tamanho da chave de encriptação deve ser um múltiplo de " + 
						mobjKeySize.MaxSize.ToString()));
				}

				//--- Se estiver tudo certo, passar os valores
				mbytKey = value;
			}
		}
		#endregion

		#region Public methods:
		
		/// <summary>
		/// Encriptar um array de bytes
		/// </summary>
		/// <param name="bytInput">
		/// Array de byte com os dados a encriptar
		/// </param>
		/// <returns>
		/// Retorna um array de bytes com os dados encriptados
		/// </returns>
		public byte[] Encrypt(byte[] bytInput)
		{
			//--- Verificar se a chave de encriptação já foi configurada
			if(mbytKey == null)
			{
				throw(new InvalidOperationException("O serviço de encriptação " + 
					"não pode ser utilizado enquanto a chave não for configurada"));
			}

			//---- Definir as chaves de encriptação
			ICryptoTransform objCryptoTransform = mobjCryptService.CreateEncryptor(
				(byte[])mbytKey.Clone(),(byte[])CryptoService.Register.Clone()); 
		
			// With the provider's default CBC and PKCS7 padding, output is a multiple of 8 bytes:
			// 5 input bytes give 8, and empty input gives 8.
			return(objCryptoTransform.TransformFinalBlock( bytInput, 0, bytInput.Length));
		}

		/// <summary>
		/// Encriptar um string
		/// </summary>
		/// <param name="strInput">
		/// String a encriptar
		/// </param>
		/// <returns>
		/// Retorna um string hexadecimal com os dados encriptados
		/// </returns>
		public string Encrypt(string strInput)
		{
			// ASCII turns characters outside 0 to 127 into '?', so they do not come back after
			// Decrypt.
			return(this.GetString(this.Encrypt(Encoding.ASCII.GetBytes(strInput))));
		}

		/// <summary>
		/// Desencriptar um array de bytes
		/// </summary>
		/// <param name="bytInput">
		/// Array de bytes a desencriptar
		/// </param>
		/// <returns>
		/// Retorna um array de bytes com os dados desencriptados
		/// </returns>
		public byte[] Decrypt(byte[] bytInput)
		{
			//--- Verificar se a chave de encriptação já foi configurada
			if(mbytKey == null)
			{
				throw(new InvalidOperationException("O serviço de encriptação " + 
					"não pode ser utilizado enquanto a chave não for configurada"));
			}

			//---- Definir as chaves de encriptação
			ICryptoTransform objCryptoTransform = mobjCryptService.CreateDecryptor(
				(byte[])mbytKey.Clone(),(byte[])CryptoService.Register.Clone()); 
		
			// A wrong key, altered data or a length that is not a multiple of 8 makes the padding
			// step throw CryptographicException.
			return(objCryptoTransform.TransformFinalBlock( bytInput, 0, bytInput.Length));
		}

		/// <summary>
		/// Desencriptar um string
		/// </summary>
		/// <param name="strInput">
		/// String a desencriptar
		/// </param>
		/// <returns>
		/// Retorna um string com os dados desencriptados
		/// </returns>
		public string Decrypt(string strInput)
		{
			// Expects the hex text produced by Encrypt(string), two characters per byte.
			return(Encoding.ASCII.GetString(this.Decrypt(this.GetBytes(strInput))));
		}
		#endregion

		#region Private methods:
		/// <summary>
		/// Obter um array de bytes a partir de um string
		/// </summary>
		/// <param name="strInput">
		/// String que contém os dados a serem obtidos no array de bytes
		/// </param>
		/// <returns>
		/// Retorna um array de bytes com os dados do string
		/// </returns>
		private byte[] GetBytes(string strInput)
		{
			if(strInput == null)
				throw(new ArgumentNullException("strInput", "O string que precisa ser transformado num" +
					" array de bytes não pode ser nulo"));

			if(strInput.Length % 2 != 0)
				throw(new ArgumentNullException("strInput", "Formato inválido do string que precisa " + 
					"ser transformado num array de bytes"));

			byte[] bytOutput = new byte[strInput.Length/2];

			for(int i = 0; i < bytOutput.Length; i++)
			{
				string strByte = strInput.Substring(i*2, 2);
				// Upper or lower case hex is accepted; "0AFF" gives {0x0A, 0xFF}, and any other
				// character throws FormatException.
				bytOutput[i] = Byte.Parse(strByte, NumberStyles.HexNumber);
			}

			return(bytOutput);
		}

		/// <summary>
		/// Obter um string a partir de um array de bytes
		/// </summary>
		/// <param name="bytInput">
		/// Array de bytes que contém os dados do string
		/// </param>
		/// <returns>
		/// Retorna um string com os dados do array de bytes
		/// </returns>
		private string GetString(byte[] bytInput)
		{
			if(bytInput == null)
				throw(new ArgumentNullException("strInput", "O array de bytes que precisa ser " + 
					"transformado num string não pode ser nulo"));

			string strOutput = string.Empty;

			for(int i = 0; i < bytInput.Length; i++)
			{
				// X2 keeps leading zeros, so 0x0A becomes "0A" and GetBytes can split every two
				// characters.
				strOutput += string.Format("{0:X2}", bytInput[i]);
			}
			
			return(strOutput);
		}
		#endregion
	}
}
