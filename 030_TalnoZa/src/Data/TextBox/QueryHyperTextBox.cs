using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Text.RegularExpressions;
using TalnoZa.KurupiText.Data.TextBox;

namespace TalnoZa.Data.TextBox
{
  /// <summary>
  /// Busca os registros da tabela configurada, e permite pesquisar os registros a partir da tabela.
  /// Utilize este componente em conjuncto com o Caldazo DataObjectCollection.
  /// Necessário pelo menos um registro cadastrado na tabela. 
  /// Forneça o campo de ID caso o campo seja relacionável a outra tabela.
  /// </summary>
  public class QueryHyperTextBox : HyperTextBox
  {
    private bool _mblnDatabaseLoadDisable;
    private IContainer components;

    /// <summary>
    /// Indica o campo que irá fornecer o valor do item.
    /// <remarks>
    /// Comumente é o campo chave da tabela.
    /// </remarks>
    /// </summary>
    public string DataFieldValue
    {
      get { return _mstrDataFieldValue; }
      set { _mstrDataFieldValue = value; }
    }

    /// <summary>
    /// Indica o campo que será utilizado na ordenação dos resultados.
    ///  Se não informado será utilizado o DataFieldText para ordenação.
    /// </summary>
    public string DataFieldOrderBy
    {
      get { return _mstrDataFieldOrderBy; }
      set { _mstrDataFieldOrderBy = value; }
    }

    /// <summary>
    /// Indica o campo que será exibido no combobox
    /// </summary>
    public string DataFieldText
    {
      get { return _mstrDataFieldText; }
      set { _mstrDataFieldText = value; }
    }

    /// <summary>
    /// Indica a consulta SQL para configurar o componente.
    /// <example>
    /// SELECT TABELA2.CODIGO, TABELA2.NOME FROM TABELA1 INNER JOIN TABELA1 ON TABELA1.CODIGO = TABELA2.CODIGO
    /// </example>
    /// </summary>
    public string QuerySQL
    {
      get { return _mstrQuerySql; }
      set
      {
        _mstrQuerySql = value;
        // Changing the query clears the parameters, so the parameters must be added after QuerySQL
        // is set.
        _mobjQueryParams.Clear();
      }
    }

    /// <summary>
    /// Query parameters passed along with the query
    /// </summary>
    public List<object> QueryParams
    {
      get { return _mobjQueryParams; }
    }

    public string SelectedText
    {
      get
      {
        HyperTextItem objSelectedItem = SelectedItem;
        if (objSelectedItem != null)
        {
          return objSelectedItem.Text;
        }
        return string.Empty;
      }
    }

    public object SelectedValue
    {
      get
      {
        HyperTextItem objSelecredItem = SelectedItem;
        if (objSelecredItem != null)
        {
          return objSelecredItem.Tag;
        }
        return null;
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

    private string _mstrDataFieldValue = string.Empty;
    private string _mstrDataFieldText = string.Empty;
    private string _mstrQuerySql = string.Empty;
    private string _mstrDataFieldOrderBy = string.Empty;
    private int _mintLimit = 20;


    private readonly List<HyperTextItem> _mobjItemsListWhenDatabaseLoadDisable = new List<HyperTextItem>();
    private readonly List<object> _mobjQueryParams = new List<object>();

    public QueryHyperTextBox()
    {
      // Outside the designer, construction throws unless the registration is valid.
      if (!DesignMode && !TalnoZa.Security.Registration.Instance.IsValid)
      {
        throw new InvalidProgramException();
      }
      InitializeComponent();
    }

    protected override void OnCollectionFillRequired(CollectionFillRequireArgs e)
    {
      if (!_mblnDatabaseLoadDisable)
      {
        //Prepara a pesquisa simples + like

        string strSql = _mstrQuerySql;

        // GROUP BY is held apart so the filter condition is placed before it.
        string strGroupBy = QueryKurupiTextBox.TakeGroupBy(ref strSql);

        // The first "where" in the query, matched in any case, is replaced by "where (" and a
        // closing parenthesis is appended at the end. The original condition stays grouped when
        // the filter is added with AND. Only the first match is replaced, so a "where" inside a
        // subquery or a column name is the one that gets wrapped.
        if (WhereRegex.IsMatch(strSql))
        {
          strSql = WhereRegex.Replace(strSql, "where (", 1);
          strSql += ")";
        }

        // Index of the first "select" in the query, in any case. If there is none, Match.Index is
        // 0 and the first six characters are dropped anyway.
        Match objSelectPosition = SelectRegex.Match(strSql);
        int intSelectPosition = objSelectPosition.Index;
        //prepare the query
        StringBuilder strTemp = new StringBuilder();
        strTemp.Append(" SELECT ");
        strTemp.Append(SQLFormat.Limit(_mintLimit));
        strTemp.Append(SQLFormat.OffSet(e.Offset));
        // Skips the six letters of "select" so that the limit and offset clauses come right after
        // the new SELECT keyword. For "SELECT A, B FROM T", the rest is " A, B FROM T".
        strTemp.Append(strSql.Substring(intSelectPosition + 6));
        //Filtra
        if (e.IsFilterOn)
        {
          // This test is case-sensitive, unlike WhereRegex. A query written with "WHERE" in
          // capitals gets a second WHERE instead of AND.
          strTemp.Append((strSql.IndexOf("where") < 0) ? " WHERE " : " AND ");
          strTemp.Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText, SQLFormat.EnumSQLLogic.AND));
        }
        strTemp.Append(strGroupBy);
        strTemp.Append(" ORDER BY ").Append((_mstrDataFieldOrderBy == string.Empty) ? _mstrDataFieldText : _mstrDataFieldOrderBy);
        DataSet objTableSource = DataObjectRow.DataSource(strTemp.ToString(), _mobjQueryParams.ToArray());
        //Preenche pelo banco de dados
        string strDataFieldText = _mstrDataFieldText;
        // Rows in the DataSet are keyed by column name without the table prefix. For
        // "TABELA2.NOME", the lookup uses "NOME".
        if (strDataFieldText.LastIndexOf(".") > -1)
        {
          strDataFieldText = strDataFieldText.Substring(strDataFieldText.LastIndexOf(".") + 1);
        }
        string strDataFieldValue = _mstrDataFieldValue;
        if (strDataFieldValue.LastIndexOf(".") > -1)
        {
          strDataFieldValue = strDataFieldValue.Substring(strDataFieldValue.LastIndexOf(".") + 1);
        }
        foreach (DataRow drwRow in objTableSource.Tables[0].Rows)
        {
          e.ItemsList.Add(new HyperTextItem(drwRow[strDataFieldText].ToString(), drwRow[strDataFieldValue].ToString()));
        }
      }
      else
      {
        //Preenche com os dados alimentados
        foreach (HyperTextItem objHyperTextItem in _mobjItemsListWhenDatabaseLoadDisable)
        {
          e.ItemsList.Add(new HyperTextItem(objHyperTextItem.Text, objHyperTextItem.Tag));
        }
      }
    }

