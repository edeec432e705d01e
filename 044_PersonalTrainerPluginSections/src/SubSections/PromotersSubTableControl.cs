/*
 * Lists the employees linked to the pupil selected in the owning section, showing code and name,
 * and lets the user link another employee or remove links. The parent section's refresh request
 * supplies the parent row. Its ID is stored as PupilId and used to query RelPupilEmployee rows,
 * and later as the pupil side of each new link. Inserting picks an employee in a selection dialog
 * and writes a RelPupilEmployee record. Removing asks for confirmation, deletes the link records
 * and returns the deleted rows to the base class through a field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PersonalTrainerPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Sections;
using PersonalTrainerPlugin.Sections.Dialogs;

namespace PersonalTrainerPlugin.Sections.SubSections
{
    public class PromotersSubTableControl : SubTableControl
    {
        /// <summary>
        /// Holds the rows deleted by the last RemovePupilEmployee call for OnRemoveRecord to
        /// return; it is empty after a declined confirmation.
        /// </summary>
        private DataRow[] _removedRows;
        private IContainer components;

        #region Constructors

        /// <summary>
        /// Because of new, only assignments through this type reach the setter. It casts the owner
        /// to PersonalManagerSectionControl, which throws for any other type, and subscribes once
        /// more on every assignment.
        /// </summary>
        public new TableSectionControl SectionOwner
        {
            set
            {
                base.SectionOwner = value;
                PersonalManagerSectionControl section = (PersonalManagerSectionControl)SectionOwner;
                section.OnSchemeSubTableRefreshTable += new EventHandler(OnSchemeSubTableRefreshTable);
            }
            get
            {
                return base.SectionOwner;
            }
        }

        public PromotersSubTableControl()
        {
            InitializeComponent();

            //
            // dlvTable
            //
            AddColumn("EMPLOYEE_CODE", "Código", null, 100);
            AddColumn("EMPLOYEE_NAME", "Nome", null, 400);                                    

            UpdateMenuStatus();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by OnRefreshTableRequest when a parent row is present. Until then it keeps its
        /// default of 0, which OnInsertRecord would write as the pupil side of a link.
        /// </summary>
        public long PupilId
        {
            get;
            set;
        }

        #endregion

        #region Methods

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                PupilId = Convert.ToInt64(row["ID"]);

                // The pupil id is passed straight to the link query with the base class's filter;
                // unlike the contact list, there is no mapping to a person.
                FillTable(RelPupilEmployee.SelectToGridView(filter, PupilId));
            }

            UpdateMenuStatus();
        }

        protected override void OnInsertRecord()
        {
            // The full employee list becomes the dialog's data source through UseQueryDataSet and
            // QueryDataSet.
            DataSet employees = Employee.SelectToGridView(0, 10000, "", -1);
            DlgInsertSubRecord dlg = new DlgInsertSubRecord();
            dlg.Text = "Selecionar um promotor...";
            dlg.Title = "Lista Geral de Itens.";
            dlg.Decription = "Selecione o Item que deseja incluir no pagamento.";
            dlg.DataValue = "ID";
            dlg.UseQueryDataSet = true;
            dlg.QueryDataSet = employees;

            dlg.AddColumn("code", "Código", 220, null);
            dlg.AddColumn("name", "Nome", 100, null);            

            // A link is written only when the user confirms with OK and a row is selected;
            // cancelling changes nothing and skips the refresh.
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.Row != null)
            {
                DataRow r = dlg.Row;                

                RelPupilEmployee relPupilEmployee = new RelPupilEmployee();
                relPupilEmployee.PupilId = PupilId;
                // DataConvert.ToInt64 is called with 0 as its default value for the selected
                // employee's id.
                relPupilEmployee.EmployeeId = DataConvert.ToInt64(r["id"], 0);                
                relPupilEmployee.Insert();

                RefreshTable();
            }
        }

        /// <summary>
        /// Left empty; InitializeComponent sets IsChangeVisible to false for this control.
        /// </summary>
        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            RemovePupilEmployee(rows);
            return _removedRows;
        }

        public void RemovePupilEmployee(DataRow[] rows)
        {
            // A single confirmation covers every selected row; answering No deletes nothing.
            if (MessageBox.Show(this, "Deseja remover promotor responsável pelo aluno?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> removedRows = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);

                    // The grid's ID is passed to the RelPupilEmployee constructor, so the record
                    // deleted is the pupil-employee link, not an Employee.
                    var tuitionPayment = new RelPupilEmployee(id);
                    tuitionPayment.Delete();
                                        
                    removedRows.Add(row);
                }
                
                _removedRows = removedRows.ToArray();

                // Reloads the grid after all the links are deleted; an exception from Delete ends
                // the loop before this point.
                RefreshTable();
            }
            else
            {
                _removedRows = new DataRow[0];
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        #endregion

        #region Eventhandling

        /// <summary>
        /// Added by the SectionOwner setter; reloads the grid whenever the section raises its
        /// refresh event.
        /// </summary>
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

        #endregion

        #region Auxiliars

        private void UpdateMenuStatus()
        {
            DataRow row = GetSelectedRow();
        }        

        #endregion            

        #region Component Designer generated code

        /// <summary>
        /// Releases the components container only when disposing is true, then always calls the
        /// base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the list view's selection change to UpdateMenuStatus and sizes it at 602 by 96
        /// inside a 602 by 126 control.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // dlvTable
            //
            dlvTable.Size = new Size(602, 96);
            dlvTable.SelectedIndexChanged += new EventHandler(dlvTable_SelectedIndexChanged);
            //
            // PromotersSubTableControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            IsChangeVisible = false;
            Name = "SchemeSubTableControl";
            Size = new Size(602, 126);
            Load += new EventHandler(OnLoad);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
