using Caldazo.Academy.FinancesPlugin.Properties;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    partial class IndividualPersonSectionControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndividualPersonSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.lblComments = new System.Windows.Forms.Label();
            this.mhcHistory = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os registros de pess" +
                "oas(alunos,professores e visitantes) de sua academia.";
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Size = new System.Drawing.Size(940, 73);
            this.hdHeader.Title = "Pessoas";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            this.mhcFilter.Size = new System.Drawing.Size(940, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Size = new System.Drawing.Size(940, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(940, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.lblComments);
            this.pnlInputsArea.Size = new System.Drawing.Size(940, 73);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblComments, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(940, 206);
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            this.panel2.Size = new System.Drawing.Size(940, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 380);
            this.pnlUserArea.Controls.Add(this.mhcHistory);
            this.pnlUserArea.Size = new System.Drawing.Size(940, 386);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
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
            // lblComments
            // 
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblComments.Location = new System.Drawing.Point(428, 3);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(296, 70);
            this.lblComments.TabIndex = 2;
            this.lblComments.Text = "label";
            // 
            // mhcHistory
            // 
            this.mhcHistory.Caption = "Histórico de Pagamentos";
            this.mhcHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcHistory.Expanded = false;
            this.mhcHistory.InnerControl = null;
            this.mhcHistory.Location = new System.Drawing.Point(0, 113);
            this.mhcHistory.Name = "mhcHistory";
            this.mhcHistory.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcHistory.Size = new System.Drawing.Size(940, 20);
            this.mhcHistory.TabIndex = 14;
            // 
            // IndividualPersonSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.person_32;
            this.Name = "IndividualPersonSectionControl";
            this.Size = new System.Drawing.Size(940, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.Label lblComments;
        private TalnoZa.MotionHiddenContainer mhcHistory;
    }
}
