using System.Dynamic;

namespace System.Collections.Generic
{
    public static class DictionaryExtension
    {
        /// <summary>
        /// Convert a IDictionary to a ExpandoObject
        /// </summary>
        /// <param name="dictionary">List of parameters</param>
        /// <returns>A dynamic object of conversion</returns>
        public static dynamic ToDynamic(this IDictionary<string, object> dictionary)
        {
            dynamic expandoObject = new ExpandoObject();
            // The same object viewed as a dictionary, so keys known only at run time can be set as
            // members.
            var _expandoObject = expandoObject as IDictionary<string, object>;
            foreach (var item in dictionary)
                _expandoObject[item.Key] = item.Value;
            return expandoObject;
        }
    }
}
