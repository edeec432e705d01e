using System.ComponentModel;
using System.Windows.Forms;

namespace ElleFen.Pupils
{
    partial class PupilStatusHistoryReportDlg
    {
        /// <summary>
        /// Component designer variable
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean used resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilStatusHistoryReportDlg));
            this.chbDetails = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbSituation = new TalnoZa.KurupiText.KurupiTextBox();
            this.chkContactDetails = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(152, 13);
            this.lblDescription.Text = "Histórico de Status dos Alunos";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(178, 13);
            this.lblTitle.Text = "Histórico de Status dos Alunos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.chkContactDetails);
            this.pnlFilter.Controls.Add(this.ktbSituation);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.chbDetails);
            this.pnlFilter.Size = new System.Drawing.Size(942, 60);
            // 
            // chbDetails
            // 
            this.chbDetails.AutoSize = true;
            this.chbDetails.Location = new System.Drawing.Point(412, 31);
            this.chbDetails.Name = "chbDetails";
            this.chbDetails.Size = new System.Drawing.Size(200, 17);
            this.chbDetails.TabIndex = 57;
            this.chbDetails.Text = "Considerar mudanças em sub-status";
            this.chbDetails.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 105;
            this.label3.Text = "Período :";
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(15, 29);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(220, 21);
            this.dateRangeSelector1.TabIndex = 104;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 106;
            this.label1.Text = "Situação :";
            // 
            // ktbSituation
            // 
            this.ktbSituation.Blocked = false;
            this.ktbSituation.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbSituation.DontProcessValidating = false;
            this.ktbSituation.DontValidate = false;
            this.ktbSituation.EnableAsyncSearch = false;
            this.ktbSituation.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSituation.IsDigits = false;
            this.ktbSituation.IsDropDown = true;
            this.ktbSituation.IsFloat = false;
            this.ktbSituation.Location = new System.Drawing.Point(241, 29);
            this.ktbSituation.MaxTextLength = 2147483647;
            this.ktbSituation.Name = "ktbSituation";
            this.ktbSituation.PopupTimeout = 1000;
            this.ktbSituation.SelectedItem = null;
            this.ktbSituation.ShowPopDown = true;
            this.ktbSituation.ShowPopupOnEnter = false;
            this.ktbSituation.Size = new System.Drawing.Size(165, 21);
            this.ktbSituation.TabIndex = 108;
            this.ktbSituation.UseItemsAsHeader = false;
            // 
            // chkContactDetails
            // 
            this.chkContactDetails.AutoSize = true;
            this.chkContactDetails.Location = new System.Drawing.Point(616, 31);
            this.chkContactDetails.Name = "chkContactDetails";
            this.chkContactDetails.Size = new System.Drawing.Size(133, 17);
            this.chkContactDetails.TabIndex = 109;
            this.chkContactDetails.Text = "Detalhes para contato";
            this.chkContactDetails.UseVisualStyleBackColor = true;
            // 
            // PupilStatusHistoryReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(942, 520);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PupilStatusHistoryReportDlg";
            this.Text = "Relatório de Histórico de Status dos Alunos";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private CheckBox chbDetails;
        private Label label3;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbSituation;
        private CheckBox chkContactDetails;
    }
}
