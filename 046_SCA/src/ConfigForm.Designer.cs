namespace SCA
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSCAPath = new System.Windows.Forms.TextBox();
            this.btnSelectSCAPath = new System.Windows.Forms.Button();
            this.maingroup = new System.Windows.Forms.GroupBox();
            this.chkPupils = new System.Windows.Forms.CheckBox();
            this.chkEmployees = new System.Windows.Forms.CheckBox();
            this.chkMakePlans = new System.Windows.Forms.CheckBox();
            this.chkPayments = new System.Windows.Forms.CheckBox();
            this.chkExercises = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.maingroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 24);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Pasta do SCA (arquivo .mdb):";
            // 
            // tbSCAPath
            // 
            this.tbSCAPath.Location = new System.Drawing.Point(9, 41);
            this.tbSCAPath.Name = "tbSCAPath";
            this.tbSCAPath.Size = new System.Drawing.Size(412, 20);
            this.tbSCAPath.TabIndex = 2;
            // 
            // btnSelectSCAPath
            // 
            this.btnSelectSCAPath.Location = new System.Drawing.Point(427, 39);
            this.btnSelectSCAPath.Name = "btnSelectSCAPath";
            this.btnSelectSCAPath.Size = new System.Drawing.Size(75, 23);
            this.btnSelectSCAPath.TabIndex = 3;
            this.btnSelectSCAPath.Text = "Procurar";
            this.btnSelectSCAPath.UseVisualStyleBackColor = true;
            this.btnSelectSCAPath.Click += new System.EventHandler(this.btnSelectSCAPath_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectSCAPath);
            this.groupBox1.Controls.Add(this.tbSCAPath);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(30, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(527, 74);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuração do banco de dados";
            // 
            // chkPupils
            // 
            this.chkPupils.AutoSize = true;
            this.chkPupils.Location = new System.Drawing.Point(9, 19);
            this.chkPupils.Name = "chkPupils";
            this.chkPupils.TabIndex = 0;
            this.chkPupils.Text = "Importar alunos";
            this.chkPupils.UseVisualStyleBackColor = true;
            // 
            // chkEmployees
            // 
            this.chkEmployees.AutoSize = true;
            this.chkEmployees.Location = new System.Drawing.Point(9, 42);
            this.chkEmployees.Name = "chkEmployees";
            this.chkEmployees.TabIndex = 1;
            this.chkEmployees.Text = "Importar funcionários";
            this.chkEmployees.UseVisualStyleBackColor = true;
            // 
            // chkMakePlans
            // 
            this.chkMakePlans.AutoSize = true;
            this.chkMakePlans.Location = new System.Drawing.Point(9, 65);
            this.chkMakePlans.Name = "chkMakePlans";
            this.chkMakePlans.TabIndex = 2;
            this.chkMakePlans.Text = "Gerar planos";
            this.chkMakePlans.UseVisualStyleBackColor = true;
            // 
            // chkPayments
            // 
            this.chkPayments.AutoSize = true;
            this.chkPayments.Location = new System.Drawing.Point(9, 88);
            this.chkPayments.Name = "chkPayments";
            this.chkPayments.TabIndex = 3;
            this.chkPayments.Text = "Importar pagamentos";
            this.chkPayments.UseVisualStyleBackColor = true;
            // 
            // chkExercises
            // 
            this.chkExercises.AutoSize = true;
            this.chkExercises.Location = new System.Drawing.Point(9, 111);
            this.chkExercises.Name = "chkExercises";
            this.chkExercises.TabIndex = 4;
            this.chkExercises.Text = "Importar exercícios";
            this.chkExercises.UseVisualStyleBackColor = true;
            // 
            // maingroup
            // 
            this.maingroup.Controls.Add(this.chkExercises);
            this.maingroup.Controls.Add(this.chkPayments);
            this.maingroup.Controls.Add(this.chkMakePlans);
            this.maingroup.Controls.Add(this.chkEmployees);
            this.maingroup.Controls.Add(this.chkPupils);
            this.maingroup.Location = new System.Drawing.Point(30, 102);
            this.maingroup.Name = "maingroup";
            this.maingroup.Size = new System.Drawing.Size(527, 142);
            this.maingroup.TabIndex = 11;
            this.maingroup.TabStop = false;
            this.maingroup.Text = "Parametros de importação";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(402, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(483, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(573, 285);
            this.Controls.Add(this.maingroup);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurações da importação";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.maingroup.ResumeLayout(false);
            this.maingroup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbSCAPath;
        private System.Windows.Forms.Button btnSelectSCAPath;
        private System.Windows.Forms.GroupBox maingroup;
        private System.Windows.Forms.CheckBox chkPupils;
        private System.Windows.Forms.CheckBox chkEmployees;
        private System.Windows.Forms.CheckBox chkMakePlans;
        private System.Windows.Forms.CheckBox chkPayments;
        private System.Windows.Forms.CheckBox chkExercises;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
