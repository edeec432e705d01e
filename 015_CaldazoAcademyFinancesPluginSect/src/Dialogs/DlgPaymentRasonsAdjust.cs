/*
 * Dialog that recalculates payment reasons from a chosen date by running
 * PaymentUtil.AdjustPaymentRason in the background and reporting its progress on a progress bar.
 * On opening, it shows the last verified deal, whose id comes from the application registry, along
 * with that deal's pay date and person name.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using System.Linq;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public class DlgPaymentRasonsAdjust : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlTitle;
        private Label lblDescription;
        private Label lblTitle;
        private Panel pnlActionButtons;
        private Button btnCancelar;
        private Button btOK;
        private DateTimePicker dtpDate;
        private ProgressBar progressBar1;
        private Label label1;
        private Label label2;

        public DlgPaymentRasonsAdjust()
        {
            
            InitializeComponent();

            // The deal whose id matches the registry value is found by joining deals to persons on
            // PersonId; if none matches, label2 keeps its placeholder text.
            var id = SingletonPattern<AppRegistry>.Instance.LastPaymentRasonVerified;
            var lic = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
           
            var lastDeals = lic.Context.Deals.Join(lic.Context.Persons,
                deal => deal.PersonId,
                person => person.Id,
                (deal, person) => new 
                {
                    PayDate = deal.PayDate,
                    Id = deal.Id,
                    Name = person.Name

                }).Where(deal=> deal.Id == id).FirstOrDefault();
            if(lastDeals!= null)
                label2.Text = string.Format("Ultimo pagamento verificado:{0} Data:{1} Pessoa: {2}",lastDeals.Id,lastDeals.PayDate,
                    lastDeals.Name);
            // The context from GetIntelliContext is released with Free once the lookup is done.
            lic.Free();
        }


        public DateTime Date
        {
            get { return dtpDate.Value; }
        }

        /// <summary>
        /// Progress callback invoked from the background work; BeginInvoke posts the update to the
        /// UI thread without waiting. Maximum is set before Value because ProgressBar rejects a
        /// Value above its current Maximum.
        /// </summary>
        private void OnSetProgress(int value , int max)
        {
            BeginInvoke(new Action(()=> 
                        {
                            progressBar1.Maximum = max;
                            progressBar1.Value = value;
                        }));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the task runs, so the recalculation cannot be queued
            // twice. The completion delegate re-enables it, shows a finished message and closes
            // the dialog.
            btOK.Enabled = false;

            SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
            {
                PaymentUtil.AdjustPaymentRason(Date, OnSetProgress);
                return 0;
            }, delegate(object obj)
                   {
                       btOK.Enabled = true;
                       MessageBox.Show("Tarefa Finalizada");
                       Close();
                   });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblDescription);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(443, 53);
            this.pnlTitle.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(311, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Nessa tela você  pode fazer recalculo das razões de pagamento";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(139, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Razões de pagamentos";
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btnCancelar);
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 225);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(443, 50);
            this.pnlActionButtons.TabIndex = 6;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(356, 15);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(274, 15);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(34, 81);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(237, 20);
            this.dtpDate.TabIndex = 7;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(34, 171);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(376, 23);
            this.progressBar1.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(390, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Recalcular razões de pagamento (matricula,rematricula,renovação... ) apartir de :" +
                " ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "[]";
            // 
            // DlgPaymentRasonsAdjust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 275);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlActionButtons);
            this.Name = "DlgPaymentRasonsAdjust";
            this.Text = "DlgCommissionAdjust";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
