/*
 * Warns that a payment date has passed and shows how close the program is to being blocked. The
 * constructor counts the days since the maturity date and picks one of three stages: under 15
 * days, 15 to 29 days, or 30 days and more. Only the last stage sets Blocked, which callers can
 * read after construction. The blocking-reason button runs the finances dialog through
 * PermissionManager.Evaluate rather than calling it directly.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Extensions;
using TalnoZa.Messages;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.AppContainer.Dialogs
{
    /// <summary>
    /// Payments maturity announce dialog implementation.
    /// </summary>
    public class DlgPaymentsMaturity : Form
    {
        private System.ComponentModel.IContainer components;
        private Timer tmrToolTip;
        private Panel pnlButtons;
        private Button btOK;
        private Panel pnlControlArea;
        private MessageControl msgControl;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private Panel pnlInfo;
        private Label lbBlockInfo;
        private Label lblInfo;
        private Label label1;
        private ProgressBar progressBar1;
        private Button button1;
        private Label label2;

        /// <summary>
        /// <see cref="DlgPaymentsMaturity"/> constructor.
        /// </summary>
        public DlgPaymentsMaturity(DateTime maturityDate)
        {
            // Must run first, because it creates hdHeader and the labels and progress bar that the
            // rest of the constructor writes to.
            InitializeComponent();
            hdHeader.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);
            

            MaturityDate = maturityDate;
            // Days elapsed since MaturityDate are measured against the local clock at construction
            // time, so the stage is fixed once the dialog is built.
            var totalBlockDays = DataConvert.ToInt32((DateTime.Now - MaturityDate).TotalDays, 0);

            #region ## BLOCKING INFORMATION ##


            // For example, a maturity date 10 days ago lands here, and the bar shows 10 of 15
            // toward the partial block.
            if (totalBlockDays < 15)
            {
                lblInfo.Text = "O programa deverá entrar  bloqueio parcial em " + (MaturityDate.AddDays(15)).ToString();
                progressBar1.Maximum = 15;
                progressBar1.Value = totalBlockDays;
            }
            else if (totalBlockDays < 30)
            {
                // For example, 20 days lands here: the bar restarts its scale at 30 and shows 20
                // of 30 toward the total block.
                lbBlockInfo.Text = "O programa encontra-se em  bloqueio parcial ";
                // The announced total-block date adds 31 days to MaturityDate, while the branch
                // boundary is 30.
                lblInfo.Text = "O programa deverá entrar  bloqueio total em " + (MaturityDate.AddDays(31)).ToString();
                progressBar1.Maximum = 30;
                progressBar1.Value = totalBlockDays;
            }
            else
            {
                // From 30 days on, no next date is shown, the progress bar is hidden and Blocked
                // is set.
                lbBlockInfo.Text = "Seu programa está totalmente bloqueado ";
                lblInfo.Text = "";
                progressBar1.Visible = false;
                Blocked = true;
            }
            #endregion
        }

        #region ## PROPERTIES ##

        /// <summary>
        /// Stays false unless the 30-day stage is reached in the constructor.
        /// </summary>
        public bool Blocked { get; set; }

        public DateTime MaturityDate { get; set; }
        #endregion

        #region ## EVENTS ##
        /// <summary>
        /// Close dialog box on
        /// <see cref="btOK"/> event.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Show the payments dialog on
        /// <see cref="button1"/> event.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The call goes through PermissionManager.Evaluate instead of calling CaldazoPayments
            // directly. The required permission path is declared on that method's attribute.
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                 () => CaldazoPayments());
        }
        #endregion

        /// <summary>
        /// Caldazo Payments
        /// </summary>
        [PermissionRequired(@"Geral\Menus\Caldazo\Pagamentos")]
        private void CaldazoPayments()
        {
            // The using block disposes the finances dialog once its modal loop returns.
            using (var dialog = new DlgOreFinances())
                dialog.ShowDialog();
        }

        #region ## DIALOG CONTROL ##
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPaymentsMaturity));
            this.tmrToolTip = new System.Windows.Forms.Timer(this.components);
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lbBlockInfo = new System.Windows.Forms.Label();
            this.msgControl = new TalnoZa.Messages.MessageControl();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlButtons.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrToolTip
            // 
            this.tmrToolTip.Interval = 1500;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 313);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(659, 38);
            this.pnlButtons.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(572, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.label2);
            this.pnlControlArea.Controls.Add(this.button1);
            this.pnlControlArea.Controls.Add(this.progressBar1);
            this.pnlControlArea.Controls.Add(this.label1);
            this.pnlControlArea.Controls.Add(this.lblInfo);
            this.pnlControlArea.Controls.Add(this.lbBlockInfo);
            this.pnlControlArea.Controls.Add(this.msgControl);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(659, 280);
            this.pnlControlArea.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 213);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(392, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Em caso de dúvidas entre em contato com Carlos pelo fone (00) 5555-0100";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(28, 175);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(222, 23);
            this.button1.TabIndex = 15;
            this.button1.Text = "Verificar motivo de bloqueio";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 89);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(576, 19);
            this.progressBar1.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(25, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(579, 52);
            this.label1.TabIndex = 13;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(25, 53);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(318, 18);
            this.lblInfo.TabIndex = 12;
            this.lblInfo.Text = "O programa deverá entrar  bloqueio parcial em ";
            // 
            // lbBlockInfo
            // 
            this.lbBlockInfo.AutoSize = true;
            this.lbBlockInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBlockInfo.Location = new System.Drawing.Point(25, 21);
            this.lbBlockInfo.Name = "lbBlockInfo";
            this.lbBlockInfo.Size = new System.Drawing.Size(361, 18);
            this.lbBlockInfo.TabIndex = 6;
            this.lbBlockInfo.Text = "Foi acionada a contagem para bloqueio do programa.";
            // 
            // msgControl
            // 
            this.msgControl.BackColor = System.Drawing.Color.Transparent;
            this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgControl.Location = new System.Drawing.Point(0, 254);
            this.msgControl.Message = "";
            this.msgControl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgControl.MsgImage")));
            this.msgControl.MsgType = TalnoZa.Messages.MessageControl.EnumMessageTypes.Warning;
            this.msgControl.Name = "msgControl";
            this.msgControl.Size = new System.Drawing.Size(659, 26);
            this.msgControl.TabIndex = 2;
            this.msgControl.Visible = false;
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.hdHeader);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(659, 71);
            this.pnlInfo.TabIndex = 3;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Atenção leia essa informação com atenção.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(659, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "Bloqueio Automático";
            // 
            // DlgPaymentsMaturity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 351);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgPaymentsMaturity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bloqueio Automático";
            this.pnlButtons.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

     
        #endregion

    }
}
