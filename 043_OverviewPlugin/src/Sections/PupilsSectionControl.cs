using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace OverviewPlugin.Sections
{
    /// <summary>
    /// Alunos: o painel geral (alunos pagantes e bolsistas, fluxo, frequência, quantidades médias)
    /// do período escolhido, como em Faturamento.
    /// </summary>
    [PermissionRequired("Perspectiva Geral\\Alunos\\Visualizar Seção")]
    public class PupilsSectionControl : FinancesSectionControl
    {
        public PupilsSectionControl() : base("Alunos")
        {
            Image = global::OverviewPlugin.Properties.Resources.pupil_32;
        }
    }
}
