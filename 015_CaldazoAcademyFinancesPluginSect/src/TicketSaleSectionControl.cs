/*
 * Section that lists ticket-sale groups (lotes of notas fiscais) with paging and a text filter,
 * and adds toolbar buttons to generate a group, regenerate and save a group's XML file, and edit a
 * group. OnTableUpdateRequest loads the page count and rows through TicketSaleGroup on a wait
 * thread, and OnRowUpdateRequest reloads a single row. Removal runs through
 * PermissionManager.Evaluate into RemoveTicketSaleGroup, which needs its own permission path. Most
 * actions act on the selected row and then refresh the table or the row.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.AccessProfilePermissions;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Filters;
    using Caldazo.Academy.Lib.Util;

    using TalnoZa.Patterns;

    using Bridevan.Biblioteca.DatabaseLib.Util;

    [PermissionRequired(@"Secretaria\Notas Fiscais\Visualizar Seção")]
    public class TicketSaleSectionControl : Lib.Sections.TableSectionControl
    {
        #region Constants

        /// <summary>
        /// Id compared against the selected row in OnRowSelectionChanged.
        /// </summary>
        private const long TeacherOfficeId = 1;

        #endregion

        #region Fields

        /// <summary>
        /// Also assigned as FilterControl in the constructor, and its FilterText is read on every
        /// table update.
        /// </summary>
        private readonly CommomFilterControl _filter = new CommomFilterControl();

        private IContainer components;

        private ImageList imageListIcon;

        #endregion

        #region Public Properties

        public ToolStripButton _btnGenerate { get; set; }

        public ToolStripButton _btnSaveXml { get; set; }

        public ToolStripButton _btnUpdate { get; set; }

        public ToolStripButton _btnNewXmlGenerate { get; set; }

        #endregion

        #region Public Methods and Operators

        public TicketSaleSectionControl()
        {
            this.InitializeComponent();

            // The filter is set and the columns configured before the first RefreshTable, so the
            // initial load already has its filter control and headers.
            this.FilterControl = this._filter;

            this.LoadMenuButtons();

            this.ConfigGridHeaders();

            this.RefreshTable();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Buttons and separators take toolbar indexes 0 to 7 in order, which places them ahead of
        /// the base section's own toolbar items.
        /// </summary>
        private void LoadMenuButtons()
        {
            this._btnGenerate = new ToolStripButton("Gerar lote de notas fiscais", null);

            this.InsertToolItem(0, this._btnGenerate);
            this._btnGenerate.Click += this.OnGenerateClick;


            this.InsertToolItem(1, new ToolStripSeparator());

            this._btnNewXmlGenerate = new ToolStripButton("Gerar novo Arquivo do lote", null);

            this.InsertToolItem(2, this._btnNewXmlGenerate);
            this._btnNewXmlGenerate.Click += this.OnNewXmlGenerateClick;

            this.InsertToolItem(3, new ToolStripSeparator());

            this._btnSaveXml = new ToolStripButton("Salvar Arquivo do lote", null);

            this.InsertToolItem(4, this._btnSaveXml);
            this._btnSaveXml.Click += this.OnSaveXmlClick;

            this.InsertToolItem(5, new ToolStripSeparator());

            this._btnUpdate = new ToolStripButton("Alterar", null);

            this.InsertToolItem(6, this._btnUpdate);
            this._btnUpdate.Click += this.OnUpdateClick;

            this.InsertToolItem(7, new ToolStripSeparator());
        }

        /// <summary>
        /// Saves the XML of the selected group, identified by its id with 0 as the fallback. With
        /// nothing selected, nothing happens.
        /// </summary>
        private void OnSaveXmlClick(object sender, EventArgs e)
        {
            var dataRow = this.SelectedRow();
            if (dataRow != null)
            {
                Lib.Util.TicketSaleUtil.SaveXml(DataConvert.ToInt64(dataRow["id"], 0L));
            }
        }

        /// <summary>
        /// Asks for a new group number, regenerates the group's XML with that number, then saves
        /// it. Generation must run before the save so the saved file is the new one. Only the
        /// affected row is refreshed afterwards.
        /// </summary>
        private void OnNewXmlGenerateClick(object sender, EventArgs e)
        {
            var dataRow = this.SelectedRow();
            if (dataRow != null)
            {
                using(var dlg = new DlgGroupTicketSale())
                {
                    // The dialog is narrowed to 175 pixels wide before it is shown.
                    dlg.Width = 175;
                    if(dlg.ShowDialog() == DialogResult.OK )
                    {
                        var groupId = DataConvert.ToInt64(dataRow["id"], 0L);
                        Lib.Util.TicketSaleUtil.GenerateXml(new TicketSaleGroup(groupId) {Number = dlg.GroupNumber }, null);

                        Lib.Util.TicketSaleUtil.SaveXml(groupId);
                        this.RefreshRow(dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception from the generation dialog is written to the trace output instead of being
        /// raised. The finally block reloads the table after success, cancel or failure alike.
        /// </summary>
        private void OnGenerateClick(object sender, EventArgs e)
        {
            try
            {
                using (var dlg = new DlgTicketSale())
                {
                    System.Diagnostics.Trace.WriteLine("Entrou na parte do show!");
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        dlg.MainForm = this.ParentForm;
                    }
                }

            }catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Erro: "+ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            }
            finally
            {
                this.RefreshTable();
            }
        }
        /// <summary>
        /// Opens the edit dialog for the selected group's id. Exceptions are discarded, and the
        /// table is reloaded in every case.
        /// </summary>
        private void OnUpdateClick(object sender, EventArgs e)
        {
            try
            {
                var dataRow = this.SelectedRow();
                if (dataRow != null)
                {
                    using (var dlgUpdateTicketSale = new DlgUpdateTicketSale(DataConvert.ToInt64(dataRow["id"], 0L)))
                    {
                        dlgUpdateTicketSale.ShowDialog();
                    }
                }
            }
            catch { }
            finally
            {
                this.RefreshTable();
            }
        }

        /// <summary>
        /// The lambda writes pagesCount through closure capture, so the count computed on the wait
        /// thread is the value returned. It stays -1 if the lambda never assigns it. When hasFilter
        /// is false, both queries get an empty string, so the filter text is ignored.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            var pagesCount = -1;

            // The filter text is read into a local before the lambda is built, so the lambda uses
            // the local rather than reading the control.
            var filterText = _filter.FilterText;

             Func<DataSet> ds = () =>
             {
                 pagesCount = TicketSaleGroup.GetPagesCount(length, hasFilter ? filterText : string.Empty);

                 var queryResult = TicketSaleGroup.SelectToGridView(hasFilter ? filterText : string.Empty);

                 return queryResult;
             };

            var dataSet = WaitThreadEx.Func(ds);

            // The loaded rows are passed to FillTable with true as its second argument.
            FillTable(dataSet, true);

            return pagesCount;
        }
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Fetches a fresh copy of one group so a single row can be refreshed without reloading
            // the whole table.
            var newDataRow = TicketSaleGroup.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, newDataRow);
        }

        /// <summary>
        /// A row whose ID differs from TeacherOfficeId, for example 5, returns early and leaves
        /// EditControl unchanged. A null selection or ID 1 clears EditControl.
        /// </summary>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null && Convert.ToInt64(dataRow["ID"]) != TeacherOfficeId)
            {
                return;
            }

            this.EditControl = null;
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // The removal runs inside PermissionManager.Evaluate, and the method it calls carries
            // the "Remover" permission path.
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                () => this.RemoveTicketSaleGroup(dataRow));

            return true;
        }

        private void ConfigGridHeaders()
        {
            this.AddColumnField("NUMBER", "Número do Lote", 120);
            this.AddColumnField("GROUP_DATE", "Data", 120);
            this.AddColumnField("start_ticket_sale_number", "Nota Fiscal Inicial", 120);
            this.AddColumnField("end_ticket_sale_number", "Nota Fiscal Final", 120);
            this.AddColumnField("amount", "Valor Total", 120);
        }

        [PermissionRequired(@"Secretaria\Notas Fiscais\Remover")]
        public void RemoveTicketSaleGroup(DataRow dataRow)
        {
            // The short-circuit skips the confirmation when dataRow is null. The message quotes
            // the group's "number" column.
            if (dataRow != null && MessageBox.Show(
                this,
                string.Format("Você deseja remover a remessa '{0}' ?", dataRow["number"]),
                "Atenção",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                var ticketSaleGroupId = Convert.ToInt64(dataRow["id"]);
                var ticketSaleGroup = new TicketSaleGroup(ticketSaleGroupId);
                ticketSaleGroup.Delete();
                // After the delete, the whole table is reloaded so paging and totals are current.
                RefreshTable();
            }

        }

        #region Nested type: GetPagesCountHandler

        private delegate int GetPagesCountHandler(int rowsPerPage, string find);

        #endregion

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketSaleSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nessa seção você pode gerar  visualizar  remessas de notas fiscais.";
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Title = "Notas Fiscais";
            // 
            // mhcInsert
            // 
            this.mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Visible = false;
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // TicketSaleSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Name = "TicketSaleSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
