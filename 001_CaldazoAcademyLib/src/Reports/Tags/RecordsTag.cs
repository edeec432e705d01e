/*
 * Renders a repeating block of report rows. The rows come from a provider class named in the tag,
 * created by name from this assembly and passed the paramN attributes, or else from a raw query
 * attribute. Each pass over the tag's content fills a body child with up to pagelen rows,
 * rendering its inner tags against the current first row and removing it, and renders header,
 * footer and other children around it; passes are appended until the rows run out. With no rows,
 * the content is rendered once with its emptybody child only if showempty is true; otherwise the
 * tag renders as nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class RecordsTag : ReportTag
    {
        public RecordsTag()
        {
        }

        /// <summary>
        /// Not anchored, so any attribute name containing param followed by digits, in any case,
        /// matches; the digits become the index.
        /// </summary>
        private static readonly Regex PARAMETER_REGEX = new Regex("param(?<index>[0-9]+)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public override string RenderText(TagInfo tagInfo)
        {
            // Each lookup is null when the attribute is missing, which the checks below treat as
            // not given.
            string query = tagInfo["query"];
            string provider = tagInfo["provider"];
            string pageLenString = tagInfo["pagelen"];

            string showEmptyString = tagInfo["showempty"];
            bool showEmpty = false;

            // showempty and pagelen are parsed with Convert, so text that is not a boolean or an
            // integer throws.
            if (showEmptyString != null)
                showEmpty = Convert.ToBoolean(showEmptyString);

            int pageLen = 1;
            if (pageLenString != null)
                pageLen = Convert.ToInt32(pageLenString);
            // A pagelen of zero or less is raised to 1, so each body pass handles at least one
            // row.
            if (pageLen < 1) pageLen = 1;

            List<DataObjectRow> rows = null;

            if (provider != null)
            {
                // The provider attribute must be a full type name in this assembly, including
                // namespace, and the type must implement IReportDataProvider or the cast throws.
                IReportDataProvider providerInstance = (IReportDataProvider)GetType().Assembly.CreateInstance(provider);
                if (providerInstance == null)
                {
                    throw new ReportTagException(string.Format("O provider '{0}' não foi encontrado.", provider));
                }

                List<string> parameters = new List<string>();

                // Example: attributes param0 then param1 give index 0 with count 0 and index 1
                // with count 1, so both are appended and param0's value comes first.
                foreach (string attributeName in tagInfo.AttributeNames)
                {
                    Match match = PARAMETER_REGEX.Match(attributeName);
                    if (match.Success)
                    {
                        int index = Convert.ToInt32(match.Groups["index"].Value);
                        if (parameters.Count < index)
                        {
                            parameters.Insert(index, tagInfo[attributeName]);
                        }
                        else
                        {
                            parameters.Add(tagInfo[attributeName]);
                        }
                    }
                }

                // The providers read their parameters by position, so the tag's paramN attributes
                // must line up with what the chosen provider expects.
                rows = providerInstance.GetData(parameters.ToArray());
            }
            else
            {
                // Without a provider, the query attribute's text runs as is, with no parameters.
                if (query != null)
                    rows = DataObjectRow.Select(query);
            }

            StringBuilder sb = new StringBuilder();
            ReportTag tag = null;

            // Rows are consumed from the front of this list, so rendering empties the list the
            // provider or query returned.
            if (rows.Count > 0)
            {
                // Each pass renders the whole template once and removes the rows it used from the
                // list, so the loop ends when they run out or when a pass uses no rows.
                while (rows.Count > 0)
                {
                    // Example: content with only a header leaves rows.Count equal to rowsBefore
                    // after the pass, so the header is output once and the loop stops.
                    int rowsBefore = rows.Count;
                    string newText = tagInfo.Content;
                    // Content begins just after the opening tag, so this index marks where Content
                    // starts in the text the tag was found in; it goes to every replacement of a
                    // child.
                    int beginIndex = tagInfo.Interval.BeginTagMatch.Index + tagInfo.Interval.BeginTagMatch.Length;

                    // Children are handled from last to first, as in ReportTransformer.GetHTML.
                    for (int m = tagInfo.InnerTags.Count - 1; m >= 0; m--)
                    {
                        TagInfo tagInfo2 = tagInfo.InnerTags[m];
                        switch (tagInfo2.Name.ToLower())
                        {
                            case "body":
                                {
                                    // Collects the rendered copies of the body for this pass, one
                                    // per row, up to pageLen rows.
                                    StringBuilder bodyString = new StringBuilder();
                                    tag = new ContentTag();
                                    // Example: 5 rows with pagelen 2 give passes of 2, 2 and 1
                                    // rows, so the outer template is output three times.
                                    for (int pagelen = 0; pagelen < pageLen && rows.Count > 0; pagelen++)
                                    {
                                        // Each row starts from a fresh copy of the body content,
                                        // so replacements for one row never leak into the next.
                                        string newText2 = tagInfo2.Content;
                                        int beginIndex2 = tagInfo2.Interval.BeginTagMatch.Index + tagInfo2.Interval.BeginTagMatch.Length;

                                        for (int n = tagInfo2.InnerTags.Count - 1; n >= 0; n--)
                                        {
                                            TagInfo tagInfo3 = tagInfo2.InnerTags[n];
                                            // Inside a body copy only these tag names are
                                            // expanded; any other nested tag stays in the text as
                                            // written.
                                            switch (tagInfo3.Name.ToLower())
                                            {
                                                case "internalproperty":
                                                    {
                                                        tag = new InternalPropertyTag();
                                                        newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, tag, newText2);
                                                    }
                                                    break;

                                                case "datetime":
                                                    {
                                                        tag = new DateTimeTag();
                                                        newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, tag, newText2);
                                                    }
                                                    break;

                                                // Field, money and operation type tags read the
                                                // current first row of the list, which is the row
                                                // this body copy is for.
                                                case "_datamodel":
                                                    {
                                                        var fieldTag = new FieldTag(rows[0]);
                                                        newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, fieldTag, newText2);
                                                    }
                                                    break;

                                                case "resimage":
                                                    {
                                                        var resImageTag = new ResImageTag();
                                                        newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, resImageTag, newText2);
                                                    }
                                                    break;

                                                case "money":
                                                    {
                                                        MoneyTag moneyTag = new MoneyTag(rows[0]);
                                                        newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, moneyTag, newText2);
                                                    }
                                                    break;

                                                case "operationtype":
                                                    {
                                                        OperationTypeTag operationTypeTag = new OperationTypeTag(rows[0]);
                                                        newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, operationTypeTag, newText2);
                                                    }
                                                    break;
                                            }
                                        }
                                        // Removing the row here advances to the next one and is
                                        // what lets the outer loop end.
                                        rows.RemoveAt(0);

                                        bodyString.Append(newText2);
                                    }

                                    // The body child is replaced by the joined copies, not
                                    // rendered by a handler.
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, bodyString.ToString(), newText);
                                }
                                break;

                            // Header and footer keep their inner text as is; tags nested in them
                            // are not expanded here.
                            case "header":
                            case "footer":
                                {
                                    tag = new ContentTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "datetime":
                                {
                                    tag = new DateTimeTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "internalproperty":
                                {
                                    tag = new InternalPropertyTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "additionalinfo":
                                {
                                    // Receives the same list the body consumes; because children
                                    // run last to first, it sees the rows as they stand before any
                                    // body that comes earlier in the content.
                                    AdditionalInfoTag additionalInfoTag = new AdditionalInfoTag(rows);
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, additionalInfoTag, newText);
                                }
                                break;

                            // In a pass with rows, the emptybody child is rendered as nothing.
                            case "emptybody":
                                {
                                    tag = new EmptyTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "resimage":
                                {
                                    tag = new ResImageTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            // Any other child name is dropped from the output.
                            default:
                                {
                                    tag = new EmptyTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;
                        }                        
                    }

                    sb.Append(newText);
                    if (rows.Count == rowsBefore)
                        break;
                }
            }
            else
            {
                // Without showempty, the tag renders as an empty string when there are no rows.
                if (showEmpty)
                {
                    // One pass over the content, with the emptybody child expanded in place of the
                    // body.
                    string newText = tagInfo.Content;
                    int beginIndex = tagInfo.Interval.BeginTagMatch.Index + tagInfo.Interval.BeginTagMatch.Length;
                    for (int m = tagInfo.InnerTags.Count - 1; m >= 0; m--)
                    {
                        TagInfo tagInfo2 = tagInfo.InnerTags[m];
                        switch (tagInfo2.Name.ToLower())
                        {
                            // Only date-time and internal property tags are expanded inside the
                            // emptybody; other nested tags stay as written.
                            case "emptybody":
                                {
                                    string newText2 = tagInfo2.Content;
                                    int beginIndex2 = tagInfo2.Interval.BeginTagMatch.Index + tagInfo2.Interval.BeginTagMatch.Length;

                                    for (int n = tagInfo2.InnerTags.Count - 1; n >= 0; n--)
                                    {
                                        TagInfo tagInfo3 = tagInfo2.InnerTags[n];
                                        switch (tagInfo3.Name.ToLower())
                                        {
                                            case "datetime":
                                                {
                                                    tag = new DateTimeTag();
                                                    newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, tag, newText2);
                                                }
                                                break;

                                            case "internalproperty":
                                                {
                                                    tag = new InternalPropertyTag();
                                                    newText2 = TagReplacer.Replace(beginIndex2, tagInfo3, tag, newText2);
                                                }
                                                break;
                                        }
                                    }

                                    // Replaced with the expanded text directly rather than through
                                    // a handler.
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, newText2, newText);
                                }
                                break;

                            case "header":
                            case "footer":
                                {
                                    tag = new ContentTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "datetime":
                                {
                                    tag = new DateTimeTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "internalproperty":
                                {
                                    tag = new InternalPropertyTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            case "resimage":
                                {
                                    tag = new ResImageTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;

                            // Other children, including body and additionalinfo, are dropped in
                            // the empty case.
                            default:
                                {
                                    tag = new EmptyTag();
                                    newText = TagReplacer.Replace(beginIndex, tagInfo2, tag, newText);
                                }
                                break;
                        }
                    }

                    sb.Append(newText);
                }
            }


            // Each pass's text is concatenated, so the header and footer repeat once per page of
            // rows.
            return sb.ToString();
        }
    }
}
