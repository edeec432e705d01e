namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class RepeatInputControl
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
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbRepeat = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbRepeat);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbRepeat, 0);
            // 
            // btCancel
            // 
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // htbRepeat
            // 
            this.htbRepeat.Blocked = false;
            this.htbRepeat.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbRepeat.DontProcessValidating = false;
            this.htbRepeat.IsDigits = false;
            this.htbRepeat.IsDropDown = false;
            this.htbRepeat.Location = new System.Drawing.Point(12, 30);
            this.htbRepeat.MaxTextLength = 2147483647;
            this.htbRepeat.Name = "htbRepeat";
            this.htbRepeat.SelectedItem = null;
            this.htbRepeat.ShowPopDown = false;
            this.htbRepeat.Size = new System.Drawing.Size(605, 20);
            this.htbRepeat.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Séries";
            // 
            // RepeatInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RepeatInputControl";
            this.ShowCancel = true;
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.HyperTextBox htbRepeat;
        private System.Windows.Forms.Label label1;




    }
}
