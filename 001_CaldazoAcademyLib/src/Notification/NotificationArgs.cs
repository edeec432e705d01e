/*
 * Carries one notification to the sender's Sended and ExceptionOnSend handlers, and the
 * constructor rejects null, so Notification is never null.
 */
using System;

namespace Caldazo.Academy.Lib.Notification
{
    public class NotificationArgs : EventArgs
    {
        private readonly INotification mobjNotification;

        public NotificationArgs(INotification notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            this.mobjNotification = notification;
        }

        public INotification Notification
        {
            get
            {
                return this.mobjNotification;
            }
        }


    }
}
