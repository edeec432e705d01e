namespace CustomerRelationshipPlugin.Interactions.Editors
{
    partial class PersonContactReturnEditor
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.htbReturnDate = new TalnoZa.HyperTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(445, 48);
            // 
            // lblMessage
            // 
            this.lblMessage.Size = new System.Drawing.Size(0, 31);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.htbReturnDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(445, 48);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data de Retorno: ";
            // 
            // htbReturnDate
            // 
            this.htbReturnDate.Blocked = false;
            this.htbReturnDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbReturnDate.DontProcessValidating = false;
            this.htbReturnDate.DontValidate = false;
            this.htbReturnDate.IsDigits = false;
            this.htbReturnDate.IsDropDown = false;
            this.htbReturnDate.Location = new System.Drawing.Point(12, 20);
            this.htbReturnDate.Mask = "00/00/0000 00:00";
            this.htbReturnDate.MaxTextLength = 2147483647;
            this.htbReturnDate.Name = "htbReturnDate";
            this.htbReturnDate.SelectedItem = null;
            this.htbReturnDate.ShowPopDown = true;
            this.htbReturnDate.Size = new System.Drawing.Size(139, 21);
            this.htbReturnDate.TabIndex = 55;
            this.htbReturnDate.ValidatingType = typeof(System.DateTime);
            // 
            // PersonContactReturnEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonContactReturnEditor";
            this.Size = new System.Drawing.Size(447, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private TalnoZa.HyperTextBox htbReturnDate;
    }
}
