using System;
using System.Diagnostics;

namespace Caldazo.Timeline.Api.IntelliBody.Attributes
{
	/// <summary>
	///  Used on enumeration values
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class TagAttribute : Attribute
	{
		/// <summary>
		/// Key and Value are never null once constructed, because the constructor throws before
		/// either field is set.
		/// </summary>
		private readonly string _key;

		private readonly object _value;

		/// <summary>
		/// Construct and initialize a TagAttribute
		/// </summary>
		public TagAttribute(string key, object value)
		{
			if (key == null)
			{
				// Debug builds halt at the bad attribute declaration; release builds only throw.
				Debug.Fail("key == null");
				throw new ArgumentNullException("key");
			}
			if (value == null)
			{
				Debug.Fail("value == null");
				throw new ArgumentNullException("value");
			}

			_key = key;
			_value = value;
		}

		/// <summary>
		/// Key for this tag
		/// </summary>
		public string Key { get { return _key; } }

		/// <summary>
		/// Value for this tag
		/// </summary>
		public object Value { get { return _value; } }
	}
}
