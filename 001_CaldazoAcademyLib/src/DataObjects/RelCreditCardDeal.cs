/*
 * Maps one row of the Rel_Credit_Card_Deal table onto typed properties that read and write the
 * DataObject base's column indexer. The row pairs person_credit_card_id with deal_id and records
 * confirmed_by_person_id and confirm_date. An object comes either empty from the default
 * constructor or loaded by id. The static Insert, Update and Delete methods are flagged for
 * data-source binding and hand the work to the base's instance methods.
 */
using System;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class RelCreditCardDeal : DataObject
	{
		#region Constructors

		/// <summary>
		/// Gives the base the table name; the id constructor chains here first, so the name is set
		/// before SelectInternal runs.
		/// </summary>
		public RelCreditCardDeal() : base("Rel_Credit_Card_Deal", null) { }

		//-------------------------------------------
		/// <summary>
		/// create the object and fill with row information
		/// </summary>
		public RelCreditCardDeal(long lngID) : this()
		{
			// The id is formatted into the SQL text as a long, so 42 gives WHERE id=42.
			string strSQL = String.Format("SELECT * FROM Rel_Credit_Card_Deal WHERE id={0}", lngID);
			this.SelectInternal(strSQL);
		}
		#endregion

		#region Public Properties
		[DataObjectField(true)]
		public long Id
		{
			// Convert.ToInt64 throws InvalidCastException on DBNull, unlike the getters below,
			// which go through DataConvert with 0 as the second argument.
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		[DataObjectField(false)]
		public long PersonCreditCardId
		{
			get { return DataConvert.ToInt64(this["person_credit_card_id"], 0); }
			set { this["person_credit_card_id"] = value; }
		}

		[DataObjectField(false)]
		public long DealId
		{
			get { return DataConvert.ToInt64(this["deal_id"], 0); }
			set { this["deal_id"] = value; }
		}

		[DataObjectField(false)]
		public long ConfirmedByPersonId
		{
			get { return DataConvert.ToInt64(this["confirmed_by_person_id"], 0); }
			set { this["confirmed_by_person_id"] = value; }
		}

		[DataObjectField(false)]
		public DateTime ConfirmDate
		{
			get { return DataConvert.ToDateTime(this["confirm_date"]); }
			set { this["confirm_date"] = value; }
		}
		#endregion

		#region Internal Methods

		//-------------------------------------------
		public override DataObject CreateNew()
		{
			return new RelCreditCardDeal();
		}

		//-------------------------------------------
		protected override string[] ReadOnlyFields
		{
			get
			{
				return new string[] { "ID" };
			}
		}
		//-------------------------------------------
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[] { "ID" };
			}
		}

		#endregion
		#region Public Static Methods
		//-------------------------------------------
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static RelCreditCardDeal Insert(RelCreditCardDeal t)
		{
			// The as cast yields null rather than throwing if the base returns another type;
			// CreateNew above returns this class.
			return t.Insert() as RelCreditCardDeal;
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static RelCreditCardDeal Update(RelCreditCardDeal t)
		{
			return t.Update() as RelCreditCardDeal;
		}
		//-------------------------------------------
		/// <summary>
		/// Method to delete a existing record
		/// </summary>
		/// <param name="t">An instance containing the infomation.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(RelCreditCardDeal t)
		{
			t.Delete();
		}
		#endregion
	}

}
