namespace PrireTro
{
    partial class ConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbBlueFolder = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.maingroup = new System.Windows.Forms.GroupBox();
            this.chkFree = new System.Windows.Forms.CheckBox();
            this.chkLoyalty = new System.Windows.Forms.CheckBox();
            this.chkFiches = new System.Windows.Forms.CheckBox();
            this.chkExercises = new System.Windows.Forms.CheckBox();
            this.chkMuscleGroup = new System.Windows.Forms.CheckBox();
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
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pasta :";
            // 
            // tbBlueFolder
            // 
            this.tbBlueFolder.Location = new System.Drawing.Point(19, 42);
            this.tbBlueFolder.Name = "tbBlueFolder";
            this.tbBlueFolder.Size = new System.Drawing.Size(412, 20);
            this.tbBlueFolder.TabIndex = 1;
            this.tbBlueFolder.Text = "c:\\Blue";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectFolder);
            this.groupBox1.Controls.Add(this.tbBlueFolder);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(30, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(527, 78);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuração do banco de dados";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(437, 42);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFolder.TabIndex = 2;
            this.btnSelectFolder.Text = "Procurar";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(486, 385);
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
            this.btnOK.Location = new System.Drawing.Point(405, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // maingroup
            // 
            this.maingroup.Controls.Add(this.chkFree);
            this.maingroup.Controls.Add(this.chkLoyalty);
            this.maingroup.Controls.Add(this.chkFiches);
            this.maingroup.Controls.Add(this.chkExercises);
            this.maingroup.Controls.Add(this.chkMuscleGroup);
            this.maingroup.Controls.Add(this.chkMakePlans);
            this.maingroup.Controls.Add(this.chkPayments);
            this.maingroup.Controls.Add(this.chkProducts);
            this.maingroup.Controls.Add(this.chkRelPupilClasses);
            this.maingroup.Controls.Add(this.chkPupilClasses);
            this.maingroup.Controls.Add(this.chkActivity);
            this.maingroup.Controls.Add(this.chkOccupations);
            this.maingroup.Controls.Add(this.chkTeachers);
            this.maingroup.Controls.Add(this.chkPupils);
            this.maingroup.Location = new System.Drawing.Point(30, 106);
            this.maingroup.Name = "maingroup";
            this.maingroup.Size = new System.Drawing.Size(527, 273);
            this.maingroup.TabIndex = 14;
            this.maingroup.TabStop = false;
            this.maingroup.Text = "Parametros de importação";
            this.maingroup.Enter += new System.EventHandler(this.maingroup_Enter);
            // 
            // chkFree
            // 
            this.chkFree.AutoSize = true;
            this.chkFree.Location = new System.Drawing.Point(258, 151);
            this.chkFree.Name = "chkFree";
            this.chkFree.Size = new System.Drawing.Size(110, 17);
            this.chkFree.TabIndex = 17;
            this.chkFree.Text = "Importar Isenções";
            this.chkFree.UseVisualStyleBackColor = true;
            this.chkFree.Visible = false;
            // 
            // chkLoyalty
            // 
            this.chkLoyalty.AutoSize = true;
            this.chkLoyalty.Location = new System.Drawing.Point(9, 174);
            this.chkLoyalty.Name = "chkLoyalty";
            this.chkLoyalty.Size = new System.Drawing.Size(110, 17);
            this.chkLoyalty.TabIndex = 16;
            this.chkLoyalty.Text = "Pontos Fidelidade";
            this.chkLoyalty.UseVisualStyleBackColor = true;
            // 
            // chkFiches
            // 
            this.chkFiches.AutoSize = true;
            this.chkFiches.Location = new System.Drawing.Point(258, 82);
            this.chkFiches.Name = "chkFiches";
            this.chkFiches.Size = new System.Drawing.Size(98, 17);
            this.chkFiches.TabIndex = 15;
            this.chkFiches.Text = "Importar treinos";
            this.chkFiches.UseVisualStyleBackColor = true;
            // 
            // chkExercises
            // 
            this.chkExercises.AutoSize = true;
            this.chkExercises.Location = new System.Drawing.Point(258, 59);
            this.chkExercises.Name = "chkExercises";
            this.chkExercises.Size = new System.Drawing.Size(114, 17);
            this.chkExercises.TabIndex = 14;
            this.chkExercises.Text = "Importar exercicios";
            this.chkExercises.UseVisualStyleBackColor = true;
            // 
            // chkMuscleGroup
            // 
            this.chkMuscleGroup.AutoSize = true;
            this.chkMuscleGroup.Location = new System.Drawing.Point(258, 36);
            this.chkMuscleGroup.Name = "chkMuscleGroup";
            this.chkMuscleGroup.Size = new System.Drawing.Size(155, 17);
            this.chkMuscleGroup.TabIndex = 13;
            this.chkMuscleGroup.Text = "Importar grupos musculares";
            this.chkMuscleGroup.UseVisualStyleBackColor = true;
            // 
            // chkMakePlans
            // 
            this.chkMakePlans.AutoSize = true;
            this.chkMakePlans.Location = new System.Drawing.Point(258, 174);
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
            this.chkPayments.Location = new System.Drawing.Point(258, 128);
            this.chkPayments.Name = "chkPayments";
            this.chkPayments.Size = new System.Drawing.Size(126, 17);
            this.chkPayments.TabIndex = 7;
            this.chkPayments.Text = "Importar Pagamentos";
            this.chkPayments.UseVisualStyleBackColor = true;
            // 
            // chkProducts
            // 
            this.chkProducts.AutoSize = true;
            this.chkProducts.Location = new System.Drawing.Point(258, 105);
            this.chkProducts.Name = "chkProducts";
            this.chkProducts.Size = new System.Drawing.Size(162, 17);
            this.chkProducts.TabIndex = 6;
            this.chkProducts.Text = "Importar Produtos e Serviços";
            this.chkProducts.UseVisualStyleBackColor = true;
            // 
            // chkRelPupilClasses
            // 
            this.chkRelPupilClasses.AutoSize = true;
            this.chkRelPupilClasses.Location = new System.Drawing.Point(9, 151);
            this.chkRelPupilClasses.Name = "chkRelPupilClasses";
            this.chkRelPupilClasses.Size = new System.Drawing.Size(133, 17);
            this.chkRelPupilClasses.TabIndex = 5;
            this.chkRelPupilClasses.Text = "Importar Ensalamentos";
            this.chkRelPupilClasses.UseVisualStyleBackColor = true;
            // 
            // chkPupilClasses
            // 
            this.chkPupilClasses.AutoSize = true;
            this.chkPupilClasses.Location = new System.Drawing.Point(9, 128);
            this.chkPupilClasses.Name = "chkPupilClasses";
            this.chkPupilClasses.Size = new System.Drawing.Size(102, 17);
            this.chkPupilClasses.TabIndex = 4;
            this.chkPupilClasses.Text = "Importar Turmas";
            this.chkPupilClasses.UseVisualStyleBackColor = true;
            // 
            // chkActivity
            // 
            this.chkActivity.AutoSize = true;
            this.chkActivity.Location = new System.Drawing.Point(9, 105);
            this.chkActivity.Name = "chkActivity";
            this.chkActivity.Size = new System.Drawing.Size(185, 17);
            this.chkActivity.TabIndex = 3;
            this.chkActivity.Text = "Importar Atividades (Modalidades)";
            this.chkActivity.UseVisualStyleBackColor = true;
            // 
            // chkOccupations
            // 
            this.chkOccupations.AutoSize = true;
            this.chkOccupations.Location = new System.Drawing.Point(9, 82);
            this.chkOccupations.Name = "chkOccupations";
            this.chkOccupations.Size = new System.Drawing.Size(115, 17);
            this.chkOccupations.TabIndex = 2;
            this.chkOccupations.Text = "Importar Profissões";
            this.chkOccupations.UseVisualStyleBackColor = true;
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
            this.ClientSize = new System.Drawing.Size(573, 420);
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

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbBlueFolder;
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
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.CheckBox chkProducts;
        private System.Windows.Forms.CheckBox chkMakePlans;
        private System.Windows.Forms.CheckBox chkPayments;
        private System.Windows.Forms.CheckBox chkFiches;
        private System.Windows.Forms.CheckBox chkExercises;
        private System.Windows.Forms.CheckBox chkMuscleGroup;
        private System.Windows.Forms.CheckBox chkLoyalty;
        private System.Windows.Forms.CheckBox chkFree;
    }
}
