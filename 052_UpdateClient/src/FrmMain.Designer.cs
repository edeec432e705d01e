namespace UpdateClient
{
    partial class FrmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlAnimation = new System.Windows.Forms.Panel();
            this.picUpdateError = new System.Windows.Forms.PictureBox();
            this.picUpdateOk = new System.Windows.Forms.PictureBox();
            this.picAnimation = new System.Windows.Forms.PictureBox();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.xProgress = new UpdateClient.XProgressControl();
            this.pnlConsole = new System.Windows.Forms.Panel();
            this.txtConsole = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.pnlInfo.SuspendLayout();
            this.pnlAnimation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimation)).BeginInit();
            this.pnlProgress.SuspendLayout();
            this.pnlConsole.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.Controls.Add(this.label2);
            this.pnlInfo.Controls.Add(this.label1);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(402, 49);
            this.pnlInfo.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Este processo pode demorar alguns minutos...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Atualizando Aplicativo...";
            // 
            // pnlAnimation
            // 
            this.pnlAnimation.BackColor = System.Drawing.Color.White;
            this.pnlAnimation.Controls.Add(this.picUpdateError);
            this.pnlAnimation.Controls.Add(this.picUpdateOk);
            this.pnlAnimation.Controls.Add(this.picAnimation);
            this.pnlAnimation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAnimation.Location = new System.Drawing.Point(0, 49);
            this.pnlAnimation.Name = "pnlAnimation";
            this.pnlAnimation.Size = new System.Drawing.Size(402, 61);
            this.pnlAnimation.TabIndex = 1;
            this.pnlAnimation.Paint += new System.Windows.Forms.PaintEventHandler(this.Panels_Paint);
            // 
            // picUpdateError
            // 
            this.picUpdateError.Image = global::UpdateClient.Properties.Resources.UpdaterError1;
            this.picUpdateError.Location = new System.Drawing.Point(83, 5);
            this.picUpdateError.Name = "picUpdateError";
            this.picUpdateError.Size = new System.Drawing.Size(237, 50);
            this.picUpdateError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picUpdateError.TabIndex = 1;
            this.picUpdateError.TabStop = false;
            this.picUpdateError.Visible = false;
            // 
            // picUpdateOk
            // 
            this.picUpdateOk.Image = global::UpdateClient.Properties.Resources.UpdaterOk;
            this.picUpdateOk.Location = new System.Drawing.Point(83, 5);
            this.picUpdateOk.Name = "picUpdateOk";
            this.picUpdateOk.Size = new System.Drawing.Size(237, 50);
            this.picUpdateOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picUpdateOk.TabIndex = 1;
            this.picUpdateOk.TabStop = false;
            this.picUpdateOk.Visible = false;
            // 
            // picAnimation
            // 
            this.picAnimation.Image = global::UpdateClient.Properties.Resources.Updater;
            this.picAnimation.Location = new System.Drawing.Point(83, 5);
            this.picAnimation.Name = "picAnimation";
            this.picAnimation.Size = new System.Drawing.Size(237, 50);
            this.picAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAnimation.TabIndex = 0;
            this.picAnimation.TabStop = false;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.SystemColors.Control;
            this.pnlProgress.Controls.Add(this.xProgress);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProgress.Location = new System.Drawing.Point(0, 110);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Padding = new System.Windows.Forms.Padding(2);
            this.pnlProgress.Size = new System.Drawing.Size(402, 29);
            this.pnlProgress.TabIndex = 2;
            this.pnlProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.Panels_Paint);
            // 
            // xProgress
            // 
            this.xProgress.Current = ((long)(0));
            this.xProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xProgress.Location = new System.Drawing.Point(2, 2);
            this.xProgress.Maximum = ((long)(100));
            this.xProgress.Name = "xProgress";
            this.xProgress.Size = new System.Drawing.Size(398, 25);
            this.xProgress.TabIndex = 0;
            // 
            // pnlConsole
            // 
            this.pnlConsole.BackColor = System.Drawing.Color.White;
            this.pnlConsole.Controls.Add(this.txtConsole);
            this.pnlConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConsole.Location = new System.Drawing.Point(0, 139);
            this.pnlConsole.Name = "pnlConsole";
            this.pnlConsole.Padding = new System.Windows.Forms.Padding(3);
            this.pnlConsole.Size = new System.Drawing.Size(402, 274);
            this.pnlConsole.TabIndex = 3;
            this.pnlConsole.Paint += new System.Windows.Forms.PaintEventHandler(this.Panels_Paint);
            // 
            // txtConsole
            // 
            this.txtConsole.BackColor = System.Drawing.Color.White;
            this.txtConsole.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConsole.Location = new System.Drawing.Point(3, 3);
            this.txtConsole.Multiline = true;
            this.txtConsole.Name = "txtConsole";
            this.txtConsole.ReadOnly = true;
            this.txtConsole.Size = new System.Drawing.Size(396, 268);
            this.txtConsole.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 413);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(402, 34);
            this.pnlButtons.TabIndex = 4;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.Panels_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(162, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 21);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 10;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(402, 447);
            this.Controls.Add(this.pnlConsole);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.pnlAnimation);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Atualizador";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlAnimation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimation)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.pnlConsole.ResumeLayout(false);
            this.pnlConsole.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlAnimation;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Panel pnlConsole;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtConsole;
        private System.Windows.Forms.Button btnCancel;
        private XProgressControl xProgress;
        private System.Windows.Forms.Timer tmrProgress;
        private System.Windows.Forms.PictureBox picAnimation;
        private System.Windows.Forms.PictureBox picUpdateOk;
        private System.Windows.Forms.PictureBox picUpdateError;
    }
}
