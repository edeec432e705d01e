namespace Caldazo.Academy.Lib.Security
{
    /// <summary>
    /// Checks credentials and returns true or false.
    /// </summary>
    public interface ILoginProvider
    {
        /// <param name="userName">Nome do Usuário</param>
        /// <param name="password">Senha do Usuário</param>
        bool IsValidLogin(string userName, string password);

        /// <param name="password">Password do Usuário</param>
        bool IsValidLogin(string password);
    }
}
