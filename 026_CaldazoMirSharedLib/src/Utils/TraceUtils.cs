using System;
using System.Diagnostics;

namespace Caldazo.Mir.Shared.Lib.Utils
{
    public static class TraceUtils
    {
        /// <summary>
        /// Called from finalizers of objects whose Dispose was never called.
        /// </summary>
        public static void WriteNotDisposedMessage(object obj)
        {
            Trace.WriteLine(string.Format("{0}> O objeto '{1}' não recebeu Dispose.", DateTime.Now.Ticks, obj.GetType().FullName));
        }
    }
}
