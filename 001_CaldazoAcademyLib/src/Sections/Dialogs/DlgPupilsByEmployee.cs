using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Lists the pupils whose responsible teacher (PUPIL.TEACHER_EMP_ID) is the employee in
    /// EmployeeId, by name.
    /// </summary>
    public class DlgPupilsByEmployee : Form
    {
        private IContainer components = null;
        private Panel pnlTitle;
        private HeaderControl hdPupils;
        protected DataListView dlvTable;
        private Panel pnlActionButtons;
        private Button btOK;

        public DlgPupilsByEmployee()
        {
            InitializeComponent();
            dlvTable.AddColumnField("CODE", "Código", 80);
            dlvTable.AddColumnField("NAME", "Nome", 400);
            dlvTable.AddColumnField("STATUS", "Situação", 150);
        }

        public long EmployeeId { get; set; }

        private void OnLoad(object sender, EventArgs e)
        {
            // With no employee set the list stays empty and the header keeps its designer title.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || EmployeeId <= 0)
                return;

            // The employee row only gives the PersonId. The name comes from the PERSON row.
            hdPupils.Title = "Alunos de " + Person.Select(new Employee(EmployeeId).PersonId).Name;
            // The "?" placeholder is bound to EmployeeId. Rows come back ordered by the pupil's
            // name.
            dlvTable.DataSource = DataObjectRow.DataSource(
                "SELECT PER.CODE, PER.NAME, PUP.STATUS FROM PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) " +
                "WHERE PUP.TEACHER_EMP_ID = ? ORDER BY PER.NAME", EmployeeId);
        }

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            // STATUS holds a number. It is shown by its name, and a value that does not convert is
            // looked up as 0.
            e.Item.SubItems["STATUS"].Text = Constants.PupilStatusConst.GetNameByValue(DataConvert.ToInt32(e.Row["STATUS"], 0));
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

        /// <summary>
        /// CancelButton is btOK, so Esc closes the dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.hdPupils = new Caldazo.Academy.Lib.Sections.HeaderControl();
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
            this.pnlTitle.Controls.Add(this.hdPupils);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(884, 73);
            this.pnlTitle.TabIndex = 0;
            // 
            // hdPupils
            // 
            this.hdPupils.BackColor = System.Drawing.Color.Transparent;
            this.hdPupils.Description = "Nesta janela você visualiza os alunos que têm este professor como responsável.";
            this.hdPupils.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdPupils.GifAnimated = null;
            this.hdPupils.GifAnimatedX = null;
            this.hdPupils.GifAnimatedY = null;
            this.hdPupils.Image = Caldazo.Academy.Lib.Properties.Resources.pupil_48;
            this.hdPupils.Location = new System.Drawing.Point(0, 0);
            this.hdPupils.Name = "hdPupils";
            this.hdPupils.Size = new System.Drawing.Size(884, 73);
            this.hdPupils.TabIndex = 0;
            this.hdPupils.Title = "Alunos do professor";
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
            // DlgPupilsByEmployee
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
            this.Name = "DlgPupilsByEmployee";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alunos do professor";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlTitle.ResumeLayout(false);
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
