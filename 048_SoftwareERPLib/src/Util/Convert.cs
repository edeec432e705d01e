using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Web;

namespace SoftwareERP.Lib.Util
{
	/// <summary>
	/// This class shares the name System.Convert, so code in this namespace must qualify
	/// System.Convert in full.
	/// </summary>
	public class Convert
	{
		/// <summary>
		/// Converts a name/value collection to a string: 
		/// key1=value1&key2=value2&key3=value3...
		/// </summary>
		/// <param name="objCollection"></param>
		/// <param name="encode">If true Collection values will be URL-encoded.</param>
		/// <returns>string</returns>
		public static string CollectionToString(NameValueCollection objCollection,bool encode = false)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Keys are never encoded, even when encode is true. A key with several values yields
			// one pair whose values are comma-joined.
			foreach (string key in objCollection.Keys)
			{
				if (sb.Length > 0)
					sb.Append("&");

				sb.Append(key);
				sb.Append("=");
				sb.Append( (encode) ? HttpUtility.UrlEncode(objCollection[key]) : objCollection[key]);
			}

			return sb.ToString();

		}

		/// <summary>
		/// Converts a string to a name/value collection.  String should be in the
		/// format Key1=Val1&Key2=Val2&Key2=Val3 etc.
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public static NameValueCollection StringToCollection(string strValue,bool decode = true)
		{
			NameValueCollection objCollection = new NameValueCollection();

			// Regex to parse query string parameters
			Regex regex = new Regex(
					@"(?<key>[^\=]+)\=\s*(?<value>[^\&]*)\&", 
					RegexOptions.IgnoreCase   | 
					RegexOptions.Compiled     |
					RegexOptions.Singleline );
			
			// Loop through each querystring variable

			foreach ( Match match in regex.Matches( strValue + @"&" ) )
			{
				string strKey = match.Groups["key"].Value;
				string strValue2 = match.Groups["value"].Value;

				if (decode)
				{
					objCollection[strKey] = HttpUtility.UrlDecode(strValue2);
				}
				else
				{
					objCollection[strKey] = strValue2;
				}
			}

			return objCollection;
		}

		#region ToDataTableRow

		/// <summary>
		/// Supports only short, int, long, string, bool and DateTime; any other type throws.
		/// </summary>
		public static object ToType(object value,Type type)
		{
			if (type == typeof(short))
			{
				value = System.Convert.ToInt16(value);
				return value;
			}
			else if (type == typeof(int))
			{
				value= System.Convert.ToInt32(value);
				return value;
			}
			else if (type == typeof(long))
			{
				value = System.Convert.ToInt64(value);
				return value;
			}
			else if (type == typeof(string))
			{
				value=System.Convert.ToString(value);
				return value;
			}
			else if (type == typeof(bool))
			{
				value = System.Convert.ToBoolean(value);
				return value;
			}
			else if (type == typeof(DateTime))
			{
				value = System.Convert.ToDateTime(value);
				return value;
			}
			else
			{
				throw (new Exception("Tipo nao implementado"));
			}


		}
		#endregion
	}



}
