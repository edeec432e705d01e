/*
 * Shows the products tied to a parent scheme record in a grid, with buttons to insert, edit and
 * remove those links. The base SubTableControl passes the parent row to OnRefreshTableRequest,
 * which stores its ID and asks for an async load. AsyncLoadData queries
 * RelSchemeFidelityProduct.SelectToGridView, and UpdateGui fills the list from the returned
 * DataSet. Button clicks and item activation pass through PermissionManager.Evaluate, with a
 * timeout in seconds from AppRegistry, before the permission-tagged insert, update or remove
 * method runs. Edit and remove are enabled only while a row is selected.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class SchemeFidelityProductSubTableControl : SubTableControl
    {
        private readonly ToolStripButton _tsbRemove;
        private readonly ToolStripButton _tsbUpdateSchemeProduct;
        private readonly ToolStripButton _tsbInsert;
        private readonly ToolStripComboBox _cmbFilter;
        private System.ComponentModel.IContainer components;

        public SchemeFidelityProductSubTableControl()
        {
            InitializeComponent();

            // Arguments are the DataSet column, the header text, a format string and the column
            // width in pixels.
            AddColumn("PRODUCT_NAME", "Modalidade", "{0}", 250);
            AddColumn("PARCELS", "Parcelas", "{0}", 60);
            AddColumn("LOCK_DAYS_AVAILABLE", "Trancamento", "", 60);

            // Insert needs only the parent row, so it starts enabled. Remove and edit need a
            // selected item, so they stay disabled until OnSelectedIndexChanged turns them on.
            _tsbInsert = new ToolStripButton("Inserir") { Enabled = true };
            _tsbRemove = new ToolStripButton("Remover", Properties.Resources.remove_16) { Enabled = false };
            _tsbUpdateSchemeProduct = new ToolStripButton("Alterar") { Enabled = false };

            tsSubTable.Items.Add(_tsbInsert);
            tsSubTable.Items.Add(_tsbUpdateSchemeProduct);
            tsSubTable.Items.Add(_tsbRemove);

            _tsbInsert.Click += OnInsertClick;
            _tsbRemove.Click += OnRemoveClick;            
            _tsbUpdateSchemeProduct.Click += OnUpdateSchemeProductClick;
        }

        #region Eventos...

        private void OnFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        private void tsbReceipts_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evaluate gets the action as a lambda and a TimeSpan built from TimeSessionCritical
        /// seconds. The permission on RemoveSchemeFidelityProduct is therefore checked inside
        /// Evaluate, not here.
        /// </summary>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(
                 () => RemoveSchemeFidelityProduct(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        private void OnInsertClick(object sender, EventArgs e)
        {
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(
                    () => InsertSchemeFidelityProduct(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        private void OnUpdateSchemeProductClick(object sender, EventArgs e)
        {
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(
                () => UpdateSchemeFidelityProduct(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Produtos\\Alterar")]
        public void UpdateSchemeFidelityProduct()
        {
            // The selected row only seeds the edit form. The ID given to the dialog comes from the
            // parent Row, not from this selection.
            var row = GetSelectedRow();
            if (row == null) return;

            var id = DataConvert.ToInt64(Row["ID"]);
            if (id > 0)
            {
                using (var dlg = new DlgFastInputControlContainer() { Text = "Alterar relacionamento de produto", Description = "Preencha os dados abaixo" })
                {
                    var obj = new RelSchemeFidelityProductInputControl
                    {
                        InputRole = InputControl.InputRoles.Edit,
                        SchemeFidelityId = id,
                        InputDataRow = row
                    };

                    dlg.InnerControl = obj;
                    // Clearing both buttons stops Enter and Escape from closing the dialog, so
                    // only the inner control's own actions end it.
                    dlg.AcceptButton = null;
                    dlg.CancelButton = null;
                    dlg.ShowDialog(this);
                    // The list reloads after the dialog closes, whatever the user did in it.
                    RefreshTable();
                }
            }

            // This runs even when the parent ID is zero or negative and no dialog was shown.
            SectionOwner.RefreshSubSections();
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Produtos\\Remover")]
        public void RemoveSchemeFidelityProduct()
        {
            // Each ListViewItem's Tag holds the DataRow it was filled from. The cast throws if a
            // Tag holds anything else.
            var rows = dlvTable.SelectedItems.Cast<ListViewItem>().Select(objItem => (DataRow)objItem.Tag).ToList();
            if (rows.Count <= 0) return;

            foreach (var row in rows)
            {
                // Each selected row gets its own confirmation. Answering No skips only that row,
                // and the loop goes on to the rest.
                if (MessageBox.Show(string.Format("Deseja remover a relação {0}?\nEsta operação é irreversível.", row["ID"]), "Atenção",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var removeObj = new RelSchemeFidelityProduct(Convert.ToInt64(row["ID"]));
                    removeObj.Delete();
                    // The table reloads after each deletion. The rows were already copied into a
                    // list, so the loop is not affected by the grid changing.
                    RefreshTable();
                }
            }
        }
        #endregion

        #region Propriedades...
        public long SchemeFidelityId { get; set; }

        #endregion

        #region Métodos sobrecarregados...

        protected override void OnChangeRecord(DataRow row)
        {
        }

        /// <summary>
        /// Returns an empty array because the base remove button is hidden in InitializeComponent.
        /// Removal goes through RemoveSchemeFidelityProduct instead.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            return new DataRow[] { };
        }

        protected override void UpdateGui(object state)
        {
            // A state that is not an AsyncFillTableObject is ignored, and the grid keeps its
            // current contents.
            var asyncObject = state as AsyncFillTableObject;
            if(asyncObject != null)
                FillTable((DataSet)asyncObject.Data);
        }

        protected override object AsyncLoadData(AsyncFillTableObject asyncObject)
        {
            // The query is keyed by the parent row carried in the async object, together with the
            // current filter text.
            var schemeFidelityProduct = Convert.ToInt64(asyncObject.Row["ID"]);
            var schemeFidelityProductDataSet = RelSchemeFidelityProduct.SelectToGridView(asyncObject.Filter, schemeFidelityProduct);
            return schemeFidelityProductDataSet;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no parent row, SchemeFidelityId becomes -1 and no load is requested.
            if (row != null)
            {
                SchemeFidelityId = DataConvert.ToInt64(row["ID"]);
                OnAsyncRefreshTableRequest(filter, row);
            }
            else
                SchemeFidelityId = -1;
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        #endregion

        private void OnLoad(object sender, EventArgs e)
        {
        }

        protected override void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var row = GetSelectedRow();
            // An empty selection disables both row buttons, so edit and remove cannot run without
            // a target.
            if (row == null)
            {
                DisableButtons();
                return;
            }

            _tsbRemove.Enabled = true;
            _tsbUpdateSchemeProduct.Enabled = true;
        }

        private void DisableButtons()
        {
            _tsbRemove.Enabled = false;
            _tsbUpdateSchemeProduct.Enabled = false;
        }

        #region Eventos de botão...

        /// <summary>
        /// Activating an item, for example by double-clicking it, opens the same permission-checked
        /// edit as the Alterar button.
        /// </summary>
        protected override void OnItemActivate(object sender, EventArgs e)
        {
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(
                    () => UpdateSchemeFidelityProduct(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        #endregion

        #region Tarefas...

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Produtos\\Inserir", TimeToExpireAction = 0)]
        public void InsertSchemeFidelityProduct()
        {
            // Only a positive parent ID opens the insert form. For example, a parent ID of 0 skips
            // the dialog and goes straight to the sub-section refresh.
            var id = DataConvert.ToInt64(Row["ID"]);
            if (id > 0)
            {
                using (var dlg = new DlgFastInputControlContainer() { Text = "Cadastrar relacionamento de produto", Description = "Preencha os dados abaixo" })
                {
                    var obj = new RelSchemeFidelityProductInputControl
                    {
                        InputRole = InputControl.InputRoles.Insert,
                        SchemeFidelityId = id
                    };

                    dlg.InnerControl = obj;
                    dlg.AcceptButton = null;
                    dlg.CancelButton = null;
                    dlg.ShowDialog(this);
                    RefreshTable();
                }
            }

            SectionOwner.RefreshSubSections();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The toolbar buttons belong to
            // tsSubTable's item collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the base insert, change and remove buttons so only this control's own toolbar
        /// buttons act. It also routes grid selection changes to OnSelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dlvTable.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsChangeVisible = false;
            this.IsInsertVisible = false;
            this.IsRemoveVisible = false;
            this.Name = "HistorySubTableControl";
            this.Load += new EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
