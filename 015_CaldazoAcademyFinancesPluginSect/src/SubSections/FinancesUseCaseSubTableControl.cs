using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    /// <summary>
    /// The use cases of an access profile under the Secretaria module's prefix.
    /// </summary>
    public class FinancesUseCaseSubTableControl : UseCaseSubTableControl
    {
        public FinancesUseCaseSubTableControl(string prefix, TableSectionControl sectionOwner)
            : base(prefix, sectionOwner)
        {
        }
    }
}
