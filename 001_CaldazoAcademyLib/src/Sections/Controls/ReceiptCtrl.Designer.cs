#pragma warning disable

namespace Caldazo.Academy.Lib.Sections.Controls
{
    partial class ReceiptCtrl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlListView = new System.Windows.Forms.Panel();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlListView.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlListView
            // 
            this.pnlListView.Controls.Add(this.dlvTable);
            this.pnlListView.Controls.Add(this.toolStrip1);
            this.pnlListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListView.Location = new System.Drawing.Point(0, 0);
            this.pnlListView.Name = "pnlListView";
            this.pnlListView.Size = new System.Drawing.Size(450, 449);
            this.pnlListView.TabIndex = 0;
            // 
            // dlvTable
            // 
            this.dlvTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.Location = new System.Drawing.Point(0, 25);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.Size = new System.Drawing.Size(450, 424);
            this.dlvTable.TabIndex = 0;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPrint,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(450, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsPrint
            // 
            this.tsPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Size = new System.Drawing.Size(57, 22);
            this.tsPrint.Text = "Imprimir";
            this.tsPrint.Click += new System.EventHandler(this.tsPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ReceiptCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlListView);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ReceiptCtrl";
            this.Size = new System.Drawing.Size(450, 449);
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlListView.ResumeLayout(false);
            this.pnlListView.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlListView;
        private TalnoZa.ListView.DataListView dlvTable;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
