/*
 * Renders a named report parameter read from the shared transformer instance, falling back to the
 * tag's default attribute.
 */
namespace NfeLib.Reports.Tags
{
  public class InternalPropertyTag : ReportTag
  {
    #region ReportTag Members

    public override string RenderText(TagInfo tagInfo)
    {
      string defaultValue = tagInfo["default"];
      string name = tagInfo["name"];

      if (name == null)
        throw new ReportTagAttributeException("Não foi encontrado o atributo 'name'");

      // Reads from the singleton, so only values set on ReportTransformer.Instance are seen.
      string result = ReportTransformer.Instance.ReportParameters[name];

      if (result == null)
      {
        // When neither a parameter nor a default exists, the result stays null.
        result = defaultValue;
      }
      return result;
    }
    #endregion
  }
}
