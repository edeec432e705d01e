using System;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Picks a profession (OCCUPATION); "criar" opens the profession input to add one. The
    /// chosen row is in Row after OK.
    /// </summary>
    public class DlgOccupation : DlgInsertSubRecord
    {
        public DlgOccupation()
        {
            Text = "Profissões...";
            Title = "Profissões";
            Decription = "Selecione a profissão.";
            TableName = "OCCUPATION";
            // The row's ID is the stored value, and DESCRIPTION is what is shown.
            DataValue = "ID";
            DataField = "DESCRIPTION";
            AddColumn("DESCRIPTION", "Descrição", 400, null);

            CreateNewRowClicked += OnCreateNewRowClicked;
        }

        /// <summary>
        /// This handler only opens the input; it does not select the profession just created.
        /// </summary>
        private void OnCreateNewRowClicked(object sender, EventArgs e)
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Profissão...";
                dlg.Description = "Informe a descrição da nova profissão.";
                dlg.InnerControl = new OccupationInputControl { InputRole = InputControl.InputRoles.Insert };
                dlg.ShowDialog(this);
            }
        }
    }
}
