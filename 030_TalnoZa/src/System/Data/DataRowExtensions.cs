/*
 * Wraps a DataRow or a DataObjectRow in a dynamic object, so member access such as row.Name reads
 * or writes the field with that name, and ToString lists every field with its value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace System.Data
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public static class DataRowExtensions
    {
        public static dynamic ToDynamic(this DataObjectRow dataRow)
        {
            return new DataRowDynamic(dataRow);
        }

        public static dynamic ToDynamic(this DataRow dataRow)
        {
            return new DataRowDynamic(dataRow);
        }

        private class DataRowDynamic : DynamicObject
        {
            /// <summary>
            /// Exactly one of these two fields is set, depending on which constructor was used.
            /// </summary>
            private readonly DataRow _dataRow;
            private readonly DataObjectRow _dataObjectRow;

            public DataRowDynamic(DataObjectRow dataObjectRow)
            {
                if (dataObjectRow == null)
                    throw new ArgumentNullException("dataObjectRow");

                _dataObjectRow = dataObjectRow;
            }

            public DataRowDynamic(DataRow dataRow)
            {
                if (dataRow == null)
                    throw new ArgumentNullException("dataRow");

                _dataRow = dataRow;
            }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                // Always reports success, so a missing name is left to the row's own indexer,
                // which for a DataRow throws rather than returning null.
                GetValue(binder.Name, out result);
                return true;
            }

            private void GetValue(string key, out object result)
            {
                result = null;
                if (_dataObjectRow != null) result = _dataObjectRow[key];
                else if (_dataRow != null) result = _dataRow[key];
            }

            public override bool TrySetMember(SetMemberBinder binder, object value)
            {
                // Writes go straight into the wrapped row under the member name.
                if (_dataObjectRow != null) _dataObjectRow[binder.Name] = value;
                else if (_dataRow != null) _dataRow[binder.Name] = value; 
                return true;
            }

            public override IEnumerable<string> GetDynamicMemberNames()
            {
                if (_dataObjectRow != null)
                    return _dataObjectRow.Keys;
                else return _dataRow.Table.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
            }

            /// <summary>
            /// Values are written through string formatting, so a DBNull field shows nothing after
            /// the equals sign.
            /// </summary>
            public override string ToString()
            {
                var stringBuilder = new StringBuilder();

                using (var writer = new StringWriter(stringBuilder))
                {
                    var memberNames = GetDynamicMemberNames();
                    foreach (var member in memberNames)
                    {
                        object value = null;
                        this.GetValue(member, out value);
                        // A row with Id 1 and Name Ann gives "Id = 1; Name = Ann; ", with a
                        // trailing space.
                        writer.Write("{0} = {1}; ", member, value);
                    }
                }

                return stringBuilder.ToString();
            }


        }
    }
}
