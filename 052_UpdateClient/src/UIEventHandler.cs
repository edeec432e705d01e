using System;
using System.Windows.Forms;

namespace UpdateClient
{
    /// <summary>
    /// Wraps an EventHandler so that, added to an event raised on a worker thread, it runs on the
    /// thread of the given control: handler += new UIEventHandler(form, new EventHandler(...)).
    /// </summary>
    public class UIEventHandler
    {
        private readonly Control _control;
        private readonly EventHandler _handler;

        public UIEventHandler(Control control, EventHandler handler)
        {
            _control = control;
            _handler = handler;
        }

        private void Handle(object sender, EventArgs e)
        {
            _control.BeginInvoke(_handler, sender, e);
        }

        public static implicit operator EventHandler(UIEventHandler uiEventHandler)
        {
            return uiEventHandler.Handle;
        }
    }
}
