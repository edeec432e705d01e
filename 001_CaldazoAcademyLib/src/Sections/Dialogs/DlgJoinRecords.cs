using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Shown when a record cannot be removed because other data points at it: the user picks the
    /// record that is kept, the other one's data is joined into it and the other one is removed.
    /// Derived dialogs give the list of candidates and do the join.
    /// </summary>
    public abstract class DlgJoinRecords : Form
    {
        private IContainer components = null;
        private Panel pnlTitle;
        protected Label lblTitle;
        protected Label lblDescription;
        private ToolStrip tsSearch;
        private ToolStripLabel tslSearch;
        private ToolStripTextBox txtSearch;
        private ToolStripButton btSearch;
        protected DataListView dlvTable;
        private Panel pnlActionButtons;
        private Button btJoin;
        private Button btCancel;

        /// <summary>
        /// The columns read NAME and CODE, and the join reads ID. Every SelectCandidates must
        /// return these three columns.
        /// </summary>
        protected DlgJoinRecords()
        {
            InitializeComponent();
            dlvTable.AddColumnField("NAME", "Nome", 350);
            dlvTable.AddColumnField("CODE", "Código", 100);
        }

        /// <summary>
        /// True once the record was joined into another one and removed.
        /// </summary>
        public bool WasPupilRemoved { get; private set; }

        /// <summary>
        /// Rows with ID, NAME and CODE of the records the given one can be joined into.
        /// </summary>
        protected abstract DataSet SelectCandidates(string nameFilter);

        /// <summary>
        /// Joins the record into the one whose id is given and removes it.
        /// </summary>
        protected abstract void Join(long keptId);

        protected void RefreshList()
        {
            // The search text is trimmed, so spaces typed around it don't change the filter.
            dlvTable.DataSource = SelectCandidates(txtSearch.Text.Trim());
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // It skips the database query while the form is open in the designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                RefreshList();
        }

        private void OnSearchClick(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RefreshList();
                // Enter runs the search and is consumed here, so the key goes no further.
                e.SuppressKeyPress = true;
            }
        }

        private void OnJoinClick(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Selecione na lista o registro que será mantido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var row = (DataRow)dlvTable.SelectedItems[0].Tag;
            // Any answer but Yes leaves both records untouched.
            if (MessageBox.Show(this, string.Format("Os dados serão unidos a '{0}' e o registro atual será removido. Deseja continuar?", row["NAME"]),
                                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            try
            {
                // The flag and DialogResult are set only after Join returns. Setting DialogResult
                // closes the dialog. On failure the flag stays false and the dialog stays open, so
                // the user can pick again or cancel.
                Join(DataConvert.ToInt64(row["ID"], 0));
                WasPupilRemoved = true;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Não foi possível unir os registros: " + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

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
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tsSearch = new System.Windows.Forms.ToolStrip();
            this.tslSearch = new System.Windows.Forms.ToolStripLabel();
            this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.btSearch = new System.Windows.Forms.ToolStripButton();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btJoin = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlTitle.SuspendLayout();
            this.tsSearch.SuspendLayout();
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
            this.pnlTitle.Size = new System.Drawing.Size(534, 60);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(525, 34);
            this.lblDescription.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(100, 13);
            this.lblTitle.TabIndex = 0;
            // 
            // tsSearch
            // 
            this.tsSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslSearch,
            this.txtSearch,
            this.btSearch});
            this.tsSearch.Location = new System.Drawing.Point(0, 60);
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new System.Drawing.Size(534, 25);
            this.tsSearch.TabIndex = 1;
            // 
            // tslSearch
            // 
            this.tslSearch.Name = "tslSearch";
            this.tslSearch.Size = new System.Drawing.Size(40, 22);
            this.tslSearch.Text = "Nome:";
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(250, 25);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
            // 
            // btSearch
            // 
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(51, 22);
            this.btSearch.Text = "&Pesquisar";
            this.btSearch.Click += new System.EventHandler(this.OnSearchClick);
            // 
            // dlvTable
            // 
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.HideSelection = false;
            this.dlvTable.Location = new System.Drawing.Point(0, 85);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = false;
            this.dlvTable.Size = new System.Drawing.Size(534, 251);
            this.dlvTable.TabIndex = 2;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btJoin);
            this.pnlActionButtons.Controls.Add(this.btCancel);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 336);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(534, 45);
            this.pnlActionButtons.TabIndex = 3;
            // 
            // btJoin
            // 
            this.btJoin.Location = new System.Drawing.Point(366, 11);
            this.btJoin.Name = "btJoin";
            this.btJoin.Size = new System.Drawing.Size(75, 23);
            this.btJoin.TabIndex = 0;
            this.btJoin.Text = "&Unir";
            this.btJoin.UseVisualStyleBackColor = true;
            this.btJoin.Click += new System.EventHandler(this.OnJoinClick);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(447, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgJoinRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(534, 381);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.tsSearch);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgJoinRecords";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tsSearch.ResumeLayout(false);
            this.tsSearch.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
