using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.ComboBox;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Asks, for a maintenance fee paid by a pupil, which of the pupil's plans it applies to and
    /// from which date; the plan is then locked for the product's maintenance days from that date.
    /// </summary>
    public class DlgMaintenanceImpost : Form
    {
        private readonly long _pupilId;
        private readonly long _productId;

        private IContainer components = null;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblDescription;
        private Label lblScheme;
        private ComboBox cmbScheme;
        private Label lblInitialDate;
        private DateTimePicker dtpInitialDate;
        private Label lblDays;
        private Panel pnlActionButtons;
        private Button btOK;
        private Button btCancel;

        public DlgMaintenanceImpost(long pupilId, long productId)
        {
            _pupilId = pupilId;
            _productId = productId;
            InitializeComponent();
        }

        /// <summary>
        /// Date from which the plan is locked.
        /// </summary>
        public DateTime InitialDate
        {
            get { return dtpInitialDate.Value; }
        }

        /// <summary>
        /// Id of the chosen plan of the pupil (REL_PUPIL_SCHEME), 0 when none.
        /// </summary>
        public long RpsId
        {
            get
            {
                var item = cmbScheme.SelectedItem as ComboBoxItem;
                // No selection, or an id that does not convert, gives 0, which OnOkClick treats as
                // "no plan chosen".
                return item == null ? 0 : DataConvert.ToInt64(item.Id, 0);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // OnLoad reads the product and the pupil's plans from the database, so it is skipped
            // when the form is opened in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // The day count is read once, when the dialog loads.
            lblDays.Text = string.Format("O plano ficará trancado por {0} dias a partir da data inicial.", new Product(_productId).MaintenanceDays);

            foreach (DataRow row in RelPupilScheme.SelectToGridView(string.Empty, _pupilId).Tables[0].Rows)
            {
                cmbScheme.Items.Add(new ComboBoxItem(
                    string.Format("{0} - início em {1:dd/MM/yyyy}", row["DESCRIPTION"], row["INITIAL_DATE"]),
                    DataConvert.ToInt64(row["ID"], 0)));
            }
            // Preselects the first plan so a plain OK works. With no plans the list stays empty,
            // and OK keeps refusing.
            if (cmbScheme.Items.Count > 0)
                cmbScheme.SelectedIndex = 0;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // btOK has no DialogResult of its own, so the dialog closes on OK only through the
            // assignment below. Without a plan it stays open.
            if (RpsId <= 0)
            {
                MessageBox.Show(this, "Selecione o plano do aluno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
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
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblScheme = new System.Windows.Forms.Label();
            this.cmbScheme = new System.Windows.Forms.ComboBox();
            this.lblInitialDate = new System.Windows.Forms.Label();
            this.dtpInitialDate = new System.Windows.Forms.DateTimePicker();
            this.lblDays = new System.Windows.Forms.Label();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlTitle.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblDescription);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(434, 53);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(425, 28);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Informe o plano do aluno e a data inicial do trancamento.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(116, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Taxa de Manutenção";
            // 
            // lblScheme
            // 
            this.lblScheme.AutoSize = true;
            this.lblScheme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScheme.Location = new System.Drawing.Point(12, 66);
            this.lblScheme.Name = "lblScheme";
            this.lblScheme.Size = new System.Drawing.Size(38, 13);
            this.lblScheme.TabIndex = 1;
            this.lblScheme.Text = "Plano:";
            // 
            // cmbScheme
            // 
            this.cmbScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScheme.Location = new System.Drawing.Point(15, 82);
            this.cmbScheme.Name = "cmbScheme";
            this.cmbScheme.Size = new System.Drawing.Size(407, 21);
            this.cmbScheme.TabIndex = 2;
            // 
            // lblInitialDate
            // 
            this.lblInitialDate.AutoSize = true;
            this.lblInitialDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInitialDate.Location = new System.Drawing.Point(12, 112);
            this.lblInitialDate.Name = "lblInitialDate";
            this.lblInitialDate.Size = new System.Drawing.Size(73, 13);
            this.lblInitialDate.TabIndex = 3;
            this.lblInitialDate.Text = "Data inicial:";
            // 
            // dtpInitialDate
            // 
            this.dtpInitialDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInitialDate.Location = new System.Drawing.Point(15, 128);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new System.Drawing.Size(120, 21);
            this.dtpInitialDate.TabIndex = 4;
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(12, 158);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(410, 30);
            this.lblDays.TabIndex = 5;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Controls.Add(this.btCancel);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 196);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(434, 45);
            this.pnlActionButtons.TabIndex = 6;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(266, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.OnOkClick);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(347, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgMaintenanceImpost
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(434, 241);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.dtpInitialDate);
            this.Controls.Add(this.lblInitialDate);
            this.Controls.Add(this.cmbScheme);
            this.Controls.Add(this.lblScheme);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgMaintenanceImpost";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Taxa de Manutenção";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
