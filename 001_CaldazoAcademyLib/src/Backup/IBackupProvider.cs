/*
 * Declares a disposable backup provider that initializes, backs up or restores files, and exposes
 * scheduling settings, with optional progress reports through IBackupProgressable.
 */
using System;
using System.Collections.Specialized;

namespace Caldazo.Academy.Lib.Backup;

public interface IBackupProgressable
{
    void SetProgress(long totalLength, long progressLength);
}

public interface IBackupProvider : IDisposable
{
    bool Initialize();

    void DoUserRestore();

    bool Restore(string fileName);

    /// <summary>
    /// The progress callback defaults to null, so callers may leave it out.
    /// </summary>
    bool Backup(string[] fileNames, IBackupProgressable backupProgressable = null);

    bool BackupNow(string[] fileNames, NameValueCollection parms, IBackupProgressable backupProgressable = null);

    TimeSpan Interval { get; }

    bool DoBackupAtStartup { get; }

    bool RequireRestart { get; }

    DateTime CalcNextExecution(TimeSpan timeSpan);
}
