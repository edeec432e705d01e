namespace Caldazo.Academy.Lib.Controls
{
    using System.Collections.Generic;
    using System.Linq;
    using Caldazo.Academy.Lib.Controls.Helpers;
    using Caldazo.Academy.Lib.DataObjects;

    /// <summary>
    /// Agrupa as turmas abertas de um mesmo dia e horário na agenda do aluno.
    /// </summary>
    public class PupilClassContainer : PupilClassDisplay
    {
        private List<PupilClassEx> _pupilClasses = new List<PupilClassEx>();

        public List<PupilClassEx> PupilClasses
        {
            get { return _pupilClasses; }
            set { _pupilClasses = value; }
        }

        protected override ClassDisplay.ClassBoxSituations Situation
        {
            get
            {
                // The group shows as Available when at least one of its classes is Available. A
                // null list, an empty list, or one with no Available class shows as Unavailable.
                return _pupilClasses != null && _pupilClasses.Any(x => x.Status == PupilClassStatus.Available)
                           ? ClassDisplay.ClassBoxSituations.Available
                           : ClassDisplay.ClassBoxSituations.Unavailable;
            }
        }
    }
}
