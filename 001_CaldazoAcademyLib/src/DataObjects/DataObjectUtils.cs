/*
 * Static helpers for data objects: turning a row count into a page count, reading a field with a
 * fallback value, and running arbitrary SQL to get a typed list. Select builds a private
 * DataObject subclass whose CreateNew returns the requested TDataObject. It then calls the base
 * SelectInternal on that helper with a fresh list of the type.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Collections.Generic;

namespace Caldazo.Academy.Lib.DataObjects
{
    public class DataObjectUtils
    {
        /// <summary>
        /// Calcula a quantidade de páginas a ser utilizada se,
        /// ao invés de query de rows for usada a paginação
        /// </summary>
        /// <param name="rowsCount"></param>
        /// <param name="rowsPerPageCount"></param>
        /// <returns></returns>
        public static long CalculatePagesCount(long rowsCount, long rowsPerPageCount)
        {
            // Zero rows gives zero pages and skips the division. With rows present, a
            // rowsPerPageCount of zero makes the decimal division throw DivideByZeroException.
            if (rowsCount == 0)
            {
                return 0;
            }

            // Decimal division keeps the fraction so Ceiling rounds a partial page up: 21 rows at
            // 10 per page gives 2.1, then 3 pages.
            long pagesCount = (long)Math.Ceiling((decimal)rowsCount / (decimal)rowsPerPageCount);

            return pagesCount;
        }

        public static TReturn GetOrDefault<TReturn>(DataObject dataObject, string fieldName, TReturn @default = default(TReturn))
        {
            object defaultTReturn = default(TReturn);
            var propertyValue = dataObject[fieldName];

            // A DBNull field returns the caller's default without attempting the conversion.
            if (Convert.IsDBNull(propertyValue))
            {
                return @default;
            }

            object returnValue = propertyValue.To<TReturn>();

            if (returnValue == defaultTReturn)
            {
                returnValue = @default;
            }

            return (TReturn)returnValue;
        }

        public static IEnumerable<TDataObject> Select<TDataObject>(string sql, params object[] args)
            where TDataObject : DataObject, new()
        {
            var helper = new InternalDataObjectHelper<TDataObject>();
            var result = helper.SelectHelper(sql, args);

            return result;
        }

        #region Private Classes

        private class InternalDataObjectHelper<TDataObject> : DataObject where TDataObject : DataObject, new()
        {
            #region Variáveis locais

            private const string _TABLE_NAME = "PERSON";
            private static readonly string[] _READONLY_FIELDS = new string[0];

            #endregion

            #region Constructors

            public InternalDataObjectHelper() : base(_TABLE_NAME, null)
            {
            }

            #endregion

            #region Properties

            protected override string[] ReadOnlyFields
            {
                get { return _READONLY_FIELDS; }
            }

            protected override string[] PrimaryKeyFields
            {
                get { return _READONLY_FIELDS; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns a new TDataObject instead of this helper, so the factory yields the caller's
            /// type.
            /// </summary>
            public override DataObject CreateNew()
            {
                return new TDataObject();
            }

            #endregion

            #region Public Methods

            public IEnumerable<TDataObject> SelectHelper(string sql, params object[] args)
            {
                var dataObject = new TDataObject();
                // The as cast yields null if SelectInternal returns something other than a List of
                // TDataObject.
                var result = SelectInternal(new List<TDataObject>(), sql, args) as List<TDataObject>;

                return result;
            }

            #endregion
        }

        #endregion
    }
}
