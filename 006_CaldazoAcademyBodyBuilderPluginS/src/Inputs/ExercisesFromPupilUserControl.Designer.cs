namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class ExercisesFromPupilUserControl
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.htbFiche = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Treino a ser copiado";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Aluno";
            // 
            // htbFiche
            // 
            this.htbFiche.Blocked = true;
            this.htbFiche.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFiche.DontProcessValidating = false;
            this.htbFiche.DontValidate = false;
            this.htbFiche.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFiche.IsDigits = false;
            this.htbFiche.IsDropDown = true;
            this.htbFiche.IsFloat = false;
            this.htbFiche.Location = new System.Drawing.Point(18, 71);
            this.htbFiche.MaxTextLength = 2147483647;
            this.htbFiche.Name = "htbFiche";
            this.htbFiche.PopupTimeout = 1000;
            this.htbFiche.SelectedItem = null;
            this.htbFiche.ShowPopDown = true;
            this.htbFiche.ShowPopupOnEnter = true;
            this.htbFiche.Size = new System.Drawing.Size(493, 20);
            this.htbFiche.TabIndex = 1;
            this.htbFiche.UseItemsAsHeader = false;
            // 
            // htbPupil
            // 
            this.htbPupil.Blocked = true;
            this.htbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldOrderBy = "name";
            this.htbPupil.DataFieldText = "full_NAME";
            this.htbPupil.DataFieldValue = "ID";
            this.htbPupil.DontProcessValidating = false;
            this.htbPupil.DontValidate = false;
            this.htbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPupil.IsDigits = false;
            this.htbPupil.IsDropDown = true;
            this.htbPupil.IsFloat = false;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new System.Drawing.Point(18, 32);
            this.htbPupil.MaxTextLength = 2147483647;
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.PopupTimeout = 300;
            this.htbPupil.QuerySQL = "select * from ( SELECT p.ID  as id , lpad( per.code,6,\'0\') || \' \' ||  per.NAME as f" +
    "ull_name, per.name FROM PUPIL p INNER JOIN PERSON per ON (p.PERSON_ID=per.ID))";
            this.htbPupil.SelectedItem = null;
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.ShowPopupOnEnter = false;
            this.htbPupil.Size = new System.Drawing.Size(493, 20);
            this.htbPupil.TabIndex = 0;
            this.htbPupil.UseItemsAsHeader = false;
            this.htbPupil.SelectionChanged += new System.EventHandler(this.htbPupil_SelectionChanged);
            // 
            // ExercisesFromPupilUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbFiche);
            this.Controls.Add(this.htbPupil);
            this.Name = "ExercisesFromPupilUserControl";
            this.Size = new System.Drawing.Size(537, 117);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbPupil;
        private TalnoZa.KurupiText.KurupiTextBox htbFiche;

    }
}
