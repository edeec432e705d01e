namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class ExercisesFromDefaultUserControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbEmployeeOwner = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.htbFiche = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(244, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Nome do Treino";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 139;
            this.label2.Text = "Professor:";
            // 
            // ktbEmployeeOwner
            // 
            this.ktbEmployeeOwner.Blocked = false;
            this.ktbEmployeeOwner.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployeeOwner.DataFieldOrderBy = "P.NAME";
            this.ktbEmployeeOwner.DataFieldText = "P.NAME";
            this.ktbEmployeeOwner.DataFieldValue = "e.ID";
            this.ktbEmployeeOwner.DontProcessValidating = false;
            this.ktbEmployeeOwner.DontValidate = false;
            this.ktbEmployeeOwner.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployeeOwner.IsDigits = false;
            this.ktbEmployeeOwner.IsDropDown = false;
            this.ktbEmployeeOwner.IsFloat = false;
            this.ktbEmployeeOwner.Limit = 10;
            this.ktbEmployeeOwner.Location = new System.Drawing.Point(13, 32);
            this.ktbEmployeeOwner.MaxTextLength = 2147483647;
            this.ktbEmployeeOwner.Name = "ktbEmployeeOwner";
            this.ktbEmployeeOwner.PopupTimeout = 1000;
            this.ktbEmployeeOwner.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and" +
    " e.office_id=1 and e.status > 0";
            this.ktbEmployeeOwner.SelectedItem = null;
            this.ktbEmployeeOwner.ShowPopDown = true;
            this.ktbEmployeeOwner.ShowPopupOnEnter = false;
            this.ktbEmployeeOwner.Size = new System.Drawing.Size(228, 20);
            this.ktbEmployeeOwner.TabIndex = 0;
            this.ktbEmployeeOwner.UseItemsAsHeader = true;
            this.ktbEmployeeOwner.SelectionChanged += new System.EventHandler(this.ktbEmployeeOwner_SelectionChanged);
            // 
            // htbFiche
            // 
            this.htbFiche.Blocked = true;
            this.htbFiche.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbFiche.DataFieldOrderBy = "";
            this.htbFiche.DataFieldText = "NAME";
            this.htbFiche.DataFieldValue = "ID";
            this.htbFiche.DontProcessValidating = false;
            this.htbFiche.DontValidate = false;
            this.htbFiche.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFiche.IsDigits = false;
            this.htbFiche.IsDropDown = true;
            this.htbFiche.IsFloat = false;
            this.htbFiche.Limit = 20;
            this.htbFiche.Location = new System.Drawing.Point(247, 32);
            this.htbFiche.MaxTextLength = 2147483647;
            this.htbFiche.Name = "htbFiche";
            this.htbFiche.PopupTimeout = 300;
            this.htbFiche.QuerySQL = "select id, name from fiche where pupil_id is null";
            this.htbFiche.SelectedItem = null;
            this.htbFiche.ShowPopDown = true;
            this.htbFiche.ShowPopupOnEnter = false;
            this.htbFiche.Size = new System.Drawing.Size(261, 20);
            this.htbFiche.TabIndex = 1;
            this.htbFiche.UseItemsAsHeader = false;
            // 
            // ExercisesFromDefaultUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ktbEmployeeOwner);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbFiche);
            this.Name = "ExercisesFromDefaultUserControl";
            this.Size = new System.Drawing.Size(524, 89);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbFiche;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployeeOwner;
        private System.Windows.Forms.Label label2;

    }
}
