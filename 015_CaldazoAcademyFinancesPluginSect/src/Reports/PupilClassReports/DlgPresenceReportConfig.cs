using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilClassReports
{
    /// <summary>
    /// Configurações da lista de presença: whether it shows the exam column, numbers the rows and
    /// how the pupils are ordered. Kept in the settings.
    /// </summary>
    public class DlgPresenceReportConfig : Form
    {
        public DlgPresenceReportConfig()
        {
            InitializeComponent();

            var registry = SingletonPattern<AppRegistry>.Instance;
            chkExamination.Checked = registry.ReportPresenceExamination;
            chkNumberInRows.Checked = registry.ReportPresenceNumberInRows;
            // Clamps the stored index to the items, so a stale or out-of-range setting still
            // selects something: with 2 items, 5 becomes 1 and -1 becomes 0.
            cmbOrderBy.SelectedIndex = Math.Max(0, Math.Min(registry.ReportPresenceOrderBy, cmbOrderBy.Items.Count - 1));
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            var registry = SingletonPattern<AppRegistry>.Instance;
            registry.ReportPresenceExamination = chkExamination.Checked;
            registry.ReportPresenceNumberInRows = chkNumberInRows.Checked;
            registry.ReportPresenceOrderBy = cmbOrderBy.SelectedIndex;

            // Confirm has no DialogResult of its own, so setting it here is what closes the
            // dialog, after the settings are written. Cancel writes nothing.
            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private CheckBox chkExamination;
        private CheckBox chkNumberInRows;
        private Label lblOrderBy;
        private ComboBox cmbOrderBy;
        private Button btnConfirm;
        private Button btnCancel;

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
            this.chkExamination = new CheckBox();
            this.chkNumberInRows = new CheckBox();
            this.lblOrderBy = new Label();
            this.cmbOrderBy = new ComboBox();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // chkExamination
            // 
            this.chkExamination.AutoSize = true;
            this.chkExamination.Location = new Point(15, 15);
            this.chkExamination.Name = "chkExamination";
            this.chkExamination.TabIndex = 0;
            this.chkExamination.Text = "Mostrar a situação do exame médico";
            // 
            // chkNumberInRows
            // 
            this.chkNumberInRows.AutoSize = true;
            this.chkNumberInRows.Location = new Point(15, 40);
            this.chkNumberInRows.Name = "chkNumberInRows";
            this.chkNumberInRows.TabIndex = 1;
            this.chkNumberInRows.Text = "Numerar as linhas";
            // 
            // lblOrderBy
            // 
            this.lblOrderBy.AutoSize = true;
            this.lblOrderBy.Location = new Point(12, 70);
            this.lblOrderBy.Name = "lblOrderBy";
            this.lblOrderBy.Text = "Ordenar por :";
            // 
            // cmbOrderBy
            // 
            this.cmbOrderBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderBy.Items.AddRange(new object[] { "Nome", "Código" });
            this.cmbOrderBy.Location = new Point(15, 86);
            this.cmbOrderBy.Name = "cmbOrderBy";
            this.cmbOrderBy.Size = new Size(150, 21);
            this.cmbOrderBy.TabIndex = 2;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(149, 122);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(230, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "C&ancelar";
            // 
            // DlgPresenceReportConfig
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 157);
            this.Controls.Add(this.chkExamination);
            this.Controls.Add(this.chkNumberInRows);
            this.Controls.Add(this.lblOrderBy);
            this.Controls.Add(this.cmbOrderBy);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPresenceReportConfig";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configurações da lista de presença";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
