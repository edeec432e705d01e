namespace Caldazo.Academy.Lib.Controls
{
    using Caldazo.Academy.Lib.Controls.Helpers;
    using Caldazo.Academy.Lib.DataObjects;

    /// <summary>
    /// Uma única turma na agenda do aluno.
    /// </summary>
    public class PupilClassBox : PupilClassDisplay
    {
        public PupilClassEx PupilClassEx { get; set; }

        protected override ClassDisplay.ClassBoxSituations Situation
        {
            get
            {
                // A missing PupilClassEx counts as Available. ExtraClass is drawn as a
                // replacement. Available, and any status not listed here, falls into default.
                switch (PupilClassEx == null ? PupilClassStatus.Available : PupilClassEx.Status)
                {
                    case PupilClassStatus.Enrolled:
                        return ClassDisplay.ClassBoxSituations.Enrolled;
                    case PupilClassStatus.ExtraClass:
                        return ClassDisplay.ClassBoxSituations.Replacement;
                    case PupilClassStatus.Unavailable:
                        return ClassDisplay.ClassBoxSituations.Unavailable;
                    default:
                        return ClassDisplay.ClassBoxSituations.Available;
                }
            }
        }
    }
}
