using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Extensions;

namespace Caldazo.Academy.AppContainer.Dialogs
{
    /// <summary>
    /// Lists the notifications (NOTIFICATIONS: waiting lists, pupils without enrolment, ...), newest
    /// first, filtered by nature and status, and moves the selected ones to analysis or resolved.
    /// Opened from the "Ultimas Notificações" label of the status bar.
    /// </summary>
    public class DlgNotifications : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlInfo;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private Panel pnlControlArea;
        private Label lblNature;
        private ComboBox cbNature;
        private Label lblStatus;
        private ComboBox cbStatus;
        private DataGridView dgvNotifications;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colNature;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colStatus;
        private Panel pnlButtons;
        private Button btAnalysis;
        private Button btResolved;
        private Button btOK;

        public DlgNotifications()
        {
            InitializeComponent();
            hdHeader.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);

            // -1 selects all natures and comes first, so it is the starting filter.
            var natures = new List<ConstantsList.NameValue> { new ConstantsList.NameValue("Todas", -1) };
            natures.AddRange(Constants.NotificationsNatureTypeConst.GetNameValues());
            cbNature.DataSource = natures;

            // Starts on all except resolved; "Todas" (-1) is added last.
            var statuses = new List<ConstantsList.NameValue> { new ConstantsList.NameValue("Todas, exceto resolvidas", Constants.NotificationsStatus.AllExceptResolved) };
            statuses.AddRange(Constants.NotificationsStatusTypeConst.GetNameValues());
            statuses.Add(new ConstantsList.NameValue("Todas", -1));
            cbStatus.DataSource = statuses;

