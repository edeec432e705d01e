using System;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Pagamento avulso (o "Pagamento rápido" da bandeja e o recebimento da seção de receitas):
    /// o DlgPayment com a escolha do cliente na própria janela. Abre em "Somente produtos
    /// avulsos"; escolhido o cliente, os planos dele também podem ser recebidos.
    /// </summary>
    public class DlgPaymentEx : DlgPayment
    {
        private Label lblPerson;
        private QueryKurupiTextBox ktbPerson;

        public DlgPaymentEx()
        {
            InitializeComponentEx();
            // Below the title, after DlgPayment's own layout has been scaled.
            lblPerson.Location = new System.Drawing.Point(lbTitle.Left, lbTitleDescription.Bottom + 12);
            ktbPerson.Location = new System.Drawing.Point(lblPerson.Right + 6, lblPerson.Top - 3);
            LoadSchemeId = -1;
            lbTitle.Text = "Pagamento rápido";
            lbTitleDescription.Text = "Escolha o cliente e os itens a receber.";
            ktbPerson.SelectionChanged += OnPersonSelectionChanged;
        }

        /// <summary>
        /// Cliente escolhido (0 enquanto nenhum).
        /// </summary>
        public long SelectedPersonId
        {
            get { return DataConvert.ToInt64(ktbPerson.SelectedValue, 0); }
        }

        private void OnPersonSelectionChanged(object sender, EventArgs e)
        {
            var personId = SelectedPersonId;
            if (personId <= 0)
                return;

            // PersonId carrega a pessoa, o aluno e o personal dela; a tabela de planos, a
            // caderneta e os valores são refeitos para o novo cliente.
            PersonId = personId;
            InitializeSchemeTable();
            UpdateMoneyAccount();
            RefreshSchemeData();
            RefreshDiscount();
        }

        private void InitializeComponentEx()
        {
            this.lblPerson = new System.Windows.Forms.Label();
            this.ktbPerson = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPerson
            // 
            this.lblPerson.AutoSize = true;
            this.lblPerson.Location = new System.Drawing.Point(123, 55);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(44, 13);
            this.lblPerson.TabIndex = 3;
            this.lblPerson.Text = "Cliente:";
            // 
            // ktbPerson
            // 
            this.ktbPerson.Blocked = true;
            this.ktbPerson.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPerson.DataFieldOrderBy = "name";
            this.ktbPerson.DataFieldText = "full_NAME";
            this.ktbPerson.DataFieldValue = "ID";
            this.ktbPerson.DontProcessValidating = false;
            this.ktbPerson.DontValidate = false;
            this.ktbPerson.InputType = KurupiTextBox.InputTypes.String;
            this.ktbPerson.IsDigits = false;
            this.ktbPerson.IsDropDown = true;
            this.ktbPerson.IsFloat = false;
            this.ktbPerson.Limit = 20;
            this.ktbPerson.Location = new System.Drawing.Point(172, 52);
            this.ktbPerson.MaxTextLength = int.MaxValue;
            this.ktbPerson.Name = "ktbPerson";
            this.ktbPerson.PopupTimeout = 300;
            this.ktbPerson.QuerySQL = "select * from ( SELECT per.ID  as id , lpad( per.code,6,'0') || ' ' ||  per.NAME as full_name, per.name FROM  PERSON per )";
            this.ktbPerson.SelectedItem = null;
            this.ktbPerson.ShowPopDown = true;
            this.ktbPerson.ShowPopupOnEnter = false;
            this.ktbPerson.Size = new System.Drawing.Size(331, 20);
            this.ktbPerson.TabIndex = 4;
            this.ktbPerson.UseItemsAsHeader = true;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblPerson);
            this.pnlHeader.Controls.Add(this.ktbPerson);
            // 
            // DlgPaymentEx
            // 
            this.Name = "DlgPaymentEx";
            this.Text = "Pagamento rápido";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
