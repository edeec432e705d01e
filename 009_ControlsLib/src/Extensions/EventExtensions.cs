/*
 * Extension methods that raise a plain or generic event handler with the given sender and args,
 * and do nothing when no handler is attached.
 */
using System;

namespace ControlsLib.Extensions
{
    public static class EventExtensions
    {
        public static void InvokeIfNotNull(this EventHandler method, object source, EventArgs args)
        {
            // The delegate arrives as a parameter, so the null check and the call use the same
            // reference.
            if (method != null)
            {
                method(source, args);
            }
        }

        public static void InvokeIfNotNull<T>
            (this EventHandler<T> method, object source, T args) where T : EventArgs
        {
            if (method != null)
            {
                method(source, args);
            }
        }
    }
}
