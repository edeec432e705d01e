namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    partial class DlgPupilAbsences
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPupilAbsences));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.pnlData = new System.Windows.Forms.Panel();
            this.chbUseBarcodeReader = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dlvPupils = new TalnoZa.ListView.DataListView();
            this.label6 = new System.Windows.Forms.Label();
            this.htbPupilClass = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.htbTeacher = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.htbActivity = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.textBox = new System.Windows.Forms.TextBox();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(614, 50);
            this.pnlHeader.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(380, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nesta janela você pode lançar as faltas para os alunos.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Faltas de Alunos";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(351, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnBrnCloseClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnReset);
            this.pnlButtons.Controls.Add(this.btnConfirm);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 502);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(614, 44);
            this.pnlButtons.TabIndex = 14;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlDataPaint);
            // 
            // btnReset
            // 
            this.btnReset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnReset.Location = new System.Drawing.Point(270, 11);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Limpar";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.OnResetButtonClick);
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnConfirm.Location = new System.Drawing.Point(189, 11);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.chbUseBarcodeReader);
            this.pnlData.Controls.Add(this.label7);
            this.pnlData.Controls.Add(this.dlvPupils);
            this.pnlData.Controls.Add(this.label6);
            this.pnlData.Controls.Add(this.htbPupilClass);
            this.pnlData.Controls.Add(this.label5);
            this.pnlData.Controls.Add(this.htbTeacher);
            this.pnlData.Controls.Add(this.label4);
            this.pnlData.Controls.Add(this.htbActivity);
            this.pnlData.Controls.Add(this.label3);
            this.pnlData.Controls.Add(this.dtpDate);
            this.pnlData.Controls.Add(this.textBox);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData.Location = new System.Drawing.Point(0, 50);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(614, 452);
            this.pnlData.TabIndex = 3;
            this.pnlData.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlDataPaint);
            // 
            // chbUseBarcodeReader
            // 
            this.chbUseBarcodeReader.AutoSize = true;
            this.chbUseBarcodeReader.Location = new System.Drawing.Point(12, 6);
            this.chbUseBarcodeReader.Name = "chbUseBarcodeReader";
            this.chbUseBarcodeReader.Size = new System.Drawing.Size(188, 17);
            this.chbUseBarcodeReader.TabIndex = 35;
            this.chbUseBarcodeReader.Text = "Utilizar Leitor de Código de Barras";
            this.chbUseBarcodeReader.UseVisualStyleBackColor = true;
            this.chbUseBarcodeReader.CheckedChanged += new System.EventHandler(this.OnUseBarcodeReaderCheckedChanged);
            this.chbUseBarcodeReader.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUseBarcodeReaderKeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Alunos";
            // 
            // dlvPupils
            // 
            this.dlvPupils.CheckBoxes = true;
            this.dlvPupils.FullRowSelect = true;
            this.dlvPupils.HideSelection = false;
            this.dlvPupils.Location = new System.Drawing.Point(12, 82);
            this.dlvPupils.Name = "dlvPupils";
            this.dlvPupils.ShowItemToolTips = true;
            this.dlvPupils.Size = new System.Drawing.Size(591, 355);
            this.dlvPupils.TabIndex = 33;
            this.dlvPupils.UseCompatibleStateImageBehavior = false;
            this.dlvPupils.View = System.Windows.Forms.View.Details;
            this.dlvPupils.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.dlvPupils.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnDlvPupilsMouseClick);
            this.dlvPupils.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnDlvPupilsMouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(348, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 32;
            this.label6.Text = "Turma";
            // 
            // htbPupilClass
            // 
            this.htbPupilClass.Blocked = false;
            this.htbPupilClass.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPupilClass.DataFieldOrderBy = "";
            this.htbPupilClass.DataFieldText = "INFO";
            this.htbPupilClass.DataFieldValue = "ID";
            this.htbPupilClass.DontProcessValidating = false;
            this.htbPupilClass.DontValidate = false;
            this.htbPupilClass.IsDigits = false;
            this.htbPupilClass.IsDropDown = true;
            this.htbPupilClass.Limit = 20;
            this.htbPupilClass.Location = new System.Drawing.Point(351, 42);
            this.htbPupilClass.MaxTextLength = 2147483647;
            this.htbPupilClass.Name = "htbPupilClass";
            this.htbPupilClass.QuerySQL = "SELECT * FROM VW_PUPIL_CLASS_INFO";
            this.htbPupilClass.SelectedItem = null;
            this.htbPupilClass.ShowPopDown = true;
            this.htbPupilClass.Size = new System.Drawing.Size(252, 21);
            this.htbPupilClass.TabIndex = 31;
            this.htbPupilClass.SelectionChanged += new System.EventHandler(this.OnPupilClassSelectionChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(213, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "Professor";
            // 
            // htbTeacher
            // 
            this.htbTeacher.Blocked = false;
            this.htbTeacher.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbTeacher.DataFieldOrderBy = "";
            this.htbTeacher.DataFieldText = "PER.NAME";
            this.htbTeacher.DataFieldValue = "E.ID";
            this.htbTeacher.DontProcessValidating = false;
            this.htbTeacher.DontValidate = false;
            this.htbTeacher.IsDigits = false;
            this.htbTeacher.IsDropDown = true;
            this.htbTeacher.Limit = 20;
            this.htbTeacher.Location = new System.Drawing.Point(216, 42);
            this.htbTeacher.MaxTextLength = 2147483647;
            this.htbTeacher.Name = "htbTeacher";
            this.htbTeacher.QuerySQL = "SELECT E.ID, PER.* FROM EMPLOYEE E INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID) W" +
                "HERE E.OFFICE_ID=1";
            this.htbTeacher.SelectedItem = null;
            this.htbTeacher.ShowPopDown = true;
            this.htbTeacher.Size = new System.Drawing.Size(129, 21);
            this.htbTeacher.TabIndex = 29;
            this.htbTeacher.SelectionChanged += new System.EventHandler(this.OnTeacherSelectionChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(111, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Atividade";
            // 
            // htbActivity
            // 
            this.htbActivity.Blocked = false;
            this.htbActivity.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbActivity.DataFieldText = "NAME";
            this.htbActivity.DataFieldValue = "ID";
            this.htbActivity.DataTable = "ACTIVITY";
            this.htbActivity.DontProcessValidating = false;
            this.htbActivity.DontValidate = false;
            this.htbActivity.IsDigits = false;
            this.htbActivity.IsDropDown = true;
            this.htbActivity.Limit = 20;
            this.htbActivity.Location = new System.Drawing.Point(114, 42);
            this.htbActivity.MaxTextLength = 2147483647;
            this.htbActivity.Name = "htbActivity";
            this.htbActivity.SelectedItem = null;
            this.htbActivity.ShowPopDown = true;
            this.htbActivity.Size = new System.Drawing.Size(96, 21);
            this.htbActivity.TabIndex = 27;
            this.htbActivity.SelectionChanged += new System.EventHandler(this.OnActivitySelectionChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Data";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(12, 42);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(96, 21);
            this.dtpDate.TabIndex = 25;
            this.dtpDate.ValueChanged += new System.EventHandler(this.OnDateValueChanged);
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(216, 42);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(129, 21);
            this.textBox.TabIndex = 36;
            this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxKeyPress);
            this.textBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUseBarcodeReaderKeyUp);
            // 
            // DlgPupilAbsences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(614, 546);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPupilAbsences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Faltas de Alunos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlData;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label3;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbActivity;
        private System.Windows.Forms.Label label4;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbTeacher;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbPupilClass;
        private TalnoZa.ListView.DataListView dlvPupils;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chbUseBarcodeReader;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Button btnReset;
    }
}
