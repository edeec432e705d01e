using System;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// "Turma anterior" asked by a class information dialog. Type tells which dialog asked
    /// (0 with enrolment, 1 without); OriginalEventArgs are the button's own arguments.
    /// </summary>
    public class PreviousPupilClassEventArgs : EventArgs
    {
        public EventArgs OriginalEventArgs { get; set; }

        public int Type { get; set; }
    }

    /// <summary>
    /// "Próxima turma" asked by a class information dialog; the same members as
    /// PreviousPupilClassEventArgs.
    /// </summary>
    public class NextPupilClassEventArgs : EventArgs
    {
        public EventArgs OriginalEventArgs { get; set; }

        public int Type { get; set; }
    }
}
