namespace Caldazo.Academy.Lib.FingerprintReader.Attributes
{
	using System;

	/// <summary>
	/// Atributo interno que define o provider de leitura como pertencente ao 
	/// conjunto de providers reconhecidos nativamente pelo sistema.
	/// </summary>
	public class FingerprintPluginAttribute : Attribute
	{
		private string _providerName;

		/// <summary>
		/// Nome do provider.
		/// </summary>
		public string ProviderName
		{
			get 
			{ 
				return this._providerName; 
			}
			set 
			{
                this._providerName = value; 
			}
		}

		/// <summary>
		/// Construtor da classe.
		/// </summary>
		/// <param name="providerName">Nome do provider</param>
		public FingerprintPluginAttribute(string providerName)
		{
            // Null is rejected only at construction; the ProviderName setter assigns any value,
            // null included, without a check.
            if (providerName == null)
                throw new ArgumentNullException("providerName");

            this._providerName = providerName;
        }
	}
}
