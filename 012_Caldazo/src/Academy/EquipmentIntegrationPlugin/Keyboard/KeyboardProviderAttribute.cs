/*
 * Attribute that carries a keyboard provider's name. The constructor rejects null, but the setter
 * accepts any value.
 */
using System;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard
{
	public class KeyboardProviderAttribute : Attribute
	{
		private string _providerName;

		public string ProviderName
		{
			get { return _providerName; }
			set { _providerName = value; }
		}

		public KeyboardProviderAttribute(string providerName)
		{
			if (providerName == null)
				throw (new ArgumentNullException("providerName"));

			_providerName = providerName;
		}
	}
}
