namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class RelPupilIllnessAnswerInputControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbQuestion = new System.Windows.Forms.Label();
            this.htbAnswer = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbAnswer);
            this.pnlUserArea.Controls.Add(this.lbQuestion);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 189);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.lbQuestion, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbAnswer, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 132);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 161);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Resposta";
            // 
            // lbQuestion
            // 
            this.lbQuestion.AutoSize = true;
            this.lbQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbQuestion.Location = new System.Drawing.Point(18, 23);
            this.lbQuestion.Name = "lbQuestion";
            this.lbQuestion.Size = new System.Drawing.Size(74, 13);
            this.lbQuestion.TabIndex = 2;
            this.lbQuestion.Text = "[ Pergunta ]";
            // 
            // htbAnswer
            // 
            this.htbAnswer.Blocked = false;
            this.htbAnswer.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbAnswer.DataFieldText = "answer";
            this.htbAnswer.DataFieldValue = "id";
            this.htbAnswer.DontProcessValidating = false;
            this.htbAnswer.IsDigits = false;
            this.htbAnswer.IsDropDown = false;
            this.htbAnswer.Limit = 20;
            this.htbAnswer.Location = new System.Drawing.Point(21, 73);
            this.htbAnswer.MaxTextLength = 2147483647;
            this.htbAnswer.Name = "htbAnswer";
            this.htbAnswer.QuerySQL = "select * from illness_answer where illness_id=0";
            this.htbAnswer.SelectedItem = null;
            this.htbAnswer.ShowPopDown = true;
            this.htbAnswer.Size = new System.Drawing.Size(596, 20);
            this.htbAnswer.TabIndex = 0;
            // 
            // RelPupilIllnessAnswerInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelPupilIllnessAnswerInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 189);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbQuestion;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbAnswer;
    }
}
