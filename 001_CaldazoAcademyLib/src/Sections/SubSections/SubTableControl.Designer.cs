using TalnoZa.ListView;
using System.ComponentModel;
using System.Windows.Forms;
namespace Caldazo.Academy.Lib.Sections.SubSections
{
    partial class SubTableControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubTableControl));
            this.tsSubTable = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.txtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.btInsert = new System.Windows.Forms.ToolStripButton();
            this.btChange = new System.Windows.Forms.ToolStripButton();
            this.btRemove = new System.Windows.Forms.ToolStripButton();
            this.btFilter = new System.Windows.Forms.ToolStripButton();
            this.tsSubTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsSubTable
            // 
            this.tsSubTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btInsert,
            this.btChange,
            this.btRemove,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.txtFilter,
            this.btFilter});
            this.tsSubTable.BackColor = TableSectionControl.DefaultMenuColor;
            this.tsSubTable.Location = new System.Drawing.Point(0, 0);
            this.tsSubTable.Name = "tsSubTable";
            this.tsSubTable.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.tsSubTable.Size = new System.Drawing.Size(602, 30);
            this.tsSubTable.TabIndex = 0;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(34, 20);
            this.toolStripLabel1.Text = "Filtro";
            // 
            // txtFilter
            // 
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(200, 23);
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // dlvTable
            // 
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.Location = new System.Drawing.Point(0, 30);
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.Size = new System.Drawing.Size(602, 168);
            this.dlvTable.TabIndex = 1;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            this.dlvTable.ItemActivate += new System.EventHandler(this.OnItemActivate);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.dlvTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlvTable_KeyDown);
            // 
            // btInsert
            // 
            this.btInsert.Image = ((System.Drawing.Image)(resources.GetObject("btInsert.Image")));
            this.btInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(59, 20);
            this.btInsert.Text = "&Inserir";
            this.btInsert.Click += new System.EventHandler(this.btInsert_Click);
            // 
            // btChange
            // 
            this.btChange.Image = ((System.Drawing.Image)(resources.GetObject("btChange.Image")));
            this.btChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btChange.Name = "btChange";
            this.btChange.Size = new System.Drawing.Size(62, 20);
            this.btChange.Text = "&Alterar";
            this.btChange.Click += new System.EventHandler(this.OnBtnChangeClick);
            // 
            // btRemove
            // 
            this.btRemove.Image = ((System.Drawing.Image)(resources.GetObject("btRemove.Image")));
            this.btRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(74, 20);
            this.btRemove.Text = "&Remover";
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btFilter
            // 
            this.btFilter.CheckOnClick = true;
            this.btFilter.Image = ((System.Drawing.Image)(resources.GetObject("btFilter.Image")));
            this.btFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFilter.Name = "btFilter";
            this.btFilter.Size = new System.Drawing.Size(57, 20);
            this.btFilter.Text = "&Filtrar";
            this.btFilter.ToolTipText = "Ativa/desativa filtro de regisros";
            this.btFilter.CheckedChanged += new System.EventHandler(this.btFilter_CheckedChanged);
            // 
            // SubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.tsSubTable);
            this.Enabled = false;
            this.Name = "SubTableControl";
            this.Size = new System.Drawing.Size(602, 198);
            this.tsSubTable.ResumeLayout(false);
            this.tsSubTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.ToolStrip tsSubTable;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox txtFilter;
        private System.Windows.Forms.ToolStripButton btFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btInsert;
        private System.Windows.Forms.ToolStripButton btRemove;
        protected System.Windows.Forms.ToolStripButton btChange;
        protected DataListView dlvTable;
        protected void InsertMenuButton(ToolStripButton objToolStripButton, int index = -1){
            if (index == -1)
                this.tsSubTable.Items.Add(objToolStripButton);
            else 
                this.tsSubTable.Items.Insert(index, objToolStripButton);
        }
        protected void InsertToolItem(int index, ToolStripItem item)
        {
            this.tsSubTable.Items.Insert(index, item);            
        }
        public void changeRemove() {
            ToolStripItem defaultRemoveButton = this.tsSubTable.Items[2];
            this.tsSubTable.Items.RemoveAt(2);
            this.InsertToolItem(6, defaultRemoveButton);
        }
    }
}
