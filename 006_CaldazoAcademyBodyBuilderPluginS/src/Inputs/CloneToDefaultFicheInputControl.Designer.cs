namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class CloneToDefaultFicheInputControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tecTabs = new TalnoZa.TabExControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pnlMain);
            this.pnlUserArea.Controls.Add(this.tecTabs);
            this.pnlUserArea.MaximumSize = new System.Drawing.Size(626, 285);
            this.pnlUserArea.Size = new System.Drawing.Size(561, 285);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 367);
            this.pnlButtons.Size = new System.Drawing.Size(561, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(451, 3);
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(345, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 396);
            this.msgCtrl.Size = new System.Drawing.Size(561, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(561, 424);
            // 
            // tecTabs
            // 
            this.tecTabs.BackColor = System.Drawing.Color.White;
            this.tecTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tecTabs.Location = new System.Drawing.Point(0, 0);
            this.tecTabs.Name = "tecTabs";
            this.tecTabs.SelectedIndex = -1;
            this.tecTabs.Size = new System.Drawing.Size(561, 45);
            this.tecTabs.TabIndex = 6;
            this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Location = new System.Drawing.Point(0, 45);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(626, 319);
            this.pnlMain.TabIndex = 7;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // CloneToDefaultFicheInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CloneToDefaultFicheInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(561, 424);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected TalnoZa.TabExControl tecTabs;
        protected System.Windows.Forms.Panel pnlMain;
    }
}
