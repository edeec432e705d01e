/*
 * Shows the pre-built training fiches in a paged grid that can be filtered by text and by
 * employee, with a collapsible panel listing the exercises of the selected fiche. The base table
 * section asks for page counts and page contents through GetPagesCount and OnTableUpdateRequest.
 * Both query Fiche with the filter values, or with "" and -1 when no filter is active. Selecting a
 * row goes through UpdateInputControls, which binds the edit control and the exercise sub-table to
 * that row. Toolbar buttons open dialogs for changing exercises, printing and cloning, and removal
 * passes through PermissionManager before Remove runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Properties;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;


namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    /// <summary>
    /// Opening the section needs this permission, and Remove carries a separate permission of its
    /// own.
    /// </summary>
    [PermissionRequired("Musculação\\Treinos Pré-Elaborados\\Visualizar Seção")]
    public class FicheSectionControl : TableSectionControl
    {
        public virtual event EventHandler OnFicheRemoved;
        public virtual event EventHandler OnGoToFicheRequested;

        /// <summary>
        /// Supplies FilterText and EmployeeId to both the page count and the page query.
        /// </summary>
        private readonly FicheFilterControl _filter = new FicheFilterControl();
        /// <summary>
        /// The edit control that is shown and rebound whenever a row is selected or refreshed.
        /// </summary>
        private readonly DefaultFicheInputControl _editControl = new DefaultFicheInputControl();
        /// <summary>
        /// The exercise sub-table inside mhcFiche, which receives the selected row through Row.
        /// </summary>
        private readonly RelExerciseTrainingSubTableControl _ficheControl = new RelExerciseTrainingSubTableControl();

        public FicheSectionControl()
        {
            // Must run first, because mhcFiche and imageListIcon are created here and used below.
            InitializeComponent();
            
            // Insert pages on panel control
            AddInput(@"", new DefaultFicheInputControl());

            TabSelected = 0;
            DeactivateTabExControl();
            FilterControl = _filter;

            ConfigGridHeaders();

            _editControl.InputRole =
                InputControl.InputRoles.Edit;
            
            AdjustEditBounds(_editControl);

            // Define SubTables
            mhcFiche.InnerControl = _ficheControl;
            _ficheControl.SectionOwner = this;

            ExpansionEx.Add(mhcFiche);

            // Adiciona texto nos tooltips
            MobjShortcutTips.Add(mhcFiche, @"<CTRL + I>");
            _ficheControl.SectionOwner = this;

            // The insert indexes 0 to 3 place change, separator, print and clone in that order at
            // the start of the toolbar.
            var tsbChangeFiche=  new ToolStripButton("Inserir ou  Alterar Exercícios do Treino",Resources.mag_16);
            var tsbPrintFiche = new ToolStripButton("Imprimir", Resources.printer_16);

            InsertToolItem(0, tsbChangeFiche);
            InsertToolItem(1, new ToolStripSeparator());
            InsertToolItem(2, tsbPrintFiche);

            tsbChangeFiche.Click += OnChangeFiche;
            tsbPrintFiche.Click += OnPrintFiche;


            //Botão Clonar
            var tsbCloneFiche = new ToolStripButton("Clonar", Resources.clonefiche_16);

            InsertToolItem(3, tsbCloneFiche);
            tsbCloneFiche.Click += tsbButtonCloneFiche_Click;

            // Loads the first page so the grid is filled as soon as the control is built.
            RefreshTable();
        }



        /// <summary>
        /// Opens a modal dialog around a clone input control that gets this section as
        /// SectionOwner, and disposes the dialog when it closes.
        /// </summary>
        private void tsbButtonCloneFiche_Click(object sender, EventArgs e)
        {
            using (var form = new DlgFastInputControlContainer())
            {
                form.Text = @"Clone uma novo Treino...";
                form.Description = @"Informe os dados pedidos abaixo.";

                var control = new CloneToDefaultFicheInputControl
                {
                    SectionOwner = this
                };

                form.InnerControl = control;

                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Does nothing when no row is selected; the grid reloads only after the user confirms the
        /// dialog with OK.
        /// </summary>
        private void OnPrintFiche(object sender, EventArgs e)
        {
            var dataRow = SelectedRow();

            if (dataRow != null)
            {
                var printFiche = new PrintFiche();
                var ficheId = Convert.ToInt64(dataRow["ID"]);

                using (var dlg = new DlgSelectTrainning(ficheId))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        var trainningIds = dlg.TrainningIds;

                        // With PrintAllTrains set, the dialog's picked IDs are replaced by every
                        // training of the fiche, so a fiche with trainings 4, 7 and 9 prints all
                        // three.
                        if (dlg.PrintAllTrains)
                        {
                            trainningIds = Training.GetFromFiche(ficheId)
                                                    .Select(training => training.Id)
                                                    .ToArray();
              
                        }
        
                        printFiche.Print(ficheId, trainningIds);

                        RefreshTable();
                    }

                }
            }


        }

        /// <summary>
        /// The new row is read back through Fiche.SelectRow before it is inserted, so the grid
        /// shows the row as the database query returns it.
        /// </summary>
        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            var selectedRow = Fiche.SelectRow(newRow);

            InsertRow(selectedRow);
        }

        private void OnChangeFiche(object sender, EventArgs e)
        {
            var dataRow = SelectedRow();
            if (dataRow != null)
            {
                // DataConvert falls back to 0 when the id cannot be converted; Show is modeless,
                // so this method returns at once.
                var dlgFiche = new DlgFiche
                                   {
                                       FicheId =
                                           Bridevan.Biblioteca.DatabaseLib.Util.
                                           DataConvert.ToInt64(dataRow["id"], 0)
                                   };
                dlgFiche.Show();
            }
            else
            {
                MessageBox.Show(@"Selecione um treino pra alterar os exercícios");
            }

        }

        /// <summary>
        /// Matches the signature of Fiche.GetPagesCount so that WaitThread can run it and hand back
        /// its int result.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string strFind, long employeeId);
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var waitThread =
                new WaitThread<int, GetPagesCountHandler>(this, Fiche.GetPagesCount);

            return hasFilter
                        ? waitThread.Execute(rowsPerPage, _filter.FilterText, _filter.EmployeeId)
                        : waitThread.Execute(rowsPerPage, "", -1);
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {

        }

        private void ConfigGridHeaders()
        {
            AddColumnField(@"ID", @"Código", 80);
            AddColumnField(@"NAME", @"Nome", 300);
            AddColumnField(@"EMPLOYEE_NAME", @"Responsável", 300);

            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// The offset and length come from the base paging; the filter arguments follow the same
        /// rule as GetPagesCount so that counts and pages agree.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Recupera tabela de dados
            var dataTable = Fiche.SelectDefaultFicheToGridView(offset, length,
                hasFilter ? _filter.FilterText : "",
                hasFilter ? _filter.EmployeeId : -1);

            // Adiciona o conteúdo na Dlv
            FillTable(dataTable);
            
            return -1;
        }

        /// <summary>
        /// The row is reread, replaced in the grid, and then set on the edit control so that the
        /// editor holds the fresh values.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var dataRow = Fiche.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, dataRow);

            // Define dataRow como dataRow corrente no control de edição
            _editControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            UpdateInputControls(dataRow);
        }

        /// <summary>
        /// With a null row the editor is hidden and the caption drops the name; otherwise the
        /// fiche's NAME is added to the caption, for example "...de Hipertrofia A".
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            // Atualiza completamente o dataGridView
            _ficheControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;

                mhcFiche.Caption = String.Format("Exercicios do Treino de treinamento de {0}", dataRow["NAME"]);

            }
            else
            {
                EditControl = null;
                mhcFiche.Caption = String.Format("Exercicios do Treino de Treinamento");
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            var manager = PermissionManager.Instance;
            // Evaluate invokes Remove, so the permission attribute on Remove takes part in
            // deciding whether the deletion runs; Remove refreshes the table itself.
            manager.Evaluate(() => Remove(dataRow));

            return false;
        }

        [PermissionRequired("Musculação\\Treinos Pré-Elaborados\\Remover")]
        public void Remove(DataRow dataRow)
        {
            var fiche = new Fiche(Convert.ToInt64(dataRow["ID"]));
            fiche.Delete();

            RefreshTable();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcFiche;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The SetChildIndex calls fix the z-order of the docked panels in pnlUserArea, which
        /// decides their stacking in the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FicheSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcFiche = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os Treinos de treinos" +
    " prontos.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.fiche_48;
            this.hdHeader.Title = "Treinos Pré-Elaborados";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(465, 206);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 380);
            this.pnlUserArea.Controls.Add(this.mhcFiche);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFiche, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "pupil-16.png");
            // 
            // mhcFiche
            // 
            this.mhcFiche.Caption = "Fichas de Treinamento";
            this.mhcFiche.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcFiche.Expanded = false;
            this.mhcFiche.InnerControl = null;
            this.mhcFiche.Location = new System.Drawing.Point(0, 113);
            this.mhcFiche.Name = "mhcFiche";
            this.mhcFiche.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcFiche.Size = new System.Drawing.Size(465, 20);
            this.mhcFiche.TabIndex = 11;
            // 
            // FicheSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.fiche_32;
            this.Name = "FicheSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
