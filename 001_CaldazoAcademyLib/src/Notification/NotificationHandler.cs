/*
 * Delegate type for callbacks that receive only notification arguments, with no exception.
 */
namespace Caldazo.Academy.Lib.Notification
{
    public delegate void NotificationHandler(NotificationArgs e);
}
