/*
 * Expands a report template by finding its tags and replacing each with the output of the handler
 * registered for its name, matched case-insensitively. The constructor registers only the DateTime
 * and Records handlers. A single shared instance also carries the named parameters that the
 * InternalProperty tag reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Caldazo.Academy.Lib.Reports.Tags;

namespace Caldazo.Academy.Lib.Reports
{
    public class ReportTransformer
    {
		private Dictionary<string, ReportTag> mobjTags = new Dictionary<string, ReportTag>();
        private NameValueCollection mobjReportParameters = new NameValueCollection();

		public static ReportTransformer Instance
		{
			get { return mobjInstance; }
		}

		public ReportTransformer()
        {
            RegisterTag("DateTime", new DateTimeTag());
            RegisterTag("Records", new RecordsTag());
        }

        private void RegisterTag(string tagName, ReportTag tag)
        {
            // Keys are lower-cased so lookup matches tag names in any case; a second registration
            // under the same name throws.
            string key = tagName.ToLower();
            if (mobjTags.ContainsKey(key))
                throw new InvalidOperationException("Já existe uma tag cadastrada.");
            mobjTags[key] = tag;
        }

        public NameValueCollection ReportParameters
        {
            get { return mobjReportParameters; }
        }

		public string GetHTML(string input)
		{
			string output = input;
			List<TagInfo> tagInfos = TagInfo.ExtractTagInfos(output);

			for (int n = tagInfos.Count - 1; n >= 0; n--)
			{
				ReportTag tag;
				// An unknown tag name throws instead of leaving the tag in the output.
				mobjTags.TryGetValue(tagInfos[n].Name.ToLower(), out tag);
				if (tag == null)
				{
					throw new ReportTagException(
						string.Format("Não foi possível encontrar um tratador para a tag '{0}'",
							tagInfos[n].Name));
				}
				output = TagReplacer.Replace(tagInfos[n], tag, output);
			}

			return output;
		}

		private static ReportTransformer mobjInstance = new ReportTransformer();
    }
}
