namespace Caldazo.Academy.Lib.Sections.Filters
{
    partial class ActivityFilterControl
    {
        #region Component Designer generated code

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
            this.htbSearch.TabIndex = 6;
            this.htbSearch.Enter += new System.EventHandler(this.htbSearch_Enter);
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
            // ActivityFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.label1);
            this.Name = "ActivityFilterControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.HyperTextBox htbSearch;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Label label1;
    }
}
