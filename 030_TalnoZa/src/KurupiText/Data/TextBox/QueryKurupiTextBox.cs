using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalnoZa.KurupiText.Data.TextBox.Cache;
using TalnoZa.KurupiText.Handlers;
using TalnoZa.Security;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace TalnoZa.KurupiText.Data.TextBox
{
    public class QueryKurupiTextBox : KurupiTextBox
    {
        private bool _mblnDatabaseLoadDisable;
        private System.ComponentModel.IContainer components;
        private string _mstrDataFieldOrderBy = string.Empty;
        private string _mstrDataFieldText = string.Empty;
        private string _mstrDataFieldValue = string.Empty;
        private string _mstrQuerySql = string.Empty;
        private readonly List<object> _mobjQueryParams = new List<object>();
        private readonly List<KurupiTextItem> _mobjItemsListWhenDatabaseLoadDisable = new List<KurupiTextItem>();
        private static readonly Regex WhereRegex = new Regex("where", RegexOptions.IgnoreCase);
        private static readonly Regex OrderByRegex = new Regex("order by", RegexOptions.IgnoreCase);
        private static readonly Regex GroupByRegex = new Regex("group by", RegexOptions.IgnoreCase);
        private static readonly Regex SelectRegex = new Regex("select", RegexOptions.IgnoreCase);
        private static readonly Regex FromRegex = new Regex("from", RegexOptions.IgnoreCase);

        /// <summary>
        /// Cuts the GROUP BY clause off the query and returns it with a leading space (empty when the
        /// query has none), so that a filter condition can go before it.
        /// </summary>
        internal static string TakeGroupBy(ref string sql)
        {
            if (!GroupByRegex.IsMatch(sql))
                return string.Empty;
            int groupByIndex = GroupByRegex.Match(sql).Index;
            string groupBy = " " + sql.Substring(groupByIndex);
            sql = sql.Substring(0, groupByIndex);
            return groupBy;
        }

        /// <summary>
        /// The count query of a list: the count of countField over body (the query from its FROM on,
        /// with the filter), or, with GROUP BY, the count of the groups, since each group is one row
        /// of the list.
        /// </summary>
        internal static string CountQuery(string countField, string body, string groupBy)
        {
            if (groupBy.Length > 0)
                return " SELECT COUNT(*) FROM (SELECT 1 AS LINHA" + body + groupBy + ") GRUPOS";
            return " SELECT  COUNT(" + countField + ")" + body;
        }

        private const int LIMIT = 10;
        private int _mintLimit = LIMIT;
        private readonly SimpleCacheManager _cacheManager = new SimpleCacheManager(20); 
      
        /// <summary>
        /// construtor: chamado na criação de uma instancia do Kurupi
        /// </summary>
        public QueryKurupiTextBox()
        {
            // Outside the designer, creating the control fails unless the registration check
            // passes.
            if (!DesignMode && !Registration.Instance.IsValid) 
                throw new InvalidProgramException();

            InitializeComponent();

            CollectionBehavior = CollectionFillingBehavior.Complex;


            // The cache calls back into this control for pages and counts it does not hold.
            _cacheManager.DataRequired += _cacheManager_OnDataRequired;
            _cacheManager.LengthRequired += _cacheManager_OnLengthRequired;
        }

        /// <summary>
        /// calcula, a partir da query, a quantidade de registros solicitada pelo cache
        /// </summary>
        /// <param name="sender">control que solicitou</param> 
        /// <param name="e">informações relacionadas</param>
        private void _cacheManager_OnLengthRequired(object sender, CacheEventArgs e)
        {
            // The count query is rebuilt from QuerySQL on every request, so changing QuerySQL
            // changes both the count and the data query.
            string strSql2 = _mstrQuerySql;

            // ORDER BY is dropped before counting because the tail after it would otherwise be
            // appended after COUNT(...) FROM and after the filter condition.
            if (OrderByRegex.IsMatch(strSql2))
            {
                strSql2 = strSql2.Substring(0, strSql2.ToLower().IndexOf("order by"));
            }

            // GROUP BY is held apart so the filter condition is placed before it.
            string strGroupBy = TakeGroupBy(ref strSql2);

            // Only the first "where" is wrapped in parentheses, so an OR in the original condition
            // cannot swallow the AND filter appended below.
            if (WhereRegex.IsMatch(strSql2))
            {
                strSql2 =
                    WhereRegex.Replace(strSql2, "where (",
                        1);
                strSql2 += ")";
            }

            // The FROM position is found after the rewrite above, and the +4 below skips exactly
            // the four letters of "from".
            int sqlInititalIndex = FromRegex.Match(strSql2).Index;

            var stbSql = new StringBuilder();

            stbSql.Append(" FROM ");
            stbSql.Append(strSql2.Substring(sqlInititalIndex + 4));

            if (e.IsFilterOn)
            {
                // This test is case-sensitive, unlike WhereRegex, so a query written with "WHERE"
                // gets a second " WHERE " here.
                stbSql.Append(strSql2.IndexOf("where") < 0 ? " WHERE " : " AND ");
                stbSql.Append(SQLFormat.SuperLike(_mstrDataFieldText,e.FilterText));
            }

            object objLength;
            using (DataLockerFactory.CreateDataLocker())
            {
                // Parameters are passed in QueryParams order; setting QuerySQL empties them, so
                // they must be added after the query is set.
                objLength = DataObjectRow.ExecuteScalar(CountQuery(_mstrDataFieldValue, stbSql.ToString(), strGroupBy), _mobjQueryParams.ToArray());
            }

            // A null scalar counts as zero rows.
            e.DataLength = objLength != null ? Convert.ToInt32(objLength) : 0;
        }

        /// <summary>
        /// preenche, a partir da query, a página de dados solicitada pelo cache
        /// </summary>
        /// <param name="sender">object</param> 
        /// <param name="e">object</param>
        private void _cacheManager_OnDataRequired(object sender, CacheEventArgs e)
        {
            string strSql2 = _mstrQuerySql;

            if (OrderByRegex.IsMatch(strSql2))
            {
                // The 8 skips the letters of "order by", so the tail becomes the sort column and
                // replaces any DataFieldOrderBy set before.
                _mstrDataFieldOrderBy = strSql2.Substring(8 + strSql2.ToLower().IndexOf("order by"));
                strSql2 = strSql2.Substring(0, strSql2.ToLower().IndexOf("order by"));
            }

            // GROUP BY is held apart so the filter condition is placed before it.
            string strGroupBy = TakeGroupBy(ref strSql2);

            if (WhereRegex.IsMatch(strSql2))
            {
                strSql2 =
                    WhereRegex.Replace(strSql2, "where (",
                        1);
                strSql2 += ")";
            }

            // The +6 below skips the six letters of "select"; LIMIT and OFFSET are inserted
            // between SELECT and the column list.
            int sqlInititalIndex = SelectRegex.Match(strSql2).Index;

            var stbSql = new StringBuilder();

            stbSql.Append(" SELECT ");
            stbSql.Append(SQLFormat.Limit(e.PageSize));
            stbSql.Append(SQLFormat.OffSet(e.Offset));
            stbSql.Append(strSql2.Substring(sqlInititalIndex + 6));

            if (e.IsFilterOn)
            {
                stbSql.Append(strSql2.IndexOf("where") < 0 ? " WHERE " : " AND ");
                stbSql.Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText));
            }

            stbSql.Append(strGroupBy);

            // With no ORDER BY in the query and none set, the page is sorted by the text field, so
            // page offsets stay stable between requests.
            stbSql.Append(" ORDER BY ").Append(_mstrDataFieldOrderBy == String.Empty ? _mstrDataFieldText : _mstrDataFieldOrderBy);

            DataSet objDs;
            using (DataLockerFactory.CreateDataLocker())
            {
                objDs = DataObjectRow.DataSource(stbSql.ToString(),_mobjQueryParams.ToArray());
            }

            // Result columns carry no table prefix, so "t.name" becomes "name" before indexing the
            // row.
            string labelField = _mstrDataFieldText;
            if (labelField.LastIndexOf(".") > -1)
            {
                labelField = labelField.Substring(labelField.LastIndexOf(".")+1);
            }
            string valueField = _mstrDataFieldValue;
            if (valueField.LastIndexOf(".") > -1)
            {
                valueField = valueField.Substring(valueField.LastIndexOf(".") + 1);
            }

            // Each row becomes an item with the text field as label and the value field, as a
            // string, as tag.
            e.DataPage = objDs.Tables[0].Rows.Cast<DataRow>().Select(x => new KurupiTextItem(x[labelField].ToString(), x[valueField].ToString() as object)).ToArray();
        }

        /// <summary>
        /// evento de preenchimento da coleção
        /// </summary>
        /// <param name="e">informações adicionais relacionadas ao evento</param> 
        protected override void OnCollectionFillRequired(CollectionFillRequireArgs e)
        {
            // While SetSelectedItem runs, the control is fed its single item instead of querying
            // the database.
            if (_mblnDatabaseLoadDisable == false)
            {
                string sign = CreateSign(e);
                // The cache key is the filter text plus the filter flag, e.g. "ab@True"; the page
                // size comes from Limit.
                var dados = _cacheManager.Query(sign, e.Offset, e.IsFilterOn, e.FilterText, _mintLimit);

                e.ItemsList = dados.ToList();
            }
            else
            {
                // Copies are added so the control never holds the stored item itself.
                foreach (KurupiTextItem item in _mobjItemsListWhenDatabaseLoadDisable)
                {
                    e.ItemsList.Add(new KurupiTextItem(item.Text, item.Tag));
                }
            }


        }


        /// <summary>
        /// evento de solicitação da quantidade de itens
        /// </summary>
        /// <param name="e">informações adicionais relacionadas ao evento</param> 
        protected override void OnLengthRequired(LengthRequiredArgs e)
        {
            if (_mblnDatabaseLoadDisable == false)
            {
                string sign = CreateSign(e);
                e.ReturnLength = _cacheManager.Length(sign, e.FilterText, e.IsFilterOn);
            }
            else
            {
                // While loading is disabled, the list is reported as holding exactly the one item
                // set by SetSelectedItem.
                e.ReturnLength = 1;
            }
        }

        /// <summary>
        /// sinaliza que entrou no controle, demanda limpeza total do cache
        /// </summary>
        /// <param name="e">informações adicionais relacionadas ao evento (Aqui empty)</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Clearing the cache on entry makes every visit read fresh database data.
            _cacheManager.Clear();
        }

        /// <summary>
        /// sinaliza que o controle foi validado (perdeu o foco), demanda limpeza total do cache
        /// </summary>
        /// <param name="e">informações adicionais relacionadas ao evento (Aqui empty)</param> 
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            _cacheManager.Clear();
        }


        /// <summary>
        /// criação de uma string de assinatura, para identificação no cache
        /// </summary>
        /// <param name="e">argumentos de evento</param>
        /// <seealso cref="LengthRequiredArgs"/>
        /// <returns>cadeia (concatenada) de caractéres relacionado a assinatura do filtro e parametros</returns>
        private string CreateSign(LengthRequiredArgs e)
        {
            // A null filter and an empty filter give the same key, "@False" or "@True".
            return (e.FilterText ?? string.Empty) + "@" + (e.IsFilterOn);
        }

        /// <summary>
        /// criação de uma string de assinatura, para identificação no cache (método estático)
        /// </summary>
        /// <param name="e">argumento do evento</param>
        /// <seealso cref="CollectionFillRequireArgs"/>
        /// <returns>cadeia (concatenada) de caractéres relacionado a assinatura do filtro e parametros</returns>
        private static string CreateSign(CollectionFillRequireArgs e)
        {
            return (e.FilterText ?? string.Empty) + "@" + (e.IsFilterOn);
        }

        /// <summary>
        /// libera os componentes do controle
        /// </summary>
        /// <param name="disposing">true para liberar recursos gerenciados</param>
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
            components = new System.ComponentModel.Container();
        }

        public string DataFieldValue
        {
            get { return _mstrDataFieldValue; }
            set { _mstrDataFieldValue = value; }
        }

        public string DataFieldOrderBy
        {
            get { return _mstrDataFieldOrderBy; }
            set { _mstrDataFieldOrderBy = value; }
        }

        public string DataFieldText
        {
            get { return _mstrDataFieldText; }
            set { _mstrDataFieldText = value; }
        }

        public string QuerySQL
        {
            get { return _mstrQuerySql; }
            set
            {
                _mstrQuerySql = value; 
                // Setting the query clears the parameters, so they must be added after QuerySQL is
                // set.
                _mobjQueryParams.Clear();
            }
        }

        public List<object> QueryParams
        {
            get
            {
                return _mobjQueryParams;
            }
        }

        public string SelectedText
        {
            get
            {
                var selectedItem = SelectedItem;
                return selectedItem == null ? string.Empty : selectedItem.Text;
            }
        }

        public object SelectedValue
        {
            get
            {
                var selectedItem = SelectedItem;
                return selectedItem == null ? null : selectedItem.Tag;
            }
        }

        public bool DatabaseLoadDisable
        {
            get
            {
                return _mblnDatabaseLoadDisable;
            }
        }

        public int Limit
        {
            get
            {
                return _mintLimit;
            }
            set
            {
                _mintLimit = value;
            }
        }

        public void SetSelectedItem(string text, object value)
        {
            // The flag is raised only around SelectItemByText, so only the fill and length
            // requests made during that call see the single item.
            _mblnDatabaseLoadDisable = true;
            _mobjItemsListWhenDatabaseLoadDisable.Clear();
            _mobjItemsListWhenDatabaseLoadDisable.Add(new KurupiTextItem(text, value));
            SelectItemByText(text);
            // Loading is turned back on afterwards, so later lookups query the database again.
            _mblnDatabaseLoadDisable = false;
        }
    }
}
