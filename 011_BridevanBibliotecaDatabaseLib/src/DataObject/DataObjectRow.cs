namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A row of any query or table: its fields by name, without a class of its own. Its key is the
	/// ID column, as InternalSelect assumes.
	/// </summary>
	public class DataObjectRow : DataObject
	{
		private static readonly string[] KeyFields = { "ID" };

		public DataObjectRow()
			: this(string.Empty)
		{
		}

		public DataObjectRow(string table)
			: base(table)
		{
		}

		/// <summary>
		/// The field names (lower case) that the row holds.
		/// </summary>
		public IEnumerable<string> Keys
		{
			get { return FieldsHash.Keys.Cast<string>(); }
		}

		protected override string[] ReadOnlyFields
		{
			get { return KeyFields; }
		}

		protected override string[] PrimaryKeyFields
		{
			get { return KeyFields; }
		}

		public override DataObject CreateNew()
		{
			return new DataObjectRow(TableName);
		}
	}
}
