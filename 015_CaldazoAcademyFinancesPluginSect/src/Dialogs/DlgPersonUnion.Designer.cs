namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    partial class DlgPersonUnion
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPersonUnion));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.msgControl = new TalnoZa.Messages.MessageControl();
            this.btOK = new System.Windows.Forms.Button();
            this.btnUnion = new System.Windows.Forms.Button();
            this.ktbPerson2 = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbPerson1 = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlInfo.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "optype-0.png");
            this.imageListIcon.Images.SetKeyName(1, "optype-1.png");
            this.imageListIcon.Images.SetKeyName(2, "optype-2.png");
            this.imageListIcon.Images.SetKeyName(3, "optype-3.png");
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Nessa janela você pode unificar cadastros duplicados de pessoas";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.person_481;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(605, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "União de cadastros";
            this.hdHeader.Load += new System.EventHandler(this.hdHeader_Load);
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.hdHeader);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(605, 71);
            this.pnlInfo.TabIndex = 6;
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.btnUnion);
            this.pnlControlArea.Controls.Add(this.ktbPerson2);
            this.pnlControlArea.Controls.Add(this.ktbPerson1);
            this.pnlControlArea.Controls.Add(this.label2);
            this.pnlControlArea.Controls.Add(this.label1);
            this.pnlControlArea.Controls.Add(this.msgControl);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 0);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(605, 269);
            this.pnlControlArea.TabIndex = 7;
            // 
            // msgControl
            // 
            this.msgControl.BackColor = System.Drawing.Color.Transparent;
            this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgControl.Location = new System.Drawing.Point(0, 243);
            this.msgControl.Message = "";
            this.msgControl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgControl.MsgImage")));
            this.msgControl.Name = "msgControl";
            this.msgControl.Size = new System.Drawing.Size(605, 26);
            this.msgControl.TabIndex = 2;
            this.msgControl.Visible = false;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(518, 3);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Fechar";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btnUnion
            // 
            this.btnUnion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnion.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUnion.Location = new System.Drawing.Point(50, 203);
            this.btnUnion.Name = "btnUnion";
            this.btnUnion.Size = new System.Drawing.Size(172, 23);
            this.btnUnion.TabIndex = 1;
            this.btnUnion.Text = "Unir cadastros";
            this.btnUnion.UseVisualStyleBackColor = true;
            this.btnUnion.Click += new System.EventHandler(this.btnUnion_Click);
            // 
            // ktbPerson2
            // 
            this.ktbPerson2.Blocked = false;
            this.ktbPerson2.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPerson2.DataFieldOrderBy = "";
            this.ktbPerson2.DataFieldText = "description";
            this.ktbPerson2.DataFieldValue = "id";
            this.ktbPerson2.DontProcessValidating = false;
            this.ktbPerson2.DontValidate = false;
            this.ktbPerson2.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPerson2.IsDigits = false;
            this.ktbPerson2.IsDropDown = true;
            this.ktbPerson2.IsFloat = false;
            this.ktbPerson2.Limit = ((byte)(10));
            this.ktbPerson2.Location = new System.Drawing.Point(50, 168);
            this.ktbPerson2.MaxTextLength = 2147483647;
            this.ktbPerson2.Name = "ktbPerson2";
            this.ktbPerson2.PopupTimeout = 1000;
            this.ktbPerson2.QuerySQL = "select id,description from ( select coalesce(code,\'s/cod\') || \' - \' || name as d" +
                "escription,id from person)";
            this.ktbPerson2.SelectedItem = null;
            this.ktbPerson2.ShowPopDown = true;
            this.ktbPerson2.ShowPopupOnEnter = false;
            this.ktbPerson2.Size = new System.Drawing.Size(496, 20);
            this.ktbPerson2.TabIndex = 8;
            this.ktbPerson2.UseItemsAsHeader = false;
            // 
            // ktbPerson1
            // 
            this.ktbPerson1.Blocked = false;
            this.ktbPerson1.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPerson1.DataFieldOrderBy = "";
            this.ktbPerson1.DataFieldText = "description";
            this.ktbPerson1.DataFieldValue = "id";
            this.ktbPerson1.DontProcessValidating = false;
            this.ktbPerson1.DontValidate = false;
            this.ktbPerson1.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPerson1.IsDigits = false;
            this.ktbPerson1.IsDropDown = true;
            this.ktbPerson1.IsFloat = false;
            this.ktbPerson1.Limit = ((byte)(10));
            this.ktbPerson1.Location = new System.Drawing.Point(50, 106);
            this.ktbPerson1.MaxTextLength = 2147483647;
            this.ktbPerson1.Name = "ktbPerson1";
            this.ktbPerson1.PopupTimeout = 1000;
            this.ktbPerson1.QuerySQL = "select id,description from ( select coalesce(code,\'s/cod\') || \' - \' || name as d" +
                "escription,id from person)";
            this.ktbPerson1.SelectedItem = null;
            this.ktbPerson1.ShowPopDown = true;
            this.ktbPerson1.ShowPopupOnEnter = false;
            this.ktbPerson1.Size = new System.Drawing.Size(496, 20);
            this.ktbPerson1.TabIndex = 7;
            this.ktbPerson1.UseItemsAsHeader = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 152);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(499, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Selecione o cadastro que deve ser eliminado e ter seus dados relacionados transfe" +
                "ridos para o superior :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Selecione o cadastro que deve ser mantido no sistema : ";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 269);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(605, 38);
            this.pnlButtons.TabIndex = 8;
            // 
            // DlgPersonUnion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 307);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlButtons);
            this.Name = "DlgPersonUnion";
            this.Text = "PersonUnionDlg";
            this.pnlInfo.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ImageList imageListIcon;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private System.Windows.Forms.Panel pnlInfo;
        private TalnoZa.Messages.MessageControl msgControl;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Panel pnlControlArea;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPerson1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPerson2;
        private System.Windows.Forms.Button btnUnion;
    }
}
