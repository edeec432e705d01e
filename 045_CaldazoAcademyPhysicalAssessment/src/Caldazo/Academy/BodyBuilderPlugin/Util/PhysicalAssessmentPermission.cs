/*
 * Two empty static methods each carry only a PermissionRequired attribute with a permission path,
 * so any effect of calling them comes from how that attribute is processed.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.BodyBuilderPlugin.Util
{
    internal class PhysicalAssessmentPermission
    {
        [PermissionRequired(@"Avaliação Física\Perfis de Acesso\Alterar")]
        public static void CanChangeAccessProfile()
        {
            // somente para chamar a permissão
        }

        [PermissionRequired(@"Avaliação Física\Professores\Informações Contratuais")]
        public static void CanChangeEmployeeAccountInfoUser()
        {
            // somente para chamar a permissão
        }

    }
}
