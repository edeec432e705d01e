using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Commit;
using Caldazo.Interaction.Lib.Containers;
using Caldazo.Interaction.Lib.Interaction.Models;
using TalnoZa.Patterns;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment
{
    /// <summary>
    /// Avaliação física de um aluno: dados gerais, anamnese, antropometria e análise postural, cada
    /// parte na sua fila de interação. Uma avaliação nova começa pela escolha do tipo
    /// (SelectAssessmentType); uma reavaliação copia as partes marcadas da última avaliação do
    /// aluno. Ao salvar, o modelo inteiro é gravado em uma transação como o XML que
    /// PhysicalAssessmentUtil.MountModel lê.
    /// </summary>
    public class DlgPhysicalAssessment : Form
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private Panel pnlButtons;
        private Button btOK;
        private Button btCancel;
        private TabControl tabAssessment;
        private TabPage tabGeneralData;
        private TabPage tabAnamnesis;
        private TabPage tabAnthropometry;
        private TabPage tabPostural;
        private InteractionQueueTabContainer containerGeneralData;
        private InteractionQueueTabContainer containerAnamnesis;
        private InteractionQueueTabContainer containerAnthropometry;
        private InteractionQueueTabContainer containerPostural;

        private GeneralDataInputControl _generalDataInput;
        private AnamnesisInputControl _anamnesisInput;
        private AnthropometryInputControl _anthropometryInput;
        private PosturalAssessmentInputControlNew _posturalInput;

        private PhysicalAssessmentModel _model;
        private EnumPhysicalAssessmentType _assessmentType;

        #endregion

        public DlgPhysicalAssessment()
        {
            InitializeComponent();
        }

        #region Properties

        public long PupilId { get; set; }

        /// <summary>
        /// 0 for a new assessment; after a save it holds the id of the saved one.
        /// </summary>
        public long PhysicalAssessmentId { get; set; }

        #endregion

        /// <summary>
        /// Opens the assessment: a new one (PhysicalAssessmentId 0) asks first for its type and
        /// returns without showing anything when that choice is cancelled.
        /// </summary>
        public void ShowPhysicalAssessment()
        {
            if (PhysicalAssessmentId == 0)
            {
                using (var dlgType = new SelectAssessmentType())
                {
                    // Shown without an owner. On cancel the method returns before LoadQueues, so
                    // _model stays unset and the form never opens.
                    if (dlgType.ShowDialog() != DialogResult.OK)
                        return;

                    _assessmentType = dlgType.AssessmentType;
                    // Must come before CopyLastAssessment, which writes into this model.
                    _model = CreatePupilModel();

                    if (_assessmentType == EnumPhysicalAssessmentType.Renew)
                        CopyLastAssessment(dlgType);
                }
            }
            else
            {
                var assessment = new Lib.DataObjects.PhysicalAssessment(PhysicalAssessmentId);
                // An existing assessment keeps its stored type, and its content comes back from
                // the saved XML.
                _assessmentType = (EnumPhysicalAssessmentType)assessment.PhysicalAssessmentType;
                _model = PhysicalAssessmentUtil.MountModel(PhysicalAssessmentId);
            }

            LoadQueues();
            // Modal; the result is not returned. After an OK save the caller finds the saved id in
            // PhysicalAssessmentId.
            ShowDialog();
        }

        /// <summary>
        /// A fresh model with the pupil's personal data, dated today, the next assessment in three
        /// months.
        /// </summary>
        private PhysicalAssessmentModel CreatePupilModel()
        {
            var model = new PhysicalAssessmentModel { PupilId = PupilId };
            var pupil = new Pupil(PupilId);
            var person = Person.Select(pupil.PersonId);

            model.GeneralData.Name = person.Name;
            // An empty gender is kept as null rather than an empty string; any other is
            // upper-cased.
            model.GeneralData.Gender = string.IsNullOrEmpty(person.Gender) ? null : person.Gender.ToUpper();
            try
            {
                model.GeneralData.Years = new AgeUtil(person.BirthDate).Years;
            }
            catch (ArgumentException)
            {
                // Birth date unknown or after today: the age stays to be typed.
            }
            model.GeneralData.ModelState = ModelStates.Modified;
            model.GeneralData.AssessmentDates.AssessmentDate = DateTime.Today;
            // AddMonths keeps the day where it can and clamps otherwise: 15/01 gives 15/04, and
            // 30/11 gives the last day of February.
            model.GeneralData.AssessmentDates.NextAssessmentDate = DateTime.Today.AddMonths(3);
            model.GeneralData.AssessmentDates.ModelState = ModelStates.Modified;
            return model;
        }

        /// <summary>
        /// Reavaliação: copies the parts checked in SelectAssessmentType from the pupil's last
        /// assessment; without an earlier assessment the new one starts blank.
        /// </summary>
        private void CopyLastAssessment(SelectAssessmentType dlgType)
        {
            long lastId = Lib.DataObjects.PhysicalAssessment.GetLast(PupilId);
            // An id of 0 or below means the pupil has no earlier assessment to copy.
            if (lastId <= 0)
                return;

            var last = PhysicalAssessmentUtil.MountModel(lastId);
            if (last == null)
                return;

            if (dlgType.GeneralData)
            {
                // Personal data and dates stay those of the new assessment.
                _model.GeneralData.Teacher = last.GeneralData.Teacher;
                _model.GeneralData.BloodPressure = last.GeneralData.BloodPressure;
                _model.GeneralData.ActivitiesFrequency = last.GeneralData.ActivitiesFrequency;
                _model.GeneralData.ActivitiesStatus = last.GeneralData.ActivitiesStatus;
                _model.GeneralData.Objectives = last.GeneralData.Objectives;
                _model.GeneralData.PersonOccupation = last.GeneralData.PersonOccupation;
            }
            if (dlgType.Anamenese)
                _model.AnamnesisGroup = last.AnamnesisGroup;
            if (dlgType.Imc)
                _model.AnthropometryGroup.Imc = last.AnthropometryGroup.Imc;
            if (dlgType.Bones)
            {
                _model.AnthropometryGroup.SimpleParts.Humerus = last.AnthropometryGroup.SimpleParts.Humerus;
                _model.AnthropometryGroup.SimpleParts.Femur = last.AnthropometryGroup.SimpleParts.Femur;
            }
            if (dlgType.Circunferences)
            {
                _model.AnthropometryGroup.DoubleParts = last.AnthropometryGroup.DoubleParts;
                _model.AnthropometryGroup.SimpleParts.Chest = last.AnthropometryGroup.SimpleParts.Chest;
                _model.AnthropometryGroup.SimpleParts.Waist = last.AnthropometryGroup.SimpleParts.Waist;
                _model.AnthropometryGroup.SimpleParts.Abdomen = last.AnthropometryGroup.SimpleParts.Abdomen;
                _model.AnthropometryGroup.SimpleParts.Hip = last.AnthropometryGroup.SimpleParts.Hip;
            }
            if (dlgType.Skinfolds)
            {
                _model.AnthropometryGroup.Skinfolds = last.AnthropometryGroup.Skinfolds;
                _model.AnthropometryGroup.Protocol = last.AnthropometryGroup.Protocol;
            }
            if (dlgType.PosturalAnalisys)
                _model.PosturalAnalisysGroup = last.PosturalAnalisysGroup;
            if (dlgType.Cardiorespiratory)
                _model.CardiorespiratoryGroup = last.CardiorespiratoryGroup;
        }

        /// <summary>
        /// Every queue edits the one model: general data and postural analysis their own part of
        /// it, anamnesis and anthropometry the whole (their items are bound by paths from the root).
        /// </summary>
        private void LoadQueues()
        {
            // A model mounted without a postural group, or with one whose drawing is null, gets
            // the defaults of a fresh PosturalAnalisysGroupModel, since the postural input is
            // loaded with this group.
            if (_model.PosturalAnalisysGroup == null)
                _model.PosturalAnalisysGroup = new PosturalAnalisysGroupModel();
            if (_model.PosturalAnalisysGroup.HumanAnatomyDrawing == null)
                _model.PosturalAnalisysGroup.HumanAnatomyDrawing = new PosturalAnalisysGroupModel().HumanAnatomyDrawing;

            // Queues from an earlier load are detached and disposed before new ones replace them.
            DisposeQueues();

            _generalDataInput = new GeneralDataInputControl();
            _generalDataInput.LoadModel(_model.GeneralData);
            containerGeneralData.InteractionQueue = _generalDataInput;

            _anamnesisInput = new AnamnesisInputControl();
            _anamnesisInput.LoadModel(_model);
            containerAnamnesis.InteractionQueue = _anamnesisInput;

            _anthropometryInput = new AnthropometryInputControl();
            _anthropometryInput.LoadModel(_model);
            containerAnthropometry.InteractionQueue = _anthropometryInput;

            _posturalInput = new PosturalAssessmentInputControlNew();
            _posturalInput.LoadModel(_model.PosturalAnalisysGroup);
            containerPostural.InteractionQueue = _posturalInput;

            tabAssessment.SelectedIndex = 0;
            Text = _assessmentType == EnumPhysicalAssessmentType.Renew ? "Reavaliação Física" : "Avaliação Física";
        }

        private void DisposeQueues()
        {
            foreach (var container in new[] { containerGeneralData, containerAnamnesis, containerAnthropometry, containerPostural })
            {
                var queue = container.InteractionQueue;
                if (queue == null)
                    continue;
                // Detached before disposing, so a container never holds a disposed queue.
                container.InteractionQueue = null;
                queue.Dispose();
            }
        }

        /// <summary>
        /// Collects the queues' items into the model and writes the assessment (insert or update)
        /// in one transaction.
        /// </summary>
        private void SaveAssessment()
        {
            _model.GeneralData = _generalDataInput.BuildModel<GeneralDataModel>();
            // The returned model is not kept: these two queues were loaded with _model itself, so
            // their items are bound into it.
            _anamnesisInput.BuildModel<PhysicalAssessmentModel>();
            _anthropometryInput.BuildModel<PhysicalAssessmentModel>();
            _model.PosturalAnalisysGroup = _posturalInput.BuildModel<PosturalAnalisysGroupModel>();
            _model.PupilId = PupilId;

            // Each anamnesis list ends in the queue's blank row ("Nova Patologia", …, still New),
            // which the built model holds too; only the entries typed in are saved.
            var anamnesis = _model.AnamnesisGroup.Anamnesis;
            anamnesis.Pathology = Entered(anamnesis.Pathology);
            anamnesis.Medicine = Entered(anamnesis.Medicine);
            anamnesis.AllergicReactions = Entered(anamnesis.AllergicReactions);
            anamnesis.Pains = Entered(anamnesis.Pains);
            anamnesis.AspectCardiorespiratory = Entered(anamnesis.AspectCardiorespiratory);
            anamnesis.SkeletalMuscle = Entered(anamnesis.SkeletalMuscle);
            anamnesis.OsteoArticular = Entered(anamnesis.OsteoArticular);
            anamnesis.SurgicalAspects = Entered(anamnesis.SurgicalAspects);

            byte[] data;
            using (var stream = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(PhysicalAssessmentModel));
                using (var writer = XmlWriter.Create(stream))
                    serializer.Serialize(writer, _model);
                // ToArray runs only after the writer's using has closed, which flushes its buffer
                // into the stream; read earlier, the XML could be cut short.
                data = stream.ToArray();
            }

            var generalData = _model.GeneralData;
            // Starts as the current id and is set from inside the transaction.
            // PhysicalAssessmentId changes only after Execute returns, so a failed save leaves it
            // as it was.
            long savedId = PhysicalAssessmentId;
            // The program's database (the one InitializeRemoteDatabase connects to, local or not).
            var transactionQueue = new TransactionQueue(SingletonPattern<AllThingsManager>.Instance.RemoteConnectionString);
            transactionQueue.Enqueue(trans =>
            {
                var assessment = PhysicalAssessmentId == 0
                                     ? new Lib.DataObjects.PhysicalAssessment { Transaction = trans }
                                     : new Lib.DataObjects.PhysicalAssessment(PhysicalAssessmentId) { Transaction = trans };
                assessment.PupilId = PupilId;
                assessment.PhysicalAssessmentDate = generalData.AssessmentDates.AssessmentDate;
                assessment.NextDate = generalData.AssessmentDates.NextAssessmentDate;
                // Without a teacher the employee id is saved as 0.
                assessment.EmployeeId = generalData.Teacher != null ? generalData.Teacher.EmployeeId : 0;
                assessment.PhysicalAssessmentType = (short)_assessmentType;
                assessment.PhysicalAssessmentData = data;

                if (PhysicalAssessmentId == 0)
                    assessment.Insert();
                else
                    assessment.Update();
                savedId = assessment.Id;
            });
            transactionQueue.Execute();

            // From here a second save would update the row just inserted instead of inserting
            // another.
            PhysicalAssessmentId = savedId;
        }

        /// <summary>
        /// Drops entries still in state New; null stays null. Three rows, the last being the blank
        /// New one, give an array of two.
        /// </summary>
        private static T[] Entered<T>(T[] models) where T : ModelBase
        {
            return models == null ? null : models.Where(m => m.ModelState != ModelStates.New).ToArray();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Any failure keeps the dialog open with the message, so the user can retry or cancel;
            // the model already holds what the queues built.
            try
            {
                SaveAssessment();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Não foi possível salvar a avaliação física:\n" + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
            // An etched line along the top edge separates the buttons from the tabs.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlButtons.Width, pnlButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The queues are built in LoadQueues, outside components, so they are disposed
                // here.
                DisposeQueues();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlButtons = new Panel();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.tabAssessment = new TabControl();
            this.tabGeneralData = new TabPage();
            this.tabAnamnesis = new TabPage();
            this.tabAnthropometry = new TabPage();
            this.tabPostural = new TabPage();
            this.containerGeneralData = new InteractionQueueTabContainer();
            this.containerAnamnesis = new InteractionQueueTabContainer();
            this.containerAnthropometry = new InteractionQueueTabContainer();
            this.containerPostural = new InteractionQueueTabContainer();
            this.pnlButtons.SuspendLayout();
            this.tabAssessment.SuspendLayout();
            this.tabGeneralData.SuspendLayout();
            this.tabAnamnesis.SuspendLayout();
            this.tabAnthropometry.SuspendLayout();
            this.tabPostural.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 622);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(984, 40);
            this.pnlButtons.TabIndex = 1;
            this.pnlButtons.Paint += new PaintEventHandler(this.pnlButtons_Paint);
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.Location = new Point(778, 9);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(94, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Salvar";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.Location = new Point(878, 9);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(94, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // tabAssessment
            // 
            this.tabAssessment.Controls.Add(this.tabGeneralData);
            this.tabAssessment.Controls.Add(this.tabAnamnesis);
            this.tabAssessment.Controls.Add(this.tabAnthropometry);
            this.tabAssessment.Controls.Add(this.tabPostural);
            this.tabAssessment.Dock = DockStyle.Fill;
            this.tabAssessment.Location = new Point(0, 0);
            this.tabAssessment.Name = "tabAssessment";
            this.tabAssessment.SelectedIndex = 0;
            this.tabAssessment.Size = new Size(984, 622);
            this.tabAssessment.TabIndex = 0;
            // 
            // tabGeneralData
            // 
            this.tabGeneralData.Controls.Add(this.containerGeneralData);
            this.tabGeneralData.Location = new Point(4, 22);
            this.tabGeneralData.Name = "tabGeneralData";
            this.tabGeneralData.Padding = new Padding(3);
            this.tabGeneralData.Size = new Size(976, 596);
            this.tabGeneralData.TabIndex = 0;
            this.tabGeneralData.Text = "Dados Gerais";
            // 
            // tabAnamnesis
            // 
            this.tabAnamnesis.Controls.Add(this.containerAnamnesis);
            this.tabAnamnesis.Location = new Point(4, 22);
            this.tabAnamnesis.Name = "tabAnamnesis";
            this.tabAnamnesis.Padding = new Padding(3);
            this.tabAnamnesis.Size = new Size(976, 596);
            this.tabAnamnesis.TabIndex = 1;
            this.tabAnamnesis.Text = "Anamnese";
            // 
            // tabAnthropometry
            // 
            this.tabAnthropometry.Controls.Add(this.containerAnthropometry);
            this.tabAnthropometry.Location = new Point(4, 22);
            this.tabAnthropometry.Name = "tabAnthropometry";
            this.tabAnthropometry.Padding = new Padding(3);
            this.tabAnthropometry.Size = new Size(976, 596);
            this.tabAnthropometry.TabIndex = 2;
            this.tabAnthropometry.Text = "Antropometria";
            // 
            // tabPostural
            // 
            this.tabPostural.Controls.Add(this.containerPostural);
            this.tabPostural.Location = new Point(4, 22);
            this.tabPostural.Name = "tabPostural";
            this.tabPostural.Padding = new Padding(3);
            this.tabPostural.Size = new Size(976, 596);
            this.tabPostural.TabIndex = 3;
            this.tabPostural.Text = "Análise Postural";
            // 
            // containers
            // 
            this.containerGeneralData.Dock = DockStyle.Fill;
            this.containerGeneralData.Location = new Point(3, 3);
            this.containerGeneralData.Size = new Size(970, 590);
            this.containerGeneralData.Name = "containerGeneralData";
            this.containerGeneralData.ButtonsBarVisible = false;
            this.containerGeneralData.ToolbarVisible = false;
            this.containerAnamnesis.Dock = DockStyle.Fill;
            this.containerAnamnesis.Location = new Point(3, 3);
            this.containerAnamnesis.Size = new Size(970, 590);
            this.containerAnamnesis.Name = "containerAnamnesis";
            this.containerAnamnesis.ButtonsBarVisible = false;
            this.containerAnamnesis.ToolbarVisible = false;
            this.containerAnthropometry.Dock = DockStyle.Fill;
            this.containerAnthropometry.Location = new Point(3, 3);
            this.containerAnthropometry.Size = new Size(970, 590);
            this.containerAnthropometry.Name = "containerAnthropometry";
            this.containerAnthropometry.ButtonsBarVisible = false;
            this.containerAnthropometry.ToolbarVisible = false;
            this.containerPostural.Dock = DockStyle.Fill;
            this.containerPostural.Location = new Point(3, 3);
            this.containerPostural.Size = new Size(970, 590);
            this.containerPostural.Name = "containerPostural";
            this.containerPostural.ButtonsBarVisible = false;
            this.containerPostural.ToolbarVisible = false;
            // 
            // DlgPhysicalAssessment
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(984, 662);
            this.Controls.Add(this.tabAssessment);
            this.Controls.Add(this.pnlButtons);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MinimizeBox = false;
            this.Name = "DlgPhysicalAssessment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Avaliação Física";
            this.pnlButtons.ResumeLayout(false);
            this.tabAssessment.ResumeLayout(false);
            this.tabGeneralData.ResumeLayout(false);
            this.tabAnamnesis.ResumeLayout(false);
            this.tabAnthropometry.ResumeLayout(false);
            this.tabPostural.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
