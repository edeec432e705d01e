namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs {
    partial class DlgSelectPupilToEnroll {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSelectPupilToEnroll));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlData = new System.Windows.Forms.Panel();
            this.dlvCurrentPupilClasses = new TalnoZa.ListView.DataListView();
            this.lnkInsertPupil = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSchemeItems = new System.Windows.Forms.ComboBox();
            this.htbPupil = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(563, 71);
            this.panel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(467, 39);
            this.label2.TabIndex = 1;
            this.label2.Text = "Selecione o aluno para ser matriculado na turma. \r\nTambém escolha se a matrícula está sendo feita devido a algum item de plano\r\nou a uma bolsa integral.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Matrícula de aluno";
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.label3);
            this.pnlData.Controls.Add(this.dlvCurrentPupilClasses);
            this.pnlData.Controls.Add(this.lnkInsertPupil);
            this.pnlData.Controls.Add(this.btnCancel);
            this.pnlData.Controls.Add(this.btnConfirm);
            this.pnlData.Controls.Add(this.label7);
            this.pnlData.Controls.Add(this.cmbSchemeItems);
            this.pnlData.Controls.Add(this.htbPupil);
            this.pnlData.Controls.Add(this.label6);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData.Location = new System.Drawing.Point(0, 71);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(563, 316);
            this.pnlData.TabIndex = 3;
            this.pnlData.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlDataPaint);
            // 
            // dlvCurrentPupilClasses
            // 
            this.dlvCurrentPupilClasses.CheckBoxes = true;
            this.dlvCurrentPupilClasses.DataSource = null;
            this.dlvCurrentPupilClasses.FullRowSelect = true;
            this.dlvCurrentPupilClasses.Location = new System.Drawing.Point(12, 139);
            this.dlvCurrentPupilClasses.Name = "dlvCurrentPupilClasses";
            this.dlvCurrentPupilClasses.SelectFirstRowOnFill = true;
            this.dlvCurrentPupilClasses.Size = new System.Drawing.Size(539, 136);
            this.dlvCurrentPupilClasses.TabIndex = 97;
            this.dlvCurrentPupilClasses.UseCompatibleStateImageBehavior = false;
            this.dlvCurrentPupilClasses.View = System.Windows.Forms.View.Details;
            this.dlvCurrentPupilClasses.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvCurrentPupilClasses_ItemFill);
            this.dlvCurrentPupilClasses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.dlvCurrentPupilClasses_ItemCheck);
            // 
            // lnkInsertPupil
            // 
            this.lnkInsertPupil.AutoSize = true;
            this.lnkInsertPupil.Location = new System.Drawing.Point(446, 35);
            this.lnkInsertPupil.Name = "lnkInsertPupil";
            this.lnkInsertPupil.Size = new System.Drawing.Size(105, 13);
            this.lnkInsertPupil.TabIndex = 96;
            this.lnkInsertPupil.TabStop = true;
            this.lnkInsertPupil.Text = "Adiconar aluno novo";
            this.lnkInsertPupil.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInsertPupil_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(476, 281);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 90;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnConfirm
            // 
            this.btnConfirm.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnConfirm.Location = new System.Drawing.Point(395, 281);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 89;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.BtnConfirmClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 88;
            this.label7.Text = "Item do Plano :";
            // 
            // cmbSchemeItems
            // 
            this.cmbSchemeItems.DisplayMember = "Text";
            this.cmbSchemeItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchemeItems.FormattingEnabled = true;
            this.cmbSchemeItems.Location = new System.Drawing.Point(15, 91);
            this.cmbSchemeItems.Name = "cmbSchemeItems";
            this.cmbSchemeItems.Size = new System.Drawing.Size(154, 21);
            this.cmbSchemeItems.TabIndex = 87;
            this.cmbSchemeItems.ValueMember = "Tag";
            // 
            // htbPupil
            // 
            this.htbPupil.Blocked = false;
            this.htbPupil.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldOrderBy = "";
            this.htbPupil.DataFieldText = "TEXT";
            this.htbPupil.DataFieldValue = "ID";
            this.htbPupil.DontProcessValidating = false;
            this.htbPupil.DontValidate = false;
            this.htbPupil.IsDigits = false;
            this.htbPupil.IsDropDown = true;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new System.Drawing.Point(15, 51);
            this.htbPupil.MaxTextLength = int.MaxValue;
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.QuerySQL = "SELECT ID, TEXT FROM VW_CODE_NAME";
            this.htbPupil.SelectedItem = null;
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.Size = new System.Drawing.Size(536, 21);
            this.htbPupil.TabIndex = 61;
            this.htbPupil.TabStop = false;
            this.htbPupil.Validated += new System.EventHandler(this.HtbPupilValidated);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 62;
            this.label6.Text = "Aluno :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(232, 13);
            this.label3.TabIndex = 98;
            this.label3.Text = "Marque as turmas que você deseja matricular :";
            // 
            // DlgSelectPupilToEnroll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 387);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectPupilToEnroll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleção de aluno para matrícula";
            this.Load += new System.EventHandler(this.OnLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlData;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbPupil;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSchemeItems;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.LinkLabel lnkInsertPupil;
        private TalnoZa.ListView.DataListView dlvCurrentPupilClasses;
        private System.Windows.Forms.Label label3;
    }
}
