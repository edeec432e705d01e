/*
 * Read-only input contract supplying a fiche id, a new fiche name, and the start date, days,
 * status, session counts, interval, comment and employee for it.
 */
using System;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public interface ICloneFicheInputControl
    {
        long FicheId { get; }
        DateTime InitialDate { get; }
        int Days { get; }
        int Status { get; }
        int SessionMax { get; }
        int SessionCount { get; }
        string Interval { get; }
        string Comment { get; }
        long EmployeeId { get; }
        string NewFicheName { get; }
    }
}
