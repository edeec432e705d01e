using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Extends the person details with what a visitor record keeps: the kind of visitor
    /// (visitante, personal trainer, acompanhante), how long the visit is valid and comments.
    /// </summary>
    public class VisitorInfoUserControl : PersonInfoUserControl
    {
        private IContainer components;

        public VisitorInfoUserControl()
        {
            InitializeComponent();

            // The base method is called directly, so a new visitor starts with no picture.
            base.ShowPersonPicture(null);

            foreach (object value in Constants.VisitorTypeConst.Values)
            {
                // Each item shows the VisitorTypeConst name and carries its value, which is read
                // back by VisitorType.
                ktbVisitorType.Items.Add(new KurupiTextItem(Constants.VisitorTypeConst.GetNameByValue(value), value));
            }
            VisitorType = Constants.VisitorType.Visitor;
        }

        public string Comments
        {
            get { return htbComments.Text; }
            set { htbComments.Text = value; }
        }

        /// <summary>
        /// Constants.VisitorType value; nothing selected reads as a plain visitor (0).
        /// </summary>
        public int VisitorType
        {
            get { return DataConvert.ToInt32(ktbVisitorType.SelectedValue, 0); }
            // The item is selected by its display name, so the value needs a name in
            // VisitorTypeConst.
            set { ktbVisitorType.SelectItemByText(Constants.VisitorTypeConst.GetNameByValue(value)); }
        }

        /// <summary>
        /// Validade da visita; an empty field reads as DateTime.MinValue.
        /// </summary>
        public DateTime ExpirationDate
        {
            get { return DataConvert.ToDateTime(htbExpirationDate.Text); }
            // DateTime.MinValue is shown as an empty field. Other values are written
            // day/month/year.
            set { htbExpirationDate.Text = value == DateTime.MinValue ? string.Empty : value.ToString("dd/MM/yyyy"); }
        }

        /// <summary>
        /// "new" hides the base method, so a call made through a PersonInfoUserControl reference
        /// clears only the base fields.
        /// </summary>
        public new void ClearFields()
        {
            base.ClearFields();

            htbComments.Clear();
            htbExpirationDate.Clear();
            // The type goes back to Visitor instead of being left unselected.
            VisitorType = Constants.VisitorType.Visitor;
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
            this.ktbVisitorType = new TalnoZa.KurupiText.KurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.htbExpirationDate = new TalnoZa.HyperTextBox();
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
            this.htbComments.MaxLength = 511;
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
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "Tipo";
            // 
            // ktbVisitorType
            // 
            this.ktbVisitorType.IsDropDown = true;
            this.ktbVisitorType.Location = new System.Drawing.Point(463, 104);
            this.ktbVisitorType.Name = "ktbVisitorType";
            this.ktbVisitorType.ReadOnly = true;
            this.ktbVisitorType.ShowPopDown = true;
            this.ktbVisitorType.Size = new System.Drawing.Size(151, 20);
            this.ktbVisitorType.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(460, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 106;
            this.label7.Text = "Validade";
            // 
            // htbExpirationDate
            // 
            this.htbExpirationDate.Location = new System.Drawing.Point(512, 124);
            this.htbExpirationDate.Name = "htbExpirationDate";
            this.htbExpirationDate.Size = new System.Drawing.Size(102, 20);
            this.htbExpirationDate.TabIndex = 11;
            // 
            // VisitorInfoUserControl
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbComments);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ktbVisitorType);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.htbExpirationDate);
            this.Name = "VisitorInfoUserControl";
            this.Size = new System.Drawing.Size(625, 166);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox htbComments;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox ktbVisitorType;
        private System.Windows.Forms.Label label7;
        private TalnoZa.HyperTextBox htbExpirationDate;
    }
}
