/*
 * Shows a pupil's training sheet full-screen on a secondary monitor without stealing focus,
 * listing the exercises of one training at a time and offering print, next-training and hide
 * actions. Setting FicheId or calling SendPupilId loads a Fiche, picks its training through
 * GetNextTrainingId, fills the header labels and pupil panel, then asks Fiche.SelectToGridView for
 * the grid rows of that fiche and training. Commands arrive as keystrokes through SendKey or as
 * clicks on the option panels, and the clicks are honored only in touchscreen mode. In biometric
 * mode without a keyboard, timerClose hides the window after its interval, and a new scan restarts
 * it. Close requests only hide the form, so one instance is reused.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs
{
    #region

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using TalnoZa.ListView;
    using TalnoZa.Patterns;
    using KeyboardHook;
    using Lib.DataObjects;
    using Lib.Print;
    using Lib.RegistryData;
    using Util;
    using Lib.Util;
    using Properties;
    using System.Globalization;
    using TalnoZa.Extensions;

    #endregion

    public class DlgSelfServiceFiche : Form
    {
        /// <summary>
        /// Fiche shown on screen; RefreshAll skips the grid while this is zero or negative.
        /// </summary>
        private long _lngFicheId;
        /// <summary>
        /// Training whose rows fill the grid and which every print call receives as its single
        /// training id.
        /// </summary>
        private long _currentTrainingId;
        private string _pupilName;
        /// <summary>
        /// Pupil of the last load, compared in SendPupilId to tell a repeated scan from a new
        /// pupil; starts at zero.
        /// </summary>
        private long _lngPupilId;
        /// <summary>
        /// Set by SelectFicheById; GetNextTrainingId is called on it by SendKey, SendPupilId and
        /// pnlNextTraining_Click, so a fiche must be loaded before those paths run.
        /// </summary>
        private Fiche _fiche;

        /// <summary>
        /// Returning true makes Show display the window without activating it, so keyboard focus
        /// stays where it was.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public DlgSelfServiceFiche()
        {
            InitializeComponent();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Overrides the designer value of true set by InitializeComponent just above, so
                // FillTable leaves rows unselected.
                dlvTable.SelectFirstRowOnFill = false;

                ConfigGridHeaders();
                hdHeader.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);
                panel1.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);
                // Resolução da tela cheia
                WindowState = FormWindowState.Normal;
                // Picks the first screen that is not the primary one, falling back to the primary
                // screen when only one exists. Bounds are set before maximizing so the window
                // maximizes on that screen.
                Load += (o, args) =>
                {
                    var secondaryScreen = Screen.AllScreens.FirstOrDefault(screen => !Equals(screen, Screen.PrimaryScreen)) ?? Screen.PrimaryScreen;
                    var rect = secondaryScreen.Bounds;
                    SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
                    WindowState = FormWindowState.Maximized;
                };
            }
            // Runs on both show and hide; it queues a focus call on the main form's thread to give
            // focus back to LastActiveForm, or to the main form when none was recorded. Nothing is
            // queued when the last active form was DlgSelfService.
            VisibleChanged += (sender, args) =>
            {
                if (WaitThread.MainForm != null && WaitThread.MainForm.Created)
                {
                    var form = LastActiveForm;
                    if (!(LastActiveForm is DlgSelfService))
                    {
                        WaitThread.MainForm.BeginInvoke(form != null ? new Action(() => form.Focus()) : new Action(() => WaitThread.MainForm.Focus()));
                    }
                }
            };

            if (SingletonPattern<AppRegistry>.Instance.TotemTouchscreen)
            {
                pnlPrintClose.Cursor = Cursors.Hand;
                pnlPrint.Cursor = Cursors.Hand;
                pnlNextTraining.Cursor = Cursors.Hand;
                pnlClose.Cursor = Cursors.Hand;
            }
        }

        public Form LastActiveForm { get; set; }

        /// <summary>
        /// ActiveForm is captured before Show so the VisibleChanged handler knows where to return
        /// focus.
        /// </summary>
        public void ShowWithoutFocus()
        {
            LastActiveForm = ActiveForm;
            Show();
        }

        public void HideWithoutFocus()
        {
            LastActiveForm = ActiveForm;
            Hide();
        }

        private readonly TrainingColors _colors = new TrainingColors();

        /// <summary>
        /// Assigning reloads the sheet at once, which in biometric-without-keyboard mode also
        /// prints it and starts the auto-hide timer.
        /// </summary>
        public long FicheId
        {
            get { return _lngFicheId; }
            set
            {
                _lngFicheId = value;
                LoadFiche();
            }
        }

        /// <summary>
        /// Loads the fiche and its training, fills the grid, and in biometric-without-keyboard mode
        /// prints (unless print is false), arms timerClose, swaps the option text for the
        /// fingerprint instructions and hides the four option icons. SendPupilId passes false so a
        /// scan that switches pupils does not print.
        /// </summary>
        private void LoadFiche(bool print = true)
        {
            // Carrega a ficha
            SelectFicheById(_lngFicheId);

            // Atualiza a tabela
            RefreshAll();

            // Imprimir o treino
            if (SingletonPattern<AppRegistry>.Instance.TotemBiometric && !SingletonPattern<AppRegistry>.Instance.TotemKeyboard)
            {
                if (print)
                {
                    var printFiche = new PrintFiche();
                    printFiche.Print(_lngFicheId, new[] { _currentTrainingId });
                }
                timerClose.Enabled = true;
                timerClose.Start();
                lbOptions.Text = "Fechar - Posicione um dedo diferente no leitor    Manter aberto - Posicione o mesmo dedo no leitor";
                pictureBox1.Visible = pictureBox2.Visible = pictureBox3.Visible = pictureBox4.Visible = false;
            }

        }

        private void ConfigGridHeaders()
        {
            AddColumnField("TRAINING_NAME", "Treino", 50);
            AddColumnField("EXERCISE_ORDER", "Ordem", 50);
            AddColumnField("EXERCISE_NAME", "Exercicio", 200);
            AddColumnField("GROUP_NAME", "Grupo", 100);
            AddColumnField("EXERCISE_REPEAT", "Séries", 100);
            AddColumnField("EXERCISE_LOAD", "Cargas", 100);
            AddColumnField("EQUIPMENT_NAME", "Equipamento", 120);
            AddColumnField("OBSERVATIONS", "Observações", 250);
            SetImageIcon(imageListIcon);
        }

        protected void SetImageIcon(ImageList ilsImages)
        {
            dlvTable.IconField = "NO_FIELD";
            dlvTable.SmallImageList = ilsImages;
        }

        protected void AddColumnField(string strFiled, string strAlias, int intWidth)
        {
            dlvTable.AddColumnField(strFiled, strAlias, intWidth);
        }

        public void SelectFicheById(long lngFicheId)
        {
            _fiche = new Fiche(lngFicheId);

            // Passing -1 as the current training is how the initial training is obtained; the
            // result must be stored before RefreshAll runs, since the grid query uses
            // _currentTrainingId.
            var trainingId = _fiche.GetNextTrainingId(-1);
            _currentTrainingId = trainingId;
            LoadTrainingData(trainingId);
        }

        private void LoadTrainingData(long trainingId)
        {
            var training = new Training(trainingId);

            // Dados da Ficha
            lbTraining.Text = "Treino :" + training.Name;
            lbInitialDate.Text = "Data de inicio: " + _fiche.InitialDate.ToString("dd/MM/yyyy");
            // Dates are compared as dd/MM/yyyy strings, so an expiration on DateTime.MaxValue's
            // day (31/12/9999) shows "Não informado" instead of a date.
            lbExpirationDate.Text = "Data de expiração: " + (_fiche.ExpirationDate.ToString("dd/MM/yyyy") == DateTime.MaxValue.ToString("dd/MM/yyyy") ? "Não informado" : _fiche.ExpirationDate.ToString("dd/MM/yyyy"));
            lbInterval.Text = "Intervalo de descanso: " + _fiche.Interval;
            // A SessionMax of 1000 prints as "Não informado", e.g. 3 sessions give "Sessões: 3/Não
            // informado"; other values give e.g. "Sessões: 3/12".
            lblSession.Text = "Sessões: " + _fiche.SessionCount + "/" + (_fiche.SessionMax.ToString(CultureInfo.InvariantCulture) == "1000" ? "Não informado" : _fiche.SessionMax.ToString(CultureInfo.InvariantCulture));

            // Dados do aluno
            if (_fiche.PupilId > 0 && _fiche.PupilId.HasValue)
                if (_fiche.PupilId != null)
                {
                    var pupil = new Pupil(_fiche.PupilId.Value);
                    LoadPupil(pupil);
                    _lngPupilId = pupil.Id;
                    _pupilName = Person.GetFromPupilId(pupil.Id).Name;

                    hdHeader.Title = "Ficha de Treinamento de  " + _pupilName;
                    this.Text = "Treino de " + Person.GetFromPupilId(pupil.Id).Name;
                }
        }

        /// <summary>
        /// Builds lbPupilData as three CRLF-separated sections, goals, activities and anamnesis
        /// question/answer pairs, appending one line per related row. The picture falls back to
        /// Resources.avatar when the person has none and is resized to the picture box.
        /// </summary>
        private void LoadPupil(Pupil pupil)
        {
            var person = Person.GetFromPupilId(pupil.Id);

            // Imagem
            pbPicture.Image = ImageUtil.Resizer(PersonPicture.SelectByPerson(person.Id).Picture ?? Resources.avatar, pbPicture.Width, pbPicture.Height);

            // Exibe os Objetivos
            lbPupilData.Text = string.Format("Objetivos:{0}", "\r\n");
            RelPupilGoal.SelectByPupil(pupil.Id).ForEach(relPupilGoal => lbPupilData.Text += string.Format(new Goal(relPupilGoal.GoalID).Name + "{0}", "\r\n"));
            lbPupilData.Text += string.Format("{0}Atividades:{1}", "\r\n", "\r\n");
            RelPupilActivity.SelectByPupil(pupil.Id).ForEach(relPupilActivity => lbPupilData.Text += string.Format(new Activity(relPupilActivity.ActivityId).Name + "{0}", "\r\n"));

            // Exibe a Anamenese
            lbPupilData.Text += string.Format("{0}Anamenese:{1}", "\r\n", "\r\n");
            RelPupilIllnessAnswer.SelectByPupil(pupil.Id).ForEach(relPupilIlnessAnswer =>
            {
                var ilnessAnswer = new IllnessAnswer(relPupilIlnessAnswer.IllnessAnswerID);
                var illness = new Illness(ilnessAnswer.IllnessID);
                lbPupilData.Text += string.Format(illness.Question + " " + ilnessAnswer.Answer + "{0}", "\r\n");
            });
        }

        /// <summary>
        /// Reloads only the grid; the header labels are set separately by LoadTrainingData.
        /// </summary>
        private void RefreshAll()
        {
            if (_lngFicheId <= 0) return;

            var dataSource = Fiche.SelectToGridView(string.Empty, _lngFicheId, _currentTrainingId);
            FillTable(dataSource);
        }

        protected void FillTable(DataSet dataSource)
        {
            // The color helper is reset before binding so each fill starts its color assignment
            // afresh for the rows that ItemFill will color.
            _colors.Reset();
            dlvTable.DataSource = dataSource;

            if (dlvTable.SelectFirstRowOnFill && dlvTable.Items.Count > 0)
                dlvTable.Items[0].Selected = true;
        }

        /// <summary>
        /// Raised by the grid per filled row; the row's text color comes from _colors keyed by its
        /// TRAINING_NAME value.
        /// </summary>
        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            var lviCurrent = e.Item;
            lviCurrent.ForeColor = _colors.GetColor(e.Row["TRAINING_NAME"].ToString());
        }

        /// <summary>
        /// Keys map to the option panels: '1' prints and hides, '2' prints, '3' advances the grid
        /// to the next training, '4' hides; any other key is ignored. Unlike the click handlers, no
        /// touchscreen check applies.
        /// </summary>
        internal void SendKey(KeyboardWatcherArgs e)
        {
            if (e.KeyChar == '1') // Imprimir e fechar
            {
                var printFiche = new PrintFiche();
                printFiche.Print(_lngFicheId, new[] { _currentTrainingId });
                HideWithoutFocus();
            }
            else if (e.KeyChar == '2') // Somente imprimir
            {
                var printFiche = new PrintFiche();
                printFiche.Print(_lngFicheId, new[] { _currentTrainingId });
            }
            else if (e.KeyChar == '3')
            {
                // Only the grid is reloaded here, so lbTraining and the other header labels keep
                // the previous training's text.
                var trainingId = _fiche.GetNextTrainingId(_currentTrainingId);
                _currentTrainingId = trainingId;
                RefreshAll();
            }
            else if (e.KeyChar == '4')
            {
                HideWithoutFocus();
            }
        }

        /// <summary>
        /// Handles a recognized pupil: the same pupil as before advances to the next training of
        /// the loaded fiche; another pupil loads the fiche from PrintFiche.GetFicheToPrint without
        /// printing. Any exception is discarded, leaving whatever was already updated in place.
        /// </summary>
        internal void SendPupilId(long pupilId)
        {
            try
            {
                if (SingletonPattern<AppRegistry>.Instance.TotemBiometric && !SingletonPattern<AppRegistry>.Instance.TotemKeyboard)
                {
                    // Toggling Enabled off and on restarts the countdown, so the full interval
                    // runs again from this scan.
                    timerClose.Enabled = false;
                    timerClose.Enabled = true;
                    timerClose.Start();
                }

                if (pupilId == _lngPupilId) // não carrega do banco se for o mesmo aluno anterior.
                {
                    // Carrega o Próximo Treino
                    var nextTrainingId = _fiche.GetNextTrainingId(_currentTrainingId);
                    _currentTrainingId = nextTrainingId;

                    // Busca os Dados do Próximo Treino
                    LoadTrainingData(nextTrainingId);
                    RefreshAll();
                }
                else //Carrega caso seja outro aluno
                {
                    _lngPupilId = pupilId;
                    var fiche = PrintFiche.GetFicheToPrint(pupilId);
                    if (fiche != null)
                    {
                        // Set directly instead of through FicheId so the print-free LoadFiche
                        // overload can be used.
                        _lngFicheId = fiche.Id;
                        LoadFiche(false);//Não imprime o treinamento automaticamente.
                    }
                }
            }
            catch (Exception) { };

        }

        /// <summary>
        /// Stopped first so the hide happens once per arming; LoadFiche or SendPupilId re-arm it.
        /// </summary>
        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            HideWithoutFocus();
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the instance and its loaded data alive for the
        /// next ShowWithoutFocus.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            Visible = false;
        }

        /// <summary>
        /// Prints the current training and hides; the designer wires the panel, its picture and its
        /// label to this handler so a tap anywhere on the button works.
        /// </summary>
        private void pnlPrintClose_Click(object sender, EventArgs e)
        {
            if (SingletonPattern<AppRegistry>.Instance.TotemTouchscreen)
            {
                var printFiche = new PrintFiche();
                printFiche.Print(_lngFicheId, new[] { _currentTrainingId });
                HideWithoutFocus();
            }
        }

        /// <summary>
        /// Prints the current training and keeps the window open.
        /// </summary>
        private void pnlPrint_Click(object sender, EventArgs e)
        {
            if (SingletonPattern<AppRegistry>.Instance.TotemTouchscreen)
            {
                var printFiche = new PrintFiche();
                printFiche.Print(_lngFicheId, new[] { _currentTrainingId });
            }
        }

        /// <summary>
        /// Same advance as key '3': grid only, header labels unchanged.
        /// </summary>
        private void pnlNextTraining_Click(object sender, EventArgs e)
        {
            if (SingletonPattern<AppRegistry>.Instance.TotemTouchscreen)
            {
                var trainingId = _fiche.GetNextTrainingId(_currentTrainingId);
                _currentTrainingId = trainingId;
                RefreshAll();
            }
        }

        /// <summary>
        /// Hides through HideWithoutFocus so the focus handling in VisibleChanged still runs.
        /// </summary>
        private void pnlClose_Click(object sender, EventArgs e)
        {
            if (SingletonPattern<AppRegistry>.Instance.TotemTouchscreen)
            {
                HideWithoutFocus();
            }
        }

        #region Designer
        /// <summary>
        /// Holds imageListIcon and timerClose, which are disposed together in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelPupilData;
        protected System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Label lbPupilData;
        private System.Windows.Forms.Label lbTraining;
        protected TalnoZa.ListView.DataListView dlvTable;
        protected Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private System.Windows.Forms.Panel pnlFicheData;
        private System.Windows.Forms.Label lblSession;
        private System.Windows.Forms.Label lbInterval;
        private System.Windows.Forms.Label lbExpirationDate;
        private System.Windows.Forms.Label lbInitialDate;
        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.Label lbOptions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel pnlPrintClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlNextTraining;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlPrint;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Clean resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSelfServiceFiche));
            this.panelPupilData = new System.Windows.Forms.Panel();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.lbPupilData = new System.Windows.Forms.Label();
            this.lbTraining = new System.Windows.Forms.Label();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.pnlFicheData = new System.Windows.Forms.Panel();
            this.lblSession = new System.Windows.Forms.Label();
            this.lbInterval = new System.Windows.Forms.Label();
            this.lbExpirationDate = new System.Windows.Forms.Label();
            this.lbInitialDate = new System.Windows.Forms.Label();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.lbOptions = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlNextTraining = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pnlPrint = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlPrintClose = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.panelPupilData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnlFicheData.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlClose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pnlNextTraining.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlPrintClose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPupilData
            // 
            this.panelPupilData.AllowDrop = true;
            this.panelPupilData.BackColor = System.Drawing.Color.White;
            this.panelPupilData.Controls.Add(this.pbPicture);
            this.panelPupilData.Controls.Add(this.lbPupilData);
            this.panelPupilData.Controls.Add(this.lbTraining);
            this.panelPupilData.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelPupilData.Location = new System.Drawing.Point(0, 73);
            this.panelPupilData.Name = "panelPupilData";
            this.panelPupilData.Size = new System.Drawing.Size(200, 410);
            this.panelPupilData.TabIndex = 9;
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbPicture.Location = new System.Drawing.Point(15, 12);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(160, 120);
            this.pbPicture.TabIndex = 79;
            this.pbPicture.TabStop = false;
            // 
            // lbPupilData
            // 
            this.lbPupilData.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.lbPupilData.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPupilData.Location = new System.Drawing.Point(12, 175);
            this.lbPupilData.Name = "lbPupilData";
            this.lbPupilData.Size = new System.Drawing.Size(163, 109);
            this.lbPupilData.TabIndex = 1;
            this.lbPupilData.Text = "Dados";
            // 
            // lbTraining
            // 
            this.lbTraining.AutoSize = true;
            this.lbTraining.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTraining.Location = new System.Drawing.Point(12, 146);
            this.lbTraining.Name = "lbTraining";
            this.lbTraining.Size = new System.Drawing.Size(72, 18);
            this.lbTraining.TabIndex = 0;
            this.lbTraining.Text = "Idade: 38";
            // 
            // dlvTable
            // 
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.HideSelection = false;
            this.dlvTable.Location = new System.Drawing.Point(200, 153);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.ShowItemToolTips = true;
            this.dlvTable.Size = new System.Drawing.Size(754, 330);
            this.dlvTable.TabIndex = 10;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            // 
            // pnlFicheData
            // 
            this.pnlFicheData.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFicheData.Controls.Add(this.lblSession);
            this.pnlFicheData.Controls.Add(this.lbInterval);
            this.pnlFicheData.Controls.Add(this.lbExpirationDate);
            this.pnlFicheData.Controls.Add(this.lbInitialDate);
            this.pnlFicheData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFicheData.Location = new System.Drawing.Point(200, 112);
            this.pnlFicheData.Name = "pnlFicheData";
            this.pnlFicheData.Size = new System.Drawing.Size(754, 41);
            this.pnlFicheData.TabIndex = 12;
            // 
            // lblSession
            // 
            this.lblSession.AutoSize = true;
            this.lblSession.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSession.Location = new System.Drawing.Point(567, 15);
            this.lblSession.Name = "lblSession";
            this.lblSession.Size = new System.Drawing.Size(35, 13);
            this.lblSession.TabIndex = 10;
            this.lblSession.Text = "label4";
            // 
            // lbInterval
            // 
            this.lbInterval.AutoSize = true;
            this.lbInterval.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbInterval.Location = new System.Drawing.Point(362, 14);
            this.lbInterval.Name = "lbInterval";
            this.lbInterval.Size = new System.Drawing.Size(35, 13);
            this.lbInterval.TabIndex = 2;
            this.lbInterval.Text = "label4";
            // 
            // lbExpirationDate
            // 
            this.lbExpirationDate.AutoSize = true;
            this.lbExpirationDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbExpirationDate.Location = new System.Drawing.Point(179, 14);
            this.lbExpirationDate.Name = "lbExpirationDate";
            this.lbExpirationDate.Size = new System.Drawing.Size(35, 13);
            this.lbExpirationDate.TabIndex = 1;
            this.lbExpirationDate.Text = "label3";
            // 
            // lbInitialDate
            // 
            this.lbInitialDate.AutoSize = true;
            this.lbInitialDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbInitialDate.Location = new System.Drawing.Point(25, 15);
            this.lbInitialDate.Name = "lbInitialDate";
            this.lbInitialDate.Size = new System.Drawing.Size(35, 13);
            this.lbInitialDate.TabIndex = 0;
            this.lbInitialDate.Text = "label2";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // lbOptions
            // 
            this.lbOptions.AutoSize = true;
            this.lbOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOptions.Location = new System.Drawing.Point(5, 9);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(72, 20);
            this.lbOptions.TabIndex = 11;
            this.lbOptions.Text = "Opções :";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlClose);
            this.panel1.Controls.Add(this.pnlNextTraining);
            this.panel1.Controls.Add(this.pnlPrint);
            this.panel1.Controls.Add(this.pnlPrintClose);
            this.panel1.Controls.Add(this.lbOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(200, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(754, 39);
            this.panel1.TabIndex = 13;
            // 
            // pnlClose
            // 
            this.pnlClose.Controls.Add(this.pictureBox4);
            this.pnlClose.Controls.Add(this.label4);
            this.pnlClose.Location = new System.Drawing.Point(545, 3);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(130, 30);
            this.pnlClose.TabIndex = 20;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.TabIndex = 18;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Fechar";
            this.label4.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // pnlNextTraining
            // 
            this.pnlNextTraining.Controls.Add(this.label3);
            this.pnlNextTraining.Controls.Add(this.pictureBox3);
            this.pnlNextTraining.Location = new System.Drawing.Point(392, 3);
            this.pnlNextTraining.Name = "pnlNextTraining";
            this.pnlNextTraining.Size = new System.Drawing.Size(147, 30);
            this.pnlNextTraining.TabIndex = 19;
            this.pnlNextTraining.Click += new System.EventHandler(this.pnlNextTraining_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Próximo Treino";
            this.label3.Click += new System.EventHandler(this.pnlNextTraining_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.TabIndex = 16;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pnlNextTraining_Click);
            // 
            // pnlPrint
            // 
            this.pnlPrint.Controls.Add(this.label2);
            this.pnlPrint.Controls.Add(this.pictureBox2);
            this.pnlPrint.Location = new System.Drawing.Point(236, 3);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Size = new System.Drawing.Size(150, 30);
            this.pnlPrint.TabIndex = 19;
            this.pnlPrint.Click += new System.EventHandler(this.pnlPrint_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Somente  Imprimir";
            this.label2.Click += new System.EventHandler(this.pnlPrint_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pnlPrint_Click);
            // 
            // pnlPrintClose
            // 
            this.pnlPrintClose.Controls.Add(this.label1);
            this.pnlPrintClose.Controls.Add(this.pictureBox1);
            this.pnlPrintClose.Location = new System.Drawing.Point(100, 3);
            this.pnlPrintClose.Name = "pnlPrintClose";
            this.pnlPrintClose.Size = new System.Drawing.Size(130, 30);
            this.pnlPrintClose.TabIndex = 18;
            this.pnlPrintClose.Click += new System.EventHandler(this.pnlPrintClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Imprimir e Fechar";
            this.label1.Click += new System.EventHandler(this.pnlPrintClose_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pnlPrintClose_Click);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 10000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Escolha umas das opções para  imprimir os visualizar seu treinamento.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.fiche_48;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Margin = new System.Windows.Forms.Padding(0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(954, 73);
            this.hdHeader.TabIndex = 11;
            this.hdHeader.Title = "";
            // 
            // DlgSelfServiceFiche
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 483);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.pnlFicheData);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelPupilData);
            this.Controls.Add(this.hdHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgSelfServiceFiche";
            this.ShowInTaskbar = false;
            this.Text = "Auto Atendimento para Impressão de Treinos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelPupilData.ResumeLayout(false);
            this.panelPupilData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnlFicheData.ResumeLayout(false);
            this.pnlFicheData.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlClose.ResumeLayout(false);
            this.pnlClose.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pnlNextTraining.ResumeLayout(false);
            this.pnlNextTraining.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlPrint.ResumeLayout(false);
            this.pnlPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlPrintClose.ResumeLayout(false);
            this.pnlPrintClose.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
