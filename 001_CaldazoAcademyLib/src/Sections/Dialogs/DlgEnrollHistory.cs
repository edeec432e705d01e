using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Lists the enrolments of the pupil in PupilId in classes, the disenrolments and the plan
    /// locks, oldest first.
    /// </summary>
    public class DlgEnrollHistory : Form
    {
        private IContainer components = null;
        private Panel pnlTitle;
        private HeaderControl hdEnrollHistory;
        protected DataListView dlvTable;
        private Panel pnlActionButtons;
        private Button btOK;

        public DlgEnrollHistory()
        {
            InitializeComponent();
            // ItemFill looks up the STATUS and DAY_OF_WEEK sub-items by these field names, so they
            // must match the columns from SelectToGridView.
            dlvTable.AddColumnField("EVENT_DATE", "Data", "{0:dd/MM/yyyy HH:mm}", 110, HorizontalAlignment.Left);
            dlvTable.AddColumnField("STATUS", "Situação", 130);
            dlvTable.AddColumnField("ACTIVITY_NAME", "Atividade", 150);
            dlvTable.AddColumnField("DAY_OF_WEEK", "Dia", 100);
            dlvTable.AddColumnField("INITIAL_TIMETABLE", "Horário", "{0:HH:mm}", 60, HorizontalAlignment.Left);
            dlvTable.AddColumnField("ROOM_DESCRIPTION", "Local", 120);
            dlvTable.AddColumnField("CLASS_LEVEL_DESCRIPTION", "Nível", 100);
            dlvTable.AddColumnField("EMPLOYEE_NAME", "Professor", 150);
        }

        public long PupilId { get; set; }

        private void OnLoad(object sender, EventArgs e)
        {
            // The designer check keeps design mode from querying the database; with a PupilId of
            // zero or less the list stays empty under the default title.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || PupilId <= 0)
                return;

            hdEnrollHistory.Title = "Histórico de enturmações de " + Person.GetFromPupilId(PupilId).Name;
            // PupilId is read only on load; changing it afterwards does not refill the list.
            dlvTable.DataSource = EnrolledHistory.SelectToGridView(string.Empty, PupilId, false);
        }

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            string status;
            // Codes outside 0 to 3, including the -1 fallback, show a blank cell.
            switch (DataConvert.ToInt32(e.Row["STATUS"], -1))
            {
                case 0: status = "Desenturmado"; break;
                case 1: status = "Enturmado"; break;
                case 2: status = "Início do trancamento"; break;
                case 3: status = "Fim do trancamento"; break;
                default: status = string.Empty; break;
            }
            e.Item.SubItems["STATUS"].Text = status;

            // Rows with no day of week are left without a day name.
            if (e.Row["DAY_OF_WEEK"] != DBNull.Value)
                e.Item.SubItems["DAY_OF_WEEK"].Text = Constants.DaysOfWeekConst.GetNameByValue(DataConvert.ToInt32(e.Row["DAY_OF_WEEK"], 0));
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
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.hdEnrollHistory = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.pnlTitle.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.hdEnrollHistory);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(884, 73);
            this.pnlTitle.TabIndex = 0;
            // 
            // hdEnrollHistory
            // 
            this.hdEnrollHistory.BackColor = System.Drawing.Color.Transparent;
            this.hdEnrollHistory.Description = "Nesta janela você visualiza as turmas em que o aluno foi enturmado e desenturmado.";
            this.hdEnrollHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdEnrollHistory.GifAnimated = null;
            this.hdEnrollHistory.GifAnimatedX = null;
            this.hdEnrollHistory.GifAnimatedY = null;
            this.hdEnrollHistory.Image = Caldazo.Academy.Lib.Properties.Resources.schedule_config_48;
            this.hdEnrollHistory.Location = new System.Drawing.Point(0, 0);
            this.hdEnrollHistory.Name = "hdEnrollHistory";
            this.hdEnrollHistory.Size = new System.Drawing.Size(884, 73);
            this.hdEnrollHistory.TabIndex = 0;
            this.hdEnrollHistory.Title = "Histórico de enturmações";
            // 
            // dlvTable
            // 
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.Location = new System.Drawing.Point(0, 73);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = false;
            this.dlvTable.Size = new System.Drawing.Size(884, 288);
            this.dlvTable.TabIndex = 1;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 361);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(884, 45);
            this.pnlActionButtons.TabIndex = 2;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(797, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // DlgEnrollHistory
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btOK;
            this.ClientSize = new System.Drawing.Size(884, 406);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "DlgEnrollHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Histórico de enturmações";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlTitle.ResumeLayout(false);
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
