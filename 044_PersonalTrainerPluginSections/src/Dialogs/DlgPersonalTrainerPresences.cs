using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using PersonalTrainerPlugin.Sections.Inputs;
using TalnoZa.ListView;

namespace PersonalTrainerPlugin.Sections.Dialogs
{
    /// <summary>
    /// The lessons of one personal trainer (the pupils registered in them) in a period, where a
    /// pupil is registered in the trainer's lesson (PersonalLessonInputControl) or a registration
    /// is changed. The lessons of a closed period are the ones its receipt lists.
    /// </summary>
    public class DlgPersonalTrainerPresences : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblDescription;
        private ToolStrip toolStrip;
        private ToolStripButton tsbInsert;
        private ToolStripButton tsbEdit;
        private Label lblPeriod;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpEndDate;
        private Button btnSearch;
        private DataListView dlvTable;
        private Button btnClose;
        private long _personalTrainerId;

        public DlgPersonalTrainerPresences()
        {
            InitializeComponent();
            dlvTable.AddColumnField("LESSON_DATE", "Data", "{0:dd/MM/yyyy HH:mm}", 120, HorizontalAlignment.Left);
            dlvTable.AddColumnField("PUPIL_CODE", "Código", 80);
            dlvTable.AddColumnField("PUPIL_NAME", "Aluno", 250);
            // The month so far.
            dtpStartDate.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpEndDate.Value = DateTime.Today;
        }

        public long PersonalTrainerId
        {
            get { return _personalTrainerId; }
            set
            {
                _personalTrainerId = value;
                lblTitle.Text = "Aulas do Personal Trainer " + Person.GetFromPersonalTrainerId(value).Name;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshList();
        }

        private void RefreshList()
        {
            dlvTable.DataSource = PersonalLesson.SelectToGridView(string.Empty, _personalTrainerId, 0,
                                                                  dtpStartDate.Value.Date, dtpEndDate.Value.Date.AddDays(1).AddSeconds(-1));
        }

        private void OnSearchClick(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void OnInsertClick(object sender, EventArgs e)
        {
            ShowInput("Registrar Aluno em Aula...", new PersonalLessonInputControl
            {
                InputRole = InputControl.InputRoles.Insert,
                PersonalTrainerId = _personalTrainerId
            });
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Selecione a aula que deseja alterar.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ShowInput("Alterar Aula do Aluno...", new PersonalLessonInputControl
            {
                InputRole = InputControl.InputRoles.Edit,
                PersonalTrainerId = _personalTrainerId,
                InputDataRow = (DataRow)dlvTable.SelectedItems[0].Tag
            });
        }

        private void ShowInput(string text, PersonalLessonInputControl input)
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = text;
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";
                dlg.InnerControl = input;
                dlg.ShowDialog(this);
            }
            // Reloaded however the input was closed, so what was saved shows up.
            RefreshList();
        }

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
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.toolStrip = new ToolStrip();
            this.tsbInsert = new ToolStripButton();
            this.tsbEdit = new ToolStripButton();
            this.lblPeriod = new Label();
            this.dtpStartDate = new DateTimePicker();
            this.dtpEndDate = new DateTimePicker();
            this.btnSearch = new Button();
            this.dlvTable = new DataListView();
            this.btnClose = new Button();
            this.pnlHeader.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(524, 53);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Aulas do Personal Trainer";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Registre aqui os alunos que fizeram aula com o personal trainer.";
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = DockStyle.None;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.tsbInsert, new ToolStripSeparator(), this.tsbEdit });
            this.toolStrip.Location = new Point(12, 60);
            this.toolStrip.Name = "toolStrip";
            // 
            // tsbInsert
            // 
            this.tsbInsert.Name = "tsbInsert";
            this.tsbInsert.Text = "Registrar Aluno em Aula";
            this.tsbInsert.Click += new EventHandler(this.OnInsertClick);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Text = "Alterar";
            this.tsbEdit.Click += new EventHandler(this.OnEditClick);
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new Point(12, 96);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Text = "Período:";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "dd/MM/yyyy";
            this.dtpStartDate.Format = DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new Point(70, 92);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new Size(94, 20);
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "dd/MM/yyyy";
            this.dtpEndDate.Format = DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new Point(172, 92);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new Size(94, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new Point(274, 90);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Text = "&Filtrar";
            this.btnSearch.Click += new EventHandler(this.OnSearchClick);
            // 
            // dlvTable
            // 
            this.dlvTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dlvTable.Location = new Point(12, 120);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.Size = new Size(500, 240);
            this.dlvTable.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(437, 371);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "&Fechar";
            // 
            // DlgPersonalTrainerPresences
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(524, 406);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.pnlHeader);
            this.MinimizeBox = false;
            this.Name = "DlgPersonalTrainerPresences";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Registro de Aulas";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
