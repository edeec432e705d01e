using System;
using System.Diagnostics;

namespace Caldazo.Mir.Shared.Lib.Utils
{
    /// <summary>
    /// Runs a step whose failure must not stop the steps after it (socket teardown, sends on a link
    /// that may be gone). The description names the step in the trace.
    /// </summary>
    public static class IgnoreException
    {
        public static void Action(string description, Action action)
        {
            try
            {
                action();
            }
            catch (Exception)
            {
            }
        }

        public static void ActionWithTrace(string description, Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}> {1}: {2}", DateTime.Now.Ticks, description, ex.Message));
            }
        }
    }
}
