using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Notification
{
    /// <summary>
    /// The manual-release link on a denied-access notification: as the access section's release,
    /// it asks for the reason when one is required (PersonAccessUtil.NeedAccessRason), unlocks the
    /// turnstile and marks the ticket granted.
    /// </summary>
    public class ManualAccessControl : UserControl
    {
        private LinkLabel lnkRelease;

        public ManualAccessControl()
        {
            InitializeComponent();
        }

        public long AccessTicketId { get; set; }

        public long ProviderId { get; set; }

        private void OnReleaseClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!PersonAccessUtil.NeedAccessRason(ProviderId, AccessTicketId))
                return;

            SingletonPattern<Devices>.Instance.Manager.UnlockTurnstile(ProviderId);
            if (AccessTicketId > 0)
            {
                var accessTicket = new AccessTicket(AccessTicketId) { TicketSituation = Constants.TurnstileAccess.AccessGranted };
                accessTicket.Update();
            }
            lnkRelease.Enabled = false;
            lnkRelease.Text = "Acesso liberado";
        }

        private void InitializeComponent()
        {
            this.lnkRelease = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lnkRelease
            // 
            this.lnkRelease.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkRelease.Name = "lnkRelease";
            this.lnkRelease.Text = "Liberar acesso manualmente";
            this.lnkRelease.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkRelease.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnReleaseClicked);
            // 
            // ManualAccessControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lnkRelease);
            this.Name = "ManualAccessControl";
            this.Size = new System.Drawing.Size(260, 20);
            this.ResumeLayout(false);
        }
    }
}
