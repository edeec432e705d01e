/*
 * Renders the report parameter named by the tag's name attribute from the shared transformer,
 * falling back to the default attribute, which may itself be null.
 */
namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class InternalPropertyTag : ReportTag
	{
		public override string RenderText(TagInfo tagInfo)
		{
            string defaultValue = tagInfo["default"];
            string name = tagInfo["name"];

            if (name == null)
            {
                throw new ReportTagAttributeException("Não foi encontrado o atributo 'name'");
            }

            string output = ReportTransformer.Instance.ReportParameters[name];
            if (output == null)
            {
                output = defaultValue;
            }

			return output;
		}
	}
}
