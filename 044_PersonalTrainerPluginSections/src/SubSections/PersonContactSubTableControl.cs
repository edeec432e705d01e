/*
 * Shows the contacts recorded for the pupil selected in the owning section (date, content and
 * employee) and lets the user add or delete them. The parent section drives it: assigning
 * SectionOwner subscribes to the section's refresh event. Each refresh request passes the parent
 * row, whose ID is a pupil id that is mapped to a person before contacts are queried. Deletion is
 * split in two: the public Remove confirms, deletes and stores the deleted rows in a field, and
 * OnRemoveRecord then returns that field to the base class.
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
    public class PersonContactSubTableControl : SubTableControl
    {
        /// <summary>
        /// Result of the last Remove call, kept so OnRemoveRecord can return it; it is an empty
        /// array when the user declined.
        /// </summary>
        private DataRow[] _removedRows;
        private IContainer components;

        #region Constructors

        /// <summary>
        /// Hides the base property with new, so only assignments made through this type run this
        /// setter. The owner must be a PersonalManagerSectionControl or the cast throws, and every
        /// assignment adds one more refresh handler.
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

        public PersonContactSubTableControl()
        {
            InitializeComponent();

            //
            // dlvTable
            //
            AddColumn("CONTACT_DATE", "Data", null, 120);
            AddColumn("CONTENT", "Conteúdo", null, 400);                                    
            AddColumn("EMPLOYEE_NAME", "Funcionário", null, 150);       
                                       
            UpdateMenuStatus();
        }

        #endregion

        #region Properties

        public long PupilId
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The parent row's ID is a pupil id, but contacts are looked up per person, so
        /// Person.GetFromPupilId maps it first; for example, pupil 12 whose person has Id 30 lists
        /// the contacts of person 30, narrowed by filter.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no parent row the grid keeps its current contents, and only the menu status is
            // updated.
            if (row != null)
            {
                PupilId = Convert.ToInt64(row["ID"]);
                var person = Person.GetFromPupilId(PupilId);

                FillTable(PersonContact.SelectToGridView(filter, person.Id));
            } 

            UpdateMenuStatus();
        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Interação...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";
                // Clearing AcceptButton stops the Enter key from closing the dialog through a
                // default button.
                dlg.AcceptButton = null;
                dlg.ShowDialog(this);                                

                // Runs whatever the dialog returned, so cancelling also reloads the grid.
                RefreshTable();
            }            
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar Interação...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";
                dlg.ShowDialog(this);                
                RefreshTable();                
            }
        }

        /// <summary>
        /// Remove returns nothing, so its outcome comes back through _removedRows, which Remove has
        /// just assigned.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            Remove(rows);
            return _removedRows;
        }
        
        public void Remove(DataRow[] rows)
        {
            // One confirmation covers all selected rows; answering No deletes nothing and leaves
            // an empty result.
            if (MessageBox.Show(this, "Deseja remover a interação com o aluno?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<DataRow> removedRows = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long id = Convert.ToInt64(row["ID"]);

                    // The grid's ID column is used as the PersonContact key. Delete runs row by
                    // row, so an exception ends the loop after the earlier rows are already
                    // deleted.
                    var tuitionPayment = new PersonContact(id);
                    tuitionPayment.Delete();
                                        
                    removedRows.Add(row);
                }
                
                _removedRows = removedRows.ToArray();

                // Reloads the grid from the database once all the deletes are done.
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
        /// Disposes the components container only on an explicit dispose, then always lets the base
        /// class release its own resources.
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
        /// The list view is 96 pixels high inside a 126-pixel control, which leaves 30 pixels of
        /// the control's height outside the list.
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
            // PersonContactSubTableControl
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
