/*
 * Renders one column value, taken from a list of rows, into report text; the tag's 'name'
 * attribute picks the column.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class AdditionalInfoTag : ReportTag
    {
        private List<DataObjectRow> _lstDataObjectRow;

        public AdditionalInfoTag(List<DataObjectRow> lstDataObjectRow)
        {
            // A null list is rejected here, so RenderText can loop without a check.
            if (lstDataObjectRow == null) throw new ArgumentNullException("lstDataObjectRow");
            this._lstDataObjectRow = lstDataObjectRow;
        }

        public override string RenderText(TagInfo tagInfo)
        {
            string value = tagInfo["name"];

            if (value == null) throw new ReportTagException("Atributo não encontrado 'Field'");

            // Para renderização é utilizado apenas o ultimo registro da coleção
            string textResult = string.Empty;
            // Each row overwrites textResult, so a row whose lookup throws is skipped and keeps
            // the earlier value; an empty list yields an empty string.
            foreach (DataObjectRow drDataObjectRow in _lstDataObjectRow)
            {
                try
                {
                    textResult = drDataObjectRow[value].ToString();
                }
                catch { }
            }

            return textResult;
        }
    }
}
