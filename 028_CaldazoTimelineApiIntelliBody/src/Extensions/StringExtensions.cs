using System.Web.Script.Serialization;

namespace Caldazo.Timeline.Api.IntelliBody.Extensions
{
	internal static class StringExtensions
	{
		public static string ToJson(this object o)
		{
			// A new serializer on each call means no serializer instance is shared between
			// callers.
			var serializer = new JavaScriptSerializer();

			var result = serializer.Serialize(o);

			return result;
		}

		public static TType FromJson<TType>(this string json)
		{
			var serializer = new JavaScriptSerializer();

			var result = serializer.Deserialize<TType>(json);

			return result;
		}
	}
}
