namespace PersonalTrainerPlugin.Sections {
    partial class PersonalManagerSectionControl {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalManagerSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.timerProcessManager = new System.Windows.Forms.Timer(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar e  inserir registros de aulas de personal traine" +
                "rs.";
            this.hdHeader.Image = global::PersonalTrainerPlugin.Properties.Resources.Date_and_time_clock_48;
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Gerenciamento de Aulas de Personal Trainers";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Size = new System.Drawing.Size(885, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.BackColor = System.Drawing.SystemColors.Control;
            this.mhcInsert.Size = new System.Drawing.Size(885, 20);
            this.mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(885, 20);
            this.mhcEdit.Visible = false;
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Size = new System.Drawing.Size(885, 73);
            // 
            // dlvTable
            // 
            this.dlvTable.Size = new System.Drawing.Size(885, 226);
            this.panel2.Size = new System.Drawing.Size(885, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            this.pnlUserArea.Size = new System.Drawing.Size(885, 386);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "Date_and_time_clock_16.png");
            // 
            // timerProcessManager
            // 
            this.timerProcessManager.Enabled = true;
            this.timerProcessManager.Interval = 1000;
            this.timerProcessManager.Tick += new System.EventHandler(this.timerProcessManager_Tick);
            // 
            // PersonalManagerSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::PersonalTrainerPlugin.Properties.Resources.Date_and_time_clock_32;
            this.Name = "PersonalManagerSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.Timer timerProcessManager;
    }
}
