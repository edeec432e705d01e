using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;


namespace TalnoZa.Data.TextBox
{
  [Serializable]
  public class DataHyperTextBox : HyperTextBox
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
    /// Indica o campo que será exibido no combobox
    /// </summary>
    public string DataFieldText
    {
      get { return _mstrDataFieldText; }
      set { _mstrDataFieldText = value; }
    }

    public String DataTable
    {
      get { return _mstrDataTable; }
      set { _mstrDataTable = value; }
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

    public List<HyperTextItem> AdditionalItems
    {
      get { return _additionalItems; }
    }

    private string _mstrDataFieldValue = string.Empty;
    private string _mstrDataFieldText = string.Empty;
    private string _mstrDataTable = string.Empty;
    private int _mintLimit = 20;

    private readonly List<HyperTextItem> _mobjItemsListWhenDatabaseLoadDisable = new List<HyperTextItem>();
    private readonly List<HyperTextItem> _additionalItems = new List<HyperTextItem>();

    public DataHyperTextBox()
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
      // Additional items are listed first, on the first page, including the fixed-item mode.
      // They are added only on the first page request, not on later ones.
      if (e.Offset == 0)
        foreach (HyperTextItem item in AdditionalItems)
          e.ItemsList.Add(item);
      if (!_mblnDatabaseLoadDisable)
      {
        //prepare the query
        StringBuilder strTemp = new StringBuilder();
        strTemp.Append(" SELECT ");
        strTemp.Append(SQLFormat.Limit(_mintLimit));
        strTemp.Append(SQLFormat.OffSet(e.Offset));
        // The text column comes first and the value column second, because the rows are read by
        // position as [0] and [1].
        strTemp.Append(_mstrDataFieldText);
        strTemp.Append(",");
        strTemp.Append(_mstrDataFieldValue);
        strTemp.Append(" FROM ");
        strTemp.Append(_mstrDataTable);
        //Filtra os resultados.
        if (e.IsFilterOn)
        {
          strTemp.Append(" WHERE ").Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText, SQLFormat.EnumSQLLogic.AND));
        }
        // Ordering is always by the text column here; there is no separate order-by field.
        strTemp.Append(" ORDER BY  ").Append(_mstrDataFieldText);
        DataSet objTableSource = DataObjectRow.DataSource(strTemp.ToString(), new object[0]);
        //Preenche pelo banco de dados
        foreach (DataRow drwRow in objTableSource.Tables[0].Rows)
        {
          e.ItemsList.Add(new HyperTextItem(drwRow[0].ToString(), drwRow[1].ToString()));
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
        StringBuilder strTemp = new StringBuilder();
        strTemp.Append(" SELECT ");
        strTemp.Append(" COUNT(");
        strTemp.Append(_mstrDataFieldValue);
        strTemp.Append(")");
        strTemp.Append(" FROM ");
        strTemp.Append(_mstrDataTable);
        if (e.IsFilterOn)
        {
          strTemp.Append(" WHERE ").Append(SQLFormat.SuperLike(_mstrDataFieldText, e.FilterText, SQLFormat.EnumSQLLogic.AND));
        }

        Object objReturn = DataObjectRow.ExecuteScalar(strTemp.ToString(), new object[0]);
        e.ReturnLength = (objReturn != null ? Convert.ToInt32(objReturn) : 0);
      }
      else
      {
        // One row, the fixed item stored by SetSelectedItem.
        e.ReturnLength = 1;
      }
      // The additional items are added to every count, so the reported length stays consistent
      // with the fill, which includes them once, on the first page.
      e.ReturnLength += AdditionalItems.Count;
    }

    public void SetSelectedItem(string strText, object objValue)
    {
      _mblnDatabaseLoadDisable = true;
      _mobjItemsListWhenDatabaseLoadDisable.Clear();
      _mobjItemsListWhenDatabaseLoadDisable.Add(new HyperTextItem(strText, objValue));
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
  }
}
