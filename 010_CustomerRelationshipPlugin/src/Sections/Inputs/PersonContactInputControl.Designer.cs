namespace CustomerRelationshipPlugin.Sections.Inputs {
    partial class PersonContactInputControl {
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

        private void InitializeComponent() {
            lblDescription = new System.Windows.Forms.Label();
            htbDate = new TalnoZa.HyperTextBox();
            label1 = new System.Windows.Forms.Label();
            tbContent = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            ktbContactType = new TalnoZa.KurupiText.KurupiTextBox();
            pnlUserArea.SuspendLayout();
            pnlButtons.SuspendLayout();
            plnMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlUserArea
            // 
            pnlUserArea.Controls.Add(ktbContactType);
            pnlUserArea.Controls.Add(label3);
            pnlUserArea.Controls.Add(tbContent);
            pnlUserArea.Controls.Add(htbDate);
            pnlUserArea.Controls.Add(label1);
            pnlUserArea.Controls.Add(lblDescription);
            pnlUserArea.Size = new System.Drawing.Size(625, 124);
            pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            pnlButtons.Location = new System.Drawing.Point(0, 124);
            pnlButtons.Size = new System.Drawing.Size(625, 57);
            pnlButtons.TabIndex = 0;
            // 
            // msgCtrl
            // 
            msgCtrl.Location = new System.Drawing.Point(0, 153);
            msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // plnMain
            // 
            plnMain.Size = new System.Drawing.Size(625, 181);
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new System.Drawing.Point(122, 8);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(58, 13);
            lblDescription.TabIndex = 41;
            lblDescription.Text = "Descrição:";
            // 
            // htbDate
            // 
            htbDate.Blocked = false;
            htbDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            htbDate.DontProcessValidating = false;
            htbDate.DontValidate = false;
            htbDate.IsDigits = false;
            htbDate.IsDropDown = false;
            htbDate.Location = new System.Drawing.Point(17, 24);
            htbDate.MaxTextLength = 2147483647;
            htbDate.Name = "htbDate";
            htbDate.ReadOnly = true;
            htbDate.SelectedItem = null;
            htbDate.ShowPopDown = false;
            htbDate.Size = new System.Drawing.Size(102, 20);
            htbDate.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(14, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(33, 13);
            label1.TabIndex = 0;
            label1.Text = "Data:";
            // 
            // tbContent
            // 
            tbContent.Location = new System.Drawing.Point(125, 24);
            tbContent.Multiline = true;
            tbContent.Name = "tbContent";
            tbContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tbContent.Size = new System.Drawing.Size(495, 86);
            tbContent.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(14, 51);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 13);
            label3.TabIndex = 43;
            label3.Text = "Forma de Contato:";
            // 
            // ktbContactType
            // 
            ktbContactType.Blocked = false;
            ktbContactType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            ktbContactType.DontProcessValidating = false;
            ktbContactType.DontValidate = false;
            ktbContactType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            ktbContactType.IsDigits = false;
            ktbContactType.IsDropDown = false;
            ktbContactType.IsFloat = false;
            ktbContactType.Location = new System.Drawing.Point(17, 68);
            ktbContactType.MaxTextLength = 2147483647;
            ktbContactType.Name = "ktbContactType";
            ktbContactType.PopupTimeout = 1000;
            ktbContactType.SelectedItem = null;
            ktbContactType.ShowPopDown = true;
            ktbContactType.ShowPopupOnEnter = false;
            ktbContactType.Size = new System.Drawing.Size(100, 20);
            ktbContactType.TabIndex = 1;
            ktbContactType.UseItemsAsHeader = false;
            // 
            // PersonContactInputControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "PersonContactInputControl";
            ShowCancel = true;
            Size = new System.Drawing.Size(625, 181);
            pnlUserArea.ResumeLayout(false);
            pnlUserArea.PerformLayout();
            pnlButtons.ResumeLayout(false);
            plnMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDescription;
        private TalnoZa.HyperTextBox htbDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbContent;
        private TalnoZa.KurupiText.KurupiTextBox ktbContactType;
        private System.Windows.Forms.Label label3;
    }
}
