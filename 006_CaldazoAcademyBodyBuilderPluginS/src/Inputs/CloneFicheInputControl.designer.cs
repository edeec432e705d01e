namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs {
    partial class CloneFicheInputControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private void InitializeComponent()
        {
            this.tecTabs = new TalnoZa.TabExControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(418, 3);
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(533, 428);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 371);
            this.pnlButtons.Size = new System.Drawing.Size(533, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 400);
            this.msgCtrl.Size = new System.Drawing.Size(533, 28);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(312, 3);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pnlMain);
            this.pnlUserArea.Controls.Add(this.tecTabs);
            this.pnlUserArea.Size = new System.Drawing.Size(533, 371);
            // 
            // tecTabs
            // 
            this.tecTabs.BackColor = System.Drawing.Color.White;
            this.tecTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tecTabs.Location = new System.Drawing.Point(0, 0);
            this.tecTabs.Name = "tecTabs";
            this.tecTabs.SelectedIndex = -1;
            this.tecTabs.Size = new System.Drawing.Size(533, 45);
            this.tecTabs.TabIndex = 6;
            this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 45);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(533, 326);
            this.pnlMain.TabIndex = 7;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // CloneFicheInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CloneFicheInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(533, 428);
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
