namespace Caldazo.Academy.BoutiquePlugin.Sections.Inputs
{
    partial class ProductInputControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Leaves the keyboard observers that the load joined it to.
            if (disposing && ProviderName != null)
            {
                TalnoZa.Patterns.SingletonPattern<Lib.Util.Devices>.Instance.Manager.UnregisterKeyboardObserver(this);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.htbDescription = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbActivity = new System.Windows.Forms.Label();
            this.htbProductValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.htbCategory = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbCategory = new System.Windows.Forms.Label();
            this.lbFrequency = new System.Windows.Forms.Label();
            this.htbFrequency = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbFrequencyType = new TalnoZa.KurupiText.KurupiTextBox();
            this.lbFrequencyType = new System.Windows.Forms.Label();
            this.lbProductReleaseRule = new System.Windows.Forms.Label();
            this.htbProductReleaseRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.htbProductType = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbProductEnrollRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.lbProductEnrollRule = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbBarCode = new System.Windows.Forms.Label();
            this.htbBarCode = new TalnoZa.HyperTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbBarCode);
            this.pnlUserArea.Controls.Add(this.lbBarCode);
            this.pnlUserArea.Controls.Add(this.ktbActivity);
            this.pnlUserArea.Controls.Add(this.htbProductEnrollRule);
            this.pnlUserArea.Controls.Add(this.lbProductEnrollRule);
            this.pnlUserArea.Controls.Add(this.htbProductType);
            this.pnlUserArea.Controls.Add(this.label8);
            this.pnlUserArea.Controls.Add(this.htbProductReleaseRule);
            this.pnlUserArea.Controls.Add(this.lbProductReleaseRule);
            this.pnlUserArea.Controls.Add(this.lbFrequencyType);
            this.pnlUserArea.Controls.Add(this.htbFrequencyType);
            this.pnlUserArea.Controls.Add(this.lbFrequency);
            this.pnlUserArea.Controls.Add(this.htbFrequency);
            this.pnlUserArea.Controls.Add(this.lbCategory);
            this.pnlUserArea.Controls.Add(this.htbCategory);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbProductValue);
            this.pnlUserArea.Controls.Add(this.lbActivity);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 262);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 262);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            this.pnlButtons.TabIndex = 16;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 291);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(625, 319);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.IsFloat = false;
            this.htbDescription.Location = new System.Drawing.Point(20, 26);
            this.htbDescription.MaxTextLength = 2147483647;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.PopupTimeout = 1000;
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.ShowPopupOnEnter = true;
            this.htbDescription.Size = new System.Drawing.Size(398, 20);
            this.htbDescription.TabIndex = 1;
            this.htbDescription.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Descrição";
            // 
            // lbActivity
            // 
            this.lbActivity.AutoSize = true;
            this.lbActivity.Location = new System.Drawing.Point(17, 136);
            this.lbActivity.Name = "lbActivity";
            this.lbActivity.Size = new System.Drawing.Size(57, 13);
            this.lbActivity.TabIndex = 6;
            this.lbActivity.Text = "Atividade :";
            // 
            // htbProductValue
            // 
            this.htbProductValue.Blocked = false;
            this.htbProductValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbProductValue.DontProcessValidating = false;
            this.htbProductValue.DontValidate = false;
            this.htbProductValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbProductValue.IsDigits = false;
            this.htbProductValue.IsDropDown = false;
            this.htbProductValue.IsFloat = false;
            this.htbProductValue.Location = new System.Drawing.Point(424, 26);
            this.htbProductValue.MaxTextLength = 2147483647;
            this.htbProductValue.Name = "htbProductValue";
            this.htbProductValue.PopupTimeout = 1000;
            this.htbProductValue.SelectedItem = null;
            this.htbProductValue.ShowPopDown = false;
            this.htbProductValue.ShowPopupOnEnter = true;
            this.htbProductValue.Size = new System.Drawing.Size(196, 20);
            this.htbProductValue.TabIndex = 3;
            this.htbProductValue.UseItemsAsHeader = false;
            this.htbProductValue.Validating += new System.ComponentModel.CancelEventHandler(this.OnProductValueValidating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(421, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Valor";
            // 
            // htbCategory
            // 
            this.htbCategory.Blocked = false;
            this.htbCategory.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbCategory.DataFieldText = "DESCRIPTION";
            this.htbCategory.DataFieldValue = "ID";
            this.htbCategory.DataTable = "CATEGORY";
            this.htbCategory.DontProcessValidating = false;
            this.htbCategory.DontValidate = false;
            this.htbCategory.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbCategory.IsDigits = false;
            this.htbCategory.IsDropDown = true;
            this.htbCategory.IsFloat = false;
            this.htbCategory.Limit = 20;
            this.htbCategory.Location = new System.Drawing.Point(20, 190);
            this.htbCategory.MaxTextLength = 2147483647;
            this.htbCategory.Name = "htbCategory";
            this.htbCategory.PopupTimeout = 1000;
            this.htbCategory.SelectedItem = null;
            this.htbCategory.ShowPopDown = true;
            this.htbCategory.ShowPopupOnEnter = true;
            this.htbCategory.Size = new System.Drawing.Size(308, 20);
            this.htbCategory.TabIndex = 15;
            this.htbCategory.UseItemsAsHeader = true;
            // 
            // lbCategory
            // 
            this.lbCategory.AutoSize = true;
            this.lbCategory.Location = new System.Drawing.Point(17, 174);
            this.lbCategory.Name = "lbCategory";
            this.lbCategory.Size = new System.Drawing.Size(88, 13);
            this.lbCategory.TabIndex = 14;
            this.lbCategory.Text = "Regra de Horário";
            // 
            // lbFrequency
            // 
            this.lbFrequency.AutoSize = true;
            this.lbFrequency.Location = new System.Drawing.Point(331, 134);
            this.lbFrequency.Name = "lbFrequency";
            this.lbFrequency.Size = new System.Drawing.Size(68, 13);
            this.lbFrequency.TabIndex = 10;
            this.lbFrequency.Text = "Quantidade :";
            // 
            // htbFrequency
            // 
            this.htbFrequency.Blocked = false;
            this.htbFrequency.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFrequency.DontProcessValidating = false;
            this.htbFrequency.DontValidate = false;
            this.htbFrequency.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFrequency.IsDigits = false;
            this.htbFrequency.IsDropDown = false;
            this.htbFrequency.IsFloat = false;
            this.htbFrequency.Location = new System.Drawing.Point(334, 152);
            this.htbFrequency.MaxTextLength = 2147483647;
            this.htbFrequency.Name = "htbFrequency";
            this.htbFrequency.PopupTimeout = 1000;
            this.htbFrequency.SelectedItem = null;
            this.htbFrequency.ShowPopDown = false;
            this.htbFrequency.ShowPopupOnEnter = true;
            this.htbFrequency.Size = new System.Drawing.Size(84, 20);
            this.htbFrequency.TabIndex = 11;
            this.htbFrequency.UseItemsAsHeader = false;
            // 
            // htbFrequencyType
            // 
            this.htbFrequencyType.Blocked = false;
            this.htbFrequencyType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFrequencyType.DontProcessValidating = false;
            this.htbFrequencyType.DontValidate = false;
            this.htbFrequencyType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFrequencyType.IsDigits = false;
            this.htbFrequencyType.IsDropDown = true;
            this.htbFrequencyType.IsFloat = false;
            this.htbFrequencyType.Location = new System.Drawing.Point(222, 152);
            this.htbFrequencyType.MaxTextLength = 2147483647;
            this.htbFrequencyType.Name = "htbFrequencyType";
            this.htbFrequencyType.PopupTimeout = 1000;
            this.htbFrequencyType.SelectedItem = null;
            this.htbFrequencyType.ShowPopDown = true;
            this.htbFrequencyType.ShowPopupOnEnter = true;
            this.htbFrequencyType.Size = new System.Drawing.Size(106, 20);
            this.htbFrequencyType.TabIndex = 9;
            this.htbFrequencyType.UseItemsAsHeader = false;
            // 
            // lbFrequencyType
            // 
            this.lbFrequencyType.AutoSize = true;
            this.lbFrequencyType.Location = new System.Drawing.Point(220, 136);
            this.lbFrequencyType.Name = "lbFrequencyType";
            this.lbFrequencyType.Size = new System.Drawing.Size(66, 13);
            this.lbFrequencyType.TabIndex = 8;
            this.lbFrequencyType.Text = "Frequência :";
            // 
            // lbProductReleaseRule
            // 
            this.lbProductReleaseRule.AutoSize = true;
            this.lbProductReleaseRule.Location = new System.Drawing.Point(421, 136);
            this.lbProductReleaseRule.Name = "lbProductReleaseRule";
            this.lbProductReleaseRule.Size = new System.Drawing.Size(129, 13);
            this.lbProductReleaseRule.TabIndex = 12;
            this.lbProductReleaseRule.Text = "Liberação de entrada por:";
            // 
            // htbProductReleaseRule
            // 
            this.htbProductReleaseRule.Blocked = false;
            this.htbProductReleaseRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbProductReleaseRule.DontProcessValidating = false;
            this.htbProductReleaseRule.DontValidate = false;
            this.htbProductReleaseRule.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbProductReleaseRule.IsDigits = false;
            this.htbProductReleaseRule.IsDropDown = true;
            this.htbProductReleaseRule.IsFloat = false;
            this.htbProductReleaseRule.Location = new System.Drawing.Point(424, 152);
            this.htbProductReleaseRule.MaxTextLength = 2147483647;
            this.htbProductReleaseRule.Name = "htbProductReleaseRule";
            this.htbProductReleaseRule.PopupTimeout = 1000;
            this.htbProductReleaseRule.SelectedItem = null;
            this.htbProductReleaseRule.ShowPopDown = true;
            this.htbProductReleaseRule.ShowPopupOnEnter = true;
            this.htbProductReleaseRule.Size = new System.Drawing.Size(196, 20);
            this.htbProductReleaseRule.TabIndex = 13;
            this.htbProductReleaseRule.UseItemsAsHeader = false;
            this.htbProductReleaseRule.SelectionChanged += new System.EventHandler(this.htbProductReleaseRule_SelectionChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Tipo :";
            // 
            // htbProductType
            // 
            this.htbProductType.Blocked = true;
            this.htbProductType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbProductType.DontProcessValidating = false;
            this.htbProductType.DontValidate = false;
            this.htbProductType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbProductType.IsDigits = false;
            this.htbProductType.IsDropDown = true;
            this.htbProductType.IsFloat = false;
            this.htbProductType.Location = new System.Drawing.Point(20, 64);
            this.htbProductType.MaxTextLength = 2147483647;
            this.htbProductType.Name = "htbProductType";
            this.htbProductType.PopupTimeout = 1000;
            this.htbProductType.ReadOnly = true;
            this.htbProductType.SelectedItem = null;
            this.htbProductType.ShowPopDown = true;
            this.htbProductType.ShowPopupOnEnter = true;
            this.htbProductType.Size = new System.Drawing.Size(600, 20);
            this.htbProductType.TabIndex = 5;
            this.htbProductType.TabStop = false;
            this.htbProductType.UseItemsAsHeader = false;
            this.htbProductType.SelectionChanged += new System.EventHandler(this.htbProductType_SelectionChanged);
            // 
            // htbProductEnrollRule
            // 
            this.htbProductEnrollRule.Blocked = false;
            this.htbProductEnrollRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbProductEnrollRule.DontProcessValidating = false;
            this.htbProductEnrollRule.DontValidate = false;
            this.htbProductEnrollRule.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbProductEnrollRule.IsDigits = false;
            this.htbProductEnrollRule.IsDropDown = true;
            this.htbProductEnrollRule.IsFloat = false;
            this.htbProductEnrollRule.Location = new System.Drawing.Point(334, 190);
            this.htbProductEnrollRule.MaxTextLength = 2147483647;
            this.htbProductEnrollRule.Name = "htbProductEnrollRule";
            this.htbProductEnrollRule.PopupTimeout = 1000;
            this.htbProductEnrollRule.SelectedItem = null;
            this.htbProductEnrollRule.ShowPopDown = true;
            this.htbProductEnrollRule.ShowPopupOnEnter = true;
            this.htbProductEnrollRule.Size = new System.Drawing.Size(286, 20);
            this.htbProductEnrollRule.TabIndex = 18;
            this.htbProductEnrollRule.UseItemsAsHeader = false;
            // 
            // lbProductEnrollRule
            // 
            this.lbProductEnrollRule.AutoSize = true;
            this.lbProductEnrollRule.Location = new System.Drawing.Point(332, 174);
            this.lbProductEnrollRule.Name = "lbProductEnrollRule";
            this.lbProductEnrollRule.Size = new System.Drawing.Size(162, 13);
            this.lbProductEnrollRule.TabIndex = 17;
            this.lbProductEnrollRule.Text = "Regra para matricula em turmas :";
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = true;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbActivity.DataFieldText = "name";
            this.ktbActivity.DataFieldValue = "ID";
            this.ktbActivity.DataTable = "activity";
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = false;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(20, 152);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(196, 20);
            this.ktbActivity.TabIndex = 19;
            this.ktbActivity.UseItemsAsHeader = true;
            // 
            // lbBarCode
            // 
            this.lbBarCode.AutoSize = true;
            this.lbBarCode.Location = new System.Drawing.Point(17, 87);
            this.lbBarCode.Name = "lbBarCode";
            this.lbBarCode.Size = new System.Drawing.Size(91, 13);
            this.lbBarCode.TabIndex = 20;
            this.lbBarCode.Text = "Código de Barras:";
            // 
            // htbBarCode
            // 
            this.htbBarCode.Blocked = false;
            this.htbBarCode.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbBarCode.DontProcessValidating = false;
            this.htbBarCode.DontValidate = false;
            this.htbBarCode.IsDigits = false;
            this.htbBarCode.IsDropDown = false;
            this.htbBarCode.Location = new System.Drawing.Point(20, 103);
            this.htbBarCode.MaxTextLength = 80;
            this.htbBarCode.Name = "htbBarCode";
            this.htbBarCode.SelectedItem = null;
            this.htbBarCode.ShowPopDown = true;
            this.htbBarCode.Size = new System.Drawing.Size(600, 20);
            this.htbBarCode.TabIndex = 21;
            // 
            // ProductInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ProductInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 319);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TalnoZa.KurupiText.KurupiTextBox htbDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbActivity;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox htbProductValue;
        private System.Windows.Forms.Label lbCategory;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbCategory;
        private TalnoZa.KurupiText.KurupiTextBox htbFrequencyType;
        private System.Windows.Forms.Label lbFrequency;
        private TalnoZa.KurupiText.KurupiTextBox htbFrequency;
        private System.Windows.Forms.Label lbFrequencyType;
        private System.Windows.Forms.Label lbProductReleaseRule;
        private TalnoZa.KurupiText.KurupiTextBox htbProductReleaseRule;
        private System.Windows.Forms.Label label8;
        private TalnoZa.KurupiText.KurupiTextBox htbProductType;
        private TalnoZa.KurupiText.KurupiTextBox htbProductEnrollRule;
        private System.Windows.Forms.Label lbProductEnrollRule;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbActivity;
        private TalnoZa.HyperTextBox htbBarCode;
        private System.Windows.Forms.Label lbBarCode;
    }
}