    /// <summary>
    /// Solicita o tamanho da tabela filtrada.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLengthRequired(LengthRequiredArgs e)
    {
      if (!_mblnDatabaseLoadDisable)
      {
        string strSql = _mstrQuerySql;

        // GROUP BY is held apart so the filter condition is placed before it.
        string strGroupBy = QueryKurupiTextBox.TakeGroupBy(ref strSql);

        if (WhereRegex.IsMatch(strSql))
        {
          strSql = WhereRegex.Replace(strSql, "where (", 1);
          strSql += ")";
        }

        // Index of the first "from", matched in any case. The count query reuses everything after
        // it, so a column name containing "from" earlier in the select list breaks the query.
        Match objFromMatch = FromRegex.Match(strSql);
        int intFromPosition = objFromMatch.Index;
        //prepare the query
        StringBuilder strTemp = new StringBuilder();
        strTemp.Append(" FROM ");
        // Adds 4 to skip the letters of "from". The rest keeps the joins and the wrapped where
        // clause.
        strTemp.Append(strSql.Substring(intFromPosition + 4));
        //Filtra
        if (e.IsFilterOn)
        {
          strTemp.Append((strSql.IndexOf("where") < 0) ? " WHERE " : " AND ");
          strTemp.Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText, SQLFormat.EnumSQLLogic.AND));
        }
        Object objReturn = DataObjectRow.ExecuteScalar(QueryKurupiTextBox.CountQuery(_mstrDataFieldValue, strTemp.ToString(), strGroupBy), _mobjQueryParams.ToArray());
        // A null scalar counts as zero rows.
        e.ReturnLength = (objReturn != null ? Convert.ToInt32(objReturn) : 0);
      }
      else
      {
        // In the fixed-item mode, the list always holds exactly the one item stored by
        // SetSelectedItem.
        e.ReturnLength = 1;
      }
    }

    public void SetSelectedItem(string strText, object objValue)
    {
      // The flag is raised only while Text is assigned. Any fill or length request triggered by
      // that assignment returns the single given item instead of querying the database. The flag
      // is cleared again afterwards.
      _mblnDatabaseLoadDisable = true;
      _mobjItemsListWhenDatabaseLoadDisable.Clear();
      _mobjItemsListWhenDatabaseLoadDisable.Add(new HyperTextItem(strText, objValue));
      // Text is set while the flag is still raised, so it must stay between the two flag
      // assignments.
      Text = strText;
      _mblnDatabaseLoadDisable = false;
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

    private static readonly Regex WhereRegex = new Regex("where", RegexOptions.IgnoreCase);
    private static readonly Regex SelectRegex = new Regex("select", RegexOptions.IgnoreCase);
    private static readonly Regex FromRegex = new Regex("from", RegexOptions.IgnoreCase);
  }
}
