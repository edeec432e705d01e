namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    partial class DlgAllCashiers : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variáel de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlControlArea;
        private TalnoZa.Messages.MessageControl msgControl;
        private System.Windows.Forms.Panel pnlInfo;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btnPrintCashier;
        private System.Windows.Forms.CheckBox chbWithdraw;
        private TalnoZa.ListView.DataListView dlvPaymentMethodBalance;
        private TalnoZa.ListView.DataListView dlvCashierFlow;
        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private TalnoZa.KurupiText.KurupiTextBox ktbMultipleCashier;

        #region Windows Form Designer generated code

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false .</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAllCashiers));
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.ktbMultipleCashier = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrintCashier = new System.Windows.Forms.Button();
            this.chbWithdraw = new System.Windows.Forms.CheckBox();
            this.dlvPaymentMethodBalance = new TalnoZa.ListView.DataListView();
            this.dlvCashierFlow = new TalnoZa.ListView.DataListView();
            this.msgControl = new TalnoZa.Messages.MessageControl();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlControlArea.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.ktbMultipleCashier);
            this.pnlControlArea.Controls.Add(this.label2);
            this.pnlControlArea.Controls.Add(this.label1);
            this.pnlControlArea.Controls.Add(this.dateTimePicker1);
            this.pnlControlArea.Controls.Add(this.btnClose);
            this.pnlControlArea.Controls.Add(this.btnPrintCashier);
            this.pnlControlArea.Controls.Add(this.chbWithdraw);
            this.pnlControlArea.Controls.Add(this.dlvPaymentMethodBalance);
            this.pnlControlArea.Controls.Add(this.dlvCashierFlow);
            this.pnlControlArea.Controls.Add(this.msgControl);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(966, 379);
            this.pnlControlArea.TabIndex = 4;
            // 
            // ktbMultipleCashier
            // 
            this.ktbMultipleCashier.Blocked = false;
            this.ktbMultipleCashier.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbMultipleCashier.DontProcessValidating = false;
            this.ktbMultipleCashier.DontValidate = false;
            this.ktbMultipleCashier.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbMultipleCashier.IsDigits = false;
            this.ktbMultipleCashier.IsDropDown = false;
            this.ktbMultipleCashier.IsFloat = false;
            this.ktbMultipleCashier.Location = new System.Drawing.Point(256, 50);
            this.ktbMultipleCashier.MaxTextLength = 2147483647;
            this.ktbMultipleCashier.Name = "ktbMultipleCashier";
            this.ktbMultipleCashier.PopupTimeout = 1000;
            this.ktbMultipleCashier.SelectedItem = null;
            this.ktbMultipleCashier.ShowPopDown = true;
            this.ktbMultipleCashier.ShowPopupOnEnter = true;
            this.ktbMultipleCashier.Size = new System.Drawing.Size(237, 20);
            this.ktbMultipleCashier.TabIndex = 85;
            this.ktbMultipleCashier.UseItemsAsHeader = false;
            this.ktbMultipleCashier.SelectionChanged += new System.EventHandler(this.ktbMultipleCashier_SelectionChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(256, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 13);
            this.label2.TabIndex = 84;
            this.label2.Text = "Caixas multiplos do dia :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 83;
            this.label1.Text = "Caixas de :";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(25, 48);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(209, 20);
            this.dateTimePicker1.TabIndex = 82;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(618, 48);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(228, 23);
            this.btnClose.TabIndex = 81;
            this.btnClose.Text = "Encerrar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrintCashier
            // 
            this.btnPrintCashier.Location = new System.Drawing.Point(499, 48);
            this.btnPrintCashier.Name = "btnPrintCashier";
            this.btnPrintCashier.Size = new System.Drawing.Size(109, 23);
            this.btnPrintCashier.TabIndex = 76;
            this.btnPrintCashier.Text = "Imprimir";
            this.btnPrintCashier.UseVisualStyleBackColor = true;
            this.btnPrintCashier.Click += new System.EventHandler(this.btnPrintCashier_Click_1);
            // 
            // chbWithdraw
            // 
            this.chbWithdraw.AutoSize = true;
            this.chbWithdraw.Checked = true;
            this.chbWithdraw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbWithdraw.Location = new System.Drawing.Point(864, 54);
            this.chbWithdraw.Name = "chbWithdraw";
            this.chbWithdraw.Size = new System.Drawing.Size(83, 17);
            this.chbWithdraw.TabIndex = 75;
            this.chbWithdraw.Text = "Retirar valor";
            this.chbWithdraw.UseVisualStyleBackColor = true;
            // 
            // dlvPaymentMethodBalance
            // 
            this.dlvPaymentMethodBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dlvPaymentMethodBalance.DataSource = null;
            this.dlvPaymentMethodBalance.FullRowSelect = true;
            this.dlvPaymentMethodBalance.Location = new System.Drawing.Point(25, 81);
            this.dlvPaymentMethodBalance.Name = "dlvPaymentMethodBalance";
            this.dlvPaymentMethodBalance.SelectFirstRowOnFill = true;
            this.dlvPaymentMethodBalance.Size = new System.Drawing.Size(209, 271);
            this.dlvPaymentMethodBalance.TabIndex = 71;
            this.dlvPaymentMethodBalance.UseCompatibleStateImageBehavior = false;
            this.dlvPaymentMethodBalance.View = System.Windows.Forms.View.Details;
            // 
            // dlvCashierFlow
            // 
            this.dlvCashierFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvCashierFlow.DataSource = null;
            this.dlvCashierFlow.FullRowSelect = true;
            this.dlvCashierFlow.Location = new System.Drawing.Point(256, 81);
            this.dlvCashierFlow.Name = "dlvCashierFlow";
            this.dlvCashierFlow.SelectFirstRowOnFill = true;
            this.dlvCashierFlow.Size = new System.Drawing.Size(698, 271);
            this.dlvCashierFlow.TabIndex = 72;
            this.dlvCashierFlow.UseCompatibleStateImageBehavior = false;
            this.dlvCashierFlow.View = System.Windows.Forms.View.Details;
            // 
            // msgControl
            // 
            this.msgControl.BackColor = System.Drawing.Color.Transparent;
            this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgControl.Location = new System.Drawing.Point(0, 353);
            this.msgControl.Message = "";
            this.msgControl.MsgImage = (System.Drawing.Image)(resources.GetObject("msgControl.MsgImage"));
            this.msgControl.Name = "msgControl";
            this.msgControl.Size = new System.Drawing.Size(966, 26);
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
            this.pnlInfo.Size = new System.Drawing.Size(966, 71);
            this.pnlInfo.TabIndex = 3;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Gerencie seu caixa através dessa tela..";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.cashier_48;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(966, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "Caixa";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 450);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(966, 38);
            this.pnlButtons.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(879, 3);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Fechar";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "optype-0.png");
            this.imageListIcon.Images.SetKeyName(1, "optype-1.png");
            this.imageListIcon.Images.SetKeyName(2, "optype-2.png");
            this.imageListIcon.Images.SetKeyName(3, "optype-3.png");
            // 
            // DlgAllCashiers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(966, 488);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButtons);
            this.Name = "DlgAllCashiers";
            this.Text = "Gerenciamento de Caixa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
