using Caldazo.Academy.Lib.Sections.Filters;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Filters
{
    public class FicheFilterControl : FilterControl
    {
        /// <summary>
        /// It remains null because InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FicheFilterControl()
        {

            InitializeComponent();
            AddControlTip(btSearch, "F3 - Filtrar");
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            get
            {
                // Whitespace-only input becomes an empty string after trimming.
                return this.htbSearch.Text.Trim();
            }
        }

        /// <summary>
        /// The owner reloads its table and reads this control's values during that reload.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            this.SectionOwner.RefreshTable();
        }


        #region Component Designer generated code

        private void htbSearch_Enter(object sender, EventArgs e)
        {

            htbSearch.Select(0, htbSearch.TextLength);
        }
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btSearch = new System.Windows.Forms.Button();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(547, 22);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 2;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(299, 24);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) a" +
                "nd e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(228, 20);
            this.ktbEmployee.TabIndex = 1;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(296, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 95;
            this.label9.Text = "Professor:";
            // 
            // htbSearch
            // 
            this.htbSearch.Location = new System.Drawing.Point(19, 25);
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.Size = new System.Drawing.Size(274, 20);
            this.htbSearch.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 93;
            this.label1.Text = "Palavras para busca:";
            // 
            // FicheFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ktbEmployee);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btSearch);
            this.Name = "FicheFilterControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button btSearch;
        private QueryKurupiTextBox ktbEmployee;
        private Label label9;
        private TextBox htbSearch;
        private Label label1;

        public long EmployeeId
        {
            get
            {
                return DataConvert.ToInt64(this.ktbEmployee.SelectedValue,0L);
            }
        }
    }
}
