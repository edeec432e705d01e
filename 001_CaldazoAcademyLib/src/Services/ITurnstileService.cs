using System.ServiceModel;

namespace Caldazo.Academy.Lib.Services
{
    /// <summary>
    /// Contract of the turnstile service that TurnstileService implements.
    /// </summary>
    [ServiceContract]
    public interface ITurnstileService
    {
        [OperationContract]
        void DoWork();
    }
}
