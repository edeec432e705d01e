namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class EquipmentInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.htbCodeIdentifier = new TalnoZa.HyperTextBox();
            this.htbType = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbCodeIdentifier);
            this.pnlUserArea.Controls.Add(this.htbType);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbType, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbCodeIdentifier, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            this.pnlButtons.TabIndex = 2;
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(17, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 13);
            this.label3.TabIndex = 50;
            this.label3.Text = "Código de Identificação";
            // 
            // htbCodeIdentifier
            // 
            this.htbCodeIdentifier.Blocked = false;
            this.htbCodeIdentifier.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCodeIdentifier.DontProcessValidating = false;
            this.htbCodeIdentifier.IsDigits = false;
            this.htbCodeIdentifier.IsDropDown = false;
            this.htbCodeIdentifier.Location = new System.Drawing.Point(20, 27);
            this.htbCodeIdentifier.MaxTextLength = 100;
            this.htbCodeIdentifier.Name = "htbCodeIdentifier";
            this.htbCodeIdentifier.SelectedItem = null;
            this.htbCodeIdentifier.ShowPopDown = false;
            this.htbCodeIdentifier.Size = new System.Drawing.Size(145, 20);
            this.htbCodeIdentifier.TabIndex = 0;
            // 
            // htbType
            // 
            this.htbType.Blocked = false;
            this.htbType.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbType.DontProcessValidating = false;
            this.htbType.IsDigits = false;
            this.htbType.IsDropDown = false;
            this.htbType.Location = new System.Drawing.Point(171, 27);
            this.htbType.MaxTextLength = 2147483647;
            this.htbType.Name = "htbType";
            this.htbType.SelectedItem = null;
            this.htbType.ShowPopDown = true;
            this.htbType.Size = new System.Drawing.Size(449, 20);
            this.htbType.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(168, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 49;
            this.label1.Text = "Tipo do Equipamento";
            // 
            // EquipmentInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "EquipmentInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label3;
        private TalnoZa.HyperTextBox htbCodeIdentifier;
        private TalnoZa.HyperTextBox htbType;
        private System.Windows.Forms.Label label1;
    }
}
