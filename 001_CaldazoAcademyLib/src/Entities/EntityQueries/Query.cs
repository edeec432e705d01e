/*
 * Declares an empty internal class Query with no members.
 */
namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    class Query
    {
    }
}
