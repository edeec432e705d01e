/*
 * Drives a paged, filterable grid of visitor records, each with a payment-history panel, an edit
 * input and removal behind a permission. The base table control calls back into the overrides
 * here: page loads query the visitor pages count and rows off the UI thread, row selection updates
 * the comments label, edit input and history panel, and removal returns whether a record was
 * deleted. One edit control is reused for every selected row, while a separate input handles
 * inserts. The filter text is applied only when the base reports that a filter is active.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections;
using TalnoZa;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired("Secretaria\\Visitantes\\Visualizar Seção")]
    public class VisitorSectionControl : TableSectionControl
    {
        public event EventHandler OnHistorySubTableRefreshTable;
        /// <summary>
        /// Kept as a field so page loads and page counts can read its current FilterText.
        /// </summary>
        private readonly VisitorFilterControl _filter = new VisitorFilterControl();
        private readonly VisitorDataInputControl _editControl = new VisitorDataInputControl();
        private readonly PaymentSubTableControl _historySubTableControl = new PaymentSubTableControl();
        /// <summary>
        /// Carries the outcome of RemoveVisitor back to OnRowRemoved, because the call runs inside
        /// a lambda passed to PermissionManager.Evaluate and returns nothing.
        /// </summary>
        private bool _wasVisitorRemoved;

        public VisitorSectionControl()
        {
            InitializeComponent();
            // The insert input is a separate instance from _editControl, so typing a new record
            // does not overwrite the row being edited.
            var insertControl = new VisitorDataInputControl {SectionOwner = this};
            _editControl.SectionOwner = this;
            AddInput("", insertControl);
            DeactivateTabExControl();
            TabSelected = 0;
            FilterControl = _filter;
            ConfigGridHeaders();

            // The history sub-table gets its row later, from UpdateInputControls.
            mhcHistory.InnerControl = _historySubTableControl;
            _historySubTableControl.SectionOwner = this;

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshTable();
        }

        /// <summary>
        /// Both queries run in one background call, and pagesCount is written from inside the
        /// lambda. With rowsPerPage 50 and filter "ana", rows offset..offset+49 matching "ana" fill
        /// the grid, and the pages count for that filter is returned.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int rowsPerPage, bool hasFilter)
        {
            var strFind = hasFilter ? _filter.FilterText : string.Empty;
            var pagesCount = -1;

            var inputDataSet = WaitThreadEx.Func(() =>
            {
                pagesCount = Lib.DataObjects.Visitor.GetPagesCount(rowsPerPage, strFind);
                return Lib.DataObjects.Visitor.SelectToGridView(offset, rowsPerPage, strFind);
            });
            FillTable(inputDataSet, true);

            return pagesCount;
        }

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // The delegate type GetPagesCountHandler declared below lets WaitThread run the static
            // count method off the UI thread.
            var waitThread = new WaitThread<int, GetPagesCountHandler>(this, Lib.DataObjects.Visitor.GetPagesCount);
            return waitThread.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty);
        }

        /// <summary>
        /// Reloads the row from the data layer, swaps it into the grid and points the edit input at
        /// the fresh copy.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var dataRow = Lib.DataObjects.Visitor.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, dataRow);
            _editControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            LoadLabel(dataRow);
            UpdateInputControls(dataRow);
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset first, so if RemoveVisitor never runs, or returns early, the base is told that
            // nothing was removed.
            _wasVisitorRemoved = false;
            PermissionManager.Instance.Evaluate(() => RemoveVisitor(dataRow));
            return _wasVisitorRemoved;
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("CODE", "Código", 100);
            AddColumnField("NAME", "Nome", 300);
            AddColumnField("COMMENTS", "Lembrete", 380);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired("Secretaria\\Visitantes\\Remover")]
        public void RemoveVisitor(DataRow dataRow)
        {
            var visitor = new Lib.DataObjects.Visitor(Convert.ToInt64(dataRow["ID"]));
            var person = new Person(Convert.ToInt64(visitor.PersonId));

            // A record with PersonId 2 is refused before any confirmation is shown.
            if(visitor.PersonId == 2)
            {
                MessageBox.Show("Não é possível remover o visitante Caldazo!");
                return;
            }

            var confirm = MessageBox.Show(
                this,
                $"Você deseja remover o registro do visitante '{dataRow["NAME"]}' ?",
                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (confirm == DialogResult.Yes)
            {
                // The visitor record is deleted before its person record.
                visitor.Delete();
                person.Delete();
                _wasVisitorRemoved = true;
            }
            else
            {
                _wasVisitorRemoved = false;
            }
        }

        /// <summary>
        /// A null row clears the edit control and restores the generic caption. The history
        /// sub-table receives the row, null included.
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            _historySubTableControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcHistory.Caption = $"Pagamentos do visitante {dataRow["NAME"]}";
            }
            else
            {
                EditControl = null;
                mhcHistory.Caption = $"Pagamentos de Visitante";
            }
        }

        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            LoadLabel(newRow);
            InsertRow(newRow);
        }

        /// <summary>
        /// Shows "Lembrete: " followed by the comment, copied one character at a time. At each
        /// position divisible by 100, a line break is written instead of the character there. For a
        /// 250-character comment, characters 100 and 200 become line breaks. An empty comment
        /// clears the label.
        /// </summary>
        private void LoadLabel(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return;
            }
            lblComments.Text = dataRow["COMMENTS"].ToString().Length > 0 ? "Lembrete: " : string.Empty;
            for (int x = 1; x <= dataRow["COMMENTS"].ToString().Length; x++)
            {
                lblComments.Text += x % 100 == 0 ? Environment.NewLine : dataRow["COMMENTS"].ToString().Substring(x - 1, 1);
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisitorSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.lblComments = new System.Windows.Forms.Label();
            this.mhcHistory = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os registros de vi" +
    "sitantes de sua academia.";
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.family_48;
            this.hdHeader.Size = new System.Drawing.Size(940, 73);
            this.hdHeader.Title = "Visitantes e Acompanhantes";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            this.mhcFilter.Size = new System.Drawing.Size(940, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Size = new System.Drawing.Size(940, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(940, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.lblComments);
            this.pnlInputsArea.Size = new System.Drawing.Size(940, 73);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblComments, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(940, 206);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            this.panel2.Size = new System.Drawing.Size(940, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.mhcHistory);
            this.pnlUserArea.Size = new System.Drawing.Size(940, 386);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcHistory, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // lblComments
            // 
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblComments.Location = new System.Drawing.Point(428, 3);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(296, 70);
            this.lblComments.TabIndex = 2;
            this.lblComments.Text = "label";
            // 
            // mhcHistory
            // 
            this.mhcHistory.Caption = "Histórico de Pagamentos";
            this.mhcHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcHistory.Expanded = false;
            this.mhcHistory.InnerControl = null;
            this.mhcHistory.Location = new System.Drawing.Point(0, 113);
            this.mhcHistory.Name = "mhcHistory";
            this.mhcHistory.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcHistory.Size = new System.Drawing.Size(940, 20);
            this.mhcHistory.TabIndex = 14;
            // 
            // VisitorSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.family_32;
            this.Name = "VisitorSectionControl";
            this.Size = new System.Drawing.Size(940, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.Label lblComments;
        private MotionHiddenContainer mhcHistory;
        /// <summary>
        /// Signature matching the visitor GetPagesCount method, required as the second type
        /// argument of WaitThread.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string find);
    }
}
