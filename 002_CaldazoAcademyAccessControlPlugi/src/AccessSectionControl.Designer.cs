namespace Caldazo.Academy.AccessControlPlugin.Sections
{
    partial class AccessSectionControl
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.linkLabelFreeAccessPupil = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreeAccessVisitor = new System.Windows.Forms.LinkLabel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblMen = new System.Windows.Forms.Label();
            this.lblWoman = new System.Windows.Forms.Label();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode acompanhar os acessos a academia.";
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Size = new System.Drawing.Size(783, 73);
            this.hdHeader.Title = "Controle de Acesso";
            this.hdHeader.Load += new System.EventHandler(this.hdHeader_Load);
            // 
            // mhcFilter
            // 
            this.mhcFilter.Size = new System.Drawing.Size(783, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Size = new System.Drawing.Size(783, 20);
            this.mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Caption = "Visualizar";
            this.mhcEdit.Size = new System.Drawing.Size(783, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.lblWoman);
            this.pnlInputsArea.Controls.Add(this.lblMen);
            this.pnlInputsArea.Controls.Add(this.lblTotal);
            this.pnlInputsArea.Controls.Add(this.linkLabelFreeAccessVisitor);
            this.pnlInputsArea.Controls.Add(this.linkLabelFreeAccessPupil);
            this.pnlInputsArea.Size = new System.Drawing.Size(783, 73);
            this.pnlInputsArea.Controls.SetChildIndex(this.hdHeader, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.linkLabelFreeAccessPupil, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.linkLabelFreeAccessVisitor, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblTotal, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblMen, 0);
            this.pnlInputsArea.Controls.SetChildIndex(this.lblWoman, 0);
            // 
            // dlvTable
            // 
            this.dlvTable.Size = new System.Drawing.Size(783, 226);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(783, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            this.pnlUserArea.Size = new System.Drawing.Size(783, 386);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // linkLabelFreeAccessPupil
            // 
            this.linkLabelFreeAccessPupil.AutoSize = true;
            this.linkLabelFreeAccessPupil.Location = new System.Drawing.Point(558, 11);
            this.linkLabelFreeAccessPupil.Name = "linkLabelFreeAccessPupil";
            this.linkLabelFreeAccessPupil.Size = new System.Drawing.Size(192, 13);
            this.linkLabelFreeAccessPupil.TabIndex = 1;
            this.linkLabelFreeAccessPupil.TabStop = true;
            this.linkLabelFreeAccessPupil.Text = "Liberar o acesso do aluno selecionado.";
            this.linkLabelFreeAccessPupil.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabelFreeAccessVisitor
            // 
            this.linkLabelFreeAccessVisitor.AutoSize = true;
            this.linkLabelFreeAccessVisitor.Location = new System.Drawing.Point(558, 24);
            this.linkLabelFreeAccessVisitor.Name = "linkLabelFreeAccessVisitor";
            this.linkLabelFreeAccessVisitor.Size = new System.Drawing.Size(158, 13);
            this.linkLabelFreeAccessVisitor.TabIndex = 2;
            this.linkLabelFreeAccessVisitor.TabStop = true;
            this.linkLabelFreeAccessVisitor.Text = "Liberar o acesso para visitante.";
            this.linkLabelFreeAccessVisitor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFreeAccessVisitor_LinkClicked);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(415, 11);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(100, 13);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total de acessos: 0";
            // 
            // lblMen
            // 
            this.lblMen.AutoSize = true;
            this.lblMen.Location = new System.Drawing.Point(415, 24);
            this.lblMen.Name = "lblMen";
            this.lblMen.Size = new System.Drawing.Size(58, 13);
            this.lblMen.TabIndex = 4;
            this.lblMen.Text = "Homens: 0";
            // 
            // lblWoman
            // 
            this.lblWoman.AutoSize = true;
            this.lblWoman.Location = new System.Drawing.Point(415, 37);
            this.lblWoman.Name = "lblWoman";
            this.lblWoman.Size = new System.Drawing.Size(63, 13);
            this.lblWoman.TabIndex = 5;
            this.lblWoman.Text = "Mulheres: 0";
            // 
            // AccessSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.AccessControlPlugin.Properties.Resources.inspector_321;
            this.Name = "AccessSectionControl";
            this.Size = new System.Drawing.Size(783, 428);
            this.VisibleChanged += new System.EventHandler(this.AccessSectionControl_VisibleChanged);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlInputsArea.PerformLayout();
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.LinkLabel linkLabelFreeAccessPupil;
        private System.Windows.Forms.LinkLabel linkLabelFreeAccessVisitor;
        private System.Windows.Forms.Label lblMen;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblWoman;
    }
}
