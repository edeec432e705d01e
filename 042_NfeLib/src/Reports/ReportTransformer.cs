/*
 * Keeps the process-wide set of top-level tag handlers and the report parameters, and turns a
 * template into HTML. GetHTML extracts the tags, looks each one up by its lower-cased name and
 * substitutes that handler's rendering, working from the last tag back to the first. Only DateTime
 * and Records are registered here; the other tag classes are handled inside RecordsTag.
 * InternalPropertyTag reads its parameters from Instance, so values must go into
 * Instance.ReportParameters and not into a transformer built separately.
 */
using System;

namespace NfeLib.Reports
{
    public class ReportTransformer
    {
        private System.Collections.Generic.Dictionary<string, Tags.ReportTag> mobjTags = new System.Collections.Generic.Dictionary<string, Tags.ReportTag>();
        private System.Collections.Specialized.NameValueCollection mobjReportParameters = new System.Collections.Specialized.NameValueCollection();

        private static ReportTransformer mobjInstance = new ReportTransformer();
        public static ReportTransformer Instance
        {
            get { return mobjInstance; }
        }

        public ReportTransformer()
        {
            RegisterTag("DateTime", new Tags.DateTimeTag());
            RegisterTag("Records", new Tags.RecordsTag());
        }

        private void RegisterTag(string tagName, Tags.ReportTag tag)
        {
            // Names are stored lower-cased, so lookup ignores case, and 'Records' and 'records'
            // count as the same tag.
            string key = tagName.ToLower();

            if (mobjTags.ContainsKey(key))
                throw new InvalidOperationException("Já existe uma tag cadastrada.");

            mobjTags[key] = tag;
        }

        /// <summary>
        /// A missing key returns null, and repeated Add calls for one key are returned joined by
        /// commas.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection ReportParameters
        {
            get { return mobjReportParameters; }
        }

        public string GetHTML(string input)
        {
            string html = input;
            System.Collections.Generic.List<Tags.TagInfo> tagInfos = Tags.TagInfo.ExtractTagInfos(html);

            // Replacing from the end keeps the positions of earlier tags valid while later text
            // changes length.
            for (int i = tagInfos.Count - 1; i >= 0; --i)
            {
                Tags.ReportTag tag;
                mobjTags.TryGetValue(tagInfos[i].Name.ToLower(), out tag);

                // Any tag name without a registered handler stops the whole render.
                if (tag == null)
                    throw new Tags.ReportTagException(string.Format("Não foi possível encontrar um tratador para a tag '{0}'", tagInfos[i].Name));

                html = Tags.TagReplacer.Replace(tagInfos[i], tag, html);
            }

            return html;
        }
    
    }
}
