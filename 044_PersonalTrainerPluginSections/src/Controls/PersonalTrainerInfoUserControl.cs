using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;
using TalnoZa.KurupiText;

namespace PersonalTrainerPlugin.Sections.Controls
{
    /// <summary>
    /// Extends the person details with what a personal trainer record keeps: the status (ativo,
    /// inativo), the CREF registration and comments.
    /// </summary>
    public class PersonalTrainerInfoUserControl : PersonInfoUserControl
    {
        private IContainer components;

        public PersonalTrainerInfoUserControl()
        {
            InitializeComponent();

            ShowPersonPicture(null);

            // Items must be filled before Status is set, because the setter selects an item by its
            // display text.
            foreach (ConstantsList.NameValue nameValue in Constants.GetGeneralStatus())
            {
                ktbStatus.Items.Add(new KurupiTextItem(nameValue.Name, nameValue.Value));
            }
            // New trainers start as Enable.
            Status = (short)Constants.Status.Enable;
        }

        public string Comments
        {
            get { return htbComments.Text; }
            set { htbComments.Text = value; }
        }

        public string Cref
        {
            // Read trimmed and written as given. Comments is never trimmed.
            get { return htbCref.Text.Trim(); }
            set { htbCref.Text = value; }
        }

        /// <summary>
        /// Constants.Status value; nothing selected reads as 0.
        /// </summary>
        public short Status
        {
            get { return DataConvert.ToInt16(ktbStatus.SelectedValue, 0); }
            // Selection goes by the name StatusConst gives the value, so it must match the text
            // built from GetGeneralStatus.
            set { ktbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue((int)value)); }
        }

        /// <summary>
        /// Clears the trainer fields after the base person fields.
        /// </summary>
        public override void ClearFields()
        {
            base.ClearFields();

            htbComments.Clear();
            htbCref.Clear();
            // Cleared fields go back to Enable, the same default the constructor sets.
            Status = (short)Constants.Status.Enable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.htbComments = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.htbCref = new TalnoZa.HyperTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 103;
            this.label2.Text = "Observações";
            // 
            // htbComments
            // 
            this.htbComments.Location = new System.Drawing.Point(183, 104);
            this.htbComments.MaxLength = 250;
            this.htbComments.Multiline = true;
            this.htbComments.Name = "htbComments";
            this.htbComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.htbComments.Size = new System.Drawing.Size(270, 51);
            this.htbComments.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(460, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "Status";
            // 
            // ktbStatus
            // 
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.Location = new System.Drawing.Point(463, 104);
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.ReadOnly = true;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.Size = new System.Drawing.Size(151, 20);
            this.ktbStatus.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(460, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 106;
            this.label7.Text = "CREF";
            // 
            // htbCref
            // 
            this.htbCref.Location = new System.Drawing.Point(512, 124);
            this.htbCref.Name = "htbCref";
            this.htbCref.Size = new System.Drawing.Size(102, 20);
            this.htbCref.TabIndex = 11;
            // 
            // PersonalTrainerInfoUserControl
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbComments);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ktbStatus);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.htbCref);
            this.Name = "PersonalTrainerInfoUserControl";
            this.Size = new System.Drawing.Size(625, 166);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox htbComments;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
        private System.Windows.Forms.Label label7;
        private TalnoZa.HyperTextBox htbCref;
    }
}
