/*
 * Renders the current local time using the tag's required format attribute as a .NET format
 * string; a missing attribute throws.
 */
using System;

namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class DateTimeTag : ReportTag
	{
		public DateTimeTag()
		{
		}

		public override string RenderText(TagInfo tagInfo)
        {
            string format = tagInfo["format"];

            if (format == null)
            {
                throw new ReportTagAttributeException("Não foi encontrado o atributo 'format'");
            }

            return DateTime.Now.ToString(format);
        }
    }
}
