/*
 * Lists the employees linked to the selected pupil as promoters, and lets the user add or remove
 * such links. The pupil id comes from the owner's selected row in `OnRefreshTableRequest`, and the
 * grid loads relation rows asynchronously by that id. Insert and remove both run through the
 * permission manager singleton with the critical session timeout. Each added or removed link is
 * written to the log manager with the current date, the employee's name and the pupil's code.
 * Removal reports its deleted rows back to the base class through `_removedRows`.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.RegistryData.AppRegistry;

namespace CustomerRelationshipPlugin.Sections.SubSections
{
    public class PromotersSubTableControl : SubTableControl
    {
        /// <summary>
        /// Filled by `RemovePupilEmployee` and returned by `OnRemoveRecord`, since the action
        /// passed to `Evaluate` returns nothing.
        /// </summary>
        private DataRow[] _removedRows;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Subscribes to the owner's refresh event. The owner must be a `PupilSectionControl`, or
        /// the `as` cast yields null and the `+=` throws.
        /// </summary>
        public new TableSectionControl SectionOwner
        {
            get => base.SectionOwner;
            set
            {
                base.SectionOwner = value;

                (SectionOwner as PupilSectionControl).OnSchemeSubTableRefreshTable += OnSchemeSubTableRefreshTable;
            }
        }

        public PromotersSubTableControl() :
            base()
        {
            InitializeComponent();

            AddColumn("EMPLOYEE_CODE", "Código", null, 100);
            AddColumn("EMPLOYEE_NAME", "Nome", null, 400);

            UpdateMenuStatus();
        }

        protected override void UpdateGui(object state)
        {
            if (state is AsyncFillTableObject asyncObject)
            {
                FillTable((DataSet)asyncObject.Data);
                UpdateMenuStatus();
            }
        }

        protected override object AsyncLoadData(AsyncFillTableObject asyncObject)
        {
            // Relations are selected by the owner row's `id` column, with 0 as the fallback
            // argument.
            return RelPupilEmployee.SelectToGridView(asyncObject.Filter, DataConvert.ToInt64(asyncObject.Row["id"], 0));
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // A null row sets `PupilId` to -1 and skips the reload.
            if (row != null)
            {
                PupilId = Convert.ToInt64(row["ID"]);

                OnAsyncRefreshTableRequest(filter, row);

            } else
            {
                PupilId = -1;
            }
        }

        protected override void OnInsertRecord()
        {
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => InsertPromoter(), TimeSpan.FromSeconds(SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.TimeSessionCritical));
        }

        [PermissionRequiredAttribute("Relacionamento com Clientes\\Alunos\\Promotores\\Inserir")]
        public void InsertPromoter()
        {
            // Loads the employee list that the picker dialog shows, passing 0, 10000, an empty
            // string and -1 as arguments.
            var employees = Employee.SelectToGridView(0, 10000, "", -1);

            var dlgInsertSubRecord = new DlgInsertSubRecord()
            {
                Text = "Selecionar um promotor...",
                Title = "Lista Geral de Funcionários.",
                Decription = "Selecione o Funcionário.",
                DataValue = "ID",
                UseQueryDataSet = true,
                QueryDataSet = employees
            };

            dlgInsertSubRecord.AddColumn("code", "Código", 220, null);
            dlgInsertSubRecord.AddColumn("name", "Nome", 100, null);

            var result = dlgInsertSubRecord.ShowDialog(this);

            // A cancelled dialog or an empty selection returns without inserting, logging or
            // refreshing.
            if (result != System.Windows.Forms.DialogResult.OK) return;

            if (dlgInsertSubRecord.Row == null) return;

            var row = dlgInsertSubRecord.Row;

            // Links the current `PupilId` to the chosen employee's `id`, with 0 as the conversion
            // fallback.
            var relation = new RelPupilEmployee()
            {
                PupilId = PupilId,
                EmployeeId = DataConvert.ToInt64(row["id"], 0)
            };

            relation.Insert();

            // Both people are read after the insert, only to build the log text.
            var employee = Person.GetFromEmployeeId(relation.EmployeeId);
            var pupil = Person.GetFromPupilId(relation.PupilId);
            ControlsLib.DesignPattern.SingletonPattern<Caldazo.Academy.Lib.ScheduleActions.LogManager>.Instance.Insert($"Promotor adicionado na data: {DateTime.Now.ToString("dd/MM/yyyy")} - Promotor({employee.Name}) / Aluno({pupil.Code})", Caldazo.Academy.Lib.Util.Constants.LogNature.IncludingPromoter, true);

            RefreshTable();
        }

        protected override void OnChangeRecord(DataRow row)
        {            
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            _removedRows = new DataRow[] { };
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => RemovePupilEmployee(rows), TimeSpan.FromSeconds(SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.TimeSessionCritical));
            return _removedRows;
        }

        [PermissionRequiredAttribute("Relacionamento com Clientes\\Alunos\\Promotores\\Remover")]
        public void RemovePupilEmployee(DataRow[] rows)
        {
            // On No, the final assignment reports an empty array and nothing is deleted.
            if (MessageBox.Show(this, $"Deseja remover promotor responsável pelo aluno?",
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var removeRows = new List<DataRow>();
                foreach (DataRow row in rows)
                {
                    // Each relation is loaded by the row's `ID` so its employee and pupil can be
                    // logged before `Delete` runs.
                    var selectRow = new RelPupilEmployee(Convert.ToInt64(row["ID"]));

                    var employee = Person.GetFromEmployeeId(selectRow.EmployeeId);
                    var pupil = Person.GetFromPupilId(selectRow.PupilId);

                    // The log entry is written before the delete, one entry per row.
                    ControlsLib.DesignPattern.SingletonPattern<Caldazo.Academy.Lib.ScheduleActions.LogManager>.Instance.Insert($"Promotor excluído na data: {DateTime.Now.ToString("dd/MM/yyyy")} - Promotor({employee.Name}) / Aluno({pupil.Code})", Caldazo.Academy.Lib.Util.Constants.LogNature.ExcludingPromoter, true);

                    selectRow.Delete();

                    removeRows.Add(row);
                }

                // Each row passed in is reported as removed. The grid is reloaded after the whole
                // loop.
                _removedRows = removeRows.ToArray();  

                RefreshTable();

                return;
            }

            _removedRows = new DataRow[] { };
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {            

        }

        private void OnSchemeSubTableRefreshTable(object sender, EventArgs e)
        {
            RefreshTable();
        }

        private void OnLoad(object sender, EventArgs e)
        {

        }

        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMenuStatus();
        }

        private void UpdateMenuStatus()
        {       
            GetSelectedRow();
        }

        /// <summary>
        /// Holds the owner's pupil id, or -1 with no selection. Used as the pupil side of new
        /// relations.
        /// </summary>
        public long PupilId { get; set; }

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
            this.SuspendLayout();
            // 
            // dlvTable
            // 
            this.dlvTable.Size = new System.Drawing.Size(602, 96);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.dlvTable_SelectedIndexChanged);
            // 
            // PromotersSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsChangeVisible = false;
            this.Name = "SchemeSubTableControl";
            this.Size = new System.Drawing.Size(602, 126);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
