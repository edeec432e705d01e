namespace Caldazo.Academy.Bematech.TelbeVo
{
    partial class ConfigMP2032Printer
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cbModeloImp = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.txtIpImpressora = new System.Windows.Forms.TextBox();
            this.chkFormatting = new System.Windows.Forms.CheckBox();
            this.panelFormat = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblInterExercText1 = new System.Windows.Forms.Label();
            this.leftMargin = new System.Windows.Forms.NumericUpDown();
            this.lblInterExercText2 = new System.Windows.Forms.Label();
            this.panelPort = new System.Windows.Forms.FlowLayoutPanel();
            this.ktbPorta = new TalnoZa.KurupiText.KurupiTextBox();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.chkAutoCut = new System.Windows.Forms.CheckBox();
            this.panelFormat.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftMargin)).BeginInit();
            this.panelPort.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbModeloImp
            // 
            this.cbModeloImp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModeloImp.FormattingEnabled = true;
            this.cbModeloImp.Location = new System.Drawing.Point(9, 9);
            this.cbModeloImp.Name = "cbModeloImp";
            this.cbModeloImp.Size = new System.Drawing.Size(144, 21);
            this.cbModeloImp.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(157, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(238, 9);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // txtIpImpressora
            // 
            this.txtIpImpressora.Location = new System.Drawing.Point(9, 48);
            this.txtIpImpressora.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.txtIpImpressora.Name = "txtIpImpressora";
            this.txtIpImpressora.Size = new System.Drawing.Size(144, 20);
            this.txtIpImpressora.TabIndex = 2;
            this.txtIpImpressora.Text = "IP da impressora";
            this.txtIpImpressora.Visible = false;
            // 
            // chkFormatting
            // 
            this.chkFormatting.AutoSize = true;
            this.chkFormatting.Location = new System.Drawing.Point(11, 51);
            this.chkFormatting.Margin = new System.Windows.Forms.Padding(5, 13, 3, 3);
            this.chkFormatting.Name = "chkFormatting";
            this.chkFormatting.Size = new System.Drawing.Size(164, 17);
            this.chkFormatting.TabIndex = 1;
            this.chkFormatting.Text = "Habilitar formatação do texto.";
            this.chkFormatting.UseVisualStyleBackColor = true;
            // 
            // panelFormat
            // 
            this.panelFormat.Controls.Add(this.flowLayoutPanel1);
            this.panelFormat.Controls.Add(this.chkFormatting);
            this.panelFormat.Controls.Add(this.chkAutoCut);
            this.panelFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFormat.Location = new System.Drawing.Point(0, 79);
            this.panelFormat.Name = "panelFormat";
            this.panelFormat.Padding = new System.Windows.Forms.Padding(6);
            this.panelFormat.Size = new System.Drawing.Size(328, 116);
            this.panelFormat.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.lblInterExercText1);
            this.flowLayoutPanel1.Controls.Add(this.leftMargin);
            this.flowLayoutPanel1.Controls.Add(this.lblInterExercText2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 26);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // lblInterExercText1
            // 
            this.lblInterExercText1.AutoSize = true;
            this.lblInterExercText1.Location = new System.Drawing.Point(3, 5);
            this.lblInterExercText1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblInterExercText1.Name = "lblInterExercText1";
            this.lblInterExercText1.Size = new System.Drawing.Size(35, 13);
            this.lblInterExercText1.TabIndex = 0;
            this.lblInterExercText1.Text = "Inserir";
            // 
            // leftMargin
            // 
            this.leftMargin.Location = new System.Drawing.Point(44, 3);
            this.leftMargin.Name = "leftMargin";
            this.leftMargin.Size = new System.Drawing.Size(44, 20);
            this.leftMargin.TabIndex = 1;
            // 
            // lblInterExercText2
            // 
            this.lblInterExercText2.AutoSize = true;
            this.lblInterExercText2.Location = new System.Drawing.Point(94, 5);
            this.lblInterExercText2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblInterExercText2.Name = "lblInterExercText2";
            this.lblInterExercText2.Size = new System.Drawing.Size(103, 13);
            this.lblInterExercText2.TabIndex = 2;
            this.lblInterExercText2.Text = "espaços a esquerda";
            // 
            // panelPort
            // 
            this.panelPort.Controls.Add(this.cbModeloImp);
            this.panelPort.Controls.Add(this.ktbPorta);
            this.panelPort.Controls.Add(this.txtIpImpressora);
            this.panelPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPort.Location = new System.Drawing.Point(0, 0);
            this.panelPort.Name = "panelPort";
            this.panelPort.Padding = new System.Windows.Forms.Padding(6);
            this.panelPort.Size = new System.Drawing.Size(328, 79);
            this.panelPort.TabIndex = 0;
            // 
            // ktbPorta
            // 
            this.ktbPorta.Blocked = false;
            this.ktbPorta.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.ktbPorta.DontProcessValidating = false;
            this.ktbPorta.DontValidate = false;
            this.panelPort.SetFlowBreak(this.ktbPorta, true);
            this.ktbPorta.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.ktbPorta.IsDigits = false;
            this.ktbPorta.IsDropDown = false;
            this.ktbPorta.IsFloat = false;
            this.ktbPorta.Location = new System.Drawing.Point(159, 9);
            this.ktbPorta.MaxTextLength = int.MaxValue;
            this.ktbPorta.Name = "ktbPorta";
            this.ktbPorta.PopupTimeout = 1000;
            this.ktbPorta.SelectedItem = null;
            this.ktbPorta.ShowPopDown = true;
            this.ktbPorta.ShowPopupOnEnter = false;
            this.ktbPorta.Size = new System.Drawing.Size(156, 20);
            this.ktbPorta.TabIndex = 1;
            this.ktbPorta.UseItemsAsHeader = false;
            this.ktbPorta.SelectionChanged += new System.EventHandler(this.ktbPorta_SelectionChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancelar);
            this.panelButtons.Controls.Add(this.btnOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Location = new System.Drawing.Point(0, 195);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(6);
            this.panelButtons.Size = new System.Drawing.Size(328, 42);
            this.panelButtons.TabIndex = 2;
            // 
            // chkAutoCut
            // 
            this.chkAutoCut.AutoSize = true;
            this.chkAutoCut.Location = new System.Drawing.Point(11, 84);
            this.chkAutoCut.Margin = new System.Windows.Forms.Padding(5, 13, 3, 3);
            this.chkAutoCut.Name = "chkAutoCut";
            this.chkAutoCut.Size = new System.Drawing.Size(150, 17);
            this.chkAutoCut.TabIndex = 6;
            this.chkAutoCut.Text = "Impressora com Guilhotina";
            this.chkAutoCut.UseVisualStyleBackColor = true;
            // 
            // ConfigMP2032Printer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 237);
            this.Controls.Add(this.panelFormat);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelPort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigMP2032Printer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuração Impressora e Porta";
            this.panelFormat.ResumeLayout(false);
            this.panelFormat.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftMargin)).EndInit();
            this.panelPort.ResumeLayout(false);
            this.panelPort.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbModeloImp;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.TextBox txtIpImpressora;
        private TalnoZa.KurupiText.KurupiTextBox ktbPorta;
        private System.Windows.Forms.FlowLayoutPanel panelPort;
        private System.Windows.Forms.FlowLayoutPanel panelFormat;
        private System.Windows.Forms.CheckBox chkFormatting;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblInterExercText1;
        private System.Windows.Forms.NumericUpDown leftMargin;
        private System.Windows.Forms.Label lblInterExercText2;
        private System.Windows.Forms.CheckBox chkAutoCut;
    }
}