            // Attached only after both DataSources are set. Binding raises SelectedIndexChanged,
            // and a refresh then would read the status combo before it has a selection.
            cbNature.SelectedIndexChanged += OnFilterChanged;
            cbStatus.SelectedIndexChanged += OnFilterChanged;
            RefreshNotifications();
        }

        private void RefreshNotifications()
        {
            int nature = Convert.ToInt32(((ConstantsList.NameValue)cbNature.SelectedItem).Value);
            int status = Convert.ToInt32(((ConstantsList.NameValue)cbStatus.SelectedItem).Value);
            dgvNotifications.DataSource = Notifications.SelectNotifications(nature, status).Tables[0];
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            RefreshNotifications();
        }

        private void dgvNotifications_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null and DBNull are left to the grid's own formatting.
            if (e.Value == null || e.Value == DBNull.Value)
                return;
            if (e.ColumnIndex == colNature.Index)
            {
                // NATURE and STATUS hold codes and are shown by their names.
                e.Value = Constants.NotificationsNatureTypeConst.GetNameByValue(e.Value);
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colStatus.Index)
            {
                e.Value = Constants.NotificationsStatusTypeConst.GetNameByValue(e.Value);
                e.FormattingApplied = true;
            }
        }

        private void SetSelectedStatus(int status)
        {
            // With nothing selected, only a message is shown.
            if (dgvNotifications.SelectedRows.Count == 0)
            {
                MessageBox.Show("Selecione alguma notificação", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow row in dgvNotifications.SelectedRows)
            {
                // Each row is loaded by its ID and saved on its own, so rows already updated stay
                // updated if a later one throws.
                var notification = new Notifications(Convert.ToInt64(((DataRowView)row.DataBoundItem)["ID"]));
                notification.Status = status;
                notification.Update();
            }
            // Reloaded so that rows now outside the status filter drop out; for example, resolved
            // ones vanish under the starting filter.
            RefreshNotifications();
        }

        private void btAnalysis_Click(object sender, EventArgs e)
        {
            SetSelectedStatus(Constants.NotificationsStatus.Analysis);
        }

        private void btResolved_Click(object sender, EventArgs e)
        {
            SetSelectedStatus(Constants.NotificationsStatus.Resolved);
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
            this.lblNature = new System.Windows.Forms.Label();
            this.cbNature = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.dgvNotifications = new System.Windows.Forms.DataGridView();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btAnalysis = new System.Windows.Forms.Button();
            this.btResolved = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.pnlInfo.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotifications)).BeginInit();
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
            this.pnlInfo.Size = new System.Drawing.Size(700, 71);
            this.pnlInfo.TabIndex = 2;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Notificações do sistema. Selecione as notificações para marcá-las em análise ou resolvidas.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = null;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(700, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "Notificações";
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.dgvNotifications);
            this.pnlControlArea.Controls.Add(this.lblNature);
            this.pnlControlArea.Controls.Add(this.cbNature);
            this.pnlControlArea.Controls.Add(this.lblStatus);
            this.pnlControlArea.Controls.Add(this.cbStatus);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(700, 321);
            this.pnlControlArea.TabIndex = 0;
            // 
            // lblNature
            // 
            this.lblNature.AutoSize = true;
            this.lblNature.Location = new System.Drawing.Point(12, 15);
            this.lblNature.Name = "lblNature";
            this.lblNature.Size = new System.Drawing.Size(53, 13);
            this.lblNature.TabIndex = 0;
            this.lblNature.Text = "Natureza:";
            // 
            // cbNature
            // 
            this.cbNature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNature.Location = new System.Drawing.Point(75, 12);
            this.cbNature.Name = "cbNature";
            this.cbNature.Size = new System.Drawing.Size(200, 21);
            this.cbNature.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(295, 15);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(52, 13);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Situação:";
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.Location = new System.Drawing.Point(355, 12);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(200, 21);
            this.cbStatus.TabIndex = 3;
            // 
            // dgvNotifications
            // 
            this.dgvNotifications.AllowUserToAddRows = false;
            this.dgvNotifications.AllowUserToDeleteRows = false;
            this.dgvNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvNotifications.AutoGenerateColumns = false;
            this.dgvNotifications.BackgroundColor = System.Drawing.Color.White;
            this.dgvNotifications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDate, this.colNature, this.colDescription, this.colStatus });
            this.dgvNotifications.Location = new System.Drawing.Point(12, 42);
            this.dgvNotifications.Name = "dgvNotifications";
            this.dgvNotifications.ReadOnly = true;
            this.dgvNotifications.RowHeadersVisible = false;
            this.dgvNotifications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNotifications.Size = new System.Drawing.Size(676, 270);
            this.dgvNotifications.TabIndex = 4;
            this.dgvNotifications.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvNotifications_CellFormatting);
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "NOTIFICATIONS_DATE";
            this.colDate.HeaderText = "Data";
            this.colDate.Name = "colDate";
            this.colDate.Width = 110;
            // 
            // colNature
            // 
            this.colNature.DataPropertyName = "NATURE";
            this.colNature.HeaderText = "Natureza";
            this.colNature.Name = "colNature";
            this.colNature.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.DataPropertyName = "DESCRIPTION";
            this.colDescription.HeaderText = "Descrição";
            this.colDescription.Name = "colDescription";
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "STATUS";
            this.colStatus.HeaderText = "Situação";
            this.colStatus.Name = "colStatus";
            this.colStatus.Width = 90;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btAnalysis);
            this.pnlButtons.Controls.Add(this.btResolved);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 392);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(700, 38);
            this.pnlButtons.TabIndex = 1;
            // 
            // btAnalysis
            // 
            this.btAnalysis.Location = new System.Drawing.Point(12, 8);
            this.btAnalysis.Name = "btAnalysis";
            this.btAnalysis.Size = new System.Drawing.Size(120, 23);
            this.btAnalysis.TabIndex = 0;
            this.btAnalysis.Text = "Em &análise";
            this.btAnalysis.UseVisualStyleBackColor = true;
            this.btAnalysis.Click += new System.EventHandler(this.btAnalysis_Click);
            // 
            // btResolved
            // 
            this.btResolved.Location = new System.Drawing.Point(138, 8);
            this.btResolved.Name = "btResolved";
            this.btResolved.Size = new System.Drawing.Size(120, 23);
            this.btResolved.TabIndex = 1;
            this.btResolved.Text = "&Resolvido";
            this.btResolved.UseVisualStyleBackColor = true;
            this.btResolved.Click += new System.EventHandler(this.btResolved_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(613, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // DlgNotifications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btOK;
            this.ClientSize = new System.Drawing.Size(700, 430);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DlgNotifications";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notificações";
            this.pnlInfo.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotifications)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
