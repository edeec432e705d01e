/*
 * Displays account status and disk usage read from Model, and forwards user actions to Model or
 * Presenter. On load, RefreshUi copies the login state, total and used sizes, and the auto free
 * space flag into the controls. After that, ticking the checkbox writes straight back to Model,
 * while the three buttons call Presenter. Model must be assigned before the form is shown, and
 * Presenter before any button is clicked, because both are dereferenced directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.Properties;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Config
{
    /// <summary>
    /// The view of the Backup plugin configuration dialog.
    /// </summary>
    public class DlgConfig : Form
    {
        /// <summary>
        /// True only while ShowAutoFreeSpace sets the checkbox from Model, so that programmatic
        /// change is not written back into Model as if the user made it.
        /// </summary>
        private bool _inhibitCheckStateChangedEvent;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construts a new instance of DlgConfig.
        /// </summary>
        public DlgConfig()
        {
            // InitializeComponent must run first because the next two calls use the controls it
            // creates and would otherwise hit null fields.
            InitializeComponent();
            InitializeBorders();
            InitializeEvents();
        }

        /// <summary>
        /// Presenter used to manage the config dialog.
        /// </summary>
        public IBackupPresenter Presenter { get; set; }

        /// <summary>
        /// Model used to populate the view.
        /// </summary>
        public IConfigModel Model { get; set; }

        private void InitializeEvents()
        {
            // Only user clicks reach Model; changes made by ShowAutoFreeSpace are filtered out by
            // the flag.
            chkAutoFreeSpace.CheckStateChanged += (sender, args) =>
                {
                    if (!_inhibitCheckStateChangedEvent)
                        Model.IsAutoFreeSpaceOn = chkAutoFreeSpace.Checked;
                };

            // Presenter is read when the click happens, not when the handler is attached, so it
            // can be assigned after construction.
            btChangeLogin.Click += (sender, args) => Presenter.ShowChangeLogin();
            btLogout.Click += (sender, args) => Presenter.Logout();
            btCleanSpace.Click += (sender, args) => Presenter.ShowCleanSpace();
        }

        private void InitializeBorders()
        {
            panelBasicConfig.ControlBorder(Border3DSide.Bottom, Border3DStyle.Etched);
            panelStats.ControlBorder(Border3DSide.Bottom, Border3DStyle.Etched);
        }

        /// <summary>
        /// Raised by winforms when the form is loaded.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // base.OnLoad raises the Load event first; the values are then read once, so later
            // Model changes do not show until this runs again.
            RefreshUi();
        }

        private void RefreshUi()
        {
            ShowLoginStatus(Model.IsLoggedIn);
            ShowDiskSizes(Model.TotalSize, Model.UsedSize);
            ShowAutoFreeSpace(Model.IsAutoFreeSpaceOn);
        }

        private void ShowAutoFreeSpace(bool isAutoFreeSpaceOn)
        {
            // The finally block clears the flag even if setting Checked throws; a flag left set
            // would silently drop every later user toggle.
            _inhibitCheckStateChangedEvent = true;

            try
            {
                chkAutoFreeSpace.Checked = isAutoFreeSpaceOn;
            }
            finally
            {
                _inhibitCheckStateChangedEvent = false;
            }
        }

        private void ShowDiskSizes(long totalSize, long usedSize)
        {
            sizeGauge.Total = totalSize;
            sizeGauge.Used = usedSize;

            // Example: total 161480704 and used 56623104 give 104857600 free, shown as "100 MB
            // Livres". If used exceeds total, the result is negative and GetSizeLabel prints it in
            // bytes.
            var freeSpace = totalSize - usedSize;

            var freeSpaceStr = GetSizeLabel(freeSpace);
            var usedSpaceStr = GetSizeLabel(usedSize);
            var totalSpaceStr = GetSizeLabel(totalSize);

            lblFreeSpace.Text = freeSpaceStr + " Livres";
            lblUsedSpace.Text = usedSpaceStr + " Utilizados";
            lblTotalSpace.Text = totalSpaceStr + " no Total";
        }

        /// <summary>
        /// Used for free, used and total sizes alike. It divides by 1024 at most four times, moving
        /// on only while the value is still at least 1024, so TB is the largest unit. Example: 1536
        /// becomes 1.5 and then "1 KB". A value of 1024^5 shows as "1024 TB".
        /// </summary>
        private string GetSizeLabel(long totalSize)
        {
            decimal val = totalSize;
            string unity = "bytes";

            if (val >= 1024)
            {
                val /= 1024;
                unity = "KB";
            }
            if (val >= 1024)
            {
                val /= 1024;
                unity = "MB";
            }
            if (val >= 1024)
            {
                val /= 1024;
                unity = "GB";
            }
            if (val >= 1024)
            {
                val /= 1024;
                unity = "TB";
            }

            // Math.Floor truncates rather than rounds, so 1023.9 MB shows as "1023 MB".
            return string.Format("{0} {1}", Math.Floor(val), unity);
        }

        /// <summary>
        /// Static and shared by every dialog instance. Both bool keys are present, so the lookups
        /// in ShowLoginStatus cannot miss.
        /// </summary>
        private static readonly Dictionary<bool, LoginStatusInfo> _LOGIN_STATUS_MAP = new Dictionary<bool, LoginStatusInfo>()
            {
                {false, new LoginStatusInfo()
                    {
                        Title = "Email ou Senha inválidos",
                        Description = "Você não está logado no Caldazo Backup.",
                        Image = Resources.red_sign
                    }
                },
                {true, new LoginStatusInfo()
                    {
                        Title = "Caldazo Backup OK!",
                        Description = "Sua conta no Caldazo Backup está correta e funcionando normalmente.",
                        Image = Resources.green_sign
                    }
                }
            };

        private void ShowLoginStatus(bool isLoggedIn)
        {
            // All three values come from the same map entry, so the icon and texts always match
            // one login state.
            picLoginStatus.Image = _LOGIN_STATUS_MAP[isLoggedIn].Image;
            lblLoginInfo.Text = _LOGIN_STATUS_MAP[isLoggedIn].Title;
            lblLoginDescription.Text = _LOGIN_STATUS_MAP[isLoggedIn].Description;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not during
            // finalization.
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
            this.panelBasicConfig = new System.Windows.Forms.Panel();
            this.lblLoginDescription = new System.Windows.Forms.Label();
            this.lblLoginInfo = new System.Windows.Forms.Label();
            this.picLoginStatus = new System.Windows.Forms.PictureBox();
            this.btChangeLogin = new System.Windows.Forms.Button();
            this.panelStats = new System.Windows.Forms.Panel();
            this.chkAutoFreeSpace = new System.Windows.Forms.CheckBox();
            this.lblTotalSpace = new System.Windows.Forms.Label();
            this.lblUsedSpace = new System.Windows.Forms.Label();
            this.lblFreeSpace = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sizeGauge = new Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Gauge.SizeGauge();
            this.btCleanSpace = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.dialogHeaderControl1 = new Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header.DialogHeaderControl();
            this.btLogout = new System.Windows.Forms.Button();
            this.panelBasicConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoginStatus)).BeginInit();
            this.panelStats.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBasicConfig
            // 
            this.panelBasicConfig.Controls.Add(this.btLogout);
            this.panelBasicConfig.Controls.Add(this.lblLoginDescription);
            this.panelBasicConfig.Controls.Add(this.lblLoginInfo);
            this.panelBasicConfig.Controls.Add(this.picLoginStatus);
            this.panelBasicConfig.Controls.Add(this.btChangeLogin);
            this.panelBasicConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBasicConfig.Location = new System.Drawing.Point(0, 62);
            this.panelBasicConfig.Name = "panelBasicConfig";
            this.panelBasicConfig.Size = new System.Drawing.Size(433, 98);
            this.panelBasicConfig.TabIndex = 1;
            // 
            // lblLoginDescription
            // 
            this.lblLoginDescription.Location = new System.Drawing.Point(53, 30);
            this.lblLoginDescription.Name = "lblLoginDescription";
            this.lblLoginDescription.Size = new System.Drawing.Size(366, 17);
            this.lblLoginDescription.TabIndex = 3;
            this.lblLoginDescription.Text = "Sua conta no Caldazo Backup está correta e funcionando normalmente.";
            // 
            // lblLoginInfo
            // 
            this.lblLoginInfo.AutoSize = true;
            this.lblLoginInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginInfo.Location = new System.Drawing.Point(53, 17);
            this.lblLoginInfo.Name = "lblLoginInfo";
            this.lblLoginInfo.Size = new System.Drawing.Size(133, 13);
            this.lblLoginInfo.TabIndex = 2;
            this.lblLoginInfo.Text = "Caldazo Backup OK!";
            // 
            // picLoginStatus
            // 
            this.picLoginStatus.Image = global::Caldazo.FileServer.Client.Backup.Lib.Properties.Resources.green_sign;
            this.picLoginStatus.Location = new System.Drawing.Point(31, 17);
            this.picLoginStatus.Name = "picLoginStatus";
            this.picLoginStatus.Size = new System.Drawing.Size(16, 16);
            this.picLoginStatus.TabIndex = 1;
            this.picLoginStatus.TabStop = false;
            // 
            // btChangeLogin
            // 
            this.btChangeLogin.AutoSize = true;
            this.btChangeLogin.Location = new System.Drawing.Point(54, 50);
            this.btChangeLogin.Name = "btChangeLogin";
            this.btChangeLogin.Size = new System.Drawing.Size(142, 23);
            this.btChangeLogin.TabIndex = 0;
            this.btChangeLogin.Text = "&Utilizar Outra Conta...";
            this.btChangeLogin.UseVisualStyleBackColor = true;
            // 
            // panelStats
            // 
            this.panelStats.BackColor = System.Drawing.Color.White;
            this.panelStats.Controls.Add(this.chkAutoFreeSpace);
            this.panelStats.Controls.Add(this.lblTotalSpace);
            this.panelStats.Controls.Add(this.lblUsedSpace);
            this.panelStats.Controls.Add(this.lblFreeSpace);
            this.panelStats.Controls.Add(this.panel2);
            this.panelStats.Controls.Add(this.panel1);
            this.panelStats.Controls.Add(this.sizeGauge);
            this.panelStats.Controls.Add(this.btCleanSpace);
            this.panelStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStats.Location = new System.Drawing.Point(0, 160);
            this.panelStats.Name = "panelStats";
            this.panelStats.Size = new System.Drawing.Size(433, 231);
            this.panelStats.TabIndex = 2;
            // 
            // chkAutoFreeSpace
            // 
            this.chkAutoFreeSpace.AutoSize = true;
            this.chkAutoFreeSpace.Location = new System.Drawing.Point(248, 206);
            this.chkAutoFreeSpace.Name = "chkAutoFreeSpace";
            this.chkAutoFreeSpace.Size = new System.Drawing.Size(183, 17);
            this.chkAutoFreeSpace.TabIndex = 4;
            this.chkAutoFreeSpace.Text = "Liberar Espaço Automaticamente";
            this.chkAutoFreeSpace.UseVisualStyleBackColor = true;
            // 
            // lblTotalSpace
            // 
            this.lblTotalSpace.AutoSize = true;
            this.lblTotalSpace.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalSpace.Location = new System.Drawing.Point(244, 161);
            this.lblTotalSpace.Name = "lblTotalSpace";
            this.lblTotalSpace.Size = new System.Drawing.Size(97, 13);
            this.lblTotalSpace.TabIndex = 4;
            this.lblTotalSpace.Text = "154 Mb no Total";
            // 
            // lblUsedSpace
            // 
            this.lblUsedSpace.AutoSize = true;
            this.lblUsedSpace.Location = new System.Drawing.Point(265, 106);
            this.lblUsedSpace.Name = "lblUsedSpace";
            this.lblUsedSpace.Size = new System.Drawing.Size(84, 13);
            this.lblUsedSpace.TabIndex = 4;
            this.lblUsedSpace.Text = "54 Mb Utilizados";
            // 
            // lblFreeSpace
            // 
            this.lblFreeSpace.AutoSize = true;
            this.lblFreeSpace.Location = new System.Drawing.Point(265, 88);
            this.lblFreeSpace.Name = "lblFreeSpace";
            this.lblFreeSpace.Size = new System.Drawing.Size(67, 13);
            this.lblFreeSpace.TabIndex = 4;
            this.lblFreeSpace.Text = "99 Mb Livres";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(255)))));
            this.panel2.Location = new System.Drawing.Point(247, 107);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 12);
            this.panel2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.panel1.Location = new System.Drawing.Point(247, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(12, 12);
            this.panel1.TabIndex = 2;
            // 
            // sizeGauge
            // 
            this.sizeGauge.Location = new System.Drawing.Point(31, 15);
            this.sizeGauge.Name = "sizeGauge";
            this.sizeGauge.Size = new System.Drawing.Size(210, 202);
            this.sizeGauge.TabIndex = 1;
            this.sizeGauge.Text = "sizeGauge";
            this.sizeGauge.Total = 0L;
            this.sizeGauge.Used = 0L;
            // 
            // btCleanSpace
            // 
            this.btCleanSpace.AutoSize = true;
            this.btCleanSpace.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btCleanSpace.Location = new System.Drawing.Point(247, 177);
            this.btCleanSpace.Name = "btCleanSpace";
            this.btCleanSpace.Size = new System.Drawing.Size(99, 23);
            this.btCleanSpace.TabIndex = 0;
            this.btCleanSpace.Text = "&Liberar Espaço...";
            this.btCleanSpace.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 391);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(433, 37);
            this.panelButtons.TabIndex = 3;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(346, 6);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "&Fechar";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // dialogHeaderControl1
            // 
            this.dialogHeaderControl1.BackColor = System.Drawing.Color.White;
            this.dialogHeaderControl1.Description = "Configurações relativas a sua conta do Caldazo Backup.";
            this.dialogHeaderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dialogHeaderControl1.Image = global::Caldazo.FileServer.Client.Backup.Lib.Properties.Resources.backup_config;
            this.dialogHeaderControl1.Location = new System.Drawing.Point(0, 0);
            this.dialogHeaderControl1.Name = "dialogHeaderControl1";
            this.dialogHeaderControl1.Size = new System.Drawing.Size(433, 62);
            this.dialogHeaderControl1.TabIndex = 4;
            this.dialogHeaderControl1.Title = "Configurações";
            // 
            // btLogout
            // 
            this.btLogout.Location = new System.Drawing.Point(202, 50);
            this.btLogout.Name = "btLogout";
            this.btLogout.Size = new System.Drawing.Size(142, 23);
            this.btLogout.TabIndex = 4;
            this.btLogout.Text = "Logout";
            this.btLogout.UseVisualStyleBackColor = true;
            // 
            // DlgConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(433, 428);
            this.Controls.Add(this.panelStats);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelBasicConfig);
            this.Controls.Add(this.dialogHeaderControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurações...";
            this.panelBasicConfig.ResumeLayout(false);
            this.panelBasicConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoginStatus)).EndInit();
            this.panelStats.ResumeLayout(false);
            this.panelStats.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBasicConfig;
        private System.Windows.Forms.Panel panelStats;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btChangeLogin;
        private System.Windows.Forms.Button btCleanSpace;
        private System.Windows.Forms.PictureBox picLoginStatus;
        private System.Windows.Forms.Label lblLoginInfo;
        private System.Windows.Forms.Label lblLoginDescription;
        private Controls.Gauge.SizeGauge sizeGauge;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTotalSpace;
        private System.Windows.Forms.Label lblUsedSpace;
        private System.Windows.Forms.Label lblFreeSpace;
        private Controls.Header.DialogHeaderControl dialogHeaderControl1;
        private CheckBox chkAutoFreeSpace;
        private Button btLogout;

        #region Nested type: LoginStatusInfo

        /// <summary>
        /// Groups the title, description and icon for one login state, used only as values in
        /// _LOGIN_STATUS_MAP.
        /// </summary>
        private class LoginStatusInfo
        {
            public string Title { get; set; }
            public string Description { get; set; }
            public Image Image { get; set; }
        }

        #endregion
    }
}
