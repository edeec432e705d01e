namespace Caldazo.Academy.Lib.PrinterReader.Attributes
{
	using System;

	/// <summary>
	/// Atributo interno que define o provider de leitura como pertencente ao 
	/// conjunto de providers reconhecidos nativamente pelo sistema.
	/// </summary>
	public class PrinterProviderAttribute : Attribute
	{
		private string _providerName;

		/// <summary>
		/// Nome do provider de leitura nativo
		/// </summary>
		public string ProviderName
		{
			get 
			{
				return _providerName; 
			}
			set 
			{ 
				_providerName = value; 
			}
		}

		/// <summary>
		/// Construtor da classe.
		/// </summary>
		/// <param name="providerName">nome do provider</param>
		public PrinterProviderAttribute(string providerName)
		{
			// Null is rejected only at construction; the ProviderName setter assigns any value,
			// null included, without a check.
			if (providerName == null)
				throw new ArgumentNullException("providerName");

			_providerName = providerName;        
		}
	}
}
