/*
 * Delegate type for callbacks that receive notification arguments together with an Exception.
 */
using System;

namespace Caldazo.Academy.Lib.Notification
{
    public delegate void ExceptionHandler(NotificationArgs e, Exception ex);
}
