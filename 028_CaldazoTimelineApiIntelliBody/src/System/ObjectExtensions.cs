/*
 * Small helpers for objects and streams: null tests that also treat DBNull as null, type
 * conversion with enum and Nullable handling, binary serialization to memory, files and streams,
 * and a few conditional value helpers. To goes through IfNotNull, which uses IsNotNull and IsNull,
 * so a null or DBNull input converts to the default of the target type instead of failing.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using Caldazo.Timeline.Api.Extensions;

namespace System
{
	/// <summary>
	/// Extensions for common object work
	/// </summary>
	internal static class ObjectExtensions
	{
		/// <summary>
		/// Determines if the object is null
		/// </summary>
		public static bool IsNull(this object o)
		{
			if (o == null) return true;
			if (Convert.IsDBNull(o)) return true;
			return false;
		}

		public static bool IsNotNull(this object o)
		{
			return !o.IsNull();
		}

		public static TObject DefaultIf<TObject>(this TObject o, TObject test)
		{
			// Example: 5.DefaultIf(5) gives 0, while 5.DefaultIf(3) gives 5.
			if (o.Equals(test))
			{
				return default(TObject);
			}
			return o;
		}

		public static bool IsDBNull(this object o)
		{
			return Convert.IsDBNull(o);
		}

		public static TResult To<TResult>(this object o)
		{
			try
			{
				Type resultType = typeof(TResult);
				// Unwraps Nullable so int? converts as int, e.g. "42".To<int?>() reaches
				// Convert.ChangeType with int and gives 42.
				resultType = Nullable.GetUnderlyingType(resultType) ?? resultType;

				TResult result = o.IfNotNull(x =>
				{
					if (resultType.IsEnum)
					{
						var s = o as string;
						if (s != null)
						{
							bool resultIsNullable = Nullable.GetUnderlyingType(typeof(TResult)) != null;
							// An empty string becomes null only for a nullable enum target; for a
							// plain enum target it still goes to Enum.Parse.
							if (s.IsEmpty() && resultIsNullable) return default(TResult);
							return (TResult)Enum.Parse(resultType, o.ToString());
						}
						return (TResult)o;
					}

					return (TResult)Convert.ChangeType(o, resultType);
				});

				return result;
			}
			catch (Exception e)
			{
				// The failure is reported in debug builds, then rethrown unchanged so callers
				// still see the original exception.
				System.Diagnostics.Debug.Fail(e.Message);
				throw;
			}
		}

		public static bool TryConvertTo<TResult>(this object o, ref TResult result)
		{
			try
			{
				// result is assigned only when conversion succeeds, so on false it keeps the
				// caller's value.
				result = o.To<TResult>();
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		public static TResult IfNotNull<TObject, TResult>(
			this TObject o,
			Func<TObject, TResult> func)
		{
			if (o.IsNotNull())
				return func(o);

			return default(TResult);
		}

		public static TObject CloneBySerialization<TObject>(this TObject o)
		{
			var stream = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, o);
			// Rewinds so deserialization reads from the start of what was just written.
			stream.Position = 0;
			return (TObject)formatter.Deserialize(stream);
		}

		public static void Serialize(this object o, string filename)
		{
			using (Stream stream = File.OpenWrite(filename))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, o);
			}
		}

		public static TReturn Deserialize<TReturn>(this object o, string filename)
		{
			using (Stream stream = File.OpenRead(filename))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				return (TReturn)formatter.Deserialize(stream);
			}
		}

		public static void Serialize(this object o, Stream stream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, o);
		}

		public static TReturn Deserialize<TReturn>(this Stream stream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			return (TReturn)formatter.Deserialize(stream);
		}

		public static byte[] GetBytes(this Stream stream)
		{
			byte[] bytes = new byte[stream.Length];
			// Reads from the start whatever the current position, looping because Read may return
			// fewer bytes than asked; a zero read stops early and leaves the remaining bytes zero.
			stream.Position = 0;
			int offset = 0;
			while (offset < bytes.Length)
			{
				int read = stream.Read(bytes, offset, bytes.Length - offset);
				if (read == 0) break;
				offset += read;
			}
			return bytes;
		}

		public static int IndexOf<TArray>(this TArray[] o, TArray value)
		{
			return Array.IndexOf<TArray>(o, value);
		}

		public static void ExceptionIfNull(this object o, Exception e)
		{
			if (o.IsNull())
				throw e;
		}

		public static TObject ValueIf<TObject>(this TObject o, bool condition, TObject thenValue)
		{
			if (condition)
				return thenValue;
			return o;
		}
	}
}
