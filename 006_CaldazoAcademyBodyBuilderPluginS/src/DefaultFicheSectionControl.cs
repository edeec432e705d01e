/*
 * Shows the exercises of one pre-built training fiche in a grid, with panels to insert and edit
 * them. Setting InputDataRow chooses the fiche: it shows or hides the edit and insert panels,
 * passes the fiche id to both training input controls and reloads the grid. The
 * TableSectionControl overrides fill the grid and bind the edit control to the selected row. They
 * also confirm and delete rows and renumber the order that remains, and they color rows by
 * training name. The constructor wires the inner controls, filter and columns before the first
 * RefreshTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections {
    [PermissionRequired("Musculação\\Treinos Pré-Elaborados\\Visualizar Seção")]
    public partial class DefaultFicheSectionControl : TableSectionControl {

        /// <summary>
        /// The fiche row being shown, or null when no fiche is chosen.
        /// </summary>
        private DataRow _objInputDataRow;
        /// <summary>
        /// Id read from the "ID" column of InputDataRow, or null when there is none.
        /// </summary>
        private Nullable<long> _lngFicheId = null;

        /// <summary>
        /// Only used to clear its fields after a row is removed.
        /// </summary>
        private TrainingInputControl mobjEditControl = new TrainingInputControl();
        /// <summary>
        /// Single edit control, reused for every selected row.
        /// </summary>
        private TrainingInputControl _objEditFicheInputControl = new TrainingInputControl();
        private DefaultFicheSubTableControl _objSubTableControl = new DefaultFicheSubTableControl();
        /// <summary>
        /// Insert control hosted in the mhcInsert panel.
        /// </summary>
        private TrainingInputControl _objFicheInputControl = new TrainingInputControl();
        private FicheFilterControl _objFicheFilterControl = new FicheFilterControl();

        public DefaultFicheSectionControl() {
            InitializeComponent();
            mhcDefaultFiche.InnerControl = _objSubTableControl;
            _objFicheInputControl.SectionOwner = this;
            mhcInsert.InnerControl = _objFicheInputControl;
            _objSubTableControl.Enabled = true;
            _objSubTableControl.SectionOwner = this;
            this.FilterControl = _objFicheFilterControl;

            this.ConfigGridHeaders();

            _objEditFicheInputControl.InputRole = InputControl.InputRoles.Edit;
            this.AdjustEditBounds(this._objEditFicheInputControl);

            // This first load runs before any fiche is set, so _lngFicheId is still null.
            this.RefreshTable();
        }

        #region Properties

        public DataRow InputDataRow {
            get { return _objInputDataRow; }
            set {
                _objInputDataRow = value;               
                mhcEdit.Visible = _objInputDataRow != null;
                mhcInsert.Visible = _objInputDataRow != null;
                if (_objInputDataRow != null) {
                    this.mhcEdit.Caption = string.Format("Editar Exercício no Treino {0}...", _objInputDataRow["NAME"].ToString());
                    this.mhcInsert.Caption = string.Format("Inserir Exercício no Treino {0}...", _objInputDataRow["NAME"].ToString());
                    // One chained assignment converts ID once and gives the same value to both
                    // input controls and the field, so an ID of 42 sets all three to 42.
                    _lngFicheId =  _objEditFicheInputControl.FicheId = _objFicheInputControl.FicheId = Convert.ToInt64(_objInputDataRow["ID"]);
                }
                else {
                    _lngFicheId = null;
                }
                
                // Reloads on both paths, so clearing the row also reloads the grid.
                RefreshTable();
            }
        }

        public DataRow SelectedRow {
            get {
                // With nothing selected this returns null. Otherwise only the first selected item
                // counts, and its Tag holds the DataRow.
                if (this.dlvTable.SelectedItems.Count == 0) {
                    return null;
                }

                return (DataRow)this.dlvTable.SelectedItems[0].Tag;
            }
        }

        #endregion


        private void ConfigGridHeaders()
        {
            this.AddColumnField("training_name", "Treino", 50);
            this.AddColumnField("exercise_order", "Ordem", 50);
            this.AddColumnField("exercise_name", "Exercicio", 100);
            this.AddColumnField("group_name", "Grupo", 100);
            this.AddColumnField("exercise_repeat", "Séries", 100);
            this.AddColumnField("exercise_load", "Cargas", 100);
            this.AddColumnField("equipment_name", "Equipamento", 100);
            this.AddColumnField("observations", "Observações", 100);
            this.SetImageIcon(this.imageListIcon);
        }

        #region TableSectionControl

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter) {
            // Convert.ToInt64 turns a null _lngFicheId into 0, so with no fiche chosen the query
            // runs with id 0.
            this.FillTable(Fiche.SelectToGridView("",Convert.ToInt64(_lngFicheId), -1), false);
            return -1;
        }

        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow) {
            // Re-reads the row, swaps it into the grid, then hands the fresh row to the edit
            // control so it does not keep the old values.
            DataRow dataRow = RelExerciseTraining.SelectRow(oldDataRow);
            this.UpdateRow(oldDataRow, dataRow);
            _objEditFicheInputControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow) {
            if (dataRow != null) {
                // Re-binds the shared edit control to the new row each time the selection changes.
                this.EditControl = this._objEditFicheInputControl;
                this.EditControl.InputDataRow = dataRow;
            } else {
                this.EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow) {
            if (dataRow != null) {
                if (MessageBox.Show(this, string.Format("Você deseja remover o item '{0}' do treino '{1}'?",
                    dataRow["EXERCISE_NAME"], dataRow["TRAINING_NAME"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
                    // TrainingId comes from the loaded relation, so the renumbering after Delete
                    // targets the training the removed exercise belonged to.
                    RelExerciseTraining fiche = new RelExerciseTraining(Convert.ToInt64(dataRow["ID"]));
                    fiche.Delete();
                    RelExerciseTraining.UpdateAllTrainingExerciseOrder(fiche.TrainingId);
                    this.RefreshTable();
                    this.mobjEditControl.ClearFields();
                    return true;
                }
            }
            // A null row or a "No" answer returns false and leaves the row in place.
            return false;
        }

        protected override void OnItemFill(ListViewItem item, DataRow dataRow) {
            // Exact, case-sensitive match on the training name. Names not listed keep the default
            // color.
            switch (dataRow["TRAINING_NAME"].ToString()) {
                case "A":
                    item.ForeColor = Color.Green;
                    break;
                case "B":
                    item.ForeColor = Color.Red;
                    break;
                case "C":
                    item.ForeColor = Color.Brown;
                    break;
                case "D":
                    item.ForeColor = Color.DarkOrange;
                    break;
                case "único":
                    item.ForeColor = Color.Blue;
                    break;
            }
        }
        #endregion
    }
}
