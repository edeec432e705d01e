/*
 * Builds the teacher filter bar: one search box and a button. Either the button or Enter in the
 * box calls the owning section's RefreshTable, which reads the trimmed search text through
 * FilterText.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Filters
{
    public class TeacherFilterControl : FilterControl
    {
        private System.ComponentModel.IContainer components;
        private TalnoZa.HyperTextBox htbSearch;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Label label1;

        public TeacherFilterControl()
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
            // Trims spaces, so a box holding only spaces gives an empty filter.
            get { return htbSearch.Text.Trim(); }
        }

         private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Checked on key release, so Enter filters like the button does.
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                SectionOwner.RefreshTable();
            }
        }
        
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
            this.htbSearch.TabIndex = 6;
            this.htbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.htbSearch_KeyUp);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(547, 22);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 7;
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
            this.label1.TabIndex = 8;
            this.label1.Text = "Mostrar apenas os registros que possuem alguma das seguintes ocorrências:";
            // 
            // TeacherFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.label1);
            this.Name = "TeacherFilterControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
