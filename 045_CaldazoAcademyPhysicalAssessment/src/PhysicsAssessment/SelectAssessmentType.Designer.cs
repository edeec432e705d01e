namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment
{
    partial class SelectAssessmentType
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAssessmentType));
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.headerControl1 = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.rdRenewAssessment = new System.Windows.Forms.RadioButton();
            this.groupBoxRenew = new System.Windows.Forms.GroupBox();
            this.chkFat = new System.Windows.Forms.CheckBox();
            this.chkCircunferences = new System.Windows.Forms.CheckBox();
            this.chkBones = new System.Windows.Forms.CheckBox();
            this.chkMass = new System.Windows.Forms.CheckBox();
            this.chkCardiorespiratory = new System.Windows.Forms.CheckBox();
            this.chkPosturalAssessment = new System.Windows.Forms.CheckBox();
            this.chkNeuromuscular = new System.Windows.Forms.CheckBox();
            this.chkAnthropometrics = new System.Windows.Forms.CheckBox();
            this.chkAnamenese = new System.Windows.Forms.CheckBox();
            this.chkGeneralData = new System.Windows.Forms.CheckBox();
            this.rdNewAssessment = new System.Windows.Forms.RadioButton();
            this.pnlButtons.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.groupBoxRenew.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(332, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(251, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 450);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(412, 38);
            this.pnlButtons.TabIndex = 5;
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.headerControl1);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(412, 71);
            this.pnlInfo.TabIndex = 3;
            // 
            // headerControl1
            // 
            this.headerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerControl1.BackColor = System.Drawing.Color.Transparent;
            this.headerControl1.Description = "Escolha o tipo de avaliação";
            this.headerControl1.GifAnimated = null;
            this.headerControl1.GifAnimatedX = null;
            this.headerControl1.GifAnimatedY = null;
            this.headerControl1.Image = ((System.Drawing.Image)(resources.GetObject("headerControl1.Image")));
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new System.Drawing.Size(412, 71);
            this.headerControl1.TabIndex = 0;
            this.headerControl1.Title = "Avaliação Física";
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.rdRenewAssessment);
            this.pnlControlArea.Controls.Add(this.groupBoxRenew);
            this.pnlControlArea.Controls.Add(this.rdNewAssessment);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 0);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(412, 488);
            this.pnlControlArea.TabIndex = 4;
            this.pnlControlArea.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlControlArea_Paint);
            // 
            // rdRenewAssessment
            // 
            this.rdRenewAssessment.AutoSize = true;
            this.rdRenewAssessment.Location = new System.Drawing.Point(36, 129);
            this.rdRenewAssessment.Name = "rdRenewAssessment";
            this.rdRenewAssessment.Size = new System.Drawing.Size(312, 17);
            this.rdRenewAssessment.TabIndex = 1;
            this.rdRenewAssessment.TabStop = true;
            this.rdRenewAssessment.Text = "Reavaliação (Copiar os seguintes dados da última avaliação)";
            this.rdRenewAssessment.UseVisualStyleBackColor = true;
            this.rdRenewAssessment.CheckedChanged += new System.EventHandler(this.rdRenewAssessment_CheckedChanged);
            // 
            // groupBoxRenew
            // 
            this.groupBoxRenew.Controls.Add(this.chkFat);
            this.groupBoxRenew.Controls.Add(this.chkCircunferences);
            this.groupBoxRenew.Controls.Add(this.chkBones);
            this.groupBoxRenew.Controls.Add(this.chkMass);
            this.groupBoxRenew.Controls.Add(this.chkCardiorespiratory);
            this.groupBoxRenew.Controls.Add(this.chkPosturalAssessment);
            this.groupBoxRenew.Controls.Add(this.chkNeuromuscular);
            this.groupBoxRenew.Controls.Add(this.chkAnthropometrics);
            this.groupBoxRenew.Controls.Add(this.chkAnamenese);
            this.groupBoxRenew.Controls.Add(this.chkGeneralData);
            this.groupBoxRenew.Location = new System.Drawing.Point(27, 133);
            this.groupBoxRenew.Name = "groupBoxRenew";
            this.groupBoxRenew.Size = new System.Drawing.Size(358, 293);
            this.groupBoxRenew.TabIndex = 2;
            this.groupBoxRenew.TabStop = false;
            // 
            // chkFat
            // 
            this.chkFat.AutoSize = true;
            this.chkFat.Location = new System.Drawing.Point(55, 168);
            this.chkFat.Name = "chkFat";
            this.chkFat.Size = new System.Drawing.Size(108, 17);
            this.chkFat.TabIndex = 9;
            this.chkFat.Text = "Dobras Cutâneas";
            this.chkFat.UseVisualStyleBackColor = true;
            this.chkFat.CheckStateChanged += new System.EventHandler(this.chkAnthropometricSub_CheckStateChanged);
            // 
            // chkCircunferences
            // 
            this.chkCircunferences.AutoSize = true;
            this.chkCircunferences.Location = new System.Drawing.Point(55, 145);
            this.chkCircunferences.Name = "chkCircunferences";
            this.chkCircunferences.Size = new System.Drawing.Size(124, 17);
            this.chkCircunferences.TabIndex = 8;
            this.chkCircunferences.Text = "Perímetros Corporais";
            this.chkCircunferences.UseVisualStyleBackColor = true;
            this.chkCircunferences.CheckStateChanged += new System.EventHandler(this.chkAnthropometricSub_CheckStateChanged);
            // 
            // chkBones
            // 
            this.chkBones.AutoSize = true;
            this.chkBones.Checked = true;
            this.chkBones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBones.Location = new System.Drawing.Point(55, 122);
            this.chkBones.Name = "chkBones";
            this.chkBones.Size = new System.Drawing.Size(111, 17);
            this.chkBones.TabIndex = 7;
            this.chkBones.Text = "Diâmetros Ósseos";
            this.chkBones.UseVisualStyleBackColor = true;
            this.chkBones.CheckStateChanged += new System.EventHandler(this.chkAnthropometricSub_CheckStateChanged);
            // 
            // chkMass
            // 
            this.chkMass.AutoSize = true;
            this.chkMass.Location = new System.Drawing.Point(55, 99);
            this.chkMass.Name = "chkMass";
            this.chkMass.Size = new System.Drawing.Size(108, 17);
            this.chkMass.TabIndex = 6;
            this.chkMass.Text = "Massa e Estatura";
            this.chkMass.UseVisualStyleBackColor = true;
            this.chkMass.CheckStateChanged += new System.EventHandler(this.chkAnthropometricSub_CheckStateChanged);
            // 
            // chkCardiorespiratory
            // 
            this.chkCardiorespiratory.AutoSize = true;
            this.chkCardiorespiratory.Location = new System.Drawing.Point(28, 246);
            this.chkCardiorespiratory.Name = "chkCardiorespiratory";
            this.chkCardiorespiratory.Size = new System.Drawing.Size(107, 17);
            this.chkCardiorespiratory.TabIndex = 5;
            this.chkCardiorespiratory.Text = "Cardiorespiratório";
            this.chkCardiorespiratory.UseVisualStyleBackColor = true;
            // 
            // chkPosturalAssessment
            // 
            this.chkPosturalAssessment.AutoSize = true;
            this.chkPosturalAssessment.Location = new System.Drawing.Point(28, 223);
            this.chkPosturalAssessment.Name = "chkPosturalAssessment";
            this.chkPosturalAssessment.Size = new System.Drawing.Size(101, 17);
            this.chkPosturalAssessment.TabIndex = 4;
            this.chkPosturalAssessment.Text = "Análise Postural";
            this.chkPosturalAssessment.UseVisualStyleBackColor = true;
            // 
            // chkNeuromuscular
            // 
            this.chkNeuromuscular.AutoSize = true;
            this.chkNeuromuscular.Location = new System.Drawing.Point(28, 200);
            this.chkNeuromuscular.Name = "chkNeuromuscular";
            this.chkNeuromuscular.Size = new System.Drawing.Size(100, 17);
            this.chkNeuromuscular.TabIndex = 3;
            this.chkNeuromuscular.Text = "Neuro-muscular";
            this.chkNeuromuscular.UseVisualStyleBackColor = true;
            // 
            // chkAnthropometrics
            // 
            this.chkAnthropometrics.AutoSize = true;
            this.chkAnthropometrics.Checked = true;
            this.chkAnthropometrics.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkAnthropometrics.Location = new System.Drawing.Point(28, 76);
            this.chkAnthropometrics.Name = "chkAnthropometrics";
            this.chkAnthropometrics.Size = new System.Drawing.Size(91, 17);
            this.chkAnthropometrics.TabIndex = 2;
            this.chkAnthropometrics.Text = "Antropometria";
            this.chkAnthropometrics.UseVisualStyleBackColor = true;
            this.chkAnthropometrics.CheckStateChanged += new System.EventHandler(this.chkAnthropometrics_CheckStateChanged);
            // 
            // chkAnamenese
            // 
            this.chkAnamenese.AutoSize = true;
            this.chkAnamenese.Checked = true;
            this.chkAnamenese.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAnamenese.Location = new System.Drawing.Point(28, 53);
            this.chkAnamenese.Name = "chkAnamenese";
            this.chkAnamenese.Size = new System.Drawing.Size(76, 17);
            this.chkAnamenese.TabIndex = 1;
            this.chkAnamenese.Text = "Anamnese";
            this.chkAnamenese.UseVisualStyleBackColor = true;
            // 
            // chkGeneralData
            // 
            this.chkGeneralData.AutoSize = true;
            this.chkGeneralData.Checked = true;
            this.chkGeneralData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGeneralData.Location = new System.Drawing.Point(28, 30);
            this.chkGeneralData.Name = "chkGeneralData";
            this.chkGeneralData.Size = new System.Drawing.Size(90, 17);
            this.chkGeneralData.TabIndex = 0;
            this.chkGeneralData.Text = "Dados Gerais";
            this.chkGeneralData.UseVisualStyleBackColor = true;
            // 
            // rdNewAssessment
            // 
            this.rdNewAssessment.AutoSize = true;
            this.rdNewAssessment.Checked = true;
            this.rdNewAssessment.Location = new System.Drawing.Point(36, 96);
            this.rdNewAssessment.Name = "rdNewAssessment";
            this.rdNewAssessment.Size = new System.Drawing.Size(99, 17);
            this.rdNewAssessment.TabIndex = 0;
            this.rdNewAssessment.TabStop = true;
            this.rdNewAssessment.Text = "Avaliação nova";
            this.rdNewAssessment.UseVisualStyleBackColor = true;
            this.rdNewAssessment.CheckedChanged += new System.EventHandler(this.rdNewAssessment_CheckedChanged);
            // 
            // SelectAssessmentType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 488);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlControlArea);
            this.Name = "SelectAssessmentType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inserir Avaliação Física";
            this.Load += new System.EventHandler(this.SelectAssessmentType_Load);
            this.pnlButtons.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.groupBoxRenew.ResumeLayout(false);
            this.groupBoxRenew.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Caldazo.Academy.Lib.Sections.HeaderControl headerControl1;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlControlArea;
        private System.Windows.Forms.RadioButton rdRenewAssessment;
        private System.Windows.Forms.GroupBox groupBoxRenew;
        private System.Windows.Forms.CheckBox chkGeneralData;
        private System.Windows.Forms.RadioButton rdNewAssessment;
        private System.Windows.Forms.CheckBox chkNeuromuscular;
        private System.Windows.Forms.CheckBox chkAnthropometrics;
        private System.Windows.Forms.CheckBox chkAnamenese;
        private System.Windows.Forms.CheckBox chkCardiorespiratory;
        private System.Windows.Forms.CheckBox chkPosturalAssessment;
        private System.Windows.Forms.CheckBox chkCircunferences;
        private System.Windows.Forms.CheckBox chkBones;
        private System.Windows.Forms.CheckBox chkMass;
        private System.Windows.Forms.CheckBox chkFat;
    }
}
