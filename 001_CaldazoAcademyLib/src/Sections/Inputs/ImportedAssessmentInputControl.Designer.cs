namespace Caldazo.Academy.Lib.Sections.Inputs
{
    partial class ImportedAssessmentInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportedAssessmentInputControl));
            this.label1 = new System.Windows.Forms.Label();
            this.ktbDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbNextDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnFileAttach = new System.Windows.Forms.Button();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.btnFileAttach);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.ktbEmployee);
            this.pnlUserArea.Controls.Add(this.ktbNextDate);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.ktbDate);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 95);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Avaliação:";
            // 
            // ktbDate
            // 
            this.ktbDate.Blocked = false;
            this.ktbDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbDate.DontProcessValidating = false;
            this.ktbDate.DontValidate = false;
            this.ktbDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbDate.IsDigits = false;
            this.ktbDate.IsDropDown = false;
            this.ktbDate.IsFloat = false;
            this.ktbDate.Location = new System.Drawing.Point(20, 26);
            this.ktbDate.Mask = "00/00/0000";
            this.ktbDate.MaxTextLength = 2147483647;
            this.ktbDate.Name = "ktbDate";
            this.ktbDate.PopupTimeout = 1000;
            this.ktbDate.SelectedItem = null;
            this.ktbDate.ShowPopDown = true;
            this.ktbDate.ShowPopupOnEnter = true;
            this.ktbDate.Size = new System.Drawing.Size(82, 20);
            this.ktbDate.TabIndex = 42;
            this.ktbDate.UseItemsAsHeader = false;
            this.ktbDate.ValidatingType = typeof(System.DateTime);
            // 
            // ktbNextDate
            // 
            this.ktbNextDate.Blocked = false;
            this.ktbNextDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbNextDate.DontProcessValidating = false;
            this.ktbNextDate.DontValidate = false;
            this.ktbNextDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbNextDate.IsDigits = false;
            this.ktbNextDate.IsDropDown = false;
            this.ktbNextDate.IsFloat = false;
            this.ktbNextDate.Location = new System.Drawing.Point(124, 26);
            this.ktbNextDate.Mask = "00/00/0000";
            this.ktbNextDate.MaxTextLength = 2147483647;
            this.ktbNextDate.Name = "ktbNextDate";
            this.ktbNextDate.PopupTimeout = 1000;
            this.ktbNextDate.SelectedItem = null;
            this.ktbNextDate.ShowPopDown = true;
            this.ktbNextDate.ShowPopupOnEnter = true;
            this.ktbNextDate.Size = new System.Drawing.Size(82, 20);
            this.ktbNextDate.TabIndex = 44;
            this.ktbNextDate.UseItemsAsHeader = false;
            this.ktbNextDate.ValidatingType = typeof(System.DateTime);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(121, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Reavaliação:";
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "E.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = true;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(230, 26);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "select E.ID,P.NAME from EMPLOYEE E INNER JOIN PERSON P  ON (E.PERSON_ID=P.ID AND E.OFFICE_ID=1 and e.status=1)";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(256, 20);
            this.ktbEmployee.TabIndex = 45;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(227, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Avaliador :";
            // 
            // btnFileAttach
            // 
            this.btnFileAttach.Image = ((System.Drawing.Image)(resources.GetObject("btnFileAttach.Image")));
            this.btnFileAttach.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFileAttach.Location = new System.Drawing.Point(492, 23);
            this.btnFileAttach.Name = "btnFileAttach";
            this.btnFileAttach.Size = new System.Drawing.Size(128, 25);
            this.btnFileAttach.TabIndex = 47;
            this.btnFileAttach.Text = "Anexar Arquivo";
            this.btnFileAttach.UseVisualStyleBackColor = true;
            this.btnFileAttach.Click += new System.EventHandler(this.btnFileAttach_Click);
            // 
            // ImportedAssessmentInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ImportedAssessmentInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbDate;
        private TalnoZa.KurupiText.KurupiTextBox ktbNextDate;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Button btnFileAttach;
    }
}
