/*
 * Lets the user choose which training-sheet items get printed, with each checkbox mirroring one
 * boolean in the shared AppRegistry singleton. The constructor builds the controls and then loads
 * the stored flags into them. The OK handler writes every checkbox back, while Cancel leaves the
 * registry untouched. Callers read the outcome through the DialogResult property after the dialog
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Diálogo para seleção dos itens a serem impressos em uma ficha de treino.
    /// </summary>
    public class DlgPrintFicheConfig : Form
    {
        /// <summary>
        /// Set only by the OK and Cancel handlers, so closing the dialog any other way leaves it at
        /// the enum default, DialogResult.None.
        /// </summary>
        private DialogResult _dialogResult;

        private IContainer components;
        private Panel pnlControlArea;
        private Panel pnlButtons;
        private Button btCancel;
        private Button btOK;
        private HeaderControl hdHeader;
        private Panel pnlInfo;
        private HeaderControl headerControl1;
        private CheckBox cbShowMuscleGroup;
        private CheckBox cbShowInterval;
        private CheckBox cbShowExpiration;
        private CheckBox cbShowTraining;
        private CheckBox cbShowTeacher;
        private CheckBox cbShowName;
        private CheckBox cbShowCode;
        private CheckBox cbShowLastTraining;
        private CheckBox cbShowSessionCount;
        private CheckBox cbShowFicheNumber;

        /// <summary>
        /// Returns the value recorded by the button handlers, not the form's own close result.
        /// </summary>
        public DialogResult DialogResult { get { return _dialogResult; } }

        public DlgPrintFicheConfig()
        {
            // Must run first: it creates the checkboxes and sets their designer defaults, which
            // the stored registry values then overwrite.
            InitializeComponent();

            cbShowCode.Checked              = SingletonPattern<AppRegistry>.Instance.PrintFicheShowCode;
            cbShowExpiration.Checked        = SingletonPattern<AppRegistry>.Instance.PrintFicheShowExpiration;
            cbShowInterval.Checked          = SingletonPattern<AppRegistry>.Instance.PrintFicheShowInterval;
            cbShowMuscleGroup.Checked       = SingletonPattern<AppRegistry>.Instance.PrintFicheShowMuscleGroup;
            cbShowName.Checked              = SingletonPattern<AppRegistry>.Instance.PrintFicheShowName;
            cbShowTeacher.Checked           = SingletonPattern<AppRegistry>.Instance.PrintFicheShowTeacher;
            cbShowTraining.Checked          = SingletonPattern<AppRegistry>.Instance.PrintFicheShowTraining;
            cbShowLastTraining.Checked      = SingletonPattern<AppRegistry>.Instance.PrintFicheShowLastTraining;
            cbShowSessionCount.Checked      = SingletonPattern<AppRegistry>.Instance.PrintFicheShowSessionCount;
            // The fiche-number checkbox maps to the registry flag PrintFicheNumber, which lacks
            // the Show prefix the other flags use.
            cbShowFicheNumber.Checked       = SingletonPattern<AppRegistry>.Instance.PrintFicheNumber;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            _dialogResult = System.Windows.Forms.DialogResult.OK;

            // Copies each flag back to the same property the constructor read it from, so the
            // saved choice becomes the next default.
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowCode = cbShowCode.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowExpiration = cbShowExpiration.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowInterval = cbShowInterval.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowMuscleGroup = cbShowMuscleGroup.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowName = cbShowName.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowTeacher = cbShowTeacher.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowTraining = cbShowTraining.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowLastTraining = cbShowLastTraining.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowSessionCount = cbShowSessionCount.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheNumber = cbShowFicheNumber.Checked;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // The Escape key also lands here, because btCancel is the form's CancelButton; no
            // registry value is written on this path.
            _dialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void pnlControlArea_Paint(object sender, PaintEventArgs e)
        {
            // Draws an etched line along the panel's top edge only, dividing the checkbox area
            // from the white header above it.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlControlArea.Width, pnlControlArea.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Checked values set here are only initial states, because the constructor replaces
        /// all ten with the registry values. Checkboxes sit in three columns at x = 4, 87 and 170,
        /// with rows 23 pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgPrintFicheConfig));
            this.pnlControlArea = new Panel();
            this.cbShowSessionCount = new CheckBox();
            this.cbShowLastTraining = new CheckBox();
            this.cbShowMuscleGroup = new CheckBox();
            this.cbShowInterval = new CheckBox();
            this.cbShowExpiration = new CheckBox();
            this.cbShowTraining = new CheckBox();
            this.cbShowTeacher = new CheckBox();
            this.cbShowName = new CheckBox();
            this.cbShowCode = new CheckBox();
            this.pnlButtons = new Panel();
            this.btCancel = new Button();
            this.btOK = new Button();
            this.pnlInfo = new Panel();
            this.headerControl1 = new HeaderControl();
            this.cbShowFicheNumber = new CheckBox();
            this.pnlControlArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.cbShowSessionCount);
            this.pnlControlArea.Controls.Add(this.cbShowLastTraining);
            this.pnlControlArea.Controls.Add(this.cbShowFicheNumber);
            this.pnlControlArea.Controls.Add(this.cbShowMuscleGroup);
            this.pnlControlArea.Controls.Add(this.cbShowInterval);
            this.pnlControlArea.Controls.Add(this.cbShowExpiration);
            this.pnlControlArea.Controls.Add(this.cbShowTraining);
            this.pnlControlArea.Controls.Add(this.cbShowTeacher);
            this.pnlControlArea.Controls.Add(this.cbShowName);
            this.pnlControlArea.Controls.Add(this.cbShowCode);
            this.pnlControlArea.Dock = DockStyle.Fill;
            this.pnlControlArea.Location = new Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new Size(343, 301);
            this.pnlControlArea.TabIndex = 1;
            this.pnlControlArea.Paint += new PaintEventHandler(this.pnlControlArea_Paint);
            // 
            // cbShowSessionCount
            // 
            this.cbShowSessionCount.AutoSize = true;
            this.cbShowSessionCount.Checked = true;
            this.cbShowSessionCount.CheckState = CheckState.Checked;
            this.cbShowSessionCount.Location = new Point(170, 53);
            this.cbShowSessionCount.Name = "cbShowSessionCount";
            this.cbShowSessionCount.Size = new Size(135, 17);
            this.cbShowSessionCount.TabIndex = 8;
            this.cbShowSessionCount.Text = "Quantidade de Treinos";
            this.cbShowSessionCount.UseVisualStyleBackColor = true;
            // 
            // cbShowLastTraining
            // 
            this.cbShowLastTraining.AutoSize = true;
            this.cbShowLastTraining.Checked = true;
            this.cbShowLastTraining.CheckState = CheckState.Checked;
            this.cbShowLastTraining.Location = new Point(170, 30);
            this.cbShowLastTraining.Name = "cbShowLastTraining";
            this.cbShowLastTraining.Size = new Size(88, 17);
            this.cbShowLastTraining.TabIndex = 7;
            this.cbShowLastTraining.Text = "Último Treino";
            this.cbShowLastTraining.UseVisualStyleBackColor = true;
            // 
            // cbShowMuscleGroup
            // 
            this.cbShowMuscleGroup.AutoSize = true;
            this.cbShowMuscleGroup.Location = new Point(170, 7);
            this.cbShowMuscleGroup.Name = "cbShowMuscleGroup";
            this.cbShowMuscleGroup.Size = new Size(100, 17);
            this.cbShowMuscleGroup.TabIndex = 6;
            this.cbShowMuscleGroup.Text = "Grupo Muscular";
            this.cbShowMuscleGroup.UseVisualStyleBackColor = true;
            // 
            // cbShowInterval
            // 
            this.cbShowInterval.AutoSize = true;
            this.cbShowInterval.Checked = true;
            this.cbShowInterval.CheckState = CheckState.Checked;
            this.cbShowInterval.Location = new Point(87, 53);
            this.cbShowInterval.Name = "cbShowInterval";
            this.cbShowInterval.Size = new Size(70, 17);
            this.cbShowInterval.TabIndex = 5;
            this.cbShowInterval.Text = "Intervalo";
            this.cbShowInterval.UseVisualStyleBackColor = true;
            // 
            // cbShowExpiration
            // 
            this.cbShowExpiration.AutoSize = true;
            this.cbShowExpiration.Checked = true;
            this.cbShowExpiration.CheckState = CheckState.Checked;
            this.cbShowExpiration.Location = new Point(87, 30);
            this.cbShowExpiration.Name = "cbShowExpiration";
            this.cbShowExpiration.Size = new Size(81, 17);
            this.cbShowExpiration.TabIndex = 4;
            this.cbShowExpiration.Text = "Vencimento";
            this.cbShowExpiration.UseVisualStyleBackColor = true;
            // 
            // cbShowTraining
            // 
            this.cbShowTraining.AutoSize = true;
            this.cbShowTraining.Checked = true;
            this.cbShowTraining.CheckState = CheckState.Checked;
            this.cbShowTraining.Location = new Point(87, 7);
            this.cbShowTraining.Name = "cbShowTraining";
            this.cbShowTraining.Size = new Size(56, 17);
            this.cbShowTraining.TabIndex = 3;
            this.cbShowTraining.Text = "Treino";
            this.cbShowTraining.UseVisualStyleBackColor = true;
            // 
            // cbShowTeacher
            // 
            this.cbShowTeacher.AutoSize = true;
            this.cbShowTeacher.Checked = true;
            this.cbShowTeacher.CheckState = CheckState.Checked;
            this.cbShowTeacher.Location = new Point(4, 53);
            this.cbShowTeacher.Name = "cbShowTeacher";
            this.cbShowTeacher.Size = new Size(72, 17);
            this.cbShowTeacher.TabIndex = 2;
            this.cbShowTeacher.Text = "Professor";
            this.cbShowTeacher.UseVisualStyleBackColor = true;
            // 
            // cbShowName
            // 
            this.cbShowName.AutoSize = true;
            this.cbShowName.Checked = true;
            this.cbShowName.CheckState = CheckState.Checked;
            this.cbShowName.Location = new Point(4, 30);
            this.cbShowName.Name = "cbShowName";
            this.cbShowName.Size = new Size(53, 17);
            this.cbShowName.TabIndex = 1;
            this.cbShowName.Text = "Nome";
            this.cbShowName.UseVisualStyleBackColor = true;
            // 
            // cbShowCode
            // 
            this.cbShowCode.AutoSize = true;
            this.cbShowCode.Checked = true;
            this.cbShowCode.CheckState = CheckState.Checked;
            this.cbShowCode.Location = new Point(4, 7);
            this.cbShowCode.Name = "cbShowCode";
            this.cbShowCode.Size = new Size(69, 17);
            this.cbShowCode.TabIndex = 0;
            this.cbShowCode.Text = "Matrícula";
            this.cbShowCode.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 372);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(343, 38);
            this.pnlButtons.TabIndex = 2;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new Point(263, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.OnCancelClick);
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new Point(182, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.OnOkClick);
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = Color.White;
            this.pnlInfo.Controls.Add(this.headerControl1);
            this.pnlInfo.Dock = DockStyle.Top;
            this.pnlInfo.Location = new Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new Size(343, 71);
            this.pnlInfo.TabIndex = 0;
            // 
            // headerControl1
            // 
            this.headerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.headerControl1.BackColor = Color.Transparent;
            this.headerControl1.Description = "Selecione os dados que serão impressos no Treino.";
            this.headerControl1.Image = Caldazo.Academy.Lib.Properties.Resources.fiche_48;
            this.headerControl1.Location = new Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new Size(343, 71);
            this.headerControl1.TabIndex = 0;
            this.headerControl1.Title = "Impressão de Ficha";
            // 
            // cbShowFicheNumber
            // 
            this.cbShowFicheNumber.AutoSize = true;
            this.cbShowFicheNumber.Checked = true;
            this.cbShowFicheNumber.CheckState = CheckState.Checked;
            this.cbShowFicheNumber.Location = new Point(170, 76);
            this.cbShowFicheNumber.Name = "cbShowFicheNumber";
            this.cbShowFicheNumber.Size = new Size(106, 17);
            this.cbShowFicheNumber.TabIndex = 9;
            this.cbShowFicheNumber.Text = "Número do Treino";
            this.cbShowFicheNumber.UseVisualStyleBackColor = true;
            // 
            // DlgPrintFicheConfig
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(343, 410);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButtons);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPrintFicheConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Impressão de Ficha";
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
