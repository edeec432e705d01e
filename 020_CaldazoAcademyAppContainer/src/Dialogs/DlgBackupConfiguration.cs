using System;
using System.IO;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Backup;
using Caldazo.Academy.Lib.IdleProcesses;
using TalnoZa.Extensions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.AppContainer.Dialogs
{
    /// <summary>
    /// Configures the daily backup copy (SimpleBackupCopyProvider: on/off, folder, time), makes a
    /// backup now into that folder and schedules a restore. A restore is applied at the next start,
    /// so the owner (the main window) is closed after scheduling one.
    /// </summary>
    public class DlgBackupConfiguration : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlInfo;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private Panel pnlControlArea;
        private CheckBox chkOnline;
        private Label lblDirectory;
        private TextBox txtDirectory;
        private Button btDirectory;
        private Label lblTime;
        private DateTimePicker dtpTime;
        private Button btBackupNow;
        private Button btRestore;
        private Panel pnlButtons;
        private Button btOK;
        private Button btCancel;
        private FolderBrowserDialog fbdDirectory;
        private OpenFileDialog ofdRestore;

        private readonly Form _owner;

        /// <summary>
        /// owner is closed by btRestore_Click when a restore needs a restart.
        /// </summary>
        public DlgBackupConfiguration(Form owner)
        {
            _owner = owner;
            InitializeComponent();
            hdHeader.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);

            SimpleBackupCopyProperties properties = SimpleBackupCopyProvider.Instance.Properties;
            chkOnline.Checked = properties.Online;
            // A null folder shows as empty, so OK then stores an empty string rather than null.
            txtDirectory.Text = properties.BackupDir ?? string.Empty;
            // Only the time of day is used; today's date just carries it for the picker, e.g. a
            // ScheduleTime of 22:30 shows as 22:30.
            dtpTime.Value = DateTime.Today.Add(properties.ScheduleTime);
        }

        private void btDirectory_Click(object sender, EventArgs e)
        {
            // The browser starts at the folder now in the box.
            fbdDirectory.SelectedPath = txtDirectory.Text;
            if (fbdDirectory.ShowDialog(this) == DialogResult.OK)
            {
                txtDirectory.Text = fbdDirectory.SelectedPath;
            }
        }

        private bool ValidateDirectory()
        {
            if (!Directory.Exists(txtDirectory.Text))
            {
                MessageBox.Show("Informe uma pasta existente para gravar os backups.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // The folder is checked only when the daily copy is on; with it off, any text is
            // stored as is.
            if (chkOnline.Checked && !ValidateDirectory())
            {
                return;
            }
            // The provider's properties change only here, after validation; Cancel leaves them
            // untouched.
            SimpleBackupCopyProperties properties = SimpleBackupCopyProvider.Instance.Properties;
            properties.Online = chkOnline.Checked;
            properties.BackupDir = txtDirectory.Text;
            properties.ScheduleTime = dtpTime.Value.TimeOfDay;
            DialogResult = DialogResult.OK;
        }

        private void btBackupNow_Click(object sender, EventArgs e)
        {
            // A backup made now always needs an existing folder, even with the daily copy off.
            if (!ValidateDirectory())
            {
                return;
            }
            // The time down to seconds gives each backup its own name; two backups within the same
            // second would get the same name.
            string fileName = Path.Combine(txtDirectory.Text, "Backup_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".ibk");
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Only the database server registers the backup providers; elsewhere this throws.
                if (SingletonPattern<BackupIdleProcess>.Instance.DoBackupNow(SimpleBackupCopyProvider.PROVIDER_NAME, String.Format("filename='{0}'", fileName)))
                {
                    // A false result shows no message.
                    MessageBox.Show("Backup gravado em " + fileName, "Backup", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível fazer o backup: " + ex.Message + "\r\nO backup deve ser feito no computador servidor do banco de dados.", "Backup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Reset in finally so that a failed backup does not leave the wait cursor on.
                Cursor.Current = Cursors.Default;
            }
        }

        private void btRestore_Click(object sender, EventArgs e)
        {
            // Starts in the folder typed in the box, even if it was not saved with OK.
            ofdRestore.InitialDirectory = txtDirectory.Text;
            if (ofdRestore.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            if (MessageBox.Show("Os dados atuais serão substituídos pelos do backup na próxima vez que o programa for iniciado neste computador. Deseja continuar?", "Restaurar backup", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            // False means the file was refused; the user is told and nothing else changes.
            if (!SimpleBackupCopyProvider.Instance.Restore(ofdRestore.FileName))
            {
                MessageBox.Show("O arquivo escolhido não é um backup válido.", "Restaurar backup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // When no restart is required, the dialog stays open after the restore.
            if (SimpleBackupCopyProvider.Instance.RequireRestart)
            {
                MessageBox.Show("O programa será fechado. Inicie-o novamente para restaurar o backup.", "Restaurar backup", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                // Closing the owner leads to the restart; the restore is applied only at the next
                // start.
                _owner.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.chkOnline = new System.Windows.Forms.CheckBox();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.txtDirectory = new System.Windows.Forms.TextBox();
            this.btDirectory = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.btBackupNow = new System.Windows.Forms.Button();
            this.btRestore = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.fbdDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.ofdRestore = new System.Windows.Forms.OpenFileDialog();
            this.pnlInfo.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.hdHeader);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(480, 71);
            this.pnlInfo.TabIndex = 2;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Configure a cópia diária dos dados, faça um backup agora ou restaure um backup.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = null;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(480, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "Backup";
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.chkOnline);
            this.pnlControlArea.Controls.Add(this.lblDirectory);
            this.pnlControlArea.Controls.Add(this.txtDirectory);
            this.pnlControlArea.Controls.Add(this.btDirectory);
            this.pnlControlArea.Controls.Add(this.lblTime);
            this.pnlControlArea.Controls.Add(this.dtpTime);
            this.pnlControlArea.Controls.Add(this.btBackupNow);
            this.pnlControlArea.Controls.Add(this.btRestore);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(480, 160);
            this.pnlControlArea.TabIndex = 0;
            // 
            // chkOnline
            // 
            this.chkOnline.AutoSize = true;
            this.chkOnline.Location = new System.Drawing.Point(15, 14);
            this.chkOnline.Name = "chkOnline";
            this.chkOnline.Size = new System.Drawing.Size(160, 17);
            this.chkOnline.TabIndex = 0;
            this.chkOnline.Text = "Fazer backup diariamente";
            this.chkOnline.UseVisualStyleBackColor = true;
            // 
            // lblDirectory
            // 
            this.lblDirectory.AutoSize = true;
            this.lblDirectory.Location = new System.Drawing.Point(12, 42);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(100, 13);
            this.lblDirectory.TabIndex = 1;
            this.lblDirectory.Text = "Pasta dos backups:";
            // 
            // txtDirectory
            // 
            this.txtDirectory.Location = new System.Drawing.Point(15, 60);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Size = new System.Drawing.Size(410, 21);
            this.txtDirectory.TabIndex = 2;
            // 
            // btDirectory
            // 
            this.btDirectory.Location = new System.Drawing.Point(431, 59);
            this.btDirectory.Name = "btDirectory";
            this.btDirectory.Size = new System.Drawing.Size(35, 23);
            this.btDirectory.TabIndex = 3;
            this.btDirectory.Text = "...";
            this.btDirectory.UseVisualStyleBackColor = true;
            this.btDirectory.Click += new System.EventHandler(this.btDirectory_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(12, 94);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(90, 13);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "Horário do backup:";
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(125, 90);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(70, 21);
            this.dtpTime.TabIndex = 5;
            // 
            // btBackupNow
            // 
            this.btBackupNow.Location = new System.Drawing.Point(15, 124);
            this.btBackupNow.Name = "btBackupNow";
            this.btBackupNow.Size = new System.Drawing.Size(150, 23);
            this.btBackupNow.TabIndex = 6;
            this.btBackupNow.Text = "Fazer backup &agora";
            this.btBackupNow.UseVisualStyleBackColor = true;
            this.btBackupNow.Click += new System.EventHandler(this.btBackupNow_Click);
            // 
            // btRestore
            // 
            this.btRestore.Location = new System.Drawing.Point(171, 124);
            this.btRestore.Name = "btRestore";
            this.btRestore.Size = new System.Drawing.Size(150, 23);
            this.btRestore.TabIndex = 7;
            this.btRestore.Text = "&Restaurar backup...";
            this.btRestore.UseVisualStyleBackColor = true;
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 231);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(480, 38);
            this.pnlButtons.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(312, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(393, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // ofdRestore
            // 
            this.ofdRestore.Filter = "Backup do Intellibody (*.ibk)|*.ibk";
            this.ofdRestore.Title = "Restaurar backup";
            // 
            // DlgBackupConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(480, 269);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBackupConfiguration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Backup";
            this.pnlInfo.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
