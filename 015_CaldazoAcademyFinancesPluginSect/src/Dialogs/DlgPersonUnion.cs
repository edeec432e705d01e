/*
 * Dialog for merging two person records. The user picks one person in each query box, and the
 * union button passes both selected ids to PersonUtil.Union, shows the outcome in a message box
 * and stores it in WasPersonRemoved. Opening it with a person id preselects that person in the
 * second box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgPersonUnion : Form
    {
        public DlgPersonUnion()
        {
            InitializeComponent();            
        }

        public DlgPersonUnion(long lngPersonId)
        {
            InitializeComponent();
            this.WasPersonRemoved = false;

            Person _ps = new Person(lngPersonId);

            // Builds the same code-then-name text the boxes' query produces, using "s/cod" when
            // Code converts to 0. For example, code 42 becomes "42 - " followed by the name.
            String sCode = "s/cod";

            if (DataConvert.ToInt64(_ps.Code, 0) != 0)
                sCode = _ps.Code.ToString();

            ktbPerson2.SetSelectedItem(sCode + " - " + _ps.Name, lngPersonId);

            
        }

        private void hdHeader_Load(object sender, EventArgs e)
        {

        }

       
        private void btnUnion_Click(object sender, EventArgs e)
        {
            // ktbPerson1's id is the first argument and ktbPerson2's the second. Either falls back
            // to 0 when DataConvert cannot convert it.
            Int64 delPersonId = DataConvert.ToInt64(ktbPerson1.SelectedValue, 0);
            Int64 keepPersonId = DataConvert.ToInt64(ktbPerson2.SelectedValue, 0);


            if (PersonUtil.Union(delPersonId, keepPersonId))
            {
                MessageBox.Show("Tarefa finalizada com sucesso!");
                this.WasPersonRemoved = true;
            }
            else
            {
                MessageBox.Show("Houve algum erro que impediu a unificação do cadastro!");
                this.WasPersonRemoved = false;
            }

        }

        /// <summary>
        /// Set only by the union click. That button carries DialogResult.OK, so a modal dialog
        /// closes after the handler and callers read this once ShowDialog returns.
        /// </summary>
        public Boolean WasPersonRemoved
        {
            get;
            set;
        }
       
    }
}
