/*
 * Extension methods on any object for null checks that treat DBNull like null, generic type
 * conversion that handles nullable and enum targets, binary serialization to files, streams and
 * in-memory clones, and small guard and conditional-value helpers. IsNull is the base test that
 * IsNotNull, IfNotNull and both ExceptionIfNull overloads build on, so all of them treat
 * DBNull.Value as missing. To runs its conversion through IfNotNull, so null or DBNull input
 * yields default(TResult). TryConvertTo wraps To and turns any conversion exception into a false
 * result.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace System
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// نال کي بودن را بررسي مي نمايد
        /// </summary>
        /// <param name="o"></param>
        /// <returns>
        /// آيا نال است يا دي بي نال
        /// در صورت نال يا ديبي نال بودن
        /// درستي را بر مي گرداند
        /// </returns>
        public static bool IsNull(this object o)
        {
            if (o == null) //means it is a null object
                return true;
            if (Convert.IsDBNull(o)) //means it is a dbnull
                return true;
            return false;
        }

        /// <summary>
        /// نال نبودن را بررسي مي نمايد
        /// </summary>
        /// <param name="o"></param>
        /// <returns>
        /// در صورت نال يا ديبي نال بودن شيء
        /// يعني نال بودن نشريف داشتن آن
        /// نادرستي را بر مي گرداند
        /// </returns>
        public static bool IsNotNull(this object o)
        {
            return !o.IsNull();
        }

        /// <summary>
        /// Returns default(TObject) when o equals test and o otherwise; for example
        /// "x".DefaultIf("x") gives null. Equals is called on o, so the comparison uses o's own
        /// Equals override.
        /// </summary>
        public static TObject DefaultIf<TObject>(this TObject o, TObject test)
        {
            if (o.Equals(test))
                return default(TObject);
            return o;
        }

        public static bool IsDBNull(this object o)
        {
            return Convert.IsDBNull(o);
        }

        /// <summary>
        /// تبديل يک شيء به شيء ديگر
        /// </summary>
        /// <typeparam name="TResult">
        /// نوعي که شيء جاري بايد به آن تبديل شود    
        /// </typeparam>
        public static TResult To<TResult>(this object o)
        {
            TResult result;
            try
            {
                Type resultType = typeof(TResult);
                // Unwrapping a Nullable target lets int? convert through int, because
                // Convert.ChangeType does not accept Nullable types.
                resultType = Nullable.GetUnderlyingType(resultType) ?? resultType;
                result = o.IfNotNull(x =>
                  {
                      TResult returnValue;
                      if (resultType.IsEnum)
                      {
                          // For enum targets, strings go through Enum.Parse, which accepts member
                          // names and numeric text. Any other input is cast straight to TResult,
                          // which works for a boxed value of that enum type.
                          var text = o as string;
                          if (text.IsNotNull())
                          {
                              bool isNullableEnum = Nullable.GetUnderlyingType(typeof(TResult)) != null;
                              // When TalnoZa.Utils.String.IsEmpty accepts the text and the target
                              // is a nullable enum, null comes back instead of a parse failure.
                              // For a non-nullable enum the text still reaches Enum.Parse.
                              if (TalnoZa.Utils.String.IsEmpty(text) && isNullableEnum)
                                  return default(TResult);
                              returnValue = (TResult)Enum.Parse(resultType, o.ToString());
                          }
                          else returnValue = (TResult)o;
                          return returnValue;
                      }
                      // As an example, "42".To<int?>() converts to 42 through Int32, and the boxed
                      // int is then unboxed as int?.
                      returnValue = (TResult)Convert.ChangeType(o, resultType);
                      return returnValue;
                  });
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// result is assigned only on success, so on failure the caller's ref value keeps its old
        /// content and false is returned.
        /// </summary>
        public static bool TryConvertTo<TResult>(this object o, ref TResult result)
        {
            try
            {
                result = o.To<TResult>();
                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// عملي را در صورتي که خود نمونه مقدار و غير نال داشته باشد اجرا مي نمايد
        /// </summary>
        /// <param name="o">
        /// اشاره به «نمونه» پارامتر ورودي دارد
        /// </param>
        /// <param name="func"></param>
        /// <returns>
        /// نتيجه خروجي تابع اجرا شده در صورت نال نبودن ورودي
        ///  و در صورت نال بودن، مقدار پيش فرض آن بر مي گردد
        /// </returns>
        public static TResult IfNotNull<TObject, TResult>(this TObject o, Func<TObject, TResult> func)
        {
            // IsNotNull also rejects DBNull, so a DBNull.Value input skips func and
            // default(TResult) comes back.
            if (o.IsNotNull())
                return func(o);
            return default(TResult);
        }

        /// <summary>
        /// Makes a deep copy by a binary round trip, so every type in the object graph must be
        /// serializable. Position is reset to 0 so Deserialize reads from the start of what was
        /// just written.
        /// </summary>
        public static TObject CloneBySerialization<TObject>(this TObject o)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, o);
            ms.Position = 0;
            return (TObject)bf.Deserialize(ms);
        }

        public static void Serialize(this object o, string filename)
        {
            using (Stream stream = File.OpenWrite(filename))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, o);
            }
        }
        /// <summary>
        /// o is not used here; only the file contents decide the returned object, which is cast to
        /// TReturn.
        /// </summary>
        public static TReturn Deserialize<TReturn>(this object o, string filename)
        {
            using (Stream stream = File.OpenRead(filename))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                return (TReturn)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// The stream is left open and positioned after the written data.
        /// </summary>
        public static void Serialize(this object o, Stream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, o);
        }
        /// <summary>
        /// Reads one object from the current position, so a stream just written by Serialize must
        /// be rewound first.
        /// </summary>
        public static TReturn Deserialize<TReturn>(this Stream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            return (TReturn)formatter.Deserialize(stream);
        }

        /// <summary>
        /// Copies the whole stream from the start into an array sized by Length, so the stream must
        /// be seekable. The loop repeats because Read may return fewer bytes than requested. It
        /// stops early if the stream ends, leaving the remaining bytes zero.
        /// </summary>
        public static byte[] GetBytes(this Stream stream)
        {
            byte[] bytes = new byte[stream.Length];
            stream.Position = 0;
            int offset = 0, read;
            while (offset < bytes.Length && (read = stream.Read(bytes, offset, bytes.Length - offset)) > 0)
                offset += read;
            return bytes;
        }
        /// <summary>
        /// Gives -1 when the value is not found, as Array.IndexOf does.
        /// </summary>
        public static int IndexOf<TArray>(this TArray[] o, TArray value)
        {
            return Array.IndexOf(o, value);
        }

        /// <summary>
        /// ايجاد خطاي نل رفرنس
        /// </summary>
        public static void ExceptionIfNull(this object o, Exception e)
        {
            // Throws the supplied exception instance when o is null or DBNull.
            if (o.IsNull())
                throw e;
        }
        /// <summary>
        /// ايجاد خطاي نل رفرنس
        /// </summary>
        public static void ExceptionIfNull(this object o, string paramName, string message = null)
        {
            if (o.IsNull())
                throw new ArgumentNullException(paramName, message);
        }

        /// <summary>
        /// مقداري را چنانچه شرط برقرار باشد باز گردانده در غير اينصورت
        /// مقدار خود شيء را باز مي گرداند
        /// </summary>
        public static TObject ValueIf<TObject>(this TObject o, bool condition, TObject thenValue)
        {
            // For example, 5.ValueIf(true, 9) gives 9 and 5.ValueIf(false, 9) gives 5. thenValue
            // is evaluated by the caller in both cases.
            if (condition)
                return thenValue;
            return o;
        }
    }
}
