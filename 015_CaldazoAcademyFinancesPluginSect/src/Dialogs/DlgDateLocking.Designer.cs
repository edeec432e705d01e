using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    partial class DlgDateLocking : Form
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private IContainer components;
         
        private Panel panel1;
        private Panel pnlActionButtons;
        private Button btnCancel;
        private TalnoZa.ListView.DataListView dataListViewLockHistory;
        private Button btnLock;
        private HeaderControl hdHeader;
        private Label lbLockAvailableDays;
        private Panel panelLocks;
        private Label lbStatus;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmScheduleLock;
        private ToolStripMenuItem tsmRemoveSchedule;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer do Windows Form

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDateLocking));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelLocks = new System.Windows.Forms.Panel();
            this.dataListViewLockHistory = new TalnoZa.ListView.DataListView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmScheduleLock = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoveSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.lbStatus = new System.Windows.Forms.Label();
            this.lbLockAvailableDays = new System.Windows.Forms.Label();
            this.btnLock = new System.Windows.Forms.Button();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.panel1.SuspendLayout();
            this.panelLocks.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelLocks);
            this.panel1.Controls.Add(this.lbStatus);
            this.panel1.Controls.Add(this.lbLockAvailableDays);
            this.panel1.Controls.Add(this.btnLock);
            this.panel1.Controls.Add(this.pnlActionButtons);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 71);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 382);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panelLocks
            // 
            this.panelLocks.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLocks.Controls.Add(this.dataListViewLockHistory);
            this.panelLocks.Controls.Add(this.menuStrip1);
            this.panelLocks.Location = new System.Drawing.Point(0, 84);
            this.panelLocks.Name = "panelLocks";
            this.panelLocks.Size = new System.Drawing.Size(662, 220);
            this.panelLocks.TabIndex = 19;
            // 
            // dataListViewLockHistory
            // 
            this.dataListViewLockHistory.DataSource = null;
            this.dataListViewLockHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataListViewLockHistory.FullRowSelect = true;
            this.dataListViewLockHistory.Location = new System.Drawing.Point(0, 24);
            this.dataListViewLockHistory.Name = "dataListViewLockHistory";
            this.dataListViewLockHistory.SelectFirstRowOnFill = true;
            this.dataListViewLockHistory.Size = new System.Drawing.Size(662, 196);
            this.dataListViewLockHistory.TabIndex = 13;
            this.dataListViewLockHistory.UseCompatibleStateImageBehavior = false;
            this.dataListViewLockHistory.View = System.Windows.Forms.View.Details;
            this.dataListViewLockHistory.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dataListViewLockHistory_ItemFill);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmScheduleLock,
            this.tsmRemoveSchedule});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(662, 24);
            this.menuStrip1.TabIndex = 14;
            this.menuStrip1.Text = "menuStripLock";
            // 
            // tsmScheduleLock
            // 
            this.tsmScheduleLock.Name = "tsmScheduleLock";
            this.tsmScheduleLock.Size = new System.Drawing.Size(138, 20);
            this.tsmScheduleLock.Text = "Agendar Trancamento";
            this.tsmScheduleLock.Click += new System.EventHandler(this.tsmScheduleLock_Click);
            // 
            // tsmRemoveSchedule
            // 
            this.tsmRemoveSchedule.Name = "tsmRemoveSchedule";
            this.tsmRemoveSchedule.Size = new System.Drawing.Size(145, 20);
            this.tsmRemoveSchedule.Text = "Remover Agendamento";
            this.tsmRemoveSchedule.Click += new System.EventHandler(this.tsmRemoveSchedule_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbStatus.Location = new System.Drawing.Point(12, 24);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(151, 20);
            this.lbStatus.TabIndex = 18;
            this.lbStatus.Text = "Status Atual : xxxxxx";
            // 
            // lbLockAvailableDays
            // 
            this.lbLockAvailableDays.AutoSize = true;
            this.lbLockAvailableDays.Location = new System.Drawing.Point(13, 314);
            this.lbLockAvailableDays.Name = "lbLockAvailableDays";
            this.lbLockAvailableDays.Size = new System.Drawing.Size(169, 13);
            this.lbLockAvailableDays.TabIndex = 17;
            this.lbLockAvailableDays.Text = "Dias disponiveis para trancamento";
            // 
            // btnLock
            // 
            this.btnLock.Location = new System.Drawing.Point(417, 24);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(233, 23);
            this.btnLock.TabIndex = 16;
            this.btnLock.Text = "Destrancar Aluno";
            this.btnLock.UseVisualStyleBackColor = true;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btnCancel);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 336);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(662, 46);
            this.pnlActionButtons.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(565, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Fechar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Gerencie por aqui os trancamentos de matrícula do aluno";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(662, 71);
            this.hdHeader.TabIndex = 17;
            this.hdHeader.Title = "Trancamentos de Matrícula";
            // 
            // DlgDateLocking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 453);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.hdHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDateLocking";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trancamento de Plano";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelLocks.ResumeLayout(false);
            this.panelLocks.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
