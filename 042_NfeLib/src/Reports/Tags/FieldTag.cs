/*
 * Renders one named column of the DataObjectRow given at construction, which RecordsTag supplies
 * per row.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace NfeLib.Reports.Tags
{
  public class FieldTag : ReportTag
  {
    private DataObjectRow mobjDataObjectRow = null;

    public FieldTag(DataObjectRow dataObjectRow)
    {
      if (dataObjectRow == null)
        throw new ArgumentNullException("dataObjectRow");

      mobjDataObjectRow = dataObjectRow;
    }

    public override string RenderText(TagInfo tagInfo)
    {
      string name = tagInfo["name"];
      if (name == null)
        throw new ReportTagException("Atributo não encontrado 'Field'");

      // If the row yields null for this name, ToString throws NullReferenceException.
      return mobjDataObjectRow[name].ToString();
    }
  }
}
