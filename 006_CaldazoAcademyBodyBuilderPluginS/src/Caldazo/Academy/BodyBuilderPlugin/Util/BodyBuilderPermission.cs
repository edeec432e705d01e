using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.BodyBuilderPlugin.Util
{
    /// <summary>
    /// Empty methods exist only to carry a PermissionRequired path. The attribute, not the body,
    /// defines the check.
    /// </summary>
    public class BodyBuilderPermission
    {
        [PermissionRequired(@"Musculação\Perfis de Acesso\Alterar")]
        public static void CanChangeAccessProfile()
        {
            // somente para chamar a permissão
        }

        [PermissionRequired(@"Musculação\Professores\Informações Contratuais")]
        public static void CanChangeEmployeeAccountInfoUser()
        {
            // somente para chamar a permissão
        }

        [PermissionRequired(@"Musculação\Alunos\Fichas de Treinamento\Alterar Professor")]
        public static void CanChangeTrainingTeacher()
        {
            // somente para chamar a permissão
        }
    }
}
