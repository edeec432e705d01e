using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using ControlsLib.Date;
using TalnoZa.ListView;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Presenças do aluno: the pupil's granted passages through the access control in the period
    /// chosen (this month by default).
    /// </summary>
    public class DlgPupilAccessTicket : Form
    {
        private long _pupilId;

        public DlgPupilAccessTicket()
        {
            InitializeComponent();

            dlvTickets.AddColumnField("TICKET_DATE", "Data", "{0:dd/MM/yyyy HH:mm}", 130, HorizontalAlignment.Left);
            dlvTickets.AddColumnField("TURNSTILE_PROVIDER_NAME", "Catraca", 250);

            // The default period runs from the first instant of this month to its last second,
            // e.g. 01/03 00:00:00 to 31/03 23:59:59.
            var firstDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateRangeSelector.StartDate = firstDay;
            dateRangeSelector.EndDate = firstDay.AddMonths(1).AddSeconds(-1);
        }

        public long PupilId
        {
            get { return _pupilId; }
            set
            {
                // Setting the id fills in the pupil's name and loads the list at once.
                _pupilId = value;
                lblPupil.Text = "Aluno: " + Person.GetFromPupilId(value).Name;
                RefreshTable();
            }
        }

        private void RefreshTable()
        {
            // With no pupil set yet, for instance when the dates change during construction,
            // nothing is loaded.
            if (_pupilId <= 0)
            {
                return;
            }

            // Tickets are kept by person, so the pupil id is turned into the person id first.
            var data = AccessTicket.SelectByPeriod(Person.GetFromPupilId(_pupilId).Id, dateRangeSelector.StartDate, dateRangeSelector.EndDate);
            dlvTickets.DataSource = data;
            // The total is the number of rows listed, one for each passage.
            lblTotal.Text = string.Format("Total de presenças: {0}", data.Tables[0].Rows.Count);
        }

        private void OnDateRangeSelectorSelectedValueChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label lblPupil;
        private Label label1;
        private DateRangeSelector dateRangeSelector;
        private DataListView dlvTickets;
        private Label lblTotal;
        private Button btnClose;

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
            this.pnlHeader = new Panel();
            this.lblPupil = new Label();
            this.label1 = new Label();
            this.dateRangeSelector = new DateRangeSelector();
            this.dlvTickets = new DataListView();
            this.lblTotal = new Label();
            this.btnClose = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblPupil);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(420, 50);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblPupil
            // 
            this.lblPupil.Location = new Point(12, 25);
            this.lblPupil.Name = "lblPupil";
            this.lblPupil.Size = new Size(396, 18);
            this.lblPupil.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Presenças";
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new Point(12, 58);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new Size(396, 24);
            this.dateRangeSelector.TabIndex = 1;
            this.dateRangeSelector.SelectedValueChanged += new EventHandler(this.OnDateRangeSelectorSelectedValueChanged);
            // 
            // dlvTickets
            // 
            this.dlvTickets.FullRowSelect = true;
            this.dlvTickets.Location = new Point(12, 88);
            this.dlvTickets.Name = "dlvTickets";
            this.dlvTickets.Size = new Size(396, 260);
            this.dlvTickets.TabIndex = 2;
            this.dlvTickets.View = View.Details;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new Point(12, 360);
            this.lblTotal.Name = "lblTotal";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(333, 355);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // DlgPupilAccessTicket
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(420, 390);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.dateRangeSelector);
            this.Controls.Add(this.dlvTickets);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPupilAccessTicket";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Presenças do aluno...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
