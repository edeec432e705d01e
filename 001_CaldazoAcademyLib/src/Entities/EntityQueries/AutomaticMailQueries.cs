/*
 * Declares an empty AutomaticMailQueries class in the EntityQueries namespace.
 */
using Caldazo.Academy.Lib.Entities;
using FirebirdSql.Data.FirebirdClient;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class AutomaticMailQueries
    {
    }
}
