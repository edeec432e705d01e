namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// Source of a new pre-elaborated training (CloneToDefaultFicheInputControl): a pupil's
    /// training, picked in the basic layout, without the pupil settings (dates, sessions, status)
    /// that a training template does not use.
    /// </summary>
    public class FicheFromPupilUserControlEx : FicheFromPupilUserControl
    {
        public FicheFromPupilUserControlEx(long? pupilId)
            : base(pupilId, true)
        {
        }
    }

    /// <summary>
    /// Source of a new pre-elaborated training (CloneToDefaultFicheInputControl): another
    /// pre-elaborated training, picked in the basic layout.
    /// </summary>
    public class FicheFromDefaultUserControlEx : FicheFromDefaultUserControl
    {
        public FicheFromDefaultUserControlEx(long? pupilId)
            : base(pupilId, true)
        {
        }
    }
}
