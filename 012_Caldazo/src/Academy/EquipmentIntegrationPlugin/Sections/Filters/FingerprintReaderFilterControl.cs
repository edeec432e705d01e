using Caldazo.Academy.Lib.Sections.Filters;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Filters
{
    /// <summary>The search of the leitores biométricos section: its text filters the list by name.</summary>
    public class FingerprintReaderFilterControl : GenericFilterControl
    {
    }
}
