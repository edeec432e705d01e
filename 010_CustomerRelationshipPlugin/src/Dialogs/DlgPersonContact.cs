/*
 * Edits one customer contact record and its interactions, returns and trials in a maximized
 * dialog. When loaded, the form reads the contact with PersonContactId and its child rows, turns
 * them into a PersonContactModel, keeps a serialized copy and hands the model to a
 * PersonContactInputControl hosted in mainPanel. On closing, unless the Cancelar button set
 * _canceled, SaveAll rebuilds the model from the control and compares it with the copy. Only when
 * they differ does it run the insert or change method through the PermissionManager singleton.
 * CommitModel saves the main record first, so its id is known, and then saves every child row with
 * one more SaveChanges.
 */
using CustomerRelationshipPlugin.Interactions.Editors;
using CustomerRelationshipPlugin.Interactions.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using EntityQueries = Caldazo.Academy.Lib.Entities.EntityQueries;
using PersonContact = Caldazo.Academy.Lib.Entities.PersonContact;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Interaction.Lib.Containers;
using Caldazo.Interaction.Lib.Interaction.Models;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Dialogs
{
    /// <summary>
    /// Dialog that loads, shows and saves one contact; callers set PersonContactId and PersonId
    /// before it is shown, because OnLoad and CommitModel read them.
    /// </summary>
    public class DlgPersonContact : Form
    {
        /// <summary>
        /// Input control that both receives the loaded model and builds the edited model back on
        /// save; it is created once in the constructor and placed in mainPanel by FillSections.
        /// </summary>
        private readonly PersonContactInputControl _personContact;
        /// <summary>
        /// The designer controls must exist before FillSections, because FillSections places the
        /// input control inside mainPanel.
        /// </summary>
        public DlgPersonContact()
        {
            InitializeComponent();

            _personContact = new PersonContactInputControl();

            FillSections();
        }
        /// <summary>
        /// Id of the contact to load; CommitModel overwrites it with the saved or reused id so the
        /// child rows point at the right contact.
        /// </summary>
        public long PersonContactId { get; set; }
        /// <summary>
        /// Wraps the input control in an InteractionQueueContainer with the buttons bar and toolbar
        /// hidden, so that only the form's own OK and Cancelar buttons drive saving.
        /// </summary>
        private void FillSections()
        {
            _personContact.IgnoreTabOnLimit = true;
            var container = new InteractionQueueContainer { InteractionQueue = _personContact };
            container.ButtonsBarVisible = container.ToolbarVisible = false;
            ShowPageSettingsControl(container);
        }
        /// <summary>
        /// Loading runs inside WaitThreadEx.Func, and the returned model becomes both the editable
        /// model and the snapshot SaveAll compares against.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var loadedModel = WaitThreadEx.Func(() =>
            {
                var model = new PersonContactModel();

                var ic = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
                var ctx = ic.Context;

                // If no contact has this id, for example a new contact with PersonContactId 0,
                // this is null: the child queries return empty lists and MainModel keeps whatever
                // PersonContactModel sets.
                var personContactSelected = ctx.PersonContacts.Where(pc => pc.Id == PersonContactId).FirstOrDefault();

                // ToList runs the query now; this must happen before ic.Free below releases the
                // context.
                var contactInteractions = ctx.ContactInteractions.Where(ci => ci.PersonContactId == PersonContactId).ToList();

                var contactTrials = ctx.ContactTrials.Where(ct => ct.PersonContactId == PersonContactId).ToList();

                var contactReturns = ctx.ContactReturns.Where(cr => cr.PersonContactId == PersonContactId).ToList();

                EntityQueries.PersonModel person = null;

                EntityQueries.PersonModel employee = null;

                if(personContactSelected != null)
                {
                    person = ctx.Persons.Where(p => p.Id == personContactSelected.PersonId)
                                     .Select(p => new EntityQueries.PersonModel { Code = p.Code, Name = p.Name })
                                     .FirstOrDefault();

                    // The responsible employee's code and name come from the Persons row joined to
                    // the Employees row whose Id is the contact's EmployeeId.
                    employee = ctx.Persons.Join(ctx.Employees,
                                                p => p.Id,
                                                emp => emp.PersonId,
                                                (p, emp) => new { p, emp })
                                      .Where(h => h.emp.Id == personContactSelected.EmployeeId)
                                      .Select(h => new EntityQueries.PersonModel { Code = h.p.Code, Name = h.p.Name })
                                      .FirstOrDefault();
                }

                // Every query result has already been materialized by ToList or FirstOrDefault, so
                // the context can be released before the models are built.
                ic.Free();

                var personInteractionMainModelList = new List<PersonContactInteractionMainModel>();

                var personReturnModelList = new List<PersonContactReturnModel>();

                var personTrialModelList = new List<PersonContactTrialModel>();

                // An empty model goes first, ahead of the loaded rows, and its ModelState is not
                // set to Edit the way the loaded rows' is.
                personInteractionMainModelList.Add(new PersonContactInteractionMainModel());

                // Each loaded row is marked ModelStates.Edit, which is the state CommitModel
                // requires before it saves, changes or deletes a row.
                foreach (var interaction in contactInteractions)
                {
                    personInteractionMainModelList.Add(new PersonContactInteractionMainModel
                    {
                        ContactDate = interaction.ContactDate,
                        ContactType = interaction.ContactType,
                        Content = interaction.Content,
                        ContactInteractionId = interaction.Id,
                        PersonContactId = interaction.PersonContactId,
                        EmployeeId = interaction.EmployeeId,
                        ModelState = ModelStates.Edit
                    });
                }

                personTrialModelList.Add(new PersonContactTrialModel());

                foreach (var trial in contactTrials)
                {
                    personTrialModelList.Add(new PersonContactTrialModel
                    {
                        ActivityId = trial.ActivityId,
                        ContactTrialId = trial.Id,
                        TrialDate = trial.TrialDate,
                        PersonContactId = trial.PersonContactId,
                        EmployeeId = trial.EmployeeId,
                        Status = (EnumContactTrialStatus)DataConvert.ToInt32(trial.Status, 0),
                        ModelState = ModelStates.Edit
                    });
                }

                personReturnModelList.Add(new PersonContactReturnModel());

                foreach (var ret in contactReturns)
                {
                    personReturnModelList.Add(new PersonContactReturnModel
                    {
                        ContactReturnId = ret.Id,
                        ReturnDate = ret.ReturnDate,
                        PersonContactId = ret.PersonContactId,
                        ModelState = ModelStates.Edit
                    });
                }

                if (personContactSelected != null)
                {
                    model.MainModel = new PersonContactMainModel
                    {
                        StartDate = personContactSelected.ContactDate ?? DateTime.MinValue,
                        Status = (int?)personContactSelected.ContactStatus,
                        FinalDate = personContactSelected.FinalDate,
                        MotivationId = personContactSelected.ContactMotivationId,
                        PersonContactId = personContactSelected.Id,
                        ContactNatureId = personContactSelected.ContactNatureId,
                        ContactOriginId = personContactSelected.ContactOriginId,
                        ModelState = ModelStates.Edit
                    };
                }

                model.InteractionMainModels = personInteractionMainModelList.ToArray();

                model.ReturnModels = personReturnModelList.ToArray();

                model.TrialModels = personTrialModelList.ToArray();

                // The header labels are set through BeginInvoke, so the changes run on the form's
                // UI thread whichever thread runs this delegate.
                BeginInvoke(new Action(() =>
                {

                    if (person != null)
                    {
                        // The title shows the code and the name separated by two spaces, so code
                        // 42 gives "42  " followed by the name.
                        lblTitle.Text = person.Code.ToString() + "  " + person.Name;
                    }
                    if (employee != null)
                    {
                        lblDescription.Text = "Responsável: " + employee.Code.ToString() + "  " + employee.Name;
                    }
                }));
                return model;
            });

            // The serialized clone is separate from the model the control edits; SaveAll uses it
            // to detect changes, and the trial loop uses it to rebuild a trial's previous values.
            _previousModel = loadedModel.CloneBySerialization();

            _personContact.LoadModel(loadedModel);

            // The form is repainted after the control has received the model.
            Invalidate();
        }
        /// <summary>
        /// Replaces whatever mainPanel holds with the given control and docks it to fill the panel;
        /// SuspendLayout and ResumeLayout hold back layout until the control has been added and
        /// docked.
        /// </summary>
        private void ShowPageSettingsControl(UserControl settingsPageUserControl)
        {
            mainPanel.Select();
            mainPanel.SuspendLayout();
            mainPanel.Controls.Clear();

            settingsPageUserControl.Size = mainPanel.Size;
            mainPanel.Controls.Add(settingsPageUserControl);
            Dock = DockStyle.Fill;
            settingsPageUserControl.Select();
            settingsPageUserControl.Dock = DockStyle.Fill;
            settingsPageUserControl.Select();
            mainPanel.ResumeLayout();
        }
        /// <summary>
        /// On a modal form, setting DialogResult closes it, which runs OnClosing and therefore
        /// SaveAll.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saving happens here, so it also runs when the form is closed by other means than OK;
        /// when SaveAll returns false the close is cancelled and the dialog stays open with the
        /// edits.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // _canceled is set by btnPrint_Click, the Cancelar button, so cancelling closes
            // without saving.
            if (_canceled == false)
            {
                e.Cancel = !SaveAll();
            }
            base.OnClosing(e);
        }
        /// <summary>
        /// Snapshot taken in OnLoad; null only if the form is closed before OnLoad has run.
        /// </summary>
        private PersonContactModel _previousModel;
        private bool _canceled;
        /// <summary>
        /// Returns true when nothing changed or when the permission-checked save reports success. A
        /// missing snapshot, or a snapshot without a contact id, means a new contact, so the insert
        /// permission is checked; otherwise the change permission is checked.
        /// </summary>
        bool SaveAll()
        {
            var model = _personContact.BuildModel<PersonContactModel>();

            // The rebuilt model is compared with the snapshot through Equals, so with no edits
            // nothing is written.
            if (!model.Equals(_previousModel))
            {
                if (_previousModel == null || _previousModel.MainModel.PersonContactId == null)
                {
                    // The save runs through PermissionManager.Evaluate with the method as a
                    // lambda, so the PermissionRequired attribute on InsertPersonContact can be
                    // checked before it runs.
                    if (!SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPersonContact(model), TimeSpan.Zero, false, 0L, true))
                        return false;
                }
                else
                {
                    if (!SingletonPattern<PermissionManager>.Instance.Evaluate(() => ChangePersonContact(model), TimeSpan.Zero, false, 0L, true))
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Needs the "Inserir" permission path; the record is written by the same CommitModel used
        /// for changes.
        /// </summary>
        [PermissionRequired("Relacionamento com Clientes\\Alunos\\Contatos\\Inserir")]
        public void InsertPersonContact(PersonContactModel model)
        {
            CommitModel(model, SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId);
        }
        /// <summary>
        /// Needs the "Alterar" permission path; it differs from InsertPersonContact only in that
        /// permission.
        /// </summary>
        [PermissionRequired("Relacionamento com Clientes\\Alunos\\Contatos\\Alterar")]
        public void ChangePersonContact(PersonContactModel model)
        {
            // The employee recorded on the contact and its interactions is the last authenticated
            // person, not the contact's existing employee.
            CommitModel(model, SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId);
        }
        /// <summary>
        /// Nothing is written when the input control rejects the model. The main record is saved
        /// first so PersonContactId holds a real id; each child row is then added, changed or
        /// deleted by its flags, and one final SaveChanges writes them.
        /// </summary>
        void CommitModel(PersonContactModel model, long employeeId)
        {
            if (_personContact.HasValidModel(model))
            {
                var ic = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
                var ctx = ic.Context;
                // An existing main record that is neither changed nor deleted is not written
                // again; its id is only copied so the child rows can use it.
                if (model.MainModel.PersonContactId != null && model.MainModel.IsChanged == false && model.MainModel.IsDeleted == false)
                {
                    PersonContactId = DataConvert.ToInt64(model.MainModel.PersonContactId, 0);
                }
                else
                {
                    var personContact = new PersonContact();
                    if (model.MainModel.PersonContactId != null)
                    {
                        // An existing contact is loaded from the context so that its tracked row
                        // is updated in place.
                        personContact = ctx.PersonContacts.Where(pc => pc.Id == model.MainModel.PersonContactId).FirstOrDefault();
                    }
                    if (personContact != null)
                    {
                        personContact.ContactDate = DataConvert.ToDateTime(model.MainModel.StartDate);
                        personContact.FinalDate = DataConvert.ToDateTime(model.MainModel.FinalDate);
                        personContact.ContactStatus = DataConvert.ToInt16(model.MainModel.Status, 0);
                        // PersonId comes from the property, which stays 0 unless a positive value
                        // was set before saving.
                        personContact.PersonId = PersonId;
                        personContact.EmployeeId = employeeId;
                        personContact.ContactNatureId = model.MainModel.ContactNatureId;
                        personContact.ContactOriginId = model.MainModel.ContactOriginId;
                        // The stored motivation is overwritten only when the model has one, so
                        // clearing it in the model leaves the old value in place.
                        if (model.MainModel.MotivationId != null)
                        {
                            personContact.ContactMotivationId = DataConvert.ToInt64(model.MainModel.MotivationId, 0);
                        }
                    }

                    // The entry state set below, not Add or Attach, decides whether SaveChanges
                    // inserts or updates the row.
                    ctx.PersonContacts.Add(personContact);


                    ctx.PersonContacts.Attach(personContact);


                    if (model.MainModel.PersonContactId != null)
                        ctx.Entry(personContact).State = System.Data.Entity.EntityState.Modified;
                    else
                        ctx.Entry(personContact).State = System.Data.Entity.EntityState.Added;

                    // This first save makes the contact's Id available before any child row is
                    // linked to it.
                    ctx.SaveChanges();

                    // PersonContactId is updated here so the child rows below and any later save
                    // use the saved contact's id.
                    PersonContactId = DataConvert.ToInt64(personContact.Id, 0);
                }

                // Only entries whose ModelState is Edit are considered; the IsChanged and
                // IsDeleted flags choose the action.
                foreach (var interaction in model.InteractionMainModels)
                {
                    if (interaction.ModelState == ModelStates.Edit)
                    {
                        // The row is skipped when it has an id and is neither changed nor deleted,
                        // or when it has no id and is deleted. For example, a row added and then
                        // deleted in the grid has no id and IsDeleted true, so it is never
                        // written; a new row with no id and no deletion passes.
                        if ((interaction.ContactInteractionId != null || interaction.IsDeleted == true) && (interaction.ContactInteractionId == null || (interaction.IsChanged == false && interaction.IsDeleted == false)))
                        {
                            continue;
                        }
                        var contactInteraction = new ContactInteraction();
                        if (interaction.ContactInteractionId != null)
                        {
                            contactInteraction = ctx.ContactInteractions.Where(ci => ci.Id == interaction.ContactInteractionId).FirstOrDefault();
                        }
                        if (contactInteraction != null)
                        {
                            contactInteraction.ContactDate = interaction.ContactDate;
                            contactInteraction.ContactType = DataConvert.ToInt16(interaction.ContactType, 0);

                            contactInteraction.Content = interaction.Content;

                            contactInteraction.PersonContactId = PersonContactId;
                            contactInteraction.EmployeeId = employeeId;
                            // The row is attached before its state is set so that the state
                            // applies to this instance.
                            ctx.ContactInteractions.Attach(contactInteraction);

                            // A row with no id becomes an insert, a deleted row with an id becomes
                            // a delete, and a changed row with an id becomes an update.
                            if (!(interaction.ContactInteractionId != null) && !interaction.IsDeleted)
                            {
                                ctx.Entry(contactInteraction).State = System.Data.Entity.EntityState.Added;
                            }
                            else
                            {
                                if (interaction.IsDeleted == true && interaction.ContactInteractionId != null)
                                {
                                    ctx.Entry(contactInteraction).State = System.Data.Entity.EntityState.Deleted;
                                    // Nothing more is done for a deleted row; its delete is
                                    // written by the final SaveChanges.
                                    continue;
                                }
                                if (interaction.IsChanged && interaction.ContactInteractionId != null && !interaction.IsDeleted)
                                {
                                    ctx.Entry(contactInteraction).State = System.Data.Entity.EntityState.Modified;
                                }
                            }
                        }
                    }
                }
                foreach (var ret in model.ReturnModels)
                {
                    if (ret.ModelState == ModelStates.Edit)
                    {
                        // Returns follow the same skip rule as interactions: existing and
                        // untouched, or new and already deleted, means nothing to write.
                        if ((ret.ContactReturnId != null || ret.IsDeleted == true) && (ret.ContactReturnId == null || (ret.IsChanged == false && ret.IsDeleted == false)))
                        {
                            continue;
                        }
                        var contactReturn = new ContactReturn();
                        if (ret.ContactReturnId != null)
                        {
                            contactReturn = ctx.ContactReturns.Where(cr => cr.Id == ret.ContactReturnId).FirstOrDefault();
                        }
                        if (contactReturn != null)
                        {
                            // Only the date and the contact link are copied; a return row stores
                            // no employee.
                            contactReturn.ReturnDate = ret.ReturnDate;

                            contactReturn.PersonContactId = PersonContactId;
                            ctx.ContactReturns.Attach(contactReturn);

                            if (!(ret.ContactReturnId != null) && !ret.IsDeleted)
                            {
                                ctx.Entry(contactReturn).State = System.Data.Entity.EntityState.Added;
                            }
                            else
                            {
                                if (ret.IsDeleted == true && ret.ContactReturnId != null)
                                {
                                    ctx.Entry(contactReturn).State = System.Data.Entity.EntityState.Deleted;

                                    continue;
                                }
                                if (ret.IsChanged && ret.ContactReturnId != null && !ret.IsDeleted)
                                {
                                    ctx.Entry(contactReturn).State = System.Data.Entity.EntityState.Modified;
                                }
                            }
                        }
                    }
                }

                foreach (var trial in model.TrialModels)
                {
                    if (trial.ModelState == ModelStates.Edit)
                    {
                        // Trials follow the same skip rule, but each insert, delete or update also
                        // sends a trial mail.
                        if ((trial.ContactTrialId != null || trial.IsDeleted == true) && (trial.ContactTrialId == null || (trial.IsChanged == false && trial.IsDeleted == false)))
                        {
                            continue;
                        }

                        var contactTrial = new ContactTrial();
                        // Filled only for an update, with the trial's values from the load-time
                        // snapshot, so the mail can show what was changed.
                        var ctBeforeChanges = new ContactTrial();
                        if (trial.ContactTrialId != null)
                        {
                            contactTrial = ctx.ContactTrials.Where(ct => ct.Id == trial.ContactTrialId).FirstOrDefault();
                        }

                        if (contactTrial != null)
                        {
                            contactTrial.TrialDate = trial.TrialDate;

                            // The stored activity is overwritten only when the model has one.
                            if (trial.ActivityId != null)
                            {
                                contactTrial.ActivityId = DataConvert.ToInt64(trial.ActivityId, 0);
                            }
                            contactTrial.EmployeeId = trial.EmployeeId;
                            contactTrial.Status = DataConvert.ToInt16(trial.Status, 0);
                            contactTrial.PersonContactId = PersonContactId;

                            ctx.ContactTrials.Attach(contactTrial);

                            if (!(trial.ContactTrialId != null) && !trial.IsDeleted)
                            {
                                ctx.Entry(contactTrial).State = System.Data.Entity.EntityState.Added;
                                // A new trial sends the Marked mail with no previous values.
                                EntityQueries.SendMailQueries.SendTrialMail(contactTrial, EnumTrialMail.Marked, null);
                            }
                            else
                            {
                                if (trial.IsDeleted == true && trial.ContactTrialId != null)
                                {
                                    ctx.Entry(contactTrial).State = System.Data.Entity.EntityState.Deleted;
                                    // A deleted trial sends the Dismissed mail with the values it
                                    // had when it was attached.
                                    EntityQueries.SendMailQueries.SendTrialMail(contactTrial, EnumTrialMail.Dismissed, null);

                                    continue;
                                }
                                if (trial.IsChanged && trial.ContactTrialId != null && !trial.IsDeleted)
                                {
                                    ctx.Entry(contactTrial).State = System.Data.Entity.EntityState.Modified;
                                    // The previous values are looked up in the snapshot by
                                    // ContactTrialId.
                                    var trialBeforeChanges = _previousModel.TrialModels.FirstOrDefault(pT => pT.ContactTrialId == trial.ContactTrialId);
                                    ctBeforeChanges.ActivityId = DataConvert.ToInt64(trialBeforeChanges.ActivityId, 0);
                                    ctBeforeChanges.EmployeeId = trialBeforeChanges.EmployeeId;
                                    ctBeforeChanges.Status = DataConvert.ToInt16(trialBeforeChanges.Status, 0);
                                    ctBeforeChanges.PersonContactId = DataConvert.ToInt64(trialBeforeChanges.PersonContactId, 0);
                                    ctBeforeChanges.TrialDate = trialBeforeChanges.TrialDate;
                                    ctBeforeChanges.Id = DataConvert.ToInt64(trialBeforeChanges.ContactTrialId, 0);

                                    // The Remarked mail receives both the new trial and the
                                    // rebuilt previous one.
                                    EntityQueries.SendMailQueries.SendTrialMail(contactTrial, EnumTrialMail.Remarked, ctBeforeChanges);
                                }
                            }
                        }
                    }
                }

                // One save writes every child insert, update and delete queued by the three loops.
                ctx.SaveChanges();

                ic.Free();
            }
        }
        /// <summary>
        /// Draws into a new bitmap the size of pbPicture. A given image is drawn inside the
        /// rectangle that GetRectInsideSameAspectRatio computes for the picture box size; with no
        /// image the avatar resource is stretched over the whole box.
        /// </summary>
        protected virtual void ShowPersonPicture(System.Drawing.Image img)
        {
            var bitmap = new System.Drawing.Bitmap(pbPicture.Width, pbPicture.Height);
            var graphics = System.Drawing.Graphics.FromImage(bitmap);
            if (img != null)
            {
                var imgSize = CalcsUtil.GetRectInsideSameAspectRatio(img.Width, img.Height, pbPicture.Width, pbPicture.Height, true);
                graphics.DrawImage(img, imgSize.X, imgSize.Y, imgSize.Width, imgSize.Height);
            }
            else
            {
                graphics.DrawImage(Caldazo.Academy.Lib.Properties.Resources.avatar, 0, 0, pbPicture.Width, pbPicture.Height);
            }

            pbPicture.Image = bitmap;
        }
        long _personId;
        /// <summary>
        /// Only positive ids are stored; 0 or a negative value leaves the previous id and starts no
        /// picture load.
        /// </summary>
        public long PersonId
        {
            get { return _personId; }
            set
            {
                if (value > 0)
                {
                    _personId = value;

                    // The picture is fetched through AsynchronousActionManager, and the second
                    // delegate receives the result as its state and shows it, with a null picture
                    // giving the avatar.
                    SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                    {
                        return PersonPicture.SelectByPerson(DataConvert.ToInt64(PersonId, 0)).Picture;
                    }, state =>
                    {
                        ShowPersonPicture(state as System.Drawing.Image);
                    });
                }
            }
        }
        public EnumDialogMode Mode { get; set; }

        /// <summary>
        /// This is the Cancelar button; its DialogResult is Cancel, so clicking it closes the form,
        /// and the flag set here makes OnClosing skip saving.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            _canceled = true;
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Timer timerAutoSave;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Button btnPrint;

        /// <summary>
        /// Builds the header with picture, title and description, the bottom bar with OK and
        /// Cancelar, the auto-save timer and the fill panel that FillSections uses.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlHeader = new System.Windows.Forms.Panel();
            pbPicture = new System.Windows.Forms.PictureBox();
            lblDescription = new System.Windows.Forms.Label();
            lblTitle = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            btnPrint = new System.Windows.Forms.Button();
            btOK = new System.Windows.Forms.Button();
            timerAutoSave = new System.Windows.Forms.Timer(components);
            mainPanel = new System.Windows.Forms.Panel();
            pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbPicture).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = System.Drawing.Color.White;
            pnlHeader.Controls.Add(pbPicture);
            pnlHeader.Controls.Add(lblDescription);
            pnlHeader.Controls.Add(lblTitle);
            pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            pnlHeader.Location = new System.Drawing.Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(659, 112);
            pnlHeader.TabIndex = 21;
            // 
            // pbPicture
            // 
            pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pbPicture.Location = new System.Drawing.Point(12, 12);
            pbPicture.Name = "pbPicture";
            pbPicture.Size = new System.Drawing.Size(93, 73);
            pbPicture.TabIndex = 4;
            pbPicture.TabStop = false;
            // 
            // lblDescription
            // 
            lblDescription.Location = new System.Drawing.Point(111, 52);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(380, 33);
            lblDescription.TabIndex = 1;
            lblDescription.Text = "Aqui você pode inserir, alterar e excluir registros de interações com o cliente, bem como marcar aulas experimentais e agendar novos contatos.";
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitle.Location = new System.Drawing.Point(111, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(142, 29);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Interações";
            // 
            // panel1
            // 
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(btOK);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 398);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(659, 64);
            panel1.TabIndex = 23;
            // 
            // btnPrint
            // 
            btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnPrint.Location = new System.Drawing.Point(572, 29);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(75, 23);
            btnPrint.TabIndex = 6;
            btnPrint.Text = "&Cancelar";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // btOK
            // 
            btOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btOK.Location = new System.Drawing.Point(491, 29);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(75, 23);
            btOK.TabIndex = 4;
            btOK.Text = "&OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += btOK_Click;
            // 
            // timerAutoSave
            // 
            timerAutoSave.Enabled = true;
            timerAutoSave.Interval = 60000;
            // 
            // mainPanel
            // 
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 112);
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new System.Drawing.Size(659, 286);
            mainPanel.TabIndex = 24;
            // 
            // DlgPersonContact
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(659, 462);
            Controls.Add(mainPanel);
            Controls.Add(pnlHeader);
            Controls.Add(panel1);
            Name = "DlgPersonContact";
            Text = "Contato com o Cliente";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbPicture).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
