/*
 * Text filter control that reports trimmed search text to its owning section and asks it to reload
 * when the search button is clicked. Focus set by SelectAll triggers the Enter handler, which
 * highlights the existing text so typing replaces it. The tooltip on the button advertises F3 for
 * filtering.
 */
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using System.Windows.Forms.VisualStyles;
using Caldazo.Academy.BodyBuilderPlugin.Sections;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Filters
{
    public class IllnessFilterControl : FilterControl
    {
        /// <summary>
        /// InitializeComponent leaves this null, so the disposing branch skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public IllnessFilterControl()
        {

            InitializeComponent();
            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            get
            {
                // Trimming turns "  asma " into "asma" and blank input into an empty string.
                return this.htbSearch.Text.Trim();
            }
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            // The reload goes through the owning section, which then reads FilterText from here.
            this.SectionOwner.RefreshTable();
        }


        #region Component Designer generated code

        private void htbSearch_Enter(object sender, EventArgs e)
        {

            // Selecting from 0 to TextLength covers the whole text.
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
            this.htbSearch = new TalnoZa.HyperTextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // htbSearch
            // 
            this.htbSearch.Blocked = false;
            this.htbSearch.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbSearch.DontProcessValidating = false;
            this.htbSearch.IsDigits = false;
            this.htbSearch.IsDropDown = false;
            this.htbSearch.Location = new System.Drawing.Point(18, 24);
            this.htbSearch.MaxTextLength = 2147483647;
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.SelectedItem = null;
            this.htbSearch.ShowPopDown = false;
            this.htbSearch.Size = new System.Drawing.Size(523, 20);
            this.htbSearch.TabIndex = 9;
            this.htbSearch.Enter += new System.EventHandler(this.htbSearch_Enter);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(547, 22);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 10;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Mostrar apenas os registros que possuem alguma das seguintes ocorrências:";
            // 
            // IllnessFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.label1);
            this.Name = "IllnessFilterControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.HyperTextBox htbSearch;
        private Button btSearch;
        private Label label1;
    }
}
