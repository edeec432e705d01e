using System;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Filters
{
    /// <summary>
    /// Controle usado para filtrar agendas
    /// </summary>
    public partial class ScheduleConfigFilterControl : FilterControl
    {

        ///<summary>
        ///Construtor
        ///</summary>
        public ScheduleConfigFilterControl()
        {
            InitializeComponent();

            ///Muda o Texto da Tool Tip para F3 Filtrar
            this.AddControlTip(btSearch, "F3 - Filtrar");
        }

        /// <summary>
        /// Ao exibir o filtro, pré-seleciona o campo de texto.
        /// </summary>
        public override void SelectAll()
        {
            // When the filter is shown, focus goes to the text box, and its Enter handler then
            // selects the existing text.
            this.htbSearch.Focus();
        }

        /// <summary>
        /// Texto de filtragem.
        /// </summary>
        public override string FilterText
        {
            get
            {
                // Leading and trailing spaces are trimmed, so text of only spaces becomes an empty
                // filter.
                return this.htbSearch.Text.Trim();
            }
        }

        ///<summary>
        ///Evento ao clicar em filtrar.
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void OnSearchClick(object sender, EventArgs e)
        {
            this.SectionOwner.RefreshTable();
        }

        ///<summary>
        ///Evento OnEnter do campo search.
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void OnSearchEnter(object sender, EventArgs e)
        {
            // The whole text is selected on entry, so typing replaces the previous filter.
            this.htbSearch.Select(0, this.htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the text box refreshes the table the same way the Filtrar button does.
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                SectionOwner.RefreshTable();
            }
        }
    }
}
