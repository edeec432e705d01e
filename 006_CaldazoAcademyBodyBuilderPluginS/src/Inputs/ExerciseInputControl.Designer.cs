namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class ExerciseInputControl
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
            this.htbName = new TalnoZa.HyperTextBox();
            this.htbGroupMuscle = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.htbStatus = new TalnoZa.HyperTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.htbStatus);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbGroupMuscle);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Size = new System.Drawing.Size(686, 120);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbGroupMuscle, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbStatus, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label6, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 63);
            this.pnlButtons.Size = new System.Drawing.Size(686, 57);
            this.pnlButtons.TabIndex = 2;
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(578, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(472, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 92);
            this.msgCtrl.Size = new System.Drawing.Size(686, 28);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Nome";
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbName.DontProcessValidating = false;
            this.htbName.DontValidate = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = 2147483647;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(344, 20);
            this.htbName.TabIndex = 0;
            // 
            // htbGroupMuscle
            // 
            this.htbGroupMuscle.Blocked = true;
            this.htbGroupMuscle.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbGroupMuscle.DataFieldText = "NAME";
            this.htbGroupMuscle.DataFieldValue = "ID";
            this.htbGroupMuscle.DataTable = "GROUP_MUSCLE";
            this.htbGroupMuscle.DontProcessValidating = false;
            this.htbGroupMuscle.DontValidate = false;
            this.htbGroupMuscle.IsDigits = false;
            this.htbGroupMuscle.IsDropDown = true;
            this.htbGroupMuscle.Limit = 20;
            this.htbGroupMuscle.Location = new System.Drawing.Point(370, 26);
            this.htbGroupMuscle.MaxTextLength = 2147483647;
            this.htbGroupMuscle.Name = "htbGroupMuscle";
            this.htbGroupMuscle.SelectedItem = null;
            this.htbGroupMuscle.ShowPopDown = true;
            this.htbGroupMuscle.Size = new System.Drawing.Size(217, 20);
            this.htbGroupMuscle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(367, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Grupo Muscular";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(590, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 107;
            this.label6.Text = "Status";
            //
            // htbStatus
            //
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.Location = new System.Drawing.Point(593, 26);
            this.htbStatus.MaxTextLength = 2147483647;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.Size = new System.Drawing.Size(85, 20);
            this.htbStatus.TabIndex = 106;
            // 
            // ExerciseInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ExerciseInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(686, 120);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private TalnoZa.HyperTextBox htbName;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbGroupMuscle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private TalnoZa.HyperTextBox htbStatus;
    }
}
