/*
 * Abstract base for report tags that turn tag attributes into text.
 */
using System;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public abstract class ReportTag
    {
        public ReportTag() { }

        public abstract String RenderText(TagInfo tagInfo);
    }
}
