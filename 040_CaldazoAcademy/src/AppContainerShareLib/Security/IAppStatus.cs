namespace Caldazo.Academy.AppContainerShareLib.Security
{
    /// <summary>
    /// Status a module returns from IAppPlugin.ProcessStatus. No host reads it, so the contract
    /// has no members of its own.
    /// </summary>
    public interface IAppStatus
    {
    }
}
