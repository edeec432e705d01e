using System;

namespace Caldazo.Access.ObjectMatch
{
	/// <summary>
	/// Indica que uma propriedade faz referência a um elemento
	/// em uma classe diferente (como no caso de chaves estrangeiras).
	/// </summary>
	public class FieldClassReferenceAttribute : Attribute
	{
		#region Variáveis Privadas

		private string _strClassName;
		private string _strFieldName;

		#endregion

		#region Construtores

		/// <summary>
		/// Both names are stored exactly as given. Nothing here checks that the class or field
		/// exists, and either may be null.
		/// </summary>
		public FieldClassReferenceAttribute( string strClassName, string strFieldName )
		{
			_strClassName = strClassName;
			_strFieldName = strFieldName;
		}
		#endregion

		#region Propriedades

		public string ClassName
		{
			get
			{
				return this._strClassName;
			}
			set
			{
				this._strClassName = value;
			}
		}
		public string FieldName
		{
			get
			{
				return this._strFieldName;
			}
			set
			{
				this._strFieldName = value;
			}
		}

		#endregion
	}
}
