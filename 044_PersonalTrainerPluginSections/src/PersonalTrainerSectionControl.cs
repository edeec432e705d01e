/*
 * Shows personal trainers in a paged, filterable grid and runs the actions for the selected
 * trainer. The constructor adds the toolbar buttons and wires up the filter, the edit input and
 * three collapsible sub-tables for plans, payments and pupils. It then sets up the grid columns
 * and loads the first page. The base table control calls back into the override hooks for page
 * data, page count, row refresh, selection, insertion and removal. A selection change passes the
 * row to the comment label, the edit control and all three sub-tables. Payment and removal run
 * through PermissionManager.Evaluate, and the methods they call carry their own PermissionRequired
 * attributes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using PersonalTrainerPlugin.Sections;
using PersonalTrainerPlugin.Sections.Dialogs;
using PersonalTrainerPlugin.Sections.Inputs;
using PersonalTrainerPlugin.Sections.SubSections;
using TalnoZa;
using TalnoZa.Patterns;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using DataConvert = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert;

namespace PersonalTrainerPlugin.Sections
{
    /// <summary>
    /// Section control for personal trainer records; viewing the section needs the permission named
    /// here, while payment and removal each name a further permission on their own methods.
    /// </summary>
    [PermissionRequired(@"Personal Trainer\Personal Trainers\Visualizar Seção")]
    public class PersonalTrainerSectionControl : TableSectionControl
    {

        #region Evento OnHistorySubTableRefreshTable

        /// <summary>
        /// Ocorre quando a tabela histórico de prestação do serviço do personal Trainer precisa ser atualizada.
        /// </summary>
        public event EventHandler OnHistorySubTableRefreshTable;

        #endregion

        private readonly GenericFilterControl _filter = new GenericFilterControl();
        private readonly PersonalTrainerDataInputControl _editControl = new PersonalTrainerDataInputControl();
        /// <summary>
        /// The plans sub-table comes from the finances plugin's factory, not from a constructor, so
        /// its concrete type is whatever that plugin returns.
        /// </summary>
        private readonly SubTableControl _schemeSubTableControl = TeldazoPlugins.Instance.FinancesPlugin.CreateSchemeSubTableControl();
        private readonly PaymentSubTableControl _historySubTableControl = new PaymentSubTableControl();
        private readonly RelPersonalTrainerPupilSubTableControl _relPersonalTrainerPupilSubTableControl = new RelPersonalTrainerPupilSubTableControl();
        private readonly ToolStripButton _btnDoPayment;
        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;
        private Label lblComments;
        private MotionHiddenContainer mhcHistory;
        private MotionHiddenContainer mhcScheme;
        private MotionHiddenContainer mhcPupils;
        private ToolStripButton _btnLessons;
        /// <summary>
        /// Written by RemovePersonalTrainer and read by OnRowRemoved right after the permission
        /// check, to pass the outcome of a call that returns nothing.
        /// </summary>
        private bool _wasPersonalTrainerRemoved;

        /// <summary>
        /// Order matters: InitializeComponent must create the containers and the image list before
        /// the body uses them, and RefreshTable comes last so the first page loads into a grid
        /// whose columns already exist.
        /// </summary>
        public PersonalTrainerSectionControl()
        {
            InitializeComponent();

            // Toolbar items go in at indexes 0 to 7, alternating button and separator: lessons,
            // payment, credits, presences, each followed by a separator.
            _btnLessons = new ToolStripButton("Registro de Aulas", null);
            InsertToolItem(0, _btnLessons);
            _btnLessons.Click += OnLessonsClick;

            InsertToolItem(1, new ToolStripSeparator());

            _btnDoPayment = new ToolStripButton("Pagamento", null);
            InsertToolItem(2, _btnDoPayment);

            _btnDoPayment.Click += OnDoPaymentClick;

            InsertToolItem(3, new ToolStripSeparator());

            var btnCredits = new ToolStripButton("Créditos para Aulas", null);
            InsertToolItem(4, btnCredits);
            btnCredits.Click += CreditsOnClick;

            InsertToolItem(5, new ToolStripSeparator());

            var btnPresences = new ToolStripButton("Presenças", null);
            InsertToolItem(6, btnPresences);
            btnPresences.Click += OnPresencesClick;
            
            InsertToolItem(7, new ToolStripSeparator());

            // This is a separate instance from _editControl; it is the one registered as the input
            // through AddInput, while _editControl is shown for editing the selected row.
            var dataInputControl = new PersonalTrainerDataInputControl
                                       {
                                           SectionOwner = this
                                       };

            _editControl.SectionOwner = this;
            AddInput("", dataInputControl);
            DeactivateTabExControl();
            TabSelected = 0;

            FilterControl = _filter;
            ConfigGridHeaders();
            mhcScheme.InnerControl = _schemeSubTableControl;
            _schemeSubTableControl.SectionOwner = this;
            mhcHistory.InnerControl = _historySubTableControl;
            _historySubTableControl.SectionOwner = this;
            mhcPupils.InnerControl = _relPersonalTrainerPupilSubTableControl;
            _relPersonalTrainerPupilSubTableControl.SectionOwner = this;
            // _editControl is put in Edit role and sized before it is first attached in
            // UpdateInputControls.
            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            RefreshTable();
        }

        private void OnDoPaymentClick(object sender, EventArgs e)
        {
            DataRow dataRow = SelectedRow();

            if (dataRow == null)
                return;

            // Payment runs only through the permission evaluation, with a timeout of
            // TimeSessionCritical seconds taken from the registry.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => DoPupilPayment(dataRow), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical), true);
        }

        /// <summary>
        /// Needs an open cashier; with none, it warns the user and returns before even looking at
        /// the row.
        /// </summary>
        [PermissionRequired(@"Secretaria\Alunos\Pagamentos\Receber")]
        public void DoPupilPayment(DataRow dataRow)
        {
            //Verifica se caixa está aberto
            if (!SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.HasValue)
            {
                MessageBox.Show(
                                    @"Não existe caixa aberto para realizar o pagamento do aluno. Certifique-se de ter um aberto antes de realizar a operação",
                                    @"Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dataRow == null)
                return;
            var dlgPayment = new DlgPayment
            {
                PersonalTrainerId = Convert.ToInt64(dataRow["ID"])
            };
            //Chama o diálogo de pagamento
            dlgPayment.ShowDialog();

            // Raised once the dialog closes, whatever the user did in it, so listeners can reload
            // the payment history.
            if (OnHistorySubTableRefreshTable != null)
                OnHistorySubTableRefreshTable(this, EventArgs.Empty);
        }

        private void CreditsOnClick(object sender, EventArgs eventArgs)
        {
            DataRow dataRow = SelectedRow();
            if (dataRow != null)
            {
                // The credits belong to the trainer's person record, not the trainer id; a missing
                // id falls back to 0 through DataConvert.
                var person = new PersonalTrainer(DataConvert.ToInt64(dataRow["id"], 0)).PersonId;

                // Fetches the balance of the personal-trainer credit type for that person and
                // disposes the dialog when it closes.
                using (var dlgPersonCredit = new DlgPersonCredit(PersonCreditUtil.GetPersonCredit(person, Caldazo.Academy.Lib.EnumsUtil.EnumCreditType.PersonalTrainerCredit)))
                {
                    dlgPersonCredit.ShowDialog();
                }
            }
        }

        private void OnPresencesClick(object sender, EventArgs eventArgs)
        {
            var dataRow = SelectedRow();
            if (dataRow != null)
            {
                ShowPresenceManager(dataRow);
            }
        }

        private void ShowPresenceManager(DataRow row)
        {
            using (var dlg = new DlgPresencesManager())
            {
                // Convert.ToInt64 throws on a null or DBNull ID, unlike the DataConvert calls in
                // the lessons and credits handlers.
                dlg.PersonalTrainerId = Convert.ToInt64(row["ID"]);
                dlg.ShowDialog();
            }
        }

        private void OnLessonsClick(object sender, EventArgs e)
        {
            DataRow dataRow = SelectedRow();
            if (dataRow != null)
            {
                using (var dlg = new DlgPersonalTrainerPresences())
                {
                    dlg.PersonalTrainerId = DataConvert.ToInt64(dataRow["id"], 0);

                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Fills the grid with one page, starting at offset and holding up to length rows; the
        /// filter text is used only when hasFilter is set, otherwise an empty string is passed.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(PersonalTrainer.SelectToGridView(offset, length, hasFilter ? _filter.FilterText : string.Empty));
            return -1;
        }

        private delegate int GetPagesCountHandler(int rowsPerPage, string find);

        /// <summary>
        /// Rotina que obtém o número de páginas de uma determinada busca.
        /// Esta rodina está com  a thread em modo de espera, 
        /// neste momento está usando a classe WaitThread criada para o sistema.
        /// Qualquer operação de tabela demorada é interessante usar o modo de espera pois é provavel que será necessário em algum momento forçar o cancelamento
        /// impedindo assim que o executavel aguarde o fim da operação.
        /// </summary>
        /// <param name="rowsPerPage">Total de registros por páginas.</param>
        /// <param name="hasFilter">Boolean que indica se possui filtro na tabela</param>
        /// <returns>Return a quantidade de páginas da tabela que possuem.</returns>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Wraps PersonalTrainer.GetPagesCount so that it runs through WaitThread; the argument
            // array must match the delegate's order: rows per page, then search text.
            WaitThread<int, GetPagesCountHandler> task = new WaitThread<int, GetPagesCountHandler>(this, PersonalTrainer.GetPagesCount);

            return task.Execute(new object[]
            {
                rowsPerPage, hasFilter ? _filter.FilterText : string.Empty
            });
        }

        /// <summary>
        /// Reloads the row from the database, swaps it into the grid and points the edit control at
        /// the fresh copy, so the grid and the editor show the same data.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var dr = PersonalTrainer.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, dr);
            _editControl.InputDataRow = dr;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            LoadLabel(dataRow);
            UpdateInputControls(dataRow);
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Evaluate runs RemovePersonalTrainer only when permitted; the flag it sets tells the
            // grid whether to drop the row. If the call is denied the flag stays false.
            _wasPersonalTrainerRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemovePersonalTrainer(dataRow));
            return _wasPersonalTrainerRemoved;
        }

        /// <summary>
        /// Column keys must match the field names returned by PersonalTrainer.SelectToGridView, and
        /// the widths are in pixels.
        /// </summary>
        private void ConfigGridHeaders()
        {

            AddColumnField("CODE", "Código", 100);
            AddColumnField("NAME", "Nome", 300);
            AddColumnField("COMMENTS", "Lembrete", 380);

            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Both the trainer and its person record are loaded before the confirmation prompt. On
        /// Yes, the trainer record is deleted first and then the person record.
        /// </summary>
        [PermissionRequired(@"Personal Trainer\Personal Trainers\Remover")]
        public void RemovePersonalTrainer(DataRow dataRow)
        {
            var personalTrainer = new PersonalTrainer(Convert.ToInt64(dataRow["ID"]));

            var person = new Person(Convert.ToInt64(personalTrainer.PersonId));
            if (MessageBox.Show(this, string.Format("Você deseja remover o registro do personal trainer '{0}' ?", dataRow["NAME"]), @"Atenção",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                personalTrainer.Delete();
                person.Delete();
                _wasPersonalTrainerRemoved = true;
            }
            else
            {
                _wasPersonalTrainerRemoved = false;
            }
        }

        /// <summary>
        /// The sub-tables get the row even when it is null. A null row also detaches the edit
        /// control and drops the trainer's name from the captions.
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            _historySubTableControl.Row = dataRow;
            _relPersonalTrainerPupilSubTableControl.Row = dataRow;
            _schemeSubTableControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcHistory.Caption = string.Format("Pagamentos do Personal Trainer {0}", dataRow["NAME"]);
                mhcPupils.Caption = string.Format("Alunos do Personal Trainer {0}", dataRow["NAME"]);
            }
            else
            {
                EditControl = null;
                mhcHistory.Caption = string.Format("Pagamentos do Personal Trainer");
                mhcPupils.Caption = string.Format("Alunos do Personal Trainer");
            }
        }
        /// <summary>
        /// Re-reads the new row from the database before inserting it, so the grid gets the stored
        /// values rather than the ones typed in.
        /// </summary>
        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            var dataRow = PersonalTrainer.SelectRow(newRow);
            LoadLabel(dataRow);
            InsertRow(dataRow);
        }

        /// <summary>
        /// Leaves the label untouched on a null row. An empty comment clears it; otherwise it shows
        /// the "Lembrete: " prefix followed by the comment.
        /// </summary>
        private void LoadLabel(DataRow dataRow)
        {
            if (dataRow == null) return;
            lblComments.Text = dataRow["COMMENTS"].ToString().Length > 0 ? "Lembrete: " : string.Empty;
            // Copies the comment one character at a time and adds a line break after every 100th
            // character; a 250-character comment gets breaks after characters 100 and 200, and a
            // comment of exactly 100 ends with a break.
            for (int i = 1; i <= dataRow["COMMENTS"].ToString().Length; i++)
            {
                lblComments.Text += dataRow["COMMENTS"].ToString().Substring(i - 1, 1) + (i % 100 == 0 ? Environment.NewLine : string.Empty);
            }
        }

        /// <summary>
        /// components owns the image list created in InitializeComponent, so disposing it releases
        /// the icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the comment label, the row icon list and three collapsed containers docked at the
        /// top, then sets the z-order of the panels through SetChildIndex.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalTrainerSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.lblComments = new System.Windows.Forms.Label();
            this.mhcHistory = new TalnoZa.MotionHiddenContainer();
            this.mhcPupils = new TalnoZa.MotionHiddenContainer();
            this.mhcScheme = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os registros de pers" +
                "onal trainers de sua academia.";
            this.hdHeader.Image = global::PersonalTrainerPlugin.Properties.Resources.coach;
            this.hdHeader.Size = new System.Drawing.Size(923, 73);
            this.hdHeader.Title = "Personal Trainers";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 173);
            this.mhcFilter.Size = new System.Drawing.Size(923, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Size = new System.Drawing.Size(923, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(923, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.lblComments);
            this.pnlInputsArea.Size = new System.Drawing.Size(923, 73);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblComments, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 220);
            this.dlvTable.Size = new System.Drawing.Size(923, 200);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 194);
            this.panel2.Size = new System.Drawing.Size(923, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 420);
            this.pnlUserArea.Controls.Add(this.mhcPupils);
            this.pnlUserArea.Controls.Add(this.mhcHistory);
            this.pnlUserArea.Controls.Add(this.mhcScheme);
            this.pnlUserArea.Size = new System.Drawing.Size(940, 386);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcScheme, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcHistory, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcPupils, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // lblComments
            // 
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblComments.Location = new System.Drawing.Point(428, 3);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(296, 70);
            this.lblComments.TabIndex = 2;
            this.lblComments.Text = "label";
            // 
            // mhcHistory
            // 
            this.mhcHistory.Caption = "Histórico de Pagamentos";
            this.mhcHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcHistory.Expanded = false;
            this.mhcHistory.InnerControl = null;
            this.mhcHistory.Location = new System.Drawing.Point(0, 133);
            this.mhcHistory.Name = "mhcHistory";
            this.mhcHistory.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcHistory.Size = new System.Drawing.Size(923, 20);
            this.mhcHistory.TabIndex = 14;
            // 
            // mhcPupils
            // 
            this.mhcPupils.Caption = "Alunos";
            this.mhcPupils.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcPupils.Expanded = false;
            this.mhcPupils.InnerControl = null;
            this.mhcPupils.Location = new System.Drawing.Point(0, 153);
            this.mhcPupils.Name = "mhcPupils";
            this.mhcPupils.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcPupils.Size = new System.Drawing.Size(923, 20);
            this.mhcPupils.TabIndex = 15;
            // 
            // mhcScheme
            // 
            this.mhcScheme.Caption = "Planos";
            this.mhcScheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcScheme.Expanded = false;
            this.mhcScheme.InnerControl = null;
            this.mhcScheme.Location = new System.Drawing.Point(0, 113);
            this.mhcScheme.Name = "mhcScheme";
            this.mhcScheme.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcScheme.Size = new System.Drawing.Size(923, 20);
            this.mhcScheme.TabIndex = 16;
            // 
            // PersonalTrainerSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Name = "PersonalTrainerSectionControl";
            this.Size = new System.Drawing.Size(940, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
