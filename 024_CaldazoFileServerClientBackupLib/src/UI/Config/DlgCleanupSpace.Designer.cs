namespace Caldazo.FileServer.Client.Backup.Lib.UI.Config
{
    using System.Drawing;
    using Controls.Header;

    partial class DlgCleanupSpace
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.FlowLayoutPanel panelDeleteToDate;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DateTimePicker dateToDelete;
        private DialogHeaderControl dialogHeaderControl1;
        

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

        #region Código gerado pelo Designer de Windows Form

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelDeleteToDate = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.dateToDelete = new System.Windows.Forms.DateTimePicker();
            this.dialogHeaderControl1 = new Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header.DialogHeaderControl();
            this.panelButtons.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelDeleteToDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btOK);
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 107);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(3);
            this.panelButtons.Size = new System.Drawing.Size(452, 35);
            this.panelButtons.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(6, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(87, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.panelDeleteToDate);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 62);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(452, 45);
            this.panelContent.TabIndex = 0;
            // 
            // panelDeleteToDate
            // 
            this.panelDeleteToDate.Controls.Add(this.radioButton1);
            this.panelDeleteToDate.Controls.Add(this.dateToDelete);
            this.panelDeleteToDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDeleteToDate.Location = new System.Drawing.Point(0, 0);
            this.panelDeleteToDate.Name = "panelDeleteToDate";
            this.panelDeleteToDate.Padding = new System.Windows.Forms.Padding(8);
            this.panelDeleteToDate.Size = new System.Drawing.Size(452, 45);
            this.panelDeleteToDate.TabIndex = 0;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(11, 13);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(231, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Apagar todos os Backups antes da data de";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // dateToDelete
            // 
            this.dateToDelete.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateToDelete.Location = new System.Drawing.Point(248, 11);
            this.dateToDelete.Name = "dateToDelete";
            this.dateToDelete.Size = new System.Drawing.Size(93, 21);
            this.dateToDelete.TabIndex = 0;
            // 
            // dialogHeaderControl1
            // 
            this.dialogHeaderControl1.BackColor = System.Drawing.Color.White;
            this.dialogHeaderControl1.Description = "Apague os backups não utilizados através das opções abaixo.";
            this.dialogHeaderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dialogHeaderControl1.Image = global::Caldazo.FileServer.Client.Backup.Lib.Properties.Resources.clean_disk;
            this.dialogHeaderControl1.Location = new System.Drawing.Point(0, 0);
            this.dialogHeaderControl1.Name = "dialogHeaderControl1";
            this.dialogHeaderControl1.Size = new System.Drawing.Size(452, 62);
            this.dialogHeaderControl1.TabIndex = 5;
            this.dialogHeaderControl1.Title = "Liberar Espaço";
            // 
            // DlgCleanupSpace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 142);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.dialogHeaderControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCleanupSpace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Liberar Espaço...";
            this.panelButtons.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelDeleteToDate.ResumeLayout(false);
            this.panelDeleteToDate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
