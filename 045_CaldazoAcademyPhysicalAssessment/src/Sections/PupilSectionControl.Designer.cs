namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections
{
    partial class PupilSectionControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.lblComments = new System.Windows.Forms.Label();
            this.mhcAssessment = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, \r\nalterar ou remover os alunos.";
            this.hdHeader.Image = global::Caldazo.Academy.PhysicalAssessmentPlugin.Properties.Resources.pupil_48;
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Alunos";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            this.mhcFilter.Size = new System.Drawing.Size(885, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.BackColor = System.Drawing.SystemColors.Control;
            this.mhcInsert.Size = new System.Drawing.Size(885, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(885, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.lblComments);
            this.pnlInputsArea.Size = new System.Drawing.Size(885, 73);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblComments, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(885, 206);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            this.panel2.Size = new System.Drawing.Size(885, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.mhcAssessment);
            this.pnlUserArea.Size = new System.Drawing.Size(885, 386);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcAssessment, 0);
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
            // lblComments
            // 
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblComments.Location = new System.Drawing.Point(347, 0);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(296, 70);
            this.lblComments.TabIndex = 1;
            this.lblComments.Text = "label";
            // 
            // mhcAssessment
            // 
            this.mhcAssessment.Caption = "Avaliações Físicas";
            this.mhcAssessment.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcAssessment.Expanded = false;
            this.mhcAssessment.InnerControl = null;
            this.mhcAssessment.Location = new System.Drawing.Point(0, 113);
            this.mhcAssessment.Name = "mhcAssessment";
            this.mhcAssessment.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcAssessment.Size = new System.Drawing.Size(885, 20);
            this.mhcAssessment.TabIndex = 12;
            // 
            // PupilSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.PhysicalAssessmentPlugin.Properties.Resources.pupil_32;
            this.Name = "PupilSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.Label lblComments;
        private TalnoZa.MotionHiddenContainer mhcAssessment;
    }
}
