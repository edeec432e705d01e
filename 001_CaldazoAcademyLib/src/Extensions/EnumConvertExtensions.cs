using System;

namespace Caldazo.Academy.Lib.Extensions
{
    /// <summary>
    /// A stored number read back as an enum value.
    /// </summary>
    public static class EnumConvertExtensions
    {
        /// <summary>
        /// The enum member with this value, or defaultValue when the enum defines no such value.
        /// </summary>
        public static TEnum ToEnum<TEnum>(this short value, TEnum defaultValue) where TEnum : struct
        {
            return Enum.IsDefined(typeof(TEnum), Enum.ToObject(typeof(TEnum), value))
                       ? (TEnum)Enum.ToObject(typeof(TEnum), value)
                       : defaultValue;
        }
    }
}
