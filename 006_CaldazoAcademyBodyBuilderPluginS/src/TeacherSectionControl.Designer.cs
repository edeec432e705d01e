namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    partial class TeacherSectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeacherSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcAccessProfile = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os professores.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.teacher_48;
            this.hdHeader.Title = "Professores";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Load += new System.EventHandler(this.mhcEdit_Load);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(465, 206);
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.mhcAccessProfile);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcAccessProfile, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "teacher-16.png");
            // 
            // mhcAccessProfile
            // 
            this.mhcAccessProfile.Caption = "Perfis de Acesso";
            this.mhcAccessProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcAccessProfile.Expanded = false;
            this.mhcAccessProfile.InnerControl = null;
            this.mhcAccessProfile.Location = new System.Drawing.Point(0, 113);
            this.mhcAccessProfile.Name = "mhcAccessProfile";
            this.mhcAccessProfile.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcAccessProfile.Size = new System.Drawing.Size(465, 20);
            this.mhcAccessProfile.TabIndex = 12;
            // 
            // TeacherSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.teacher_32;
            this.Name = "TeacherSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcAccessProfile;
    }
}
