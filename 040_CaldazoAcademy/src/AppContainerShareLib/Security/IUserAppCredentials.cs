namespace Caldazo.Academy.AppContainerShareLib.Security
{
    /// <summary>
    /// Credentials a host hands to IAppPlugin.Main and ProcessStatus. The host (FrmMain) logs the
    /// user in itself and calls neither, so the contract has no members of its own.
    /// </summary>
    public interface IUserAppCredentials
    {
    }
}
