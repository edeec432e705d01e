using System;
using System.Collections.Generic;
using System.IO;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Marks the program as running on this machine while the object lives: a lock on the file
    /// &lt;temp&gt;/&lt;name&gt;.lock, held by this process. A second copy started meanwhile (or a
    /// second object of the same name in this process) gets OneProgramInstanceException. Dispose
    /// (or the end of the process) releases it. A file lock is used rather than a named mutex
    /// because Mono shares named mutexes between processes only on request.
    /// </summary>
    public class OneProgramInstance : IDisposable
    {
        private static readonly HashSet<string> _heldNames = new HashSet<string>();

        private readonly string _name;
        private FileStream _lock;

        public OneProgramInstance(string name)
        {
            _name = name;
            lock (_heldNames)
            {
                if (_heldNames.Contains(name))
                    throw new OneProgramInstanceException(name);

                var file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate,
                                          FileAccess.ReadWrite, FileShare.ReadWrite);
                try
                {
                    file.Lock(0, 1);
                }
                catch (IOException)
                {
                    file.Close();
                    throw new OneProgramInstanceException(name);
                }
                _lock = file;
                _heldNames.Add(name);
            }
        }

        public void Dispose()
        {
            lock (_heldNames)
            {
                if (_lock == null)
                    return;
                try
                {
                    _lock.Unlock(0, 1);
                }
                catch (IOException)
                {
                }
                _lock.Close();
                _lock = null;
                _heldNames.Remove(_name);
            }
        }
    }

    public class OneProgramInstanceException : Exception
    {
        public OneProgramInstanceException(string name)
            : base("Já existe uma instância de " + name + " sendo executada.")
        {
        }
    }
}
