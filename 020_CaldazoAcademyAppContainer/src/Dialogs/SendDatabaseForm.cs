using System;
using System.Globalization;
using System.Windows.Forms;
using Caldazo.Academy.Lib.ScheduleActions;

namespace WinApp.Data
{
    /// <summary>
    /// Technical support request: the database is sent to Caldazo's support for the call number
    /// the support gave. Sending is scheduled as a SendDatabase task, which the database server
    /// runs (it uploads a backup and records the link in the call).
    /// </summary>
    public class SendDatabaseForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblInfo;
        private Label lblCall;
        private TextBox txtCall;
        private Button btSend;
        private Button btCancel;

        public SendDatabaseForm()
        {
            InitializeComponent();
        }

        private void btSend_Click(object sender, EventArgs e)
        {
            long callId;
            // NumberStyles.None accepts digits only: no sign, separators, decimals or inner
            // spaces. Surrounding spaces are trimmed first. Values above long.MaxValue also fail
            // here.
            if (!long.TryParse(txtCall.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out callId))
            {
                MessageBox.Show("Informe o número do chamado fornecido pelo suporte técnico.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCall.Select();
                return;
            }

            // Only the task is saved here. The database server uploads the backup later, which is
            // why the message below speaks of minutes.
            new SendDatabase
            {
                CallId = callId,
                AppVersion = Application.ProductVersion,
                ExecuteDate = DateTime.Now
            }.Save();

            MessageBox.Show("O banco de dados será enviado ao suporte técnico pelo computador servidor em alguns minutos.", "Suporte técnico", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the modal form, and the caller sees OK only after a task
            // was saved.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblCall = new System.Windows.Forms.Label();
            this.txtCall = new System.Windows.Forms.TextBox();
            this.btSend = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(376, 42);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Para que o suporte técnico analise o problema, uma cópia do banco de dados será enviada à Caldazo.";
            // 
            // lblCall
            // 
            this.lblCall.AutoSize = true;
            this.lblCall.Location = new System.Drawing.Point(12, 62);
            this.lblCall.Name = "lblCall";
            this.lblCall.Size = new System.Drawing.Size(100, 13);
            this.lblCall.TabIndex = 1;
            this.lblCall.Text = "Número do chamado:";
            // 
            // txtCall
            // 
            this.txtCall.Location = new System.Drawing.Point(130, 59);
            this.txtCall.Name = "txtCall";
            this.txtCall.Size = new System.Drawing.Size(120, 21);
            this.txtCall.TabIndex = 2;
            // 
            // btSend
            // 
            this.btSend.Location = new System.Drawing.Point(232, 98);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 23);
            this.btSend.TabIndex = 3;
            this.btSend.Text = "&Enviar";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(313, 98);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // SendDatabaseForm
            // 
            this.AcceptButton = this.btSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(400, 133);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblCall);
            this.Controls.Add(this.txtCall);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.btCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendDatabaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Solicitar suporte técnico";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
