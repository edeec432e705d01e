/*
 * Formats one numeric column of a row as currency, the column chosen by the tag's 'amount'
 * attribute.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class MoneyTag : ReportTag
    {
        private DataObjectRow mobjDataObjectRow;

        public MoneyTag(DataObjectRow dataObjectRow)
        {
            if (dataObjectRow == null) throw new ArgumentNullException("dataObjectRow");
            mobjDataObjectRow = dataObjectRow;
        }

        public override string RenderText(TagInfo tagInfo)
        {
            string value = tagInfo["amount"];

            if (value == null) throw new ReportTagException("Atributo não encontrado 'Money'");

            // The C format follows the current culture; under en-US, 12.5 renders as $12.50.
            String TextValue = String.Format("{0:C}", Convert.ToDouble(mobjDataObjectRow[value]));
            return TextValue;
        }
    }
}
