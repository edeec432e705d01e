/*
 * A Windows Forms dialog that lists rows so the user can pick one, and returns the picked row's
 * key through Value or the whole row through Row. Columns are declared with AddColumn before the
 * form loads. On Load, RefreshList fills dlvTable from one of two sources. One is a SQL query that
 * BuildQuery assembles from TableName, DataValue, the added fields and a filter on DataField. The
 * other, when UseQueryDataSet is set, is a RowFilter over the first table of QueryDataSet. The
 * filter box, the Filtrar toggle and the create link all reload the list through RefreshList.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class DlgInsertSubRecord : Form
    {
        /// <summary>
        /// Name of the table placed after FROM in BuildQuery.
        /// </summary>
        private string _mstrTableName;
        /// <summary>
        /// Key column: always selected first by BuildQuery and read back by Value.
        /// </summary>
        private string _mstrDataValue;
        /// <summary>
        /// Column that BuildQuery's WHERE clause filters on; it is not used in the dataset mode.
        /// </summary>
        private string _mstrDataField;
        private bool _useQueryDataSet;

        private IContainer components;
        private Panel panel1;
        private Panel pnlList;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox txtFilter;
        private Button btCancel;
        private Button btOK;
        private Panel pnlButtons;
        private Label lblDescription;
        private Label lblTitle;
        private Panel panel2;
        private Label label3;
        private LinkLabel lnkCreate;
        private ToolStripButton btFilter;
        protected DataListView dlvTable;

        /// <summary>
        /// Field names in AddColumn order, joined into the SELECT list by BuildQuery; duplicates
        /// are not checked.
        /// </summary>
        readonly List<string> _mobjFieldsList = new List<string>();

        public event EventHandler CreateNewRowClicked;

        public string DataField
        {
            get { return _mstrDataField; }
            set { _mstrDataField = value; }
        }

        public bool UseQueryDataSet
        {
            get { return _useQueryDataSet; }
            set { _useQueryDataSet = value; }
        }

        public string TableName
        {
            get { return _mstrTableName; }
            set { _mstrTableName = value; }
        }

        public string DataValue
        {
            get { return _mstrDataValue; }
            set { _mstrDataValue = value; }
        }

        public DataSet QueryDataSet { get; set; }

        /// <summary>
        /// Adiciona uma nova coluna.
        /// </summary>
        /// <param name="fieldName">Campo a ser exibido</param>
        /// <param name="alias">Título exibido</param>
        /// <param name="width">Largura</param>
        /// <param name="format">Formato; null=default.</param>
        public void AddColumn(string fieldName, string alias, int width, string format)
        {
            // Must run after the constructor, because dlvTable is created in InitializeComponent,
            // and before Load, whose first RefreshList reads this list; a null format picks the
            // overload with no format or alignment.
            _mobjFieldsList.Add(fieldName);

            if (format == null)
                dlvTable.AddColumnField(fieldName, alias, width);
            else
                dlvTable.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);

        }

        /// <summary>
        /// Constrói a query que será executada
        /// </summary>
        /// <param name="filterText"></param>
        /// <returns></returns>
        string BuildQuery(string filterText)
        {
            // Example: DataValue "ID", fields NAME and PRICE, table PRODUCT gives "SELECT ID,
            // NAME, PRICE FROM PRODUCT", followed by the SuperLike condition.
            StringBuilder query = new StringBuilder();
            
            query.Append("SELECT ");
            query.Append(_mstrDataValue);

            foreach (string field in _mobjFieldsList)
                query.Append(", ").Append(field);

            query.Append(" FROM ").Append(_mstrTableName);

            // RefreshList swaps null for an empty string, so calls from this class always add a
            // WHERE clause; only a direct null call skips it.
            if (filterText != null)
                query.Append(" WHERE ").Append(SQLFormat.SuperLike(_mstrDataField, filterText));

            return query.ToString();
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        public DlgInsertSubRecord()
        {
            // In the designer, no child controls are created, so the control fields stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            InitializeComponent();
        }

        /// <summary>
        /// Draws an etched line across the top edge as a separator; pnlList, panel2 and pnlButtons
        /// all share this handler.
        /// </summary>
        private void Panels_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;

            ControlPaint.DrawBorder3D(
                e.Graphics,
                0, 0,
                panel.Width, panel.Height,
                Border3DStyle.Etched,
                Border3DSide.Top);                
            
        }

        /// <summary>
        /// Evento de load do form.
        /// </summary>
        private void DlgInsertSubRecord_Load(object sender, EventArgs e)
        {
            txtFilter.Focus();
            RefreshList(null);

            // The create panel shows only if a handler was attached to CreateNewRowClicked before
            // the form loaded.
            if (CreateNewRowClicked == null)
                panel2.Visible = false;
        }

        /// <summary>
        /// Retorno do controle que a criou.
        /// </summary>
        public TableSectionControl TableSectionOwner { get; set; }

        /// <summary>
        /// Título da tela.
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Descrição da tela.
        /// </summary>
        public string Decription
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// Retorna o valor original do campo (Primary Key).
        /// </summary>
        public object Value
        {
            get
            {
                // MultiSelect is false, so index 0 is the only selection; each item's Tag holds
                // its source DataRow.
                if (dlvTable.SelectedItems.Count > 0)
                {
                    DataRow row = (DataRow)dlvTable.SelectedItems[0].Tag;
                    return row[_mstrDataValue];
                }
                // Null means nothing is selected.
                return null;
            }
        }

        /// <summary>
        /// Retorna a linha selecionada na tabela.
        /// </summary>
        public DataRow Row
        {
            get 
            {
                if (dlvTable.SelectedItems.Count > 0)
                {
                    DataRow row = (DataRow)dlvTable.SelectedItems[0].Tag;
                    return row;
                }
                return null;
            }
        }

        /// <summary>
        /// Evento do link de criação de um novo objeto.
        /// </summary>
        private void lnkCreate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The handler is expected to insert the row; the list is then reloaded unfiltered so
            // the new row can appear.
            if (CreateNewRowClicked != null)
                CreateNewRowClicked(this, EventArgs.Empty);

            RefreshList(null);
        }

        /// <summary>
        /// Atualiza a lista.
        /// </summary>
        void RefreshList(string filterText)
        {
            // Normalising here means neither branch below sees null.
            filterText = (filterText == null ? string.Empty : filterText);

            // Update use QueryData set
            if (_useQueryDataSet)
            {
                string filter = string.Empty;
                string escapedFilterText = EscapeLikeValue(filterText);

                // Every string column is ORed into one LIKE test. Example: string columns NAME and
                // CODE with text "ab" give "NAME like '%ab%'  or CODE like '%ab%' ". With no
                // string columns the filter stays empty and no rows are hidden. QueryDataSet must
                // hold at least one table when this mode is on.
                foreach (DataColumn dc in QueryDataSet.Tables[0].Columns)
                {
                    if (dc.DataType.Equals(typeof(string)))
                    {
                        if (filter.Length > 0)
                            filter += " or ";

                        filter += String.Format("{0} like '%{1}%' ", dc.ColumnName, escapedFilterText);
                    }
                }

                QueryDataSet.Tables[0].DefaultView.RowFilter = filter;
                dlvTable.DataSource = QueryDataSet.Tables[0].DefaultView;
            }
            else
            {
                // Atualiza a partir do banco de dados.
                string query = BuildQuery(filterText);

                // The query result is bound directly, replacing any earlier source.
                DataSet ds = DataObjectRow.DataSource(query);
                dlvTable.DataSource = ds;
            }
            
        }

        /// <summary>
        /// Escapa o texto para uso em uma expressão LIKE de RowFilter.
        /// </summary>
        static string EscapeLikeValue(string value)
        {
            // Example: "50%" becomes "50[%]", and O'Neil becomes O''Neil, so the text stays inside
            // the quoted LIKE pattern. The value must not be null; RefreshList guarantees this.
            StringBuilder escaped = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    escaped.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(c);
            }

            return escaped.ToString();
        }

        /// <summary>
        /// Seleciona filtro para usar.
        /// </summary>
        private void btFilter_Click(object sender, EventArgs e)
        {
            // With CheckOnClick the CheckedChanged handler already reloads the list.
            if (!btFilter.CheckOnClick)
                RefreshList(txtFilter.Text);
        }

        /// <summary>
        /// Filtra conforme usuário digita.
        /// </summary>
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Return filters by the current text whether or not Filtrar is checked.
            // SuppressKeyPress keeps the key from producing a KeyPress.
            if (e.KeyCode == Keys.Return)
            {
                RefreshList(txtFilter.Text);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Quando o txtFilter entra no foco.
        /// Seleciona-se todo o texto que estava no campo.
        /// </summary>
        private void txtFilter_Enter(object sender, EventArgs e)
        {
            // Selecting all lets the next typed text replace the old filter.
            txtFilter.Select(0, txtFilter.TextLength);
        }

        /// <summary>
        /// Quando o item é ativado interpreta como se o
        /// usuário tivesse pressionado 'OK'.
        /// </summary>
        private void dlvTable_ItemActivate(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it just as btOK does.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Evento disparado quando o usuário clica no botão de 'Filtar' na tela.
        /// </summary>
        /// <param name="sender">O botão que foi clicado pelo usuário.</param>
        /// <param name="e"></param>
        private void btFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Checking with blank text is undone. Setting Checked to false raises this handler
            // again, and that second pass reloads with "" and shows all rows. Unchecking clears
            // the filter.
            if (((txtFilter.Text.Trim().Length == 0)) && (btFilter.Checked))
            {
                btFilter.Checked = false;
                return;
            }

            RefreshList(btFilter.Checked ? txtFilter.Text : "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btFilter.CheckOnClick is true, so filtering through the button runs in
        /// btFilter_CheckedChanged. pnlList (Fill) is added to Controls first so that it docks last
        /// and takes the space left by the top and bottom panels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgInsertSubRecord));
            this.panel1 = new Panel();
            this.lblDescription = new Label();
            this.lblTitle = new Label();
            this.pnlList = new Panel();
            this.dlvTable = new DataListView();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.txtFilter = new ToolStripTextBox();
            this.btFilter = new ToolStripButton();
            this.btCancel = new Button();
            this.btOK = new Button();
            this.pnlButtons = new Panel();
            this.panel2 = new Panel();
            this.lnkCreate = new LinkLabel();
            this.label3 = new Label();
            this.panel1.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(729, 53);
            this.panel1.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(720, 28);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Breve descrição de tudo isso.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(109, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Título de Inserção";
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.dlvTable);
            this.pnlList.Controls.Add(this.toolStrip1);
            this.pnlList.Dock = DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 53);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new Padding(0, 2, 0, 0);
            this.pnlList.Size = new System.Drawing.Size(729, 361);
            this.pnlList.TabIndex = 1;
            this.pnlList.Paint += new PaintEventHandler(this.Panels_Paint);
            // 
            // dlvTable
            // 
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.Location = new System.Drawing.Point(0, 27);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.Size = new System.Drawing.Size(729, 334);
            this.dlvTable.TabIndex = 0;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = View.Details;
            this.dlvTable.ItemActivate += new EventHandler(this.dlvTable_ItemActivate);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.txtFilter,
            this.btFilter});
            this.toolStrip1.Location = new System.Drawing.Point(0, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(729, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel1.Text = "Filtro:";
            // 
            // txtFilter
            // 
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(230, 25);
            this.txtFilter.Enter += new EventHandler(this.txtFilter_Enter);
            this.txtFilter.KeyDown += new KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // btFilter
            // 
            this.btFilter.CheckOnClick = true;
            this.btFilter.Image = ((System.Drawing.Image)(resources.GetObject("btFilter.Image")));
            this.btFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFilter.Name = "btFilter";
            this.btFilter.Size = new System.Drawing.Size(57, 22);
            this.btFilter.Text = "&Filtrar";
            this.btFilter.CheckedChanged += new EventHandler(this.btFilter_CheckedChanged);
            this.btFilter.Click += new EventHandler(this.btFilter_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(651, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(570, 3);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 474);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(729, 30);
            this.pnlButtons.TabIndex = 4;
            this.pnlButtons.Paint += new PaintEventHandler(this.Panels_Paint);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lnkCreate);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 414);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(729, 60);
            this.panel2.TabIndex = 5;
            this.panel2.Paint += new PaintEventHandler(this.Panels_Paint);
            // 
            // lnkCreate
            // 
            this.lnkCreate.AutoSize = true;
            this.lnkCreate.Location = new System.Drawing.Point(5, 36);
            this.lnkCreate.Name = "lnkCreate";
            this.lnkCreate.Size = new System.Drawing.Size(113, 13);
            this.lnkCreate.TabIndex = 0;
            this.lnkCreate.TabStop = true;
            this.lnkCreate.Text = "Criar Novo Registro...";
            this.lnkCreate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCreate_LinkClicked);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(275, 33);
            this.label3.TabIndex = 0;
            this.label3.Text = "Se você não encontrou o registro e deseja inseri-lo. Clique no link abaixo.";
            // 
            // DlgInsertSubRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(729, 504);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(340, 290);
            this.Name = "DlgInsertSubRecord";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Inserir...";
            this.Load += new EventHandler(this.DlgInsertSubRecord_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        
    }
}
