/*
 * Declares the SendSmsQueries class with no members, so it provides no queries.
 */
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SendSmsQueries 
    {
       
    }
}
