using System;
using System.Collections.Generic;
using System.Linq;

namespace TalnoZa
{
    /// <summary>
    /// A fixed list of named values (labels of codes, enums and the like), looked up both ways.
    /// </summary>
    public class ConstantsList
    {
        public class NameValue
        {
            public NameValue(string name, object value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }

            public object Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        private readonly List<NameValue> _nameValues;

        public ConstantsList(params NameValue[] nameValues)
        {
            _nameValues = new List<NameValue>(nameValues ?? new NameValue[0]);
        }

        public List<NameValue> GetNameValues()
        {
            return new List<NameValue>(_nameValues);
        }

        public object[] Values
        {
            get { return _nameValues.Select(nv => nv.Value).ToArray(); }
        }

        public string[] Names
        {
            get { return _nameValues.Select(nv => nv.Name).ToArray(); }
        }

        /// <summary>
        /// The name of the first entry whose value equals value; empty when there is none.
        /// </summary>
        public string GetNameByValue(object value)
        {
            NameValue found = _nameValues.FirstOrDefault(nv => SameValue(nv.Value, value));
            return found != null ? found.Name : string.Empty;
        }

        /// <summary>
        /// The value of the first entry with that name (case ignored); null when there is none.
        /// </summary>
        public object GetValueByName(string name)
        {
            NameValue found = _nameValues.FirstOrDefault(nv => string.Equals(nv.Name, name, StringComparison.CurrentCultureIgnoreCase));
            return found != null ? found.Value : null;
        }

        /// <summary>
        /// Values read from the database, the registry or a screen come as other number types or
        /// as text: 5, (short)5, 5L, "5" and an enum member of value 5 are the same value.
        /// </summary>
        internal static bool SameValue(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull)
                return (a == null || a is DBNull) && (b == null || b is DBNull);
            if (a.Equals(b))
                return true;

            decimal x, y;
            if (TryNumber(a, out x) && TryNumber(b, out y))
                return x == y;
            return string.Equals(a.ToString(), b.ToString(), StringComparison.Ordinal);
        }

        private static bool TryNumber(object value, out decimal number)
        {
            number = 0;
            if (value is Enum)
            {
                number = Convert.ToDecimal(Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())));
                return true;
            }
            if (value is string)
                return decimal.TryParse((string)value, System.Globalization.NumberStyles.Number,
                                        System.Globalization.CultureInfo.InvariantCulture, out number);
            if (value is bool || value is DateTime || value is char || !(value is IConvertible))
                return false;
            try
            {
                number = Convert.ToDecimal(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
