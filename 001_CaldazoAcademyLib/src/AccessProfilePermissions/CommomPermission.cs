namespace Caldazo.Academy.Lib.AccessProfilePermissions
{
    /// <summary>
    /// Permissions shared by the modules. The empty methods only carry their PermissionRequired
    /// path, which PermissionManager checks (IsChecked/Evaluate).
    /// </summary>
    public class CommomPermission
    {
        [PermissionRequired(@"Geral\Perfis de Acesso\Alterar")]
        public static void CanChangeAccessProfile()
        {
            // somente para chamar a permissão
        }

        [PermissionRequired(@"Geral\Funcionários\Informações Contratuais")]
        public static void CanChangeEmployeeAccountInfoUser()
        {
            // somente para chamar a permissão
        }
    }
}
