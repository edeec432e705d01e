using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Extensions
{
    public static class DataObjectExtensions
    {
        /// <summary>
        /// The field converted to TReturn, or the default when it is null in the database; the
        /// same as DataObjectUtils.GetOrDefault, called on the DataObject itself.
        /// </summary>
        public static TReturn GetOrDefault<TReturn>(this DataObject dataObject, string fieldName, TReturn @default = default(TReturn))
        {
            return DataObjectUtils.GetOrDefault(dataObject, fieldName, @default);
        }
    }
}
