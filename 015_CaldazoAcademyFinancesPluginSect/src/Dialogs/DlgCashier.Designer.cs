namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    partial class DlgCashier
    {
        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgCashier));
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.plnCashierInfo = new System.Windows.Forms.Panel();
            this.lblInitialDate = new System.Windows.Forms.Label();
            this.htbInitialAmount = new System.Windows.Forms.Label();
            this.lblInitialAmount = new System.Windows.Forms.Label();
            this.htbInitialDate = new System.Windows.Forms.Label();
            this.lblFinalDate = new System.Windows.Forms.Label();
            this.htbFinalDate = new System.Windows.Forms.Label();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.htbCashier = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrintCashier = new System.Windows.Forms.Button();
            this.chbWithdraw = new System.Windows.Forms.CheckBox();
            this.htbEmployeeName = new System.Windows.Forms.Label();
            this.htbFinalAmount = new System.Windows.Forms.Label();
            this.dlvPaymentMethodBalance = new TalnoZa.ListView.DataListView();
            this.dlvCashierFlow = new TalnoZa.ListView.DataListView();
            this.msgControl = new TalnoZa.Messages.MessageControl();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlControlArea.SuspendLayout();
            this.plnCashierInfo.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.plnCashierInfo);
            this.pnlControlArea.Controls.Add(this.dateRangeSelector);
            this.pnlControlArea.Controls.Add(this.label2);
            this.pnlControlArea.Controls.Add(this.btnClose);
            this.pnlControlArea.Controls.Add(this.htbCashier);
            this.pnlControlArea.Controls.Add(this.label1);
            this.pnlControlArea.Controls.Add(this.btnPrintCashier);
            this.pnlControlArea.Controls.Add(this.chbWithdraw);
            this.pnlControlArea.Controls.Add(this.htbEmployeeName);
            this.pnlControlArea.Controls.Add(this.htbFinalAmount);
            this.pnlControlArea.Controls.Add(this.dlvPaymentMethodBalance);
            this.pnlControlArea.Controls.Add(this.dlvCashierFlow);
            this.pnlControlArea.Controls.Add(this.msgControl);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(966, 433);
            this.pnlControlArea.TabIndex = 4;
            // 
            // plnCashierInfo
            // 
            this.plnCashierInfo.Controls.Add(this.lblInitialDate);
            this.plnCashierInfo.Controls.Add(this.htbInitialAmount);
            this.plnCashierInfo.Controls.Add(this.lblInitialAmount);
            this.plnCashierInfo.Controls.Add(this.htbInitialDate);
            this.plnCashierInfo.Controls.Add(this.lblFinalDate);
            this.plnCashierInfo.Controls.Add(this.htbFinalDate);
            this.plnCashierInfo.Location = new System.Drawing.Point(25, 165);
            this.plnCashierInfo.Name = "plnCashierInfo";
            this.plnCashierInfo.Size = new System.Drawing.Size(225, 103);
            this.plnCashierInfo.TabIndex = 84;
            // 
            // lblInitialDate
            // 
            this.lblInitialDate.AutoSize = true;
            this.lblInitialDate.Location = new System.Drawing.Point(3, 7);
            this.lblInitialDate.Name = "lblInitialDate";
            this.lblInitialDate.Size = new System.Drawing.Size(56, 13);
            this.lblInitialDate.TabIndex = 68;
            this.lblInitialDate.Text = "Abertura : ";
            // 
            // htbInitialAmount
            // 
            this.htbInitialAmount.Location = new System.Drawing.Point(104, 75);
            this.htbInitialAmount.Name = "htbInitialAmount";
            this.htbInitialAmount.Size = new System.Drawing.Size(120, 13);
            this.htbInitialAmount.TabIndex = 63;
            this.htbInitialAmount.Text = "---------";
            // 
            // lblInitialAmount
            // 
            this.lblInitialAmount.AutoSize = true;
            this.lblInitialAmount.Location = new System.Drawing.Point(3, 75);
            this.lblInitialAmount.Name = "lblInitialAmount";
            this.lblInitialAmount.Size = new System.Drawing.Size(94, 13);
            this.lblInitialAmount.TabIndex = 67;
            this.lblInitialAmount.Text = "Valor de abertura :";
            // 
            // htbInitialDate
            // 
            this.htbInitialDate.Location = new System.Drawing.Point(67, 7);
            this.htbInitialDate.Name = "htbInitialDate";
            this.htbInitialDate.Size = new System.Drawing.Size(145, 13);
            this.htbInitialDate.TabIndex = 62;
            this.htbInitialDate.Text = "-----------";
            // 
            // lblFinalDate
            // 
            this.lblFinalDate.AutoSize = true;
            this.lblFinalDate.Location = new System.Drawing.Point(3, 35);
            this.lblFinalDate.Name = "lblFinalDate";
            this.lblFinalDate.Size = new System.Drawing.Size(79, 13);
            this.lblFinalDate.TabIndex = 70;
            this.lblFinalDate.Text = "Encerramento :";
            // 
            // htbFinalDate
            // 
            this.htbFinalDate.Location = new System.Drawing.Point(85, 35);
            this.htbFinalDate.Name = "htbFinalDate";
            this.htbFinalDate.Size = new System.Drawing.Size(127, 13);
            this.htbFinalDate.TabIndex = 64;
            this.htbFinalDate.Text = "----------";
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new System.Drawing.Point(25, 98);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(209, 21);
            this.dateRangeSelector.TabIndex = 83;
            this.dateRangeSelector.SelectedValueChanged += new System.EventHandler(this.dateRangeSelector_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 82;
            this.label2.Text = "Período:";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(375, 48);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(109, 23);
            this.btnClose.TabIndex = 81;
            this.btnClose.Text = "Encerrar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // htbCashier
            // 
            this.htbCashier.Blocked = false;
            this.htbCashier.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbCashier.DataFieldOrderBy = "";
            this.htbCashier.DataFieldText = "DESCRIPTION";
            this.htbCashier.DataFieldValue = "ID";
            this.htbCashier.DontProcessValidating = false;
            this.htbCashier.DontValidate = false;
            this.htbCashier.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbCashier.IsDigits = false;
            this.htbCashier.IsDropDown = false;
            this.htbCashier.IsFloat = false;
            this.htbCashier.Limit = 10;
            this.htbCashier.Location = new System.Drawing.Point(25, 139);
            this.htbCashier.MaxTextLength = 2147483647;
            this.htbCashier.Name = "htbCashier";
            this.htbCashier.PopupTimeout = 1000;
            this.htbCashier.QuerySQL = "";
            this.htbCashier.SelectedItem = null;
            this.htbCashier.ShowPopDown = true;
            this.htbCashier.ShowPopupOnEnter = true;
            this.htbCashier.Size = new System.Drawing.Size(209, 20);
            this.htbCashier.TabIndex = 80;
            this.htbCashier.UseItemsAsHeader = true;
            this.htbCashier.SelectionChanged += new System.EventHandler(this.queryHyperTextBox1_SelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "Caixa";
            // 
            // btnPrintCashier
            // 
            this.btnPrintCashier.Location = new System.Drawing.Point(256, 48);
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
            this.chbWithdraw.Location = new System.Drawing.Point(501, 54);
            this.chbWithdraw.Name = "chbWithdraw";
            this.chbWithdraw.Size = new System.Drawing.Size(83, 17);
            this.chbWithdraw.TabIndex = 75;
            this.chbWithdraw.Text = "Retirar valor";
            this.chbWithdraw.UseVisualStyleBackColor = true;
            // 
            // htbEmployeeName
            // 
            this.htbEmployeeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htbEmployeeName.Location = new System.Drawing.Point(25, 16);
            this.htbEmployeeName.Name = "htbEmployeeName";
            this.htbEmployeeName.Size = new System.Drawing.Size(561, 20);
            this.htbEmployeeName.TabIndex = 74;
            this.htbEmployeeName.Text = "Funcionário";
            // 
            // htbFinalAmount
            // 
            this.htbFinalAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htbFinalAmount.Location = new System.Drawing.Point(25, 47);
            this.htbFinalAmount.Name = "htbFinalAmount";
            this.htbFinalAmount.Size = new System.Drawing.Size(209, 20);
            this.htbFinalAmount.TabIndex = 65;
            this.htbFinalAmount.Text = "00,00";
            // 
            // dlvPaymentMethodBalance
            // 
            this.dlvPaymentMethodBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.dlvPaymentMethodBalance.DataSource = null;
            this.dlvPaymentMethodBalance.FullRowSelect = true;
            this.dlvPaymentMethodBalance.Location = new System.Drawing.Point(25, 268);
            this.dlvPaymentMethodBalance.Name = "dlvPaymentMethodBalance";
            this.dlvPaymentMethodBalance.SelectFirstRowOnFill = true;
            this.dlvPaymentMethodBalance.Size = new System.Drawing.Size(209, 135);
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
            this.dlvCashierFlow.Size = new System.Drawing.Size(698, 325);
            this.dlvCashierFlow.TabIndex = 72;
            this.dlvCashierFlow.UseCompatibleStateImageBehavior = false;
            this.dlvCashierFlow.View = System.Windows.Forms.View.Details;
            // 
            // msgControl
            // 
            this.msgControl.BackColor = System.Drawing.Color.Transparent;
            this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgControl.Location = new System.Drawing.Point(0, 407);
            this.msgControl.Message = "";
            this.msgControl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgControl.MsgImage")));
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 504);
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
            // DlgCashier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(966, 542);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButtons);
            this.Name = "DlgCashier";
            this.Text = "Gerenciamento de Caixa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.plnCashierInfo.ResumeLayout(false);
            this.plnCashierInfo.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlControlArea;
        private TalnoZa.Messages.MessageControl msgControl;
        private System.Windows.Forms.Panel pnlInfo;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btnPrintCashier;
        private System.Windows.Forms.CheckBox chbWithdraw;
        private System.Windows.Forms.Label htbEmployeeName;
        private System.Windows.Forms.Label htbFinalDate;
        private System.Windows.Forms.Label lblFinalDate;
        private System.Windows.Forms.Label htbFinalAmount;
        private System.Windows.Forms.Label htbInitialDate;
        private System.Windows.Forms.Label lblInitialDate;
        private System.Windows.Forms.Label lblInitialAmount;
        private System.Windows.Forms.Label htbInitialAmount;
        private TalnoZa.ListView.DataListView dlvPaymentMethodBalance;
        private TalnoZa.ListView.DataListView dlvCashierFlow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbCashier;
        private System.Windows.Forms.Button btnClose;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel plnCashierInfo;
        private System.ComponentModel.IContainer components = null;

    }
}
