using System.ComponentModel;
using System.Windows.Forms;

namespace ElleFen.Pupils
{
    partial class DlgPupilActiveReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPupilActiveReport));
            this.cmbStatus = new System.Windows.Forms.ComboBox();                        
            this.label4 = new System.Windows.Forms.Label();            
            this.cmbMonth = new System.Windows.Forms.ComboBox();            
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();            
            this.cmbOrder = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDay = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbOptionDate = new System.Windows.Forms.ComboBox();
            this.cmbSubStatus = new System.Windows.Forms.ComboBox();
            this.lblSubStatus = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(687, 13);
            this.lblDescription.Text = "Nesse relatório é possível extrair uma lista geral de alunos ou separa-los por da" +
    "ta de cadastro no sistema ou data de matrícula ou rematrícula.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(92, 13);
            this.lblTitle.Text = "Lista de Alunos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.chkContactDetails);
            this.pnlFilter.Controls.Add(this.cmbSubStatus);
            this.pnlFilter.Controls.Add(this.cmbOptionDate);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.lblSubStatus);
            this.pnlFilter.Controls.Add(this.cmbDay);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.cmbOrder);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.cmbMonth);
            this.pnlFilter.Controls.Add(this.cmbYear);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.cmbStatus);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Size = new System.Drawing.Size(986, 59);
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(477, 31);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbStatus.TabIndex = 62;
            this.cmbStatus.SelectedValueChanged += new System.EventHandler(this.cmbStatus_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(474, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 61;
            this.label4.Text = "Status :";
            // 
            // cmbMonth
            // 
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.Location = new System.Drawing.Point(241, 31);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(71, 21);
            this.cmbMonth.TabIndex = 81;            
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new System.Drawing.Point(321, 31);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(71, 21);
            this.cmbYear.TabIndex = 80;            
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(318, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 79;
            this.label1.Text = "Ano:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(238, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 78;
            this.label2.Text = "Mês:";
            // 
            // cmbOrder
            // 
            this.cmbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrder.FormattingEnabled = true;
            this.cmbOrder.Location = new System.Drawing.Point(401, 31);
            this.cmbOrder.Name = "cmbOrder";
            this.cmbOrder.Size = new System.Drawing.Size(71, 21);
            this.cmbOrder.TabIndex = 83;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(398, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "Ordenar por:";
            // 
            // cmbDay
            // 
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.Location = new System.Drawing.Point(164, 31);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(71, 21);
            this.cmbDay.TabIndex = 91;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(161, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 90;
            this.label5.Text = "Dia :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 92;
            this.label6.Text = "Data de seleção :";
            // 
            // cmbOptionDate
            // 
            this.cmbOptionDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionDate.FormattingEnabled = true;
            this.cmbOptionDate.Location = new System.Drawing.Point(15, 31);
            this.cmbOptionDate.Name = "cmbOptionDate";
            this.cmbOptionDate.Size = new System.Drawing.Size(140, 21);
            this.cmbOptionDate.TabIndex = 93;
            // 
            // cmbSubStatus
            // 
            this.cmbSubStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubStatus.FormattingEnabled = true;
            this.cmbSubStatus.Location = new System.Drawing.Point(625, 31);
            this.cmbSubStatus.Name = "cmbSubStatus";
            this.cmbSubStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbSubStatus.TabIndex = 95;
            // 
            // lblSubStatus
            // 
            this.lblSubStatus.AutoSize = true;
            this.lblSubStatus.Location = new System.Drawing.Point(622, 15);
            this.lblSubStatus.Name = "lblSubStatus";
            this.lblSubStatus.Size = new System.Drawing.Size(64, 13);
            this.lblSubStatus.TabIndex = 94;
            this.lblSubStatus.Text = "Sub-Status:";
            // 
            // chkContactDetails
            // 
            this.chkContactDetails.AutoSize = true;
            this.chkContactDetails.Location = new System.Drawing.Point(781, 31);
            this.chkContactDetails.Name = "chkContactDetails";
            this.chkContactDetails.Size = new System.Drawing.Size(133, 17);
            this.chkContactDetails.TabIndex = 96;
            this.chkContactDetails.Text = "Detalhes para contato";
            this.chkContactDetails.UseVisualStyleBackColor = true;
            // 
            // DlgPupilActiveReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(986, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPupilActiveReport";
            this.Text = "Relatório de Status de Alunos";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private ComboBox cmbStatus;
        private Label label4;
        private ComboBox cmbMonth;
        private ComboBox cmbYear;
        private Label label1;
        private Label label2;
        private ComboBox cmbOrder;
        private Label label3;
        private ComboBox cmbDay;
        private Label label5;
        private ComboBox cmbOptionDate;
        private Label label6;
        private ComboBox cmbSubStatus;
        private Label lblSubStatus;
        private CheckBox chkContactDetails;
    }
}
