/*
 * Thrown when a required tag attribute is missing; catching ReportTagException also catches this
 * type.
 */
namespace NfeLib.Reports.Tags
{
  public class ReportTagAttributeException : ReportTagException
  {
    public ReportTagAttributeException(string message)
      : base(message)
    {
    }
  }
}
