using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Interfaces;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.BioIdentify
{
    /// <summary>
    /// Waits for a person to put a finger on the given reader: AllDevicesManager registers it as a
    /// bio observer of that reader, and the identified person closes it with OK.
    /// </summary>
    public class BioIdentifyDlg : Form, IBioIdentifier
    {
        private Label lblMessage;
        private Button btnCancel;

        public BioIdentifyDlg(string provider)
        {
            InitializeComponent();
            ProviderName = provider;
            lblMessage.Text = string.Format("Posicione o dedo no leitor biométrico \"{0}\".", provider);
        }

        /// <summary>The person identified; 0 while none was.</summary>
        public long PersonId { get; private set; }

        public string ProviderName { get; set; }

        /// <summary>
        /// The reader may report from another thread, so the result is posted to the dialog's UI
        /// thread. BeginInvoke needs the window handle to exist.
        /// </summary>
        public void SendPersonId(long personId)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                // PersonId is set before DialogResult, so it is already filled when ShowDialog
                // returns OK.
                PersonId = personId;
                DialogResult = DialogResult.OK;
            }));
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(316, 48);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(253, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancelar";
            // 
            // BioIdentifyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 105);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BioIdentifyDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Identificação Biométrica";
            this.ResumeLayout(false);
        }
    }
}
