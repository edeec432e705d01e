/*
 * Raises an EventHandler only when it is non-null, so an event with no subscribers does nothing
 * instead of throwing.
 */
using System;

namespace Caldazo.Mir.Shared.Lib.Extensions
{
    public static class EventHandlerExtensions
    {
        public static void InvokeIfNotNull(this EventHandler eventHandler, object sender, EventArgs e)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
    }
}
