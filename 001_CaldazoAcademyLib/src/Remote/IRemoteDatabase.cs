using System.ServiceModel;

namespace Caldazo.Academy.Lib.Remote
{
    /// <summary>
    /// Duplex contract the database server hosts (AllThingsManager.CreateDatabaseFileToBackup) and
    /// the other machines call while the server backs up its database.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IRemoteDatabaseCallback))]
    public interface IRemoteDatabase
    {
        [OperationContract]
        bool IsDatabaseReady();
    }

    /// <summary>
    /// Callback side of IRemoteDatabase, implemented by the client.
    /// </summary>
    public interface IRemoteDatabaseCallback
    {
        [OperationContract]
        void Test();
    }
}
