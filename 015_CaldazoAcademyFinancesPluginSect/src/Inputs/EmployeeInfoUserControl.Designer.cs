using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    partial class EmployeeInfoUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbOffice = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.htbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemovePicture
            // 
            this.btnRemovePicture.TabIndex = 8;
            // 
            // htbGender
            // 
            this.htbGender.Location = new System.Drawing.Point(576, 65);
            this.htbGender.Size = new System.Drawing.Size(38, 20);
            this.htbGender.TabIndex = 5;
            // 
            // htbCpf
            // 
            this.htbCpf.TabIndex = 3;
            // 
            // htbRg
            // 
            this.htbRg.TabIndex = 2;
            // 
            // htbMaritalStatus
            // 
            this.htbMaritalStatus.Size = new System.Drawing.Size(101, 20);
            this.htbMaritalStatus.TabIndex = 4;
            // 
            // htbName
            // 
            this.htbName.Size = new System.Drawing.Size(351, 20);
            this.htbName.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(180, 92);
            this.label4.Size = new System.Drawing.Size(89, 13);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(573, 49);
            // 
            // htbBirthDate
            // 
            this.htbBirthDate.Location = new System.Drawing.Point(183, 108);
            this.htbBirthDate.Size = new System.Drawing.Size(86, 20);
            this.htbBirthDate.TabIndex = 6;
            // 
            // lblAge
            // 
            this.lblAge.Location = new System.Drawing.Point(279, 92);
            // 
            // htbAge
            // 
            this.htbAge.Location = new System.Drawing.Point(282, 108);
            this.htbAge.TabIndex = 7;
            // 
            // htbCode
            // 
            this.htbCode.Location = new System.Drawing.Point(540, 26);
            this.htbCode.TabIndex = 1;
            // 
            // lnkPupilCodeGenerate
            // 
            this.lnkPupilCodeGenerate.Location = new System.Drawing.Point(585, 10);
            this.lnkPupilCodeGenerate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPupilCodeGenerate_LinkClicked);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(537, 10);
            // 
            // htbOffice
            // 
            this.htbOffice.Blocked = false;
            this.htbOffice.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbOffice.DataFieldText = "DESCRIPTION";
            this.htbOffice.DataFieldValue = "ID";
            this.htbOffice.DataTable = "OFFICE";
            this.htbOffice.DontProcessValidating = false;
            this.htbOffice.DontValidate = false;
            this.htbOffice.IsDigits = false;
            this.htbOffice.IsDropDown = true;
            this.htbOffice.Limit = 20;
            this.htbOffice.Location = new System.Drawing.Point(326, 108);
            this.htbOffice.MaxTextLength = 2147483647;
            this.htbOffice.Name = "htbOffice";
            this.htbOffice.SelectedItem = null;
            this.htbOffice.ShowPopDown = true;
            this.htbOffice.Size = new System.Drawing.Size(182, 20);
            this.htbOffice.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(326, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 88;
            this.label2.Text = "Cargo";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(511, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 111;
            this.label14.Text = "Status";
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new System.Drawing.Point(514, 108);
            this.htbStatus.MaxTextLength = 2147483647;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = true;
            this.htbStatus.Size = new System.Drawing.Size(100, 20);
            this.htbStatus.TabIndex = 9;
            this.htbStatus.UseItemsAsHeader = false;
            // 
            // EmployeeInfoUserControl
            // 
            this.Controls.Add(this.label14);
            this.Controls.Add(this.htbStatus);
            this.Controls.Add(this.htbOffice);
            this.Controls.Add(this.label2);
            this.Name = "EmployeeInfoUserControl";
            this.Controls.SetChildIndex(this.lnkPupilCodeGenerate, 0);
            this.Controls.SetChildIndex(this.htbCode, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.btnGetFingerPrint, 0);
            this.Controls.SetChildIndex(this.pbPicture, 0);
            this.Controls.SetChildIndex(this.btnLoadPicture, 0);
            this.Controls.SetChildIndex(this.btnRemovePicture, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.htbMaritalStatus, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.htbRg, 0);
            this.Controls.SetChildIndex(this.htbCpf, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.htbGender, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.btnGetWebcamPicture, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.htbName, 0);
            this.Controls.SetChildIndex(this.htbBirthDate, 0);
            this.Controls.SetChildIndex(this.htbAge, 0);
            this.Controls.SetChildIndex(this.lblAge, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.htbOffice, 0);
            this.Controls.SetChildIndex(this.htbStatus, 0);
            this.Controls.SetChildIndex(this.label14, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        protected TalnoZa.Data.TextBox.DataHyperTextBox htbOffice;
        private Label label2;
        private Label label14;
        private TalnoZa.KurupiText.KurupiTextBox htbStatus;
    }
}
