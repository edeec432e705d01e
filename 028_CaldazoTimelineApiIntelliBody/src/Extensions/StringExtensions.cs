/*
 * Wraps JavaScriptSerializer for JSON round trips, creating a fresh serializer on every call so
 * nothing is shared between calls.
 */
using System.Web.Script.Serialization;

namespace Caldazo.Timeline.Api.IntelliBody.Extensions
{
	internal static class StringExtensions
	{
		public static string ToJson(this object o)
		{
			var serializer = new JavaScriptSerializer();

			return serializer.Serialize(o);
		}

		public static TType FromJson<TType>(this string json)
		{
			var serializer = new JavaScriptSerializer();

			return serializer.Deserialize<TType>(json);
		}
	}
}
