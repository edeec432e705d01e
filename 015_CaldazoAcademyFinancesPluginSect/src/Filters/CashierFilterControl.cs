using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using System.ComponentModel;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters {
    /// <summary>
    /// Controle de filtro da seção de caixa
    /// </summary>
    public class CashierFilterControl : FilterControl {
        private IContainer components;
        private TextBox htbSearch;
        private Button btSearch;
        private Label label1;

        /// <summary>
        /// Construtor do controle de filtros
        /// </summary>
        public CashierFilterControl()
        {
            InitializeComponent();

            // Associa tecla ao botão
            AddControlTip(btSearch, "F3 - Filtrar");
            
        }

        /// <summary>
        /// Foca o campo de busca do controle de filtro
        /// </summary>
        public override void SelectAll()
        {
            // Only gives focus. The Enter handler then selects the whole text.
            htbSearch.Focus();
        }

        /// <summary>
        /// Propriedade para retornar o valor do campo de busca.
        /// </summary>
        public override string FilterText
        {
            get
            {
                // Leading and trailing spaces are ignored, so a whitespace-only search yields an
                // empty filter.
                return htbSearch.Text.Trim();
            }
        }

        /// <summary>
        /// Clique do botão buscar.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            // The owning section reloads and reads FilterText to apply the search.
            SectionOwner.RefreshTable();
        }

        /// <summary>
        /// Seleciona o texto to campo control quando o mesmo é focado.
        /// </summary>	
        private void htbSearch_Enter(object sender, EventArgs e)
        {
            // Selecting all text on focus means typing replaces the previous search instead of
            // appending to it.
            htbSearch.Select(0, htbSearch.TextLength);
        }

        /// <summary>
        /// Evento acionado quando aperta uma tecla no textbox do filtro.
        /// </summary>
        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            // pega o valor da tecla que foi pressionada
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
            {
                // Enter in the box filters the same way as the button.
                SectionOwner.RefreshTable();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbSearch = new TextBox();
            this.btSearch = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // htbSearch
            // 
            this.htbSearch.Location = new System.Drawing.Point(18, 24);
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.Size = new System.Drawing.Size(523, 20);
            this.htbSearch.TabIndex = 6;
            this.htbSearch.Enter += htbSearch_Enter;
            this.htbSearch.KeyUp += HtbSearchKeyUp;
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(547, 22);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 7;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += btSearch_Click;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Mostrar apenas os registros que possuem alguma das seguintes ocorrências:";
            // 
            // CashierFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.label1);
            this.Name = "CashierFilterControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
