using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Picks a class level (CLASS_LEVEL). The chosen row is in Row after OK.
    /// </summary>
    public class DlgClassLevel : DlgInsertSubRecord
    {
        public DlgClassLevel()
        {
            Text = "Níveis...";
            Title = "Níveis das turmas";
            Decription = "Selecione o nível da turma.";
            TableName = "CLASS_LEVEL";
            DataValue = "ID";
            DataField = "DESCRIPTION";
            AddColumn("DESCRIPTION", "Descrição", 400, null);
        }
    }
}
