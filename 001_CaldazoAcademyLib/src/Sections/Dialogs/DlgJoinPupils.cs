using System.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Offers to join a pupil that cannot be removed into another pupil, which keeps its plans,
    /// payments, classes and history.
    /// </summary>
    public class DlgJoinPupils : DlgJoinRecords
    {
        private readonly long _pupilId;

        public DlgJoinPupils(long pupilId)
        {
            _pupilId = pupilId;
            var person = new Person(DataConvert.ToInt64(new Pupil(pupilId).PersonId));
            Text = "Unir alunos";
            lblTitle.Text = string.Format("O aluno '{0}' possui dados associados e não pode ser removido.", person.Name);
            lblDescription.Text = "Selecione abaixo o aluno que receberá os dados deste aluno. Após a união, este aluno será removido.";
        }

        /// <summary>
        /// The pupil being joined is left out, so it can't be joined into itself. The filter
        /// matches anywhere in the name regardless of case, and an empty filter lists every other
        /// pupil.
        /// </summary>
        protected override DataSet SelectCandidates(string nameFilter)
        {
            return DataObjectRow.DataSource(
                "SELECT P.ID, PER.NAME, PER.CODE FROM PUPIL P INNER JOIN PERSON PER ON (PER.ID = P.PERSON_ID) " +
                "WHERE P.ID <> ? AND UPPER(PER.NAME) LIKE ? ORDER BY PER.NAME",
                _pupilId, "%" + nameFilter.ToUpper() + "%");
        }

        /// <summary>
        /// Any exception from the union reaches OnJoinClick, which shows it and keeps the dialog
        /// open.
        /// </summary>
        protected override void Join(long keptId)
        {
            PupilUtil.Union(keptId, _pupilId);
        }
    }
}
