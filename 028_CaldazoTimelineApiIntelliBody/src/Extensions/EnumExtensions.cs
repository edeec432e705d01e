/*
 * Reads custom attributes placed on individual enum members by reflection: the member name from
 * ToString is looked up as a field of the enum type, and that field's attributes are returned,
 * inherited ones included. The single-result and tag lookups build on the array-returning
 * GetAttributes overloads and take the first match.
 */
using System;
using System.Linq;
using System.Reflection;

using Caldazo.Timeline.Api.IntelliBody.Attributes;

namespace Caldazo.Timeline.Api.IntelliBody.Extensions
{
	/// <summary>
	/// Useful extensions on enums
	/// </summary>
	internal static class EnumExtensions
	{
		/// <summary>
		/// Gets "TagAttribute" values from an enum
		/// </summary>
		public static object GetTagValue(this Enum @enum, string key)
		{
			var attributes = GetAttributes<TagAttribute>(@enum);
			// The first tag whose Key equals the given key wins; a missing key yields null.
			var tagAttribute = attributes.FirstOrDefault(x => x.Key == key);
			if (tagAttribute == null) return null;
			return tagAttribute.Value;
		}

		public static object GetAttribute(this Enum @enum, Type attributeType)
		{
			var attributes = GetAttributes(@enum, attributeType);
			return attributes.FirstOrDefault();
		}

		public static object[] GetAttributes(this Enum @enum, Type attributeType)
		{
			Type type = @enum.GetType();
			FieldInfo fieldInfo = type.GetField(@enum.ToString());
			if (fieldInfo == null) return new object[0];
			return fieldInfo.GetCustomAttributes(attributeType, true);
		}

		public static TAttribute GetAttribute<TAttribute>(this Enum @enum)
		{
			var attributes = GetAttributes<TAttribute>(@enum);
			return attributes.FirstOrDefault();
		}

		public static TAttribute[] GetAttributes<TAttribute>(this Enum @enum)
		{
			Type type = @enum.GetType();
			// Undefined numbers or flag combinations format as digits or a comma list, so no field
			// matches and an empty array comes back.
			FieldInfo fieldInfo = type.GetField(@enum.ToString());
			if (fieldInfo == null) return new TAttribute[0];
			return fieldInfo.GetCustomAttributes(typeof(TAttribute), true)
				.Cast<TAttribute>()
				.ToArray();
		}
	}
}
