/*
 * Errors raised while rendering tags, with a subtype for a missing or invalid tag attribute.
 */
using System;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class ReportTagException : Exception
    {
        public ReportTagException(string message) : base(message) { }
    }

    public class ReportTagAttributeException : ReportTagException
    {
        public ReportTagAttributeException(string message) : base(message) { }
    }
}
