/*
 * One purchase's details as public, freely writable fields, with no validation.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.Uol
{
	public class PagSeguroPurchase
	{

		public DateTime mdtDate;
		public string mstrPagSeguroCode;
		public string mReferenceCode;
		public string mstrStatus;
		public string mstrId;
		public string mstrPaymentType;
		public string mstrValue;
		public string mstrRates;
		public bool mblnConfirmed;


		/// <summary>
		/// Sets nothing, so mblnConfirmed starts false, mdtDate at DateTime.MinValue and each
		/// string at null.
		/// </summary>
		public PagSeguroPurchase()
			{
			}

	}
}
