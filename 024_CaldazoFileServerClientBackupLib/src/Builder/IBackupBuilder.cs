/*
 * Contracts for a disposable backup builder that exposes a file name and is created by a factory.
 */
using System;
namespace Caldazo.FileServer.Client.Backup.Lib.Builder
{
    public interface IBackupBuilder : IDisposable
    {
        string FileName { get; }
    }

    public interface IBackupBuilderFactory
    {
        /// <summary>
        /// The progress callback is optional and defaults to null.
        /// </summary>
        IBackupBuilder Create(IBackupBuilderProgressable progressable = null);
    }

    public interface IBackupBuilderProgressable
    {
        void SetProgress(decimal total, decimal current);

    }
}
