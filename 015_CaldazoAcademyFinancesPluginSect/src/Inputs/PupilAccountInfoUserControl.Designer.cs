namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    partial class PupilAccountInfoUserControl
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
            this.htbAccord = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.htbDiscount = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkOccupation = new System.Windows.Forms.LinkLabel();
            this.htbOccupation = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.htbIndication = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.htbObsIndication = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.htbPassCard = new TalnoZa.HyperTextBox();
            this.SuspendLayout();
            // 
            // htbInitialDate
            // 
            this.htbInitialDate.ReadOnly = true;
            // 
            // lbPersonAccessControlMode
            // 
            this.lbPersonAccessControlMode.Location = new System.Drawing.Point(17, 88);
            // 
            // ktbAccessControlMode
            // 
            this.ktbAccessControlMode.Location = new System.Drawing.Point(20, 102);
            // 
            // htbAccord
            // 
            this.htbAccord.Blocked = false;
            this.htbAccord.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbAccord.DataFieldText = "NAME";
            this.htbAccord.DataFieldValue = "ID";
            this.htbAccord.DataTable = "ACCORD";
            this.htbAccord.DontProcessValidating = false;
            this.htbAccord.DontValidate = false;
            this.htbAccord.IsDigits = false;
            this.htbAccord.IsDropDown = true;
            this.htbAccord.Limit = 20;
            this.htbAccord.Location = new System.Drawing.Point(350, 102);
            this.htbAccord.MaxTextLength = 2147483647;
            this.htbAccord.Name = "htbAccord";
            this.htbAccord.SelectedItem = null;
            this.htbAccord.ShowPopDown = true;
            this.htbAccord.Size = new System.Drawing.Size(148, 20);
            this.htbAccord.TabIndex = 2;
            this.htbAccord.Visible = false;
            this.htbAccord.SelectionChanged += new System.EventHandler(this.htbAccord_SelectionChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(347, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Convênio";
            this.label4.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(105, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Profissão";
            // 
            // htbDiscount
            // 
            this.htbDiscount.Blocked = false;
            this.htbDiscount.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDiscount.DontProcessValidating = false;
            this.htbDiscount.DontValidate = false;
            this.htbDiscount.IsDigits = false;
            this.htbDiscount.IsDropDown = false;
            this.htbDiscount.Location = new System.Drawing.Point(504, 102);
            this.htbDiscount.MaxTextLength = 2147483647;
            this.htbDiscount.Name = "htbDiscount";
            this.htbDiscount.ReadOnly = true;
            this.htbDiscount.SelectedItem = null;
            this.htbDiscount.ShowPopDown = false;
            this.htbDiscount.Size = new System.Drawing.Size(110, 20);
            this.htbDiscount.TabIndex = 3;
            this.htbDiscount.TabStop = false;
            this.htbDiscount.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(501, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Desconto Conveniado";
            this.label1.Visible = false;
            // 
            // lnkOccupation
            // 
            this.lnkOccupation.AutoSize = true;
            this.lnkOccupation.Location = new System.Drawing.Point(476, 10);
            this.lnkOccupation.Name = "lnkOccupation";
            this.lnkOccupation.Size = new System.Drawing.Size(138, 13);
            this.lnkOccupation.TabIndex = 6;
            this.lnkOccupation.TabStop = true;
            this.lnkOccupation.Text = "Não encontrou a profissão?";
            this.lnkOccupation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOccupationLinkClicked);
            // 
            // htbOccupation
            // 
            this.htbOccupation.Blocked = false;
            this.htbOccupation.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbOccupation.DataFieldText = "DESCRIPTION";
            this.htbOccupation.DataFieldValue = "ID";
            this.htbOccupation.DataTable = "OCCUPATION";
            this.htbOccupation.DontProcessValidating = false;
            this.htbOccupation.DontValidate = false;
            this.htbOccupation.IsDigits = false;
            this.htbOccupation.IsDropDown = true;
            this.htbOccupation.Limit = 20;
            this.htbOccupation.Location = new System.Drawing.Point(108, 26);
            this.htbOccupation.MaxTextLength = 2147483647;
            this.htbOccupation.Name = "htbOccupation";
            this.htbOccupation.SelectedItem = null;
            this.htbOccupation.ShowPopDown = true;
            this.htbOccupation.Size = new System.Drawing.Size(506, 20);
            this.htbOccupation.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(17, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(207, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Como conheceu a a escola ou academia?";
            // 
            // htbIndication
            // 
            this.htbIndication.Blocked = false;
            this.htbIndication.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbIndication.DataFieldText = "DESCRIPTION";
            this.htbIndication.DataFieldValue = "ID";
            this.htbIndication.DataTable = "INDICATION";
            this.htbIndication.DontProcessValidating = false;
            this.htbIndication.DontValidate = false;
            this.htbIndication.IsDigits = false;
            this.htbIndication.IsDropDown = false;
            this.htbIndication.Limit = 20;
            this.htbIndication.Location = new System.Drawing.Point(20, 65);
            this.htbIndication.MaxTextLength = 2147483647;
            this.htbIndication.Name = "htbIndication";
            this.htbIndication.SelectedItem = null;
            this.htbIndication.ShowPopDown = true;
            this.htbIndication.Size = new System.Drawing.Size(324, 20);
            this.htbIndication.TabIndex = 30;
            // 
            // htbObsIndication
            // 
            this.htbObsIndication.Blocked = false;
            this.htbObsIndication.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbObsIndication.DontProcessValidating = false;
            this.htbObsIndication.DontValidate = false;
            this.htbObsIndication.IsDigits = false;
            this.htbObsIndication.IsDropDown = false;
            this.htbObsIndication.Location = new System.Drawing.Point(350, 65);
            this.htbObsIndication.MaxTextLength = 2147483647;
            this.htbObsIndication.Name = "htbObsIndication";
            this.htbObsIndication.SelectedItem = null;
            this.htbObsIndication.ShowPopDown = false;
            this.htbObsIndication.Size = new System.Drawing.Size(264, 20);
            this.htbObsIndication.TabIndex = 31;
            this.htbObsIndication.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(350, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Detalhes:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(180, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Cartão de Passagem";
            // 
            // htbPassCard
            // 
            this.htbPassCard.Blocked = false;
            this.htbPassCard.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbPassCard.DontProcessValidating = false;
            this.htbPassCard.DontValidate = false;
            this.htbPassCard.IsDigits = false;
            this.htbPassCard.IsDropDown = false;
            this.htbPassCard.Location = new System.Drawing.Point(183, 102);
            this.htbPassCard.MaxTextLength = 2147483647;
            this.htbPassCard.Name = "htbPassCard";
            this.htbPassCard.SelectedItem = null;
            this.htbPassCard.ShowPopDown = false;
            this.htbPassCard.Size = new System.Drawing.Size(161, 20);
            this.htbPassCard.TabIndex = 35;
            this.htbPassCard.TabStop = false;
            // 
            // PupilAccountInfoUserControl
            // 
            this.Controls.Add(this.htbPassCard);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.htbObsIndication);
            this.Controls.Add(this.htbIndication);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbOccupation);
            this.Controls.Add(this.lnkOccupation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbDiscount);
            this.Controls.Add(this.htbAccord);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Name = "PupilAccountInfoUserControl";
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.htbAccord, 0);
            this.Controls.SetChildIndex(this.htbDiscount, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lnkOccupation, 0);
            this.Controls.SetChildIndex(this.htbOccupation, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.htbIndication, 0);
            this.Controls.SetChildIndex(this.htbObsIndication, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.lbPersonAccessControlMode, 0);
            this.Controls.SetChildIndex(this.ktbAccessControlMode, 0);
            this.Controls.SetChildIndex(this.htbInitialDate, 0);
            this.Controls.SetChildIndex(this.htbPassCard, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion        

        protected TalnoZa.Data.TextBox.DataHyperTextBox htbAccord;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        protected TalnoZa.HyperTextBox htbDiscount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkOccupation;
        protected TalnoZa.Data.TextBox.DataHyperTextBox htbOccupation;
        private System.Windows.Forms.Label label2;
        protected TalnoZa.Data.TextBox.DataHyperTextBox htbIndication;
        protected TalnoZa.HyperTextBox htbObsIndication;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        protected TalnoZa.HyperTextBox htbPassCard;
    }
}
