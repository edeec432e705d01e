/*
 * Shows and edits the contact records ("interações") of the pupil selected in the owning pupil
 * section, as a sub-table. When the owner selects a row, the pupil id is stored and the grid is
 * reloaded asynchronously by contact id of that person. Insert and remove run through the
 * permission manager singleton and then refresh the grid. Change runs through the added "Alterar"
 * button or the base change hook. Removal reports the rows it deleted back to the base class
 * through the `_removedRows` field, which `Remove` fills and `OnRemoveRecord` returns.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using Person = Caldazo.Academy.Lib.DataObjects.Person;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections.SubSections
{
    public class PersonContactSubTableControl : SubTableControl
    {
        /// <summary>
        /// Holds the result of `Remove` between the `Evaluate` call and the return in
        /// `OnRemoveRecord`, because `Remove` is passed as a parameterless action and cannot return
        /// the rows itself.
        /// </summary>
        private DataRow[] _removedRows;

        private System.Windows.Forms.ToolStripButton tsbUpdateScheme;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Setting the owner also subscribes this table to the owner's
        /// `OnSchemeSubTableRefreshTable` event. The owner must be a `PupilSectionControl`;
        /// otherwise the `as` cast yields null and the subscription throws a
        /// `NullReferenceException`.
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

        public PersonContactSubTableControl() :
            base()
        {
            InitializeComponent();

            // The column keys given here are the same ones `OnItemFill` uses to look up and
            // reformat the sub-items.
            AddColumn("CONTACT_DATE", "Data de Abertura", null, 120);
            AddColumn("FINAL_DATE", "Data Final", null, 120);
            AddColumn("CONTENT_INTERACTIONS", "Interações", null, 150);
            AddColumn("CONTACT_STATUS", "Status", null, 150);
            AddColumn("EMPLOYEE_NAME", "Responsável", null, 150);

            // Add menu buttons.
            tsbUpdateScheme = new System.Windows.Forms.ToolStripButton("Alterar");
            // Puts the "Alterar" button at menu position 2. Its click goes to
            // `OnChangePersonContact`.
            InsertMenuButton(tsbUpdateScheme, 2);
            tsbUpdateScheme.Click += OnChangePersonContact;

            UpdateMenuStatus();
        }

        void OnChangePersonContact(object sender, EventArgs e)
        {
            // With no row selected the click does nothing. Otherwise it follows the same path as
            // the base change hook, through `OnChangeRecord` to `ChangePersonContact`.
            var selectedRow = GetSelectedRow();

            if (selectedRow == null) return;

            OnChangeRecord(selectedRow);            
        }

        protected override void UpdateGui(object state)
        {
            // Only an `AsyncFillTableObject` state carries data. Any other state is ignored and
            // the grid is left as it was.
            if (state is AsyncFillTableObject asyncObject)
            {
                FillTable((DataSet)asyncObject.Data);
                UpdateMenuStatus();
            }
        }

        protected override object AsyncLoadData(AsyncFillTableObject asyncObject)
        {
            // Contacts are selected by the `person_id` column of the owner's selected row, with 0
            // as the fallback argument, while `OnRefreshTableRequest` stores that row's `id` as
            // `PupilId`.
            return Caldazo.Academy.Lib.DataObjects.PersonContact.SelectToGridView(asyncObject.Filter, DataConvert.ToInt64(asyncObject.Row["person_id"], 0));
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no owner row, `PupilId` becomes -1 and no reload is started, so the grid keeps
            // its previous contents.
            if (row != null)
            {
                PupilId = Convert.ToInt64(row["id"]);

                OnAsyncRefreshTableRequest(filter, row);

            } else
            {
                PupilId = -1;
            }
        }

        protected override void OnInsertRecord()
        {
            // Unlike removal, insertion is evaluated without a session timeout argument.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPersonContact());
        }

        [PermissionRequiredAttribute("Relacionamento com Clientes\\Alunos\\Contatos\\Inserir")]
        public void InsertPersonContact()
        {
            var pupilId = DataConvert.ToInt64(PupilId);
            // The person id is found from the pupil id, because contacts are stored per person.
            var personId = DataConvert.ToInt64(Person.GetFromPupilId(pupilId).Id);


            var intelliContext = SingletonPattern<Caldazo.Academy.Lib.AllThingsManager>.Instance.GetIntelliContext();
            var context = intelliContext.Context;            

            // Picks the open contact with the highest `Id` for this person, or null if the person
            // has no open contact.
            var personContact = context.PersonContacts.OrderByDescending(e => e.Id).FirstOrDefault(pc => pc.ContactStatus == (int)EnumPersonContactStatus.Open && pc.PersonId == personId);

            // The context is released right after the query. Only the already loaded
            // `personContact` is used afterwards.
            intelliContext.Free();

            using (Dialogs.DlgPersonContact frmPersonContact = new Dialogs.DlgPersonContact())
            {
                // Existing open contact and the user answers Yes: the dialog reopens that contact
                // in Update mode. If the user answers No, or no open contact exists, the dialog
                // starts a new contact in Insert mode.
                if (personContact != null)
                {
                    var result = MessageBox.Show(this, "Deseja continuar o contato já aberto com o aluno?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        frmPersonContact.PersonContactId = DataConvert.ToInt64(personContact.Id);
                        frmPersonContact.Mode = EnumDialogMode.Update;
                    } else
                    {
                        frmPersonContact.Mode = EnumDialogMode.Insert;
                    }
                } else
                {
                    frmPersonContact.Mode = EnumDialogMode.Insert;
                }

                frmPersonContact.PersonId = Person.GetFromPupilId(PupilId).Id;
                frmPersonContact.Text = "Interação";

                frmPersonContact.ShowDialog(this);

                // The owner's sub-sections are refreshed before this table, whatever the dialog
                // result was.
                SectionOwner.RefreshSubSections();

                RefreshTable();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {            
            ChangePersonContact(row);
        }

        [PermissionRequiredAttribute("Relacionamento com Clientes\\Alunos\\Contatos\\Alterar")]
        public void ChangePersonContact(DataRow row)
        {
            
            using (Dialogs.DlgPersonContact frmPersonContact = new Dialogs.DlgPersonContact())
            {
                frmPersonContact.PersonContactId = DataConvert.ToInt64(row["id"]);
                frmPersonContact.PersonId = Person.GetFromPupilId(PupilId).Id;
                frmPersonContact.Mode = EnumDialogMode.Update;
                frmPersonContact.Text = "Interação";

                frmPersonContact.ShowDialog(this);

                RefreshTable();
            }
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // Remove runs through the permission manager with the critical session timeout;
            // OnRemoveRecord then returns whatever Remove left in _removedRows, empty when Remove
            // does not run.
            _removedRows = new DataRow[] { };
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => Remove(rows), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
            return _removedRows;
        }

        [PermissionRequiredAttribute("Relacionamento com Clientes\\Alunos\\Contatos\\Remover")]
        public void Remove(DataRow[] rows)
        {
            // On No, execution falls through to the final assignment, so nothing is deleted and an
            // empty array is reported.
            if (MessageBox.Show(this, $"Deseja remover a interação com o aluno?",
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var removeRows = new List<DataRow>();
                
                var intelliContext = SingletonPattern<Caldazo.Academy.Lib.AllThingsManager>.Instance.GetIntelliContext();
                var context = intelliContext.Context;

                // One shared context serves all rows. Deletions are only marked here and are
                // committed together by the single `SaveChanges` after the loop.
                foreach (DataRow row in rows)
                {
                    var id = Convert.ToInt64(row["ID"]);
                    
                    var dbRow = context.PersonContacts.FirstOrDefault(pc => pc.Id == id);

                    // A row whose contact is not found in the database is still added to the
                    // removed list below, so it leaves the grid too.
                    if (dbRow != null)
                    {
                        // Child records are marked in the order trials, returns, interactions, and
                        // the contact itself comes last.
                        var trials = context.ContactTrials.Where(ct => ct.PersonContactId == id).ToList();
                        foreach (var trial in trials)
                        {
                            context.ContactTrials.Attach(trial);
                            context.Entry(trial).State = EntityState.Deleted;

                            // A dismissed-trial mail is sent for each trial as it is marked,
                            // before `SaveChanges` runs.
                            Caldazo.Academy.Lib.Entities.EntityQueries.SendMailQueries.SendTrialMail(trial, EnumTrialMail.Dismissed, null);
                        }

                        //excluir interações com retorno
                        var returns = context.ContactReturns.Where(cr => cr.PersonContactId == id).ToList();
                        foreach (var ret in returns)
                        {                            
                            context.ContactReturns.Attach(ret);
                            context.Entry(ret).State =EntityState.Deleted;                            
                        }

                        //excluir interacoes
                        var interactions = context.ContactInteractions.Where(ci=>ci.PersonContactId==id).ToList();
                        foreach (var inter in interactions)
                        {                            
                            context.ContactInteractions.Attach(inter);
                            context.Entry(inter).State = EntityState.Deleted;                            
                        }                       
                        
                        context.PersonContacts.Attach(dbRow);
                        context.Entry(dbRow).State = EntityState.Deleted;
                        
                    }

                    removeRows.Add(row);
                }

                // With an empty `rows` array nothing is marked, and an empty removed list results.
                context.SaveChanges();

                intelliContext.Free();

                _removedRows = removeRows.ToArray();

                RefreshTable();

                return;
            }

            _removedRows = new DataRow[] { };
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // The numeric status is cast to `EnumPersonContactStatus` and shown as its
            // description.
            item.SubItems["CONTACT_STATUS"].Text = ((EnumPersonContactStatus)DataConvert.ToInt16(row["CONTACT_STATUS"])).GetDescription();
            // A `FINAL_DATE` that converts to `DateTime.MinValue` is shown blank. Any other value
            // is shown, like the opening date, as day/month/year hours:minutes.
            if (DataConvert.ToDateTime(row["FINAL_DATE"]) == DateTime.MinValue)
            {
                item.SubItems["FINAL_DATE"].Text = "";
            } else {
                item.SubItems["FINAL_DATE"].Text = string.Format("{0:dd/MM/yyyy HH:mm}", DataConvert.ToDateTime(row["FINAL_DATE"]));
            }
            item.SubItems["CONTACT_DATE"].Text = string.Format("{0:dd/MM/yyyy HH:mm}", DataConvert.ToDateTime(row["CONTACT_DATE"]));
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
        /// Set from the owner's selected row in `OnRefreshTableRequest`, or -1 when there is none.
        /// Insert and change look up the person from it.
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
            // PersonContactSubTableControl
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
