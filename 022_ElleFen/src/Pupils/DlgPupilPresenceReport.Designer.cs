namespace ElleFen.Pupils {
    using Caldazo.Academy.Lib;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System.Windows.Forms;
    
    
    public partial class DlgPupilPresenceReport {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.ComboBox cmbMonth;
        
        private System.Windows.Forms.ComboBox cmbYear;
        
        private System.Windows.Forms.Label label4;
        
        private System.Windows.Forms.Label label1;
        
        private System.Windows.Forms.Label lblPupil;
        
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox kurupiPupil;
        
        private System.Windows.Forms.ComboBox cmbDay;
        
        private System.Windows.Forms.Label label2;
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPupil = new System.Windows.Forms.Label();
            this.kurupiPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.cmbDay = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.Lib.Properties.Resources.report_32;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(217, 13);
            this.lblDescription.Text = "Relação completa das presenças dos alunos";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(137, 13);
            this.lblTitle.Text = "Relatório de Presenças";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbDay);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.kurupiPupil);
            this.pnlFilter.Controls.Add(this.lblPupil);
            this.pnlFilter.Controls.Add(this.cmbMonth);
            this.pnlFilter.Controls.Add(this.cmbYear);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(1139, 75);
            // 
            // cmbMonth
            // 
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.Location = new System.Drawing.Point(94, 28);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(71, 21);
            this.cmbMonth.TabIndex = 85;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new System.Drawing.Point(174, 28);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(71, 21);
            this.cmbYear.TabIndex = 84;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(171, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "Ano :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(91, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Mês :";
            // 
            // lblPupil
            // 
            this.lblPupil.AutoSize = true;
            this.lblPupil.Location = new System.Drawing.Point(265, 12);
            this.lblPupil.Name = "lblPupil";
            this.lblPupil.Size = new System.Drawing.Size(41, 13);
            this.lblPupil.TabIndex = 87;
            this.lblPupil.Text = "Aluno :";
            // 
            // kurupiPupil
            // 
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).Blocked = false;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.kurupiPupil.DataFieldOrderBy = "";
            this.kurupiPupil.DataFieldText = "TEXT";
            this.kurupiPupil.DataFieldValue = "ID";
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).DontProcessValidating = false;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).DontValidate = false;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).IsDigits = false;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).IsDropDown = true;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).IsFloat = false;
            this.kurupiPupil.Limit = 20;
            this.kurupiPupil.Location = new System.Drawing.Point(268, 28);
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).MaxTextLength = 2147483647;
            this.kurupiPupil.Name = "kurupiPupil";
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).PopupTimeout = 1000;
            this.kurupiPupil.QuerySQL = "SELECT ID, TEXT FROM VW_CODE_NAME";
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).SelectedItem = null;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).ShowPopDown = true;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).ShowPopupOnEnter = true;
            this.kurupiPupil.Size = new System.Drawing.Size(519, 21);
            this.kurupiPupil.TabIndex = 89;
            this.kurupiPupil.TabStop = false;
            ((TalnoZa.KurupiText.KurupiTextBox)(this.kurupiPupil)).UseItemsAsHeader = false;
            // 
            // cmbDay
            // 
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.Location = new System.Drawing.Point(15, 28);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(71, 21);
            this.cmbDay.TabIndex = 91;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 90;
            this.label2.Text = "Dia :";
            // 
            // DlgPupilPresenceReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1139, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPupilPresenceReport";
            this.Text = "Relatório de  Presenças";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
