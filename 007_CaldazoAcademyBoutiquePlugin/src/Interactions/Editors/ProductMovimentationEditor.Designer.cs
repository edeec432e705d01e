namespace Caldazo.Academy.BoutiquePlugin.Interactions.Editors {
    partial class ProductMovimentationEditor {
        /// <summary>
        /// Variável Designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libere os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se recursos gerenciados devem ser descartados; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Leaves the keyboard observers that InitialLoad joined it to.
            if (disposing && ProviderName != null) {
                Lib.Util.Devices.Instance.Manager.UnregisterKeyboardObserver(this);
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbQuantity = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(580, 48);
            // 
            // lblMessage
            // 
            this.lblMessage.Size = new System.Drawing.Size(0, 31);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Produto:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 428F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbQuantity, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbProduct, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 48);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(473, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Quantidade:";
            // 
            // ktbQuantity
            // 
            this.ktbQuantity.Blocked = false;
            this.ktbQuantity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbQuantity.DontProcessValidating = false;
            this.ktbQuantity.DontValidate = false;
            this.ktbQuantity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbQuantity.IsDigits = false;
            this.ktbQuantity.IsDropDown = false;
            this.ktbQuantity.IsFloat = false;
            this.ktbQuantity.Location = new System.Drawing.Point(473, 20);
            this.ktbQuantity.MaxTextLength = 2147483647;
            this.ktbQuantity.Name = "ktbQuantity";
            this.ktbQuantity.PopupTimeout = 1000;
            this.ktbQuantity.SelectedItem = null;
            this.ktbQuantity.ShowPopDown = false;
            this.ktbQuantity.ShowPopupOnEnter = false;
            this.ktbQuantity.Size = new System.Drawing.Size(100, 21);
            this.ktbQuantity.TabIndex = 1;
            this.ktbQuantity.UseItemsAsHeader = false;
            // 
            // ktbProduct
            // 
            this.ktbProduct.Blocked = true;
            this.ktbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbProduct.DataFieldOrderBy = "";
            this.ktbProduct.DataFieldText = "desc";
            this.ktbProduct.DataFieldValue = "id";
            this.ktbProduct.DontProcessValidating = false;
            this.ktbProduct.DontValidate = false;
            this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbProduct.IsDigits = false;
            this.ktbProduct.IsDropDown = true;
            this.ktbProduct.IsFloat = false;
            this.ktbProduct.Limit = 10;
            this.ktbProduct.Location = new System.Drawing.Point(12, 20);
            this.ktbProduct.MaxTextLength = 2147483647;
            this.ktbProduct.Name = "ktbProduct";
            this.ktbProduct.PopupTimeout = 1000;
            this.ktbProduct.QuerySQL = "Select * from (select p.id, iif(p.BARCODE is not null and p.BARCODE <> \'\',p.DESCRI" +
                "PTION || \' - \' || p.BARCODE ,p.DESCRIPTION) as desc, p.product_type from produc" +
                "t p) where product_type=0";
            this.ktbProduct.SelectedItem = null;
            this.ktbProduct.ShowPopDown = true;
            this.ktbProduct.ShowPopupOnEnter = false;
            this.ktbProduct.Size = new System.Drawing.Size(455, 21);
            this.ktbProduct.TabIndex = 0;
            this.ktbProduct.UseItemsAsHeader = false;
            // 
            // ProductMovimentationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ProductMovimentationEditor";
            this.Size = new System.Drawing.Size(582, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbProduct;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox ktbQuantity;
    }
}
