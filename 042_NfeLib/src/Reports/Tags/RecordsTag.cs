/*
 * Expands a records block into repeated HTML pages from a list of DataObjectRows. The list comes
 * from an IReportDataProvider named in the provider attribute, with param0, param1, and so on
 * passed in index order; otherwise it comes from a query attribute. Each outer pass renders the
 * block content once as a page. Body rows consume up to pagelen records, optionally cut short when
 * pagebreakfield changes, and the page can be padded with blank rows. Header, footer and simple
 * tags are filled on every page. With no rows, the emptybody branch is rendered only when
 * showempty is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace NfeLib.Reports.Tags
{
  public class RecordsTag : ReportTag
  {
    /// <summary>
    /// The pattern is not anchored, so any attribute name containing 'param' followed by digits
    /// matches, in any letter case.
    /// </summary>
    private static readonly Regex PARAMETER_REGEX = new Regex("param(?<index>[0-9]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
    public RecordsTag()
    {
    }

    #region ReportTag Members

    public override string RenderText(TagInfo tagInfo)
    {
      string query = tagInfo["query"];
      string provider = tagInfo["provider"];
      string pageLenStr = tagInfo["pagelen"];
      string showEmptyStr = tagInfo["showempty"];
      string pageBreakField = tagInfo["pagebreakfield"];
      string blankLinesStr = tagInfo["blanklines"];
      
      // O default é false
      bool blankLines = false;

      if (blankLinesStr != null)
      {
        // Convert.ToBoolean accepts only 'true' or 'false', ignoring case, and throws
        // FormatException on any other text.
        blankLines = Convert.ToBoolean(blankLinesStr);
      }

      // O default é false
      bool showEmpty = false;

      if (showEmptyStr != null)
      {
          showEmpty = Convert.ToBoolean(showEmptyStr);
      }

      // O default é um
      int pageLen = 1;

      // A non-numeric value throws FormatException; zero or negative values are raised to 1 below.
      if (pageLenStr != null)
        pageLen = Convert.ToInt32(pageLenStr);

      if (pageLen < 1)
        pageLen = 1;

      List<DataObjectRow> list = null;

      if (provider != null)
      {
          // CreateInstance looks only in this assembly and returns null for an unknown name. A
          // type that exists but does not implement IReportDataProvider throws
          // InvalidCastException at this cast.
          IReportDataProvider dataProvider = (IReportDataProvider)GetType().Assembly.CreateInstance(provider);

          if (dataProvider == null)
              throw new ReportTagException(string.Format("O provider '{0}' não foi encontrado.", provider));

          List<string> parameters = new List<string>();
          List<int> indices = new List<int>();

          foreach (string tagName in tagInfo.AttributeNames)
          {
              Match m = PARAMETER_REGEX.Match(tagName);

              if (m.Success)
              {
                  // Indices only set the order and do not leave gaps. For example, param0 and
                  // param5 give a two-element array with the param5 value at position 1.
                  int idx = Convert.ToInt32(m.Groups["index"].Value);

                  // Attribute order varies, so each value is inserted before the first value with a
                  // higher index; for example param1 then param0 gives [param0, param1].
                  int pos = indices.FindIndex(delegate(int k) { return k > idx; });
                  if (pos < 0)
                  {
                      pos = indices.Count;
                  }
                  indices.Insert(pos, idx);
                  parameters.Insert(pos, tagInfo[tagName]);
              }
          }

          // Either provider or query must be present; without both, the list stays null and the
          // Count check below throws.
          list = dataProvider.GetData(parameters.ToArray());
      }
      else if (query != null)
      {
          list = DataObjectRow.Select(query);
      }

      StringBuilder finalText = new StringBuilder();
      ReportTag tag = null;
      // Starts as the first row so a headerbody rendered before any body on the first page still
      // has data.
      DataObjectRow rowPrevious = list.Count > 0 ? list[0] : null;

      if (list.Count > 0)
      {
        string lastPageBreak = string.Empty;

        // Each pass renders one page and consumes up to pageLen rows, so the loop ends when the
        // list is empty or when a pass consumes no rows.
        while (list.Count > 0)
        {
          int rowsBefore = list.Count;
          string html = tagInfo.Content;
          // Offset just past the opening tag match, which TagReplacer receives with each inner
          // tag. The same offset is reused on every pass because each pass starts again from
          // tagInfo.Content.
          int minIndex = tagInfo.Interval.BeginTagMatch.Index + tagInfo.Interval.BeginTagMatch.Length;
          // Inner tags are handled from last to first. A headerbody placed before body in the
          // template is therefore filled after that body has run on this pass.
          for (int i = tagInfo.InnerTags.Count - 1; i >= 0; --i)
          {
            TagInfo innerTagInfo = tagInfo.InnerTags[i];
            switch (innerTagInfo.Name.ToLower())
            {
              case "header":
              case "footer":
                tag = new ContentTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "headerbody":
                // Skipped only when the list started empty, which this branch never sees; the tag
                // is then left in place.
                if (rowPrevious == null)
                    continue;

                StringBuilder stringBuilder = new StringBuilder();
                string htmlRowBuilder = innerTagInfo.Content;
                // Only field tags inside headerbody are replaced, all of them from the single row
                // in rowPrevious.
                int minIndexHeaderBodyTag = innerTagInfo.Interval.BeginTagMatch.Index + innerTagInfo.Interval.BeginTagMatch.Length;
                for (int j = innerTagInfo.InnerTags.Count - 1; j >= 0; --j)
                {
                  TagInfo rowInnerTagInfo = innerTagInfo.InnerTags[j];
                  switch (rowInnerTagInfo.Name.ToLower())
                  {
                    case "field":
                      try
                      {
                        // rowPrevious is the last row consumed by the most recent body rendering,
                        // or the first row if no body has run yet.
                        FieldTag rowFieldTag = new FieldTag(rowPrevious);

                        htmlRowBuilder = TagReplacer.Replace(minIndexHeaderBodyTag, rowInnerTagInfo, rowFieldTag, htmlRowBuilder);
                      }
                      catch (Exception ex)
                      {
                        throw ex;
                      }
                      break;
                  }
                }
                stringBuilder.Append(htmlRowBuilder);
                html = TagReplacer.Replace(minIndex, innerTagInfo, stringBuilder.ToString(), html);
                break;

              case "body":
                string htmlPrint;
                StringBuilder stringBuilderReplace = new StringBuilder();
                tag = new ContentTag();
                int count = 0;
                
                // Stops at pagelen rows or when the list runs out, whichever comes first.
                while (count < pageLen && list.Count > 0)
                {
                  // A change in the break field ends the page early, and the changed row starts
                  // the next page. For example, values A, A, B with pagelen 5 give one page with
                  // A, A and then one with B.
                  if (pageBreakField != null)
                  {
                    bool lFirstCondition = false;
                    if (lastPageBreak != string.Empty)
                    {
                      if (lastPageBreak != list[0][pageBreakField].ToString())
                      {
                        lFirstCondition = true;
                        lastPageBreak = list[0][pageBreakField].ToString();
                      }
                    }
                    else
                    {
                      // The first row seen only records its value, so it never breaks the page.
                      lastPageBreak = list[0][pageBreakField].ToString();
                    }
                    if (lFirstCondition == true)
                      break;
                  }
                  htmlPrint = innerTagInfo.Content;
                  // Inside each body row, internalproperty, datetime and field tags are filled,
                  // and any other inner tag is left as written.
                  int minIndexBodyTag = innerTagInfo.Interval.BeginTagMatch.Index + innerTagInfo.Interval.BeginTagMatch.Length;
                  for (int j = innerTagInfo.InnerTags.Count - 1; j >= 0; --j)
                  {
                    TagInfo bodyInnerTagInfo = innerTagInfo.InnerTags[j];
                    switch (bodyInnerTagInfo.Name.ToLower())
                    {
                      case "internalproperty":
                        htmlPrint = TagReplacer.Replace(minIndexBodyTag, bodyInnerTagInfo, new InternalPropertyTag(), htmlPrint);
                        break;

                      case "datetime":
                        htmlPrint = TagReplacer.Replace(minIndexBodyTag, bodyInnerTagInfo, new DateTimeTag(), htmlPrint);
                        break;

                      case "field":
                        FieldTag bodyFieldTag = new FieldTag(list[0]);
                        htmlPrint = TagReplacer.Replace(minIndexBodyTag, bodyInnerTagInfo, bodyFieldTag, htmlPrint);

                        break;
                    }
                  }
                  // Remembers the row before it is removed, for use by headerbody.
                  rowPrevious = list.Count > 0 ? list[0] : null;
                  // Removing from the front consumes the shared list, which ends both this loop
                  // and the outer page loop.
                  list.RemoveAt(0);
                  stringBuilderReplace.Append(htmlPrint);
                  ++count;
                }
                if (blankLines)
                {
                  // Completa a página com linhas em branco, se a flag estiver on
                  for (int j = count; j < pageLen && list.Count >= 0; j++)
                  {
                    // A blank row repeats the body template with field tags cleared by
                    // ReplaceClean. Other inner tags stay unreplaced. For example, pagelen 10 with
                    // 7 rows rendered adds 3 blank rows.
                    htmlPrint = innerTagInfo.Content;
                    int minIndexBodyTag = innerTagInfo.Interval.BeginTagMatch.Index + innerTagInfo.Interval.BeginTagMatch.Length;
                    for (int k = innerTagInfo.InnerTags.Count - 1; k >= 0; --k)
                    {
                      TagInfo bodyInnerTagInfo = innerTagInfo.InnerTags[k];
                      switch (bodyInnerTagInfo.Name.ToLower())
                      {
                        case "field":
                          htmlPrint = TagReplacer.ReplaceClean(minIndexBodyTag, bodyInnerTagInfo, htmlPrint);
                          break;
                      }
                    }
                    stringBuilderReplace.Append(htmlPrint);
                  }
                }
                // All rows of this page replace the body tag in one step.
                html = TagReplacer.Replace(minIndex, innerTagInfo, stringBuilderReplace.ToString(), html);
                break;

              case "internalproperty":
                tag = new InternalPropertyTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "datetime":
                
                tag = new DateTimeTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "emptybody":
                tag = new EmptyTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "resimage":
                tag = new ResImageTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "copyright":
                tag = new CopyrightTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              // Inner tags not listed here, including emptybody while rows exist, are removed from
              // the page.
              default:
                tag = new EmptyTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;
            }
          }
          finalText.Append(html);
          // If the template has no body tag, no row is ever removed, so this stops after the first
          // page instead of looping forever.
          if (list.Count == rowsBefore)
            break;
        }
      }
      else
      {
        // With no rows and showempty false, the tag renders as an empty string.
        if (showEmpty)
        {
          string html = tagInfo.Content;
          int minIndex = tagInfo.Interval.BeginTagMatch.Index + tagInfo.Interval.BeginTagMatch.Length;
          for (int i = tagInfo.InnerTags.Count - 1; i >= 0; --i)
          {
            TagInfo innerTagInfo = tagInfo.InnerTags[i];
            switch (innerTagInfo.Name.ToLower())
            {
              case "emptybody":
                {
                  // Inside emptybody, only datetime and internalproperty are filled; other inner
                  // tags stay as written.
                  string htmlEmptyTag = innerTagInfo.Content;
                  int minIndexEmptyTag = innerTagInfo.Interval.BeginTagMatch.Index + innerTagInfo.Interval.BeginTagMatch.Length;
                  for (int j = innerTagInfo.InnerTags.Count - 1; j >= 0; --j)
                  {
                    TagInfo emptyTagInfo = innerTagInfo.InnerTags[j];
                    switch (emptyTagInfo.Name.ToLower())
                    {
                      case "datetime":
                        tag = new DateTimeTag();
                        htmlEmptyTag = TagReplacer.Replace(minIndexEmptyTag, emptyTagInfo, tag, htmlEmptyTag);
                        break;

                      case "internalproperty":
                        tag = new InternalPropertyTag();
                        htmlEmptyTag = TagReplacer.Replace(minIndexEmptyTag, emptyTagInfo, tag, htmlEmptyTag);
                        break;
                    }
                  }
                  html = TagReplacer.Replace(minIndex, innerTagInfo, htmlEmptyTag, html);
                }
                break;

              case "header":
              case "footer":
                tag = new ContentTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "internalproperty":
                tag = new InternalPropertyTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "datetime":
                tag = new DateTimeTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              case "resimage":
                tag = new ResImageTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;

              default:
                tag = new EmptyTag();
                html = TagReplacer.Replace(minIndex, innerTagInfo, tag, html);
                break;
            }
          }
          finalText.Append(html);
        }
      }
      return finalText.ToString();
    }
    #endregion
  }
}
