/*
 * Shows an access-error notification form with an embedded ManualAccessControl panel, and passes
 * ticket and provider ids straight to that panel.
 */
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.UserNotification;
using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Notification
{
    public class FrmAccessControlNotification : Caldazo.Academy.Lib.UserNotification.FrmUserNotification
    {
        private System.ComponentModel.IContainer components;
        private ManualAccessControl manualAccessControl = new ManualAccessControl();

        public FrmAccessControlNotification(EnumAccessError messageError)
        {
            InitializeComponent();
            // Keeps the panel's own width and height and only moves it to x 20, y 125.
            manualAccessControl.SetBounds(20, 125, manualAccessControl.Width, manualAccessControl.Height);
            this.Controls.Add(manualAccessControl);
            this.MessageError = messageError;
        }

        /// <summary>
        /// Write-only: the value lives only in the embedded panel, so the form keeps no copy.
        /// </summary>
        public long AccessTicketId
        {
            set { manualAccessControl.AccessTicketId = value; }
        }

        public long ProviderId
        {
            set { manualAccessControl.ProviderId = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
