/*
 * Base error for failures while rendering report tags, such as unknown tags or providers.
 */
using System;

namespace NfeLib.Reports.Tags
{
  public class ReportTagException : Exception
  {
    public ReportTagException(string message)
      : base(message)
    {
    }
  }
}
