namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    partial class DlgUpdateTicketSale
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnGenerate;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        public System.Windows.Forms.ToolStrip tlbToolbar;
        protected System.Windows.Forms.ToolStripButton tlbtRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tlbtUpdatePupil;
        private System.Windows.Forms.Panel pnlControlArea;
        private TalnoZa.ListView.DataListView dlvCashierFlow;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOk;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgUpdateTicketSale));
            this.btnGenerate = new System.Windows.Forms.Button();
            this.tlbToolbar = new System.Windows.Forms.ToolStrip();
            this.tlbtRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tlbtUpdatePupil = new System.Windows.Forms.ToolStripButton();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.dlvCashierFlow = new TalnoZa.ListView.DataListView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.tlbToolbar.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(0, 0);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 97;
            // 
            // tlbToolbar
            // 
            this.tlbToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbtRemove,
            this.toolStripSeparator2,
            this.tlbtUpdatePupil});
            this.tlbToolbar.Location = new System.Drawing.Point(0, 71);
            this.tlbToolbar.Name = "tlbToolbar";
            this.tlbToolbar.Size = new System.Drawing.Size(1128, 25);
            this.tlbToolbar.TabIndex = 100;
            // 
            // tlbtRemove
            // 
            this.tlbtRemove.Image = ((System.Drawing.Image)(resources.GetObject("tlbtRemove.Image")));
            this.tlbtRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbtRemove.Name = "tlbtRemove";
            this.tlbtRemove.Size = new System.Drawing.Size(222, 22);
            this.tlbtRemove.Text = "&Remover Notas Selecionadas do Lote";
            this.tlbtRemove.Click += new System.EventHandler(this.tlbtRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tlbtUpdatePupil
            // 
            this.tlbtUpdatePupil.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbtUpdatePupil.Name = "tlbtUpdatePupil";
            this.tlbtUpdatePupil.Size = new System.Drawing.Size(137, 22);
            this.tlbtUpdatePupil.Text = "Alterar Dados da Pessoa";
            this.tlbtUpdatePupil.Click += new System.EventHandler(this.tlbtUpdatePupil_Click);
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Altere aqui o lote da sua nota fiscal";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(1128, 71);
            this.hdHeader.TabIndex = 96;
            this.hdHeader.Title = "Alterar Lote de Nota Fiscal";
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.dlvCashierFlow);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 96);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(1128, 274);
            this.pnlControlArea.TabIndex = 102;
            // 
            // dlvCashierFlow
            // 
            this.dlvCashierFlow.DataSource = null;
            this.dlvCashierFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvCashierFlow.FullRowSelect = true;
            this.dlvCashierFlow.Location = new System.Drawing.Point(0, 0);
            this.dlvCashierFlow.Name = "dlvCashierFlow";
            this.dlvCashierFlow.SelectFirstRowOnFill = true;
            this.dlvCashierFlow.Size = new System.Drawing.Size(1128, 274);
            this.dlvCashierFlow.TabIndex = 72;
            this.dlvCashierFlow.UseCompatibleStateImageBehavior = false;
            this.dlvCashierFlow.View = System.Windows.Forms.View.Details;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 370);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1128, 38);
            this.pnlButtons.TabIndex = 101;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(1023, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 23);
            this.btnOk.TabIndex = 101;
            this.btnOk.Text = "Fechar";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click_1);
            // 
            // DlgUpdateTicketSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1128, 408);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.tlbToolbar);
            this.Controls.Add(this.hdHeader);
            this.Controls.Add(this.btnGenerate);
            this.Name = "DlgUpdateTicketSale";
            this.Text = "DlgUpdateTicketSale";
            this.tlbToolbar.ResumeLayout(false);
            this.tlbToolbar.PerformLayout();
            this.pnlControlArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
