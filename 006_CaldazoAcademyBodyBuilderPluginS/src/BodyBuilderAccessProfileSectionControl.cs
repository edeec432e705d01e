using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    /// <summary>
    /// Perfis de Acesso of the Musculação module: the access profiles with the use cases under
    /// the "Musculação" path, changed only with the module's access-profile permission.
    /// </summary>
    [PermissionRequired("Musculação\\Perfis de Acesso\\Visualizar Seção")]
    [SectionPermissionRequired("Musculação\\Seção de Perfis de Acesso")]
    public class BodyBuilderAccessProfileSectionControl : AccessProfileSectionControl
    {
        public BodyBuilderAccessProfileSectionControl()
            : base("Musculação")
        {
        }

        protected override UseCaseSubTableControl CreateUseCaseControl()
        {
            return new BodyBuilderUseCaseSubTableControl(_prefixWord, this);
        }
    }
}
