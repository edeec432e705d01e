using System.Windows.Forms;

namespace ElleFen.Assessments
{
    partial class CompareAssessmentsDlg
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

        #region Source Designer Component

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareAssessmentsDlg));
            this.label2 = new System.Windows.Forms.Label();
            this.ktbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(290, 13);
            this.lblDescription.Text = "Selecione as avaliações que deseja comparar os resultados";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(296, 13);
            this.lblTitle.Text = "Comparação de resultados entre Avaliações Físicas";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.checkedListBox1);
            this.pnlFilter.Controls.Add(this.ktbPupil);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Size = new System.Drawing.Size(976, 90);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "Aluno:";
            // 
            // ktbPupil
            // 
            this.ktbPupil.Blocked = false;
            this.ktbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPupil.DataFieldOrderBy = "P.NAME";
            this.ktbPupil.DataFieldText = "P.NAME";
            this.ktbPupil.DataFieldValue = "e.ID";
            this.ktbPupil.DontProcessValidating = false;
            this.ktbPupil.DontValidate = false;
            this.ktbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPupil.IsDigits = false;
            this.ktbPupil.IsDropDown = false;
            this.ktbPupil.IsFloat = false;
            this.ktbPupil.Limit = 10;
            this.ktbPupil.Location = new System.Drawing.Point(23, 24);
            this.ktbPupil.MaxTextLength = 2147483647;
            this.ktbPupil.Name = "ktbPupil";
            this.ktbPupil.PopupTimeout = 1000;
            this.ktbPupil.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN pupil e ON (e.PERSON_ID = P.ID)";
            this.ktbPupil.SelectedItem = null;
            this.ktbPupil.ShowPopDown = true;
            this.ktbPupil.ShowPopupOnEnter = false;
            this.ktbPupil.Size = new System.Drawing.Size(300, 21);
            this.ktbPupil.TabIndex = 1;
            this.ktbPupil.UseItemsAsHeader = true;
            this.ktbPupil.SelectionChanged += new System.EventHandler(this.ktbPupil_SelectionChanged);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(349, 24);
            this.checkedListBox1.MultiColumn = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(600, 52);
            this.checkedListBox1.TabIndex = 109;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(346, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 110;
            this.label1.Text = "Avaliações:";
            // 
            // CompareAssessmentsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(976, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CompareAssessmentsDlg";
            this.Text = "Relatório de Alunos em Atraso";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPupil;
        private CheckedListBox checkedListBox1;
        private Label label1;
    }
}
