using System;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class AccessTicketQueries
    {
    }

    /// <summary>
    /// One dated value. Count is a double, so it can hold values that are not whole numbers.
    /// </summary>
    public class AccessTicketModel
    {
        public DateTime Date { get; set; }
        public double Count { get; set; }
    }
}
