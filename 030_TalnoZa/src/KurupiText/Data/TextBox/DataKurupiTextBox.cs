/*
 * Provides a text box whose suggestion list is read page by page from a database table through a
 * cache. When the base control asks for items or a count, the overrides below build a cache key
 * from the filter and query the cache manager. The cache manager raises DataRequired or
 * LengthRequired when it lacks data, and the handlers here answer with SELECT or COUNT queries
 * over DataTable using DataFieldText and DataFieldValue. SetSelectedItem briefly switches to a
 * one-item in-memory list instead of the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using TalnoZa.KurupiText.Data.TextBox.Cache;
using TalnoZa.KurupiText.Handlers;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Security;

namespace TalnoZa.KurupiText.Data.TextBox
{
	public class DataKurupiTextBox : KurupiTextBox
	{
		/// <summary>
		/// Page size passed to the cache in OnCollectionFillRequired.
		/// </summary>
		private const int LIMIT = 10;
		/// <summary>
		/// Holds pages and counts keyed by the sign string, raising the two events wired in the
		/// constructor when data is missing.
		/// </summary>
		private readonly SimpleCacheManager _cacheManager = new SimpleCacheManager(20);
		/// <summary>
		/// Holds the single item that fill requests return while database loading is disabled.
		/// </summary>
		private readonly List<KurupiTextItem> _mobjItemsListWhenDatabaseLoadDisable = new List<KurupiTextItem>();
		private bool _mblnDatabaseLoadDisable;
		private int _mintLimit = LIMIT;
		private string _mstrDataFieldText = string.Empty;

		private string _mstrDataFieldValue = string.Empty;

		private string _mstrDataTable = string.Empty;

		private IContainer components;

		public DataKurupiTextBox()
		{
			// Registration is checked only outside design mode, so the designer can still create
			// the control.
			if (!DesignMode)
			{
				if (!Registration.Instance.IsValid)
				{
					throw new InvalidProgramException();
				}
			}
			InitializeComponent();

			_cacheManager.DataRequired += _cacheManager_OnDataRequired;
			_cacheManager.LengthRequired += _cacheManager_OnLengthRequired;
		}

		public string DataFieldValue
		{
			get { return _mstrDataFieldValue; }
			set { _mstrDataFieldValue = value; }
		}

		public string DataFieldText
		{
			get { return _mstrDataFieldText; }
			set { _mstrDataFieldText = value; }
		}

		public string DataTable
		{
			get { return _mstrDataTable; }
			set { _mstrDataTable = value; }
		}

		public string SelectedText
		{
			get
			{
				KurupiTextItem item = SelectedItem;
				if (item != null)
				{
					return item.Text;
				}
				return string.Empty;
			}
		}

		public bool DatabaseLoadDisable
		{
			get { return _mblnDatabaseLoadDisable; }
		}

		public int Limit
		{
			get { return _mintLimit; }
			set { _mintLimit = value; }
		}

		public void SetSelectedItem(string strText, object objValue)
		{
			// While the flag is set, any fill or length request raised during SelectItemByText is
			// answered from the one-item list rather than by a query.
			_mblnDatabaseLoadDisable = true;
			_mobjItemsListWhenDatabaseLoadDisable.Clear();
			_mobjItemsListWhenDatabaseLoadDisable.Add(new KurupiTextItem(strText, objValue));
			SelectItemByText(strText);
			_mblnDatabaseLoadDisable = false;
		}

		private void _cacheManager_OnDataRequired(object sender, CacheEventArgs e)
		{
			var cmd = new StringBuilder();
			cmd.Append(" SELECT ");
			// Paging fragments go right after SELECT; the text column comes before the value
			// column, which the row mapping below relies on.
			cmd.Append(SQLFormat.Limit(e.PageSize));
			cmd.Append(SQLFormat.OffSet(e.Offset));
			cmd.Append(_mstrDataFieldText);
			cmd.Append(",");
			cmd.Append(_mstrDataFieldValue);
			cmd.Append(" FROM ");
			cmd.Append(_mstrDataTable);
			// Uses the same filter condition as the count query, so page contents and the reported
			// length agree.
			if (e.IsFilterOn)
			{
				cmd.Append(" WHERE ").Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText,
					SQLFormat.EnumSQLLogic.AND));
			}
			cmd.Append(" ORDER BY  ").Append(_mstrDataFieldText);


			DataSet obj;
			using (DataLockerFactory.CreateDataLocker())
			{
				obj = DataObjectRow.DataSource(cmd.ToString());
			}
			// Column 0 becomes the text and column 1 the value, both converted to strings.
			IEnumerable<KurupiTextItem> objData =
				from DataRow x in obj.Tables[0].Rows select new KurupiTextItem(x[0].ToString(), x[1].ToString());
			e.DataPage = objData;
		}

		private void _cacheManager_OnLengthRequired(object sender, CacheEventArgs e)
		{
			var cmd = new StringBuilder();
			cmd.Append(" SELECT ");
			cmd.Append(" COUNT(");
			cmd.Append(_mstrDataFieldValue);
			cmd.Append(")");
			cmd.Append(" FROM ");
			cmd.Append(_mstrDataTable);
			if (e.IsFilterOn)
			{
				cmd.Append(" WHERE ").Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText,
					SQLFormat.EnumSQLLogic.AND));
			}

			object obj;
			using (DataLockerFactory.CreateDataLocker())
			{
				obj = DataObjectRow.ExecuteScalar(cmd.ToString());
			}
			// A null scalar is reported as length 0.
			e.DataLength = obj != null ? Convert.ToInt32(obj) : 0;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// Clearing on enter and on validation makes the next use re-read the table.
			_cacheManager.Clear();
		}

		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated(e);
			_cacheManager.Clear();
		}

		private string CreateSign(LengthRequiredArgs e)
		{
			// Filter "ab" with the filter on gives "ab@True"; a null filter with the filter off
			// gives "@False".
			return (e.FilterText ?? string.Empty) + "@" + e.IsFilterOn;
		}

		private static string CreateSign(CollectionFillRequireArgs e)
		{
			return (e.FilterText ?? string.Empty) + "@" + e.IsFilterOn;
		}

		protected override void OnCollectionFillRequired(CollectionFillRequireArgs e)
		{
			if (!_mblnDatabaseLoadDisable)
			{
				string sign = CreateSign(e);
				IEnumerable<KurupiTextItem> result = _cacheManager.Query(sign, e.Offset, e.IsFilterOn,
					e.FilterText, LIMIT);
				// Materialised so the base control receives a concrete list.
				e.ItemsList = result.ToList();
			}
			else
			{
				foreach (KurupiTextItem t in _mobjItemsListWhenDatabaseLoadDisable)
				{
					// Copies are added, so the stored item is never handed out itself.
					e.ItemsList.Add(new KurupiTextItem(t.Text, t.Tag));
				}
			}
		}

		protected override void OnLengthRequired(LengthRequiredArgs e)
		{
			if (!_mblnDatabaseLoadDisable)
			{
				string sign = CreateSign(e);
				e.ReturnLength = _cacheManager.Length(sign, e.FilterText, e.IsFilterOn);
			}
			else
				e.ReturnLength = 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
