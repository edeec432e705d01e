/*
 * Adds one settable property to the partial DatabaseUpdates class.
 */
using Caldazo;

namespace Caldazo.Academy.Lib.Data
{
    public partial class DatabaseUpdates
    {
        /// <summary>
        /// Typed object, so it holds any value or null; readers must cast.
        /// </summary>
        public object Constans { get; set; }
    }
}
