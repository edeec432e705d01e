namespace Caldazo.Academy.FinancesPlugin.Sections
{
    partial class PupilSectionControl
    {
        #region Container
        private System.ComponentModel.IContainer components;
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcScheme = new TalnoZa.MotionHiddenContainer();
            this.mhcHistory = new TalnoZa.MotionHiddenContainer();
            this.mhcExamination = new TalnoZa.MotionHiddenContainer();
            this.lblComments = new System.Windows.Forms.Label();
            this.lbPupilName = new System.Windows.Forms.Label();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, \r\nalterar ou remover os alunos.";
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.pupil_48;
            this.hdHeader.Size = new System.Drawing.Size(868, 73);
            this.hdHeader.Title = "Alunos";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 173);
            this.mhcFilter.Size = new System.Drawing.Size(868, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.BackColor = System.Drawing.SystemColors.Control;
            this.mhcInsert.Size = new System.Drawing.Size(868, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(868, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.lbPupilName);
            this.pnlInputsArea.Controls.Add(this.lblComments);
            this.pnlInputsArea.Size = new System.Drawing.Size(868, 73);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblComments, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lbPupilName, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 220);
            this.dlvTable.Size = new System.Drawing.Size(868, 200);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 194);
            this.panel2.Size = new System.Drawing.Size(868, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 420);
            this.pnlUserArea.Controls.Add(this.mhcExamination);
            this.pnlUserArea.Controls.Add(this.mhcHistory);
            this.pnlUserArea.Controls.Add(this.mhcScheme);
            this.pnlUserArea.Size = new System.Drawing.Size(885, 386);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcScheme, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcHistory, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcExamination, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "blockedpupil-16.png");
            this.imageListIcon.Images.SetKeyName(1, "teacher-16.png");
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
            this.mhcScheme.Size = new System.Drawing.Size(868, 20);
            this.mhcScheme.TabIndex = 12;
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
            this.mhcHistory.Size = new System.Drawing.Size(868, 20);
            this.mhcHistory.TabIndex = 13;
            // 
            // mhcExamination
            // 
            this.mhcExamination.Caption = "Exames";
            this.mhcExamination.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcExamination.Expanded = false;
            this.mhcExamination.InnerControl = null;
            this.mhcExamination.Location = new System.Drawing.Point(0, 153);
            this.mhcExamination.Name = "mhcExamination";
            this.mhcExamination.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcExamination.Size = new System.Drawing.Size(868, 20);
            this.mhcExamination.TabIndex = 14;
            // 
            // lblComments
            // 
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblComments.Location = new System.Drawing.Point(347, 29);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(414, 41);
            this.lblComments.TabIndex = 1;
            this.lblComments.Text = "label";
            // 
            // lbPupilName
            // 
            this.lbPupilName.ForeColor = System.Drawing.Color.Black;
            this.lbPupilName.Location = new System.Drawing.Point(347, 2);
            this.lbPupilName.Name = "lbPupilName";
            this.lbPupilName.Size = new System.Drawing.Size(376, 27);
            this.lbPupilName.TabIndex = 2;
            this.lbPupilName.Text = "label";
            // 
            // PupilSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.pupil_32;
            this.Name = "PupilSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Variables
        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcScheme;
        private TalnoZa.MotionHiddenContainer mhcHistory;
        private TalnoZa.MotionHiddenContainer mhcExamination;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.Label lbPupilName;
        #endregion
    }
}
