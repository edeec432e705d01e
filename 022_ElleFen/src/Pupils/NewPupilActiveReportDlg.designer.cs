namespace ElleFen.Pupils {
    partial class NewPupilActiveReportDlg {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbSubStatus;
        private System.Windows.Forms.Label lblSubStatus;
        private System.Windows.Forms.CheckBox chkContactDetails;
        private System.Windows.Forms.CheckBox chbShowSubStatus;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbOptionDate;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewPupilActiveReportDlg));
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSubStatus = new System.Windows.Forms.ComboBox();
            this.lblSubStatus = new System.Windows.Forms.Label();
            this.chkContactDetails = new System.Windows.Forms.CheckBox();
            this.chbShowSubStatus = new System.Windows.Forms.CheckBox();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbOptionDate = new System.Windows.Forms.ComboBox();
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
            this.lblDescription.Size = new System.Drawing.Size(316, 13);
            this.lblDescription.Text = "Nesse relatório é possível gerar uam relação de todos os alunos.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(92, 13);
            this.lblTitle.Text = "Lista de Alunos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cmbOptionDate);
            this.pnlFilter.Controls.Add(this.dateRangeSelector);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.chbShowSubStatus);
            this.pnlFilter.Controls.Add(this.chkContactDetails);
            this.pnlFilter.Controls.Add(this.cmbSubStatus);
            this.pnlFilter.Controls.Add(this.lblSubStatus);
            this.pnlFilter.Controls.Add(this.cmbStatus);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Size = new System.Drawing.Size(986, 59);
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(17, 25);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbStatus.TabIndex = 62;
            this.cmbStatus.SelectedValueChanged += new System.EventHandler(this.cmbStatus_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 61;
            this.label4.Text = "Status :";
            // 
            // cmbSubStatus
            // 
            this.cmbSubStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubStatus.FormattingEnabled = true;
            this.cmbSubStatus.Location = new System.Drawing.Point(165, 25);
            this.cmbSubStatus.Name = "cmbSubStatus";
            this.cmbSubStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbSubStatus.TabIndex = 95;
            // 
            // lblSubStatus
            // 
            this.lblSubStatus.AutoSize = true;
            this.lblSubStatus.Location = new System.Drawing.Point(162, 9);
            this.lblSubStatus.Name = "lblSubStatus";
            this.lblSubStatus.Size = new System.Drawing.Size(64, 13);
            this.lblSubStatus.TabIndex = 94;
            this.lblSubStatus.Text = "Sub-Status:";
            // 
            // chkContactDetails
            // 
            this.chkContactDetails.AutoSize = true;
            this.chkContactDetails.Location = new System.Drawing.Point(693, 27);
            this.chkContactDetails.Name = "chkContactDetails";
            this.chkContactDetails.Size = new System.Drawing.Size(133, 17);
            this.chkContactDetails.TabIndex = 96;
            this.chkContactDetails.Text = "Detalhes para contato";
            this.chkContactDetails.UseVisualStyleBackColor = true;
            // 
            // chbShowSubStatus
            // 
            this.chbShowSubStatus.AutoSize = true;
            this.chbShowSubStatus.Location = new System.Drawing.Point(832, 27);
            this.chbShowSubStatus.Name = "chbShowSubStatus";
            this.chbShowSubStatus.Size = new System.Drawing.Size(122, 17);
            this.chbShowSubStatus.TabIndex = 97;
            this.chbShowSubStatus.Text = "Visualizar SubStatus";
            this.chbShowSubStatus.UseVisualStyleBackColor = true;
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new System.Drawing.Point(466, 25);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(200, 21);
            this.dateRangeSelector.TabIndex = 99;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(314, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 13);
            this.label5.TabIndex = 98;
            this.label5.Text = "Opção de intervalo:";
            // 
            // cmbOptionDate
            // 
            this.cmbOptionDate.AutoCompleteCustomSource.AddRange(new string[] {
            "Data de cadastro",
            "Data de nascimento"});
            this.cmbOptionDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionDate.FormattingEnabled = true;
            this.cmbOptionDate.Location = new System.Drawing.Point(314, 25);
            this.cmbOptionDate.Name = "cmbOptionDate";
            this.cmbOptionDate.Size = new System.Drawing.Size(140, 21);
            this.cmbOptionDate.TabIndex = 100;
            // 
            // NewPupilActiveReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(986, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "NewPupilActiveReportDlg";
            this.Text = "Listagem de Alunos";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
