using TalnoZa.KurupiText.Data.TextBox;

namespace Caldazo.Academy.Lib.Interactions.Inputs.Editors
{
    partial class LoyaltyOperationEditor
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.KtbCredits = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbLoyaltyAward = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbQuantity = new TalnoZa.KurupiText.KurupiTextBox();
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
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 528F));
            this.tableLayoutPanel1.Controls.Add(this.KtbCredits, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbLoyaltyAward, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbQuantity, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(445, 48);
            this.tableLayoutPanel1.TabIndex = 3;
            //
            // KtbCredits
            //
            this.KtbCredits.Blocked = false;
            this.KtbCredits.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(0));
            this.KtbCredits.DontProcessValidating = false;
            this.KtbCredits.DontValidate = false;
            this.KtbCredits.InputType = ((TalnoZa.KurupiText.KurupiTextBox.InputTypes)(0));
            this.KtbCredits.IsDigits = false;
            this.KtbCredits.IsDropDown = false;
            this.KtbCredits.IsFloat = false;
            this.KtbCredits.Location = new System.Drawing.Point(373, 20);
            this.KtbCredits.MaxTextLength = 2147483647;
            this.KtbCredits.Name = "KtbCredits";
            this.KtbCredits.PopupTimeout = 1000;
            this.KtbCredits.ReadOnly = true;
            this.KtbCredits.SelectedItem = null;
            this.KtbCredits.ShowPopDown = false;
            this.KtbCredits.ShowPopupOnEnter = false;
            this.KtbCredits.Size = new System.Drawing.Size(66, 21);
            this.KtbCredits.TabIndex = 51;
            this.KtbCredits.TabStop = false;
            this.KtbCredits.UseItemsAsHeader = false;
            //
            // ktbLoyaltyAward
            //
            this.ktbLoyaltyAward.Blocked = false;
            this.ktbLoyaltyAward.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(1));
            this.ktbLoyaltyAward.DataFieldOrderBy = "";
            this.ktbLoyaltyAward.DataFieldText = "description";
            this.ktbLoyaltyAward.DataFieldValue = "id";
            this.ktbLoyaltyAward.DontProcessValidating = false;
            this.ktbLoyaltyAward.DontValidate = false;
            this.ktbLoyaltyAward.InputType = ((TalnoZa.KurupiText.KurupiTextBox.InputTypes)(0));
            this.ktbLoyaltyAward.IsDigits = false;
            this.ktbLoyaltyAward.IsDropDown = true;
            this.ktbLoyaltyAward.IsFloat = false;
            this.ktbLoyaltyAward.Limit = 10;
            this.ktbLoyaltyAward.Location = new System.Drawing.Point(12, 20);
            this.ktbLoyaltyAward.MaxTextLength = 2147483647;
            this.ktbLoyaltyAward.Name = "ktbLoyaltyAward";
            this.ktbLoyaltyAward.PopupTimeout = 1000;
            this.ktbLoyaltyAward.QuerySQL = "select * from loyalty_award";
            this.ktbLoyaltyAward.SelectedItem = null;
            this.ktbLoyaltyAward.ShowPopDown = true;
            this.ktbLoyaltyAward.ShowPopupOnEnter = false;
            this.ktbLoyaltyAward.Size = new System.Drawing.Size(279, 21);
            this.ktbLoyaltyAward.TabIndex = 47;
            this.ktbLoyaltyAward.UseItemsAsHeader = false;
            this.ktbLoyaltyAward.SelectionChanged += new System.EventHandler(this.ktbLoyaltyAward_SelectionChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Produto";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(297, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 48;
            this.label2.Text = "Quantidade :";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 49;
            this.label3.Text = "Pontos:";
            //
            // ktbQuantity
            //
            this.ktbQuantity.Blocked = false;
            this.ktbQuantity.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(0));
            this.ktbQuantity.DontProcessValidating = false;
            this.ktbQuantity.DontValidate = false;
            this.ktbQuantity.InputType = ((TalnoZa.KurupiText.KurupiTextBox.InputTypes)(0));
            this.ktbQuantity.IsDigits = false;
            this.ktbQuantity.IsDropDown = false;
            this.ktbQuantity.IsFloat = false;
            this.ktbQuantity.Location = new System.Drawing.Point(297, 20);
            this.ktbQuantity.MaxTextLength = 2147483647;
            this.ktbQuantity.Name = "ktbQuantity";
            this.ktbQuantity.PopupTimeout = 1000;
            this.ktbQuantity.SelectedItem = null;
            this.ktbQuantity.ShowPopDown = false;
            this.ktbQuantity.ShowPopupOnEnter = false;
            this.ktbQuantity.Size = new System.Drawing.Size(70, 21);
            this.ktbQuantity.TabIndex = 50;
            this.ktbQuantity.UseItemsAsHeader = false;
            this.ktbQuantity.TextChanged += new System.EventHandler(this.ktbQuantity_TextChanged);
            //
            // LoyaltyOperationEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "LoyaltyOperationEditor";
            this.Size = new System.Drawing.Size(447, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private QueryKurupiTextBox ktbLoyaltyAward;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox KtbCredits;
        private TalnoZa.KurupiText.KurupiTextBox ktbQuantity;
    }
}
