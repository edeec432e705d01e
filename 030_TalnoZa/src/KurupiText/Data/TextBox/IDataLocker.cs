using System;

namespace TalnoZa.KurupiText.Data.TextBox
{
    /// <summary>
    /// Held by a using block around the text boxes' data access; disposing it releases the lock.
    /// </summary>
    public interface IDataLocker : IDisposable
    {
    }
}
