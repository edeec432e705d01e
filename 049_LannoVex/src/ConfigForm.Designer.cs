namespace LannoVex
{
    partial class ConfigForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbEnoveUser = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelectFilePontoFitness = new System.Windows.Forms.Button();
            this.tbPontoFitnessFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.maingroup = new System.Windows.Forms.GroupBox();
            this.chkSchemes = new System.Windows.Forms.CheckBox();
            this.chkFiches = new System.Windows.Forms.CheckBox();
            this.chkExercises = new System.Windows.Forms.CheckBox();
            this.chkMuscleGroup = new System.Windows.Forms.CheckBox();
            this.chkEmployees = new System.Windows.Forms.CheckBox();
            this.chkMakePlans = new System.Windows.Forms.CheckBox();
            this.chkPayments = new System.Windows.Forms.CheckBox();
            this.chkProducts = new System.Windows.Forms.CheckBox();
            this.chkRelPupilClasses = new System.Windows.Forms.CheckBox();
            this.chkPupilClasses = new System.Windows.Forms.CheckBox();
            this.chkActivity = new System.Windows.Forms.CheckBox();
            this.chkOccupations = new System.Windows.Forms.CheckBox();
            this.chkTeachers = new System.Windows.Forms.CheckBox();
            this.chkPupils = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.maingroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Usuario no E-nove";
            // 
            // tbEnoveUser
            // 
            this.tbEnoveUser.Location = new System.Drawing.Point(19, 42);
            this.tbEnoveUser.Name = "tbEnoveUser";
            this.tbEnoveUser.Size = new System.Drawing.Size(412, 20);
            this.tbEnoveUser.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectFilePontoFitness);
            this.groupBox1.Controls.Add(this.tbPontoFitnessFolder);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbEnoveUser);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(30, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(527, 140);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuração do banco de dados";
            // 
            // btnSelectFilePontoFitness
            // 
            this.btnSelectFilePontoFitness.Location = new System.Drawing.Point(437, 88);
            this.btnSelectFilePontoFitness.Name = "btnSelectFilePontoFitness";
            this.btnSelectFilePontoFitness.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFilePontoFitness.TabIndex = 5;
            this.btnSelectFilePontoFitness.Text = "Procurar";
            this.btnSelectFilePontoFitness.UseVisualStyleBackColor = true;
            this.btnSelectFilePontoFitness.Click += new System.EventHandler(this.btnSelectFilePontoFitness_Click);
            // 
            // tbPontoFitnessFolder
            // 
            this.tbPontoFitnessFolder.Location = new System.Drawing.Point(19, 88);
            this.tbPontoFitnessFolder.Name = "tbPontoFitnessFolder";
            this.tbPontoFitnessFolder.Size = new System.Drawing.Size(412, 20);
            this.tbPontoFitnessFolder.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(175, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Arquivo de dados do Ponto Fitness:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(483, 385);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(402, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // maingroup
            // 
            this.maingroup.Controls.Add(this.chkSchemes);
            this.maingroup.Controls.Add(this.chkFiches);
            this.maingroup.Controls.Add(this.chkExercises);
            this.maingroup.Controls.Add(this.chkMuscleGroup);
            this.maingroup.Controls.Add(this.chkEmployees);
            this.maingroup.Controls.Add(this.chkMakePlans);
            this.maingroup.Controls.Add(this.chkPayments);
            this.maingroup.Controls.Add(this.chkProducts);
            this.maingroup.Controls.Add(this.chkRelPupilClasses);
            this.maingroup.Controls.Add(this.chkPupilClasses);
            this.maingroup.Controls.Add(this.chkActivity);
            this.maingroup.Controls.Add(this.chkOccupations);
            this.maingroup.Controls.Add(this.chkTeachers);
            this.maingroup.Controls.Add(this.chkPupils);
            this.maingroup.Location = new System.Drawing.Point(30, 168);
            this.maingroup.Name = "maingroup";
            this.maingroup.Size = new System.Drawing.Size(527, 211);
            this.maingroup.TabIndex = 14;
            this.maingroup.TabStop = false;
            this.maingroup.Text = "Parametros de importação";
            // 
            // chkSchemes
            // 
            this.chkSchemes.AutoSize = true;
            this.chkSchemes.Location = new System.Drawing.Point(9, 105);
            this.chkSchemes.Name = "chkSchemes";
            this.chkSchemes.Size = new System.Drawing.Size(99, 17);
            this.chkSchemes.TabIndex = 13;
            this.chkSchemes.Text = "Importar Planos";
            this.chkSchemes.UseVisualStyleBackColor = true;
            // 
            // chkFiches
            // 
            this.chkFiches.AutoSize = true;
            this.chkFiches.Location = new System.Drawing.Point(9, 174);
            this.chkFiches.Name = "chkFiches";
            this.chkFiches.Size = new System.Drawing.Size(98, 17);
            this.chkFiches.TabIndex = 12;
            this.chkFiches.Text = "Importar treinos";
            this.chkFiches.UseVisualStyleBackColor = true;
            // 
            // chkExercises
            // 
            this.chkExercises.AutoSize = true;
            this.chkExercises.Location = new System.Drawing.Point(9, 151);
            this.chkExercises.Name = "chkExercises";
            this.chkExercises.Size = new System.Drawing.Size(114, 17);
            this.chkExercises.TabIndex = 11;
            this.chkExercises.Text = "Importar exercicios";
            this.chkExercises.UseVisualStyleBackColor = true;
            // 
            // chkMuscleGroup
            // 
            this.chkMuscleGroup.AutoSize = true;
            this.chkMuscleGroup.Location = new System.Drawing.Point(9, 128);
            this.chkMuscleGroup.Name = "chkMuscleGroup";
            this.chkMuscleGroup.Size = new System.Drawing.Size(155, 17);
            this.chkMuscleGroup.TabIndex = 10;
            this.chkMuscleGroup.Text = "Importar grupos musculares";
            this.chkMuscleGroup.UseVisualStyleBackColor = true;
            // 
            // chkEmployees
            // 
            this.chkEmployees.AutoSize = true;
            this.chkEmployees.Location = new System.Drawing.Point(9, 82);
            this.chkEmployees.Name = "chkEmployees";
            this.chkEmployees.Size = new System.Drawing.Size(124, 17);
            this.chkEmployees.TabIndex = 9;
            this.chkEmployees.Text = "Importar funcionários";
            this.chkEmployees.UseVisualStyleBackColor = true;
            // 
            // chkMakePlans
            // 
            this.chkMakePlans.AutoSize = true;
            this.chkMakePlans.Location = new System.Drawing.Point(256, 82);
            this.chkMakePlans.Name = "chkMakePlans";
            this.chkMakePlans.Size = new System.Drawing.Size(241, 17);
            this.chkMakePlans.TabIndex = 8;
            this.chkMakePlans.Text = "Restaurar planos apartir da análise dos dados";
            this.chkMakePlans.UseVisualStyleBackColor = true;
            this.chkMakePlans.Visible = false;
            // 
            // chkPayments
            // 
            this.chkPayments.AutoSize = true;
            this.chkPayments.Location = new System.Drawing.Point(256, 59);
            this.chkPayments.Name = "chkPayments";
            this.chkPayments.Size = new System.Drawing.Size(126, 17);
            this.chkPayments.TabIndex = 7;
            this.chkPayments.Text = "Importar Pagamentos";
            this.chkPayments.UseVisualStyleBackColor = true;
            this.chkPayments.Visible = false;
            // 
            // chkProducts
            // 
            this.chkProducts.AutoSize = true;
            this.chkProducts.Location = new System.Drawing.Point(256, 36);
            this.chkProducts.Name = "chkProducts";
            this.chkProducts.Size = new System.Drawing.Size(162, 17);
            this.chkProducts.TabIndex = 6;
            this.chkProducts.Text = "Importar Produtos e Serviços";
            this.chkProducts.UseVisualStyleBackColor = true;
            this.chkProducts.Visible = false;
            // 
            // chkRelPupilClasses
            // 
            this.chkRelPupilClasses.AutoSize = true;
            this.chkRelPupilClasses.Location = new System.Drawing.Point(256, 174);
            this.chkRelPupilClasses.Name = "chkRelPupilClasses";
            this.chkRelPupilClasses.Size = new System.Drawing.Size(133, 17);
            this.chkRelPupilClasses.TabIndex = 5;
            this.chkRelPupilClasses.Text = "Importar Ensalamentos";
            this.chkRelPupilClasses.UseVisualStyleBackColor = true;
            this.chkRelPupilClasses.Visible = false;
            // 
            // chkPupilClasses
            // 
            this.chkPupilClasses.AutoSize = true;
            this.chkPupilClasses.Location = new System.Drawing.Point(256, 151);
            this.chkPupilClasses.Name = "chkPupilClasses";
            this.chkPupilClasses.Size = new System.Drawing.Size(102, 17);
            this.chkPupilClasses.TabIndex = 4;
            this.chkPupilClasses.Text = "Importar Turmas";
            this.chkPupilClasses.UseVisualStyleBackColor = true;
            this.chkPupilClasses.Visible = false;
            // 
            // chkActivity
            // 
            this.chkActivity.AutoSize = true;
            this.chkActivity.Location = new System.Drawing.Point(256, 128);
            this.chkActivity.Name = "chkActivity";
            this.chkActivity.Size = new System.Drawing.Size(185, 17);
            this.chkActivity.TabIndex = 3;
            this.chkActivity.Text = "Importar Atividades (Modalidades)";
            this.chkActivity.UseVisualStyleBackColor = true;
            this.chkActivity.Visible = false;
            // 
            // chkOccupations
            // 
            this.chkOccupations.AutoSize = true;
            this.chkOccupations.Location = new System.Drawing.Point(256, 105);
            this.chkOccupations.Name = "chkOccupations";
            this.chkOccupations.Size = new System.Drawing.Size(115, 17);
            this.chkOccupations.TabIndex = 2;
            this.chkOccupations.Text = "Importar Profissões";
            this.chkOccupations.UseVisualStyleBackColor = true;
            this.chkOccupations.Visible = false;
            // 
            // chkTeachers
            // 
            this.chkTeachers.AutoSize = true;
            this.chkTeachers.Location = new System.Drawing.Point(9, 59);
            this.chkTeachers.Name = "chkTeachers";
            this.chkTeachers.Size = new System.Drawing.Size(121, 17);
            this.chkTeachers.TabIndex = 1;
            this.chkTeachers.Text = "Importar professores";
            this.chkTeachers.UseVisualStyleBackColor = true;
            // 
            // chkPupils
            // 
            this.chkPupils.AutoSize = true;
            this.chkPupils.Location = new System.Drawing.Point(9, 36);
            this.chkPupils.Name = "chkPupils";
            this.chkPupils.Size = new System.Drawing.Size(98, 17);
            this.chkPupils.TabIndex = 0;
            this.chkPupils.Text = "Importar alunos";
            this.chkPupils.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 415);
            this.Controls.Add(this.maingroup);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfigForm";
            this.Text = "Configurações dos servidores de bancod e dados";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.maingroup.ResumeLayout(false);
            this.maingroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbEnoveUser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox maingroup;
        private System.Windows.Forms.CheckBox chkTeachers;
        private System.Windows.Forms.CheckBox chkPupils;
        private System.Windows.Forms.CheckBox chkOccupations;
        private System.Windows.Forms.CheckBox chkRelPupilClasses;
        private System.Windows.Forms.CheckBox chkPupilClasses;
        private System.Windows.Forms.CheckBox chkActivity;
        private System.Windows.Forms.CheckBox chkProducts;
        private System.Windows.Forms.CheckBox chkMakePlans;
        private System.Windows.Forms.CheckBox chkPayments;
        private System.Windows.Forms.Button btnSelectFilePontoFitness;
        private System.Windows.Forms.TextBox tbPontoFitnessFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkFiches;
        private System.Windows.Forms.CheckBox chkExercises;
        private System.Windows.Forms.CheckBox chkMuscleGroup;
        private System.Windows.Forms.CheckBox chkEmployees;
        private System.Windows.Forms.CheckBox chkSchemes;
    }
}
