namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs {
	partial class GroupsInputControl {
		/// <summary> 
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código gerado pelo Designer de Componentes do Windows Form

		/// <summary> 
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent() {
			this.htbName = new TalnoZa.HyperTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.htbName);
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
			this.pnlUserArea.TabIndex = 0;
			this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 95);
			this.pnlButtons.Size = new System.Drawing.Size(625, 57);
			// 
			// btCancel
			// 
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 124);
			this.msgCtrl.Size = new System.Drawing.Size(625, 28);
			// 
			// htbName
			// 
			this.htbName.Blocked = false;
			this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbName.DontProcessValidating = false;
			this.htbName.IsDigits = false;
			this.htbName.IsDropDown = false;
			this.htbName.Location = new System.Drawing.Point(20, 26);
			this.htbName.MaxTextLength = 2147483647;
			this.htbName.Name = "htbName";
			this.htbName.SelectedItem = null;
			this.htbName.ShowPopDown = false;
			this.htbName.Size = new System.Drawing.Size(600, 20);
			this.htbName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(17, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 43;
			this.label1.Text = "Nome";
			// 
			// GroupsInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "GroupsInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(625, 152);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private TalnoZa.HyperTextBox htbName;
		private System.Windows.Forms.Label label1;
	}
}
