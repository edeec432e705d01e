/*
 * Renders the value of one column, named by the tag's name attribute, from the data row given at
 * construction; a null row or a missing attribute throws.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class FieldTag : ReportTag
	{
		private DataObjectRow mobjDataObjectRow;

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
            {
                throw new ReportTagException("Atributo não encontrado 'Field'");
            }
			return mobjDataObjectRow[name].ToString();
		}
	}
}
