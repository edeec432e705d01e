/*
 * Common shape of a person's link to a scheme: payment and start dates, ids, the last total
 * discount, the scheme type and a multiplier. Update returns a DataObject, while IsPupilScheme and
 * Multiply are read-only.
 */
using System;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Interfaces
{
    public interface IRelPersonScheme
    {
        DateTime Pay { get; set; }
        DateTime InitialDate { get; set; }
        long Id { get; set; }
        bool IsPupilScheme { get; }
        long SchemeId { get; set; }
        decimal LastTotalDiscount { get; set; }
        DataObject Update();
        int Multiply { get; }
        EnumSchemeType SchemeType { get; set; }
    }
}
