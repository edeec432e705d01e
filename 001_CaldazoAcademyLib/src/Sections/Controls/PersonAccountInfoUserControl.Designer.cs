namespace Caldazo.Academy.Lib.Sections.Controls
{
    partial class PersonAccountInfoUserControl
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
            this.lbInitialDate = new System.Windows.Forms.Label();
            this.htbInitialDate = new TalnoZa.HyperTextBox();
            this.lbPersonAccessControlMode = new System.Windows.Forms.Label();
            this.ktbAccessControlMode = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // lbInitialDate
            // 
            this.lbInitialDate.AutoSize = true;
            this.lbInitialDate.Location = new System.Drawing.Point(17, 8);
            this.lbInitialDate.Name = "lbInitialDate";
            this.lbInitialDate.Size = new System.Drawing.Size(97, 13);
            this.lbInitialDate.TabIndex = 0;
            this.lbInitialDate.Text = "Data de cadastro :";
            // 
            // htbInitialDate
            // 
            this.htbInitialDate.Location = new System.Drawing.Point(20, 24);
            this.htbInitialDate.Name = "htbInitialDate";
            this.htbInitialDate.Size = new System.Drawing.Size(100, 20);
            this.htbInitialDate.TabIndex = 1;
            // 
            // lbPersonAccessControlMode
            // 
            this.lbPersonAccessControlMode.AutoSize = true;
            this.lbPersonAccessControlMode.Location = new System.Drawing.Point(17, 50);
            this.lbPersonAccessControlMode.Name = "lbPersonAccessControlMode";
            this.lbPersonAccessControlMode.Size = new System.Drawing.Size(244, 13);
            this.lbPersonAccessControlMode.TabIndex = 2;
            this.lbPersonAccessControlMode.Text = "Liberação de passagem nos controles de acesso :";
            // 
            // ktbAccessControlMode
            // 
            this.ktbAccessControlMode.IsDropDown = true;
            this.ktbAccessControlMode.Location = new System.Drawing.Point(20, 66);
            this.ktbAccessControlMode.Name = "ktbAccessControlMode";
            this.ktbAccessControlMode.ShowPopDown = true;
            this.ktbAccessControlMode.Size = new System.Drawing.Size(200, 20);
            this.ktbAccessControlMode.TabIndex = 3;
            // 
            // PersonAccountInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbInitialDate);
            this.Controls.Add(this.htbInitialDate);
            this.Controls.Add(this.lbPersonAccessControlMode);
            this.Controls.Add(this.ktbAccessControlMode);
            this.Name = "PersonAccountInfoUserControl";
            this.Size = new System.Drawing.Size(560, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbInitialDate;
        protected TalnoZa.HyperTextBox htbInitialDate;
        protected System.Windows.Forms.Label lbPersonAccessControlMode;
        protected TalnoZa.KurupiText.KurupiTextBox ktbAccessControlMode;
    }
}
