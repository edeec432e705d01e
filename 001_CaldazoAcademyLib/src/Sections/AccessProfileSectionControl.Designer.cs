namespace Caldazo.Academy.Lib.Sections
{
    partial class AccessProfileSectionControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessProfileSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcUseCases = new TalnoZa.MotionHiddenContainer();
            this.mhcUseCaseDenieds = new TalnoZa.MotionHiddenContainer();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode configurar o acesso dos usuários do sistema.";
            this.hdHeader.Image = global::Caldazo.Academy.Lib.Properties.Resources.accessprofile_48;
            this.hdHeader.Title = "Perfis de Acesso";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 153);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.videoLink1);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.videoLink1, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 200);
            this.dlvTable.Size = new System.Drawing.Size(465, 200);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 174);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 400);
            this.pnlUserArea.Controls.Add(this.mhcUseCaseDenieds);
            this.pnlUserArea.Controls.Add(this.mhcUseCases);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcUseCases, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcUseCaseDenieds, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "accessprofile-32.png");
            // 
            // mhcUseCases
            // 
            this.mhcUseCases.Caption = "Permissões";
            this.mhcUseCases.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcUseCases.Expanded = false;
            this.mhcUseCases.InnerControl = null;
            this.mhcUseCases.Location = new System.Drawing.Point(0, 113);
            this.mhcUseCases.Name = "mhcUseCases";
            this.mhcUseCases.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcUseCases.Size = new System.Drawing.Size(465, 20);
            this.mhcUseCases.TabIndex = 11;
            // 
            // mhcUseCaseDenieds
            // 
            this.mhcUseCaseDenieds.Caption = "Bloqueios";
            this.mhcUseCaseDenieds.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcUseCaseDenieds.Expanded = false;
            this.mhcUseCaseDenieds.InnerControl = null;
            this.mhcUseCaseDenieds.Location = new System.Drawing.Point(0, 133);
            this.mhcUseCaseDenieds.Name = "mhcUseCaseDenieds";
            this.mhcUseCaseDenieds.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcUseCaseDenieds.Size = new System.Drawing.Size(465, 20);
            this.mhcUseCaseDenieds.TabIndex = 12;
            // 
            // videoLink1
            // 
            this.videoLink1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.videoLink1.Location = new System.Drawing.Point(424, 2);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 28;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=gLWIyltSBfE";
            // 
            // AccessProfileSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.Lib.Properties.Resources.accessprofile_32;
            this.Name = "AccessProfileSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcUseCases;
        private TalnoZa.MotionHiddenContainer mhcUseCaseDenieds;
        private ControlsLib.Video.VideoLink videoLink1;
    }
}
