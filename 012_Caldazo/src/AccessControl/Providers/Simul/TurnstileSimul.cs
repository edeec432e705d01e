using System;
using System.Windows.Forms;
using Caldazo.AccessControl.Actions;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Simul;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.AccessControl.Providers.Simul
{
    /// <summary>
    /// The window of the "Simulador" turnstile: a card is a typed code, checked and answered as
    /// the serial turnstiles answer a card (PersonAccessUtil.CodeCanAccess, a ticket and a
    /// HashAction for an identified person), and a rotation marks the last ticket as passed.
    /// </summary>
    public class TurnstileSimul : Form
    {
        public TurnstileSimulator provider;

        private TextBox tbCode;
        private Button btnCard;
        private Button btnRotate;
        private Label lblSituation;

        private TurnstileAction _lastAction;
        private long _lastTicket;

        public TurnstileSimul()
        {
            InitializeComponent();
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
            long personId;
            EnumPersonType personType;
            EnumAccessError errorMessage;
            long productId;

            var situation = PersonAccessUtil.CodeCanAccess(tbCode.Text, out personId, out personType, out errorMessage, out productId)
                                ? TurnstileSituation.Granted
                                : TurnstileSituation.Denied;

            lblSituation.Text = situation == TurnstileSituation.Granted ? "Acesso Liberado" : "Acesso Negado";
            if (errorMessage != EnumAccessError.None && errorMessage != EnumAccessError.None)
                lblSituation.Text += "\r\n" + errorMessage.GetDescription();

            if (personId > 0)
            {
                _lastTicket = PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now, (int)situation, provider.ProviderName, provider.ProviderId, errorMessage, productId);
                _lastAction = new HashAction
                {
                    PersonId = personId,
                    AccessTicketId = _lastTicket,
                    Situation = situation,
                    ProviderId = provider.ProviderId,
                    ProviderName = provider.ProviderName,
                    MessageError = errorMessage,
                    ProductId = productId
                };
                AllDevicesManager.Instance.AddAction(_lastAction);
            }
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            if (_lastTicket > 0)
            {
                PersonAccessUtil.SetTranspassed(_lastTicket, (short)EnumTurnstileTranspassed.TranspassedIn);
                _lastTicket = 0;
            }

            if (_lastAction != null)
            {
                AllDevicesManager.Instance.AddAction(new TranspassedAction
                {
                    PersonId = _lastAction.PersonId,
                    AccessTicketId = _lastAction.AccessTicketId,
                    Situation = _lastAction.Situation,
                    ProviderId = _lastAction.ProviderId,
                    ProviderName = _lastAction.ProviderName,
                    Direction = (short)EnumTurnstileTranspassed.TranspassedIn
                });
                _lastAction = null;
            }
            lblSituation.Text = "Girou";
        }

        private void InitializeComponent()
        {
            this.tbCode = new System.Windows.Forms.TextBox();
            this.btnCard = new System.Windows.Forms.Button();
            this.btnRotate = new System.Windows.Forms.Button();
            this.lblSituation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(48, 20);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(148, 20);
            this.tbCode.TabIndex = 0;
            // 
            // btnCard
            // 
            this.btnCard.Location = new System.Drawing.Point(48, 50);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new System.Drawing.Size(148, 23);
            this.btnCard.TabIndex = 1;
            this.btnCard.Text = "Simular cartão";
            this.btnCard.UseVisualStyleBackColor = true;
            this.btnCard.Click += new System.EventHandler(this.btnCard_Click);
            // 
            // btnRotate
            // 
            this.btnRotate.Location = new System.Drawing.Point(48, 80);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(148, 23);
            this.btnRotate.TabIndex = 2;
            this.btnRotate.Text = "Simular giro";
            this.btnRotate.UseVisualStyleBackColor = true;
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // lblSituation
            // 
            this.lblSituation.Location = new System.Drawing.Point(20, 115);
            this.lblSituation.Name = "lblSituation";
            this.lblSituation.Size = new System.Drawing.Size(204, 40);
            this.lblSituation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TurnstileSimul
            // 
            this.ClientSize = new System.Drawing.Size(244, 170);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.btnCard);
            this.Controls.Add(this.btnRotate);
            this.Controls.Add(this.lblSituation);
            this.Name = "TurnstileSimul";
            this.Text = "Simulador de Catraca";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
