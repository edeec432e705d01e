namespace Caldazo.Academy.Lib.Sections.Dialogs {
    partial class DlgRelPersonCreditCardDeal {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRelPersonCreditCardDeal));
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.imgProcessing = new AnimatedPictureBox();
            this.hdRelPersonCreditCardDeal = new HeaderControl();
            this.label10 = new System.Windows.Forms.Label();
            this.ktbRepeatingMethod = new TalnoZa.KurupiText.KurupiTextBox();
            this.lnkNewCreditCard = new System.Windows.Forms.LinkLabel();
            this.lstDeals = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.pnlActionButtons.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btCancel);
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 438);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(679, 50);
            this.pnlActionButtons.TabIndex = 4;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(592, 15);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(511, 15);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.imgProcessing);
            this.pnlTitle.Controls.Add(this.hdRelPersonCreditCardDeal);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(679, 73);
            this.pnlTitle.TabIndex = 2;
            // 
            // imgProcessing
            // 
            this.imgProcessing.BackColor = System.Drawing.Color.Transparent;
            this.imgProcessing.GifAnimated = global::Caldazo.Academy.Lib.Properties.Resources.progress;
            this.imgProcessing.GifAnimatedX = null;
            this.imgProcessing.GifAnimatedY = null;
            this.imgProcessing.Location = new System.Drawing.Point(611, 12);
            this.imgProcessing.Name = "imgProcessing";
            this.imgProcessing.Size = new System.Drawing.Size(65, 49);
            this.imgProcessing.TabIndex = 154;
            this.imgProcessing.TabStop = false;
            this.imgProcessing.Visible = false;
            // 
            // hdRelPersonCreditCardDeal
            // 
            this.hdRelPersonCreditCardDeal.BackColor = System.Drawing.Color.Transparent;
            this.hdRelPersonCreditCardDeal.Description = "Nesta janela é efetivada a cobraça da parcela recorrente";
            this.hdRelPersonCreditCardDeal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdRelPersonCreditCardDeal.GifAnimated = null;
            this.hdRelPersonCreditCardDeal.GifAnimatedX = null;
            this.hdRelPersonCreditCardDeal.GifAnimatedY = null;
            this.hdRelPersonCreditCardDeal.Image = ((System.Drawing.Image)(resources.GetObject("hdRelPersonCreditCardDeal.Image")));
            this.hdRelPersonCreditCardDeal.Location = new System.Drawing.Point(0, 0);
            this.hdRelPersonCreditCardDeal.Name = "hdRelPersonCreditCardDeal";
            this.hdRelPersonCreditCardDeal.Size = new System.Drawing.Size(679, 73);
            this.hdRelPersonCreditCardDeal.TabIndex = 0;
            this.hdRelPersonCreditCardDeal.Title = "Efetuar cobrança recorrente";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 164);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(154, 13);
            this.label10.TabIndex = 144;
            this.label10.Text = "Cartão utilizado para cobrança:";
            // 
            // ktbRepeatingMethod
            // 
            this.ktbRepeatingMethod.Blocked = false;
            this.ktbRepeatingMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbRepeatingMethod.DontProcessValidating = false;
            this.ktbRepeatingMethod.DontValidate = false;
            this.ktbRepeatingMethod.EnableAsyncSearch = false;
            this.ktbRepeatingMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRepeatingMethod.IsDigits = false;
            this.ktbRepeatingMethod.IsDropDown = true;
            this.ktbRepeatingMethod.IsFloat = false;
            this.ktbRepeatingMethod.Location = new System.Drawing.Point(12, 180);
            this.ktbRepeatingMethod.MaxTextLength = int.MaxValue;
            this.ktbRepeatingMethod.Name = "ktbRepeatingMethod";
            this.ktbRepeatingMethod.PopupTimeout = 1000;
            this.ktbRepeatingMethod.SelectedItem = null;
            this.ktbRepeatingMethod.ShowPopDown = true;
            this.ktbRepeatingMethod.ShowPopupOnEnter = true;
            this.ktbRepeatingMethod.Size = new System.Drawing.Size(652, 20);
            this.ktbRepeatingMethod.TabIndex = 145;
            this.ktbRepeatingMethod.UseItemsAsHeader = false;
            // 
            // lnkNewCreditCard
            // 
            this.lnkNewCreditCard.AutoSize = true;
            this.lnkNewCreditCard.Location = new System.Drawing.Point(549, 164);
            this.lnkNewCreditCard.Name = "lnkNewCreditCard";
            this.lnkNewCreditCard.Size = new System.Drawing.Size(118, 13);
            this.lnkNewCreditCard.TabIndex = 148;
            this.lnkNewCreditCard.TabStop = true;
            this.lnkNewCreditCard.Text = "Alterar dados do Cartão";
            this.lnkNewCreditCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewCreditCard_LinkClicked);
            // 
            // lstDeals
            // 
            this.lstDeals.CheckBoxes = true;
            this.lstDeals.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstDeals.FullRowSelect = true;
            this.lstDeals.Location = new System.Drawing.Point(12, 228);
            this.lstDeals.Name = "lstDeals";
            this.lstDeals.Size = new System.Drawing.Size(652, 153);
            this.lstDeals.TabIndex = 150;
            this.lstDeals.UseCompatibleStateImageBehavior = false;
            this.lstDeals.View = System.Windows.Forms.View.Details;
            this.lstDeals.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstDeals_ItemCheck);
            this.lstDeals.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstDeals_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nome";
            this.columnHeader1.Width = 201;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Descrição";
            this.columnHeader2.Width = 229;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Vencimento";
            this.columnHeader3.Width = 113;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Valor";
            this.columnHeader4.Width = 70;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButtonManual);
            this.groupBox1.Location = new System.Drawing.Point(12, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(652, 77);
            this.groupBox1.TabIndex = 151;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Como deseja efetivar essa cobraça recorrente ?";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(261, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(353, 52);
            this.label1.TabIndex = 2;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(18, 49);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(125, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Transação eletrônica";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.AutoSize = true;
            this.radioButtonManual.Location = new System.Drawing.Point(18, 26);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(190, 17);
            this.radioButtonManual.TabIndex = 0;
            this.radioButtonManual.TabStop = true;
            this.radioButtonManual.Text = "Passar manualmente na maquineta";
            this.radioButtonManual.UseVisualStyleBackColor = true;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonManual_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 208);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 13);
            this.label2.TabIndex = 152;
            this.label2.Text = "Itens que compõe essa cobrança :";
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(399, 400);
            this.lblTotal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(265, 22);
            this.lblTotal.TabIndex = 153;
            this.lblTotal.Text = "Total: ";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // DlgRelPersonCreditCardDeal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 488);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lstDeals);
            this.Controls.Add(this.lnkNewCreditCard);
            this.Controls.Add(this.ktbRepeatingMethod);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlActionButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRelPersonCreditCardDeal";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recorrente";
            this.pnlActionButtons.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlActionButtons;
        private System.Windows.Forms.Panel pnlTitle;
        private HeaderControl hdRelPersonCreditCardDeal;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Label label10;
        protected TalnoZa.KurupiText.KurupiTextBox ktbRepeatingMethod;
        private System.Windows.Forms.LinkLabel lnkNewCreditCard;
        private System.Windows.Forms.ListView lstDeals;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButtonManual;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotal;
        private AnimatedPictureBox imgProcessing;
    }
}
