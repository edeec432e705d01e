namespace Caldazo.Academy.FinancesPlugin.Sections {
    partial class EmployeeSectionControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcAccessProfile = new TalnoZa.MotionHiddenContainer();
            this.mhcHistory = new TalnoZa.MotionHiddenContainer();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os registros de fun" +
    "cionários de sua academia.";
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.employee_48;
            this.hdHeader.Title = "Funcionários";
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
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 174);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 400);
            this.pnlUserArea.Controls.Add(this.mhcHistory);
            this.pnlUserArea.Controls.Add(this.mhcAccessProfile);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcAccessProfile, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcHistory, 0);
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
            // mhcHistory
            // 
            this.mhcHistory.Caption = "Histórico de Pagamentos";
            this.mhcHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcHistory.Expanded = false;
            this.mhcHistory.InnerControl = null;
            this.mhcHistory.Location = new System.Drawing.Point(0, 133);
            this.mhcHistory.Name = "mhcHistory";
            this.mhcHistory.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcHistory.Size = new System.Drawing.Size(465, 20);
            this.mhcHistory.TabIndex = 15;
            // 
            // videoLink1
            // 
            this.videoLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.videoLink1.Location = new System.Drawing.Point(421, 3);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 27;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=kWmoytzXHBQ";
            // 
            // EmployeeSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.employee_32;
            this.Name = "EmployeeSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcAccessProfile;
        private TalnoZa.MotionHiddenContainer mhcHistory;
        private ControlsLib.Video.VideoLink videoLink1;
    }
}
