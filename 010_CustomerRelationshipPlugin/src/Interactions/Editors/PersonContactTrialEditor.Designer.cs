namespace CustomerRelationshipPlugin.Interactions.Editors
{
    partial class PersonContactTrialEditor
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
            this.label2 = new System.Windows.Forms.Label();
            this.htbTrialDate = new TalnoZa.HyperTextBox();
            this.lblTrialDate = new System.Windows.Forms.Label();
            this.lblActivity = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.kurupiTextItem1 = new TalnoZa.KurupiText.KurupiTextItem();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(902, 48);
            // 
            // lblMessage
            // 
            this.lblMessage.Size = new System.Drawing.Size(244, 31);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 223F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.htbTrialDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTrialDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblActivity, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbActivity, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbEmployee, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbStatus, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(902, 48);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(698, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 99;
            this.label2.Text = "Status:";
            // 
            // htbTrialDate
            // 
            this.htbTrialDate.Blocked = false;
            this.htbTrialDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbTrialDate.DontProcessValidating = false;
            this.htbTrialDate.DontValidate = false;
            this.htbTrialDate.IsDigits = false;
            this.htbTrialDate.IsDropDown = false;
            this.htbTrialDate.Location = new System.Drawing.Point(12, 20);
            this.htbTrialDate.Mask = "00/00/0000 00:00";
            this.htbTrialDate.MaxTextLength = 2147483647;
            this.htbTrialDate.Name = "htbTrialDate";
            this.htbTrialDate.SelectedItem = null;
            this.htbTrialDate.ShowPopDown = true;
            this.htbTrialDate.Size = new System.Drawing.Size(135, 21);
            this.htbTrialDate.TabIndex = 56;
            this.htbTrialDate.ValidatingType = typeof(System.DateTime);
            // 
            // lblTrialDate
            // 
            this.lblTrialDate.AutoSize = true;
            this.lblTrialDate.Location = new System.Drawing.Point(12, 4);
            this.lblTrialDate.Name = "lblTrialDate";
            this.lblTrialDate.Size = new System.Drawing.Size(81, 13);
            this.lblTrialDate.TabIndex = 1;
            this.lblTrialDate.Text = "Data Marcada: ";
            // 
            // lblActivity
            // 
            this.lblActivity.AutoSize = true;
            this.lblActivity.Location = new System.Drawing.Point(153, 4);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(59, 13);
            this.lblActivity.TabIndex = 48;
            this.lblActivity.Text = "Atividade: ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(423, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 61;
            this.label1.Text = "Responsável:";
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = false;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbActivity.DataFieldOrderBy = "";
            this.ktbActivity.DataFieldText = "name";
            this.ktbActivity.DataFieldValue = "id";
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.EnableAsyncSearch = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = true;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(153, 20);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.QuerySQL = "select * from activity";
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(264, 21);
            this.ktbActivity.TabIndex = 57;
            this.ktbActivity.UseItemsAsHeader = false;
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(423, 20);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and" +
    " e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(241, 21);
            this.ktbEmployee.TabIndex = 97;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(698, 20);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = false;
            this.ktbStatus.Size = new System.Drawing.Size(100, 21);
            this.ktbStatus.TabIndex = 100;
            this.ktbStatus.UseItemsAsHeader = false;
            // 
            // PersonContactTrialEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonContactTrialEditor";
            this.Size = new System.Drawing.Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblTrialDate;
        private System.Windows.Forms.Label lblActivity;
        private TalnoZa.HyperTextBox htbTrialDate;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbActivity;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextItem kurupiTextItem1;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
    }
}
