using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mellanex.Library.Extension
{
    public static class TypeConverter
    {
        /// <summary>
        /// Reports true only for the eleven integer and floating-point type codes listed below;
        /// char, bool, string and DateTime fall to the final return false.
        /// </summary>
        public static bool IsNumeric(this System.Type type)
        {
            // Type.GetTypeCode gives TypeCode.Empty for a null type, so null yields false; an enum
            // type reports its underlying integer code and so counts as numeric; a Nullable<int>
            // reports TypeCode.Object and so does not.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the nullable holds a value that differs from the type's default, so null,
        /// 0 and false all count as not specified while 5 counts as specified.
        /// </summary>
        public static bool IsSpecified<T>(this System.Nullable<T> value)
            where T : struct
        {
            return value.HasValue && !value.Equals(default(T));
        }

        /// <summary>
        /// Same test for a non-nullable struct, where only the default value (0, false,
        /// DateTime.MinValue and so on) counts as not specified.
        /// </summary>
        public static bool IsSpecified<T>(this T value)
            where T : struct
        {
            return !value.Equals(default(T));
        }

        /// <summary>
        /// Converts any value to T, which may be a built-in value type, its nullable form, string
        /// or DateTime; a null or blank string input gives default(T), so 0 for int but null for
        /// int?, and every conversion failure is swallowed into default(T).
        /// </summary>
        public static T ConvertTo<T>(this object value)
        {
            Type Ttype = typeof(T);
            try
            {
                // A null input never reaches Convert, so ConvertTo<int?>(null) yields null and
                // ConvertTo<int>(null) yields 0.
                if (value == null)
                {
                    return default(T);
                }
                if (value is String)
                {
                    // Empty and whitespace-only strings give default(T) for every target,
                    // including string itself, which yields null rather than the blank text.
                    if (String.IsNullOrWhiteSpace((String)value))
                    {
                        return default(T);
                    }
                    else if (Ttype == typeof(bool) || Ttype == typeof(bool?))
                    {
                        String strBool = (String)value;
                        // Rewrites the string to a form Convert.ToBoolean accepts: "t", "TRUE"
                        // (any case) or exactly "1" become "True", and anything else, such as
                        // "yes" or " 1" with a space, becomes "False", so a bool target never
                        // fails on string input.
                        value = String.IsNullOrWhiteSpace(strBool)
                            ? bool.FalseString
                            : "T".Equals((strBool).ToUpper()) || "TRUE".Equals((strBool).ToUpper()) || "1".Equals(strBool) ? bool.TrueString : bool.FalseString;
                    }
                }

                // The chain is tested in order and the first matching type returns; each nullable
                // branch calls the same Convert method as its plain type, and the (T)(object) box
                // lets an int be unboxed straight into int?. A non-string input to a bool target
                // goes through Convert.ToBoolean directly, so 5 gives true and 0.0 gives false.
                if (Ttype == typeof(bool))
                {
                    return (T)(object)Convert.ToBoolean(value);
                }
                if (Ttype == typeof(bool?))
                {
                    return (T)(object)Convert.ToBoolean(value);
                }
                else if (Ttype == typeof(byte))
                {
                    return (T)(object)Convert.ToByte(value);
                }
                else if (Ttype == typeof(byte?))
                {
                    return (T)(object)Convert.ToByte(value);
                }
                else if (Ttype == typeof(sbyte))
                {
                    return (T)(object)Convert.ToSByte(value);
                }
                else if (Ttype == typeof(sbyte?))
                {
                    return (T)(object)Convert.ToSByte(value);
                }
                else if (Ttype == typeof(short))
                {
                    return (T)(object)Convert.ToInt16(value);
                }
                else if (Ttype == typeof(short?))
                {
                    return (T)(object)Convert.ToInt16(value);
                }
                else if (Ttype == typeof(ushort))
                {
                    return (T)(object)Convert.ToUInt16(value);
                }
                else if (Ttype == typeof(ushort?))
                {
                    return (T)(object)Convert.ToUInt16(value);
                }
                else if (Ttype == typeof(int))
                {
                    // Convert.ToInt32 rounds a fractional input to the nearest even integer, so
                    // 2.5 becomes 2 and 3.5 becomes 4; a value outside the int range raises
                    // OverflowException, which the catch turns into 0.
                    return (T)(object)Convert.ToInt32(value);
                }
                else if (Ttype == typeof(int?))
                {
                    return (T)(object)Convert.ToInt32(value);
                }
                else if (Ttype == typeof(uint))
                {
                    return (T)(object)Convert.ToUInt32(value);
                }
                else if (Ttype == typeof(uint?))
                {
                    return (T)(object)Convert.ToUInt32(value);
                }
                else if (Ttype == typeof(long))
                {
                    return (T)(object)Convert.ToInt64(value);
                }
                else if (Ttype == typeof(long?))
                {
                    return (T)(object)Convert.ToInt64(value);
                }
                else if (Ttype == typeof(ulong))
                {
                    return (T)(object)Convert.ToUInt64(value);
                }
                else if (Ttype == typeof(ulong?))
                {
                    return (T)(object)Convert.ToUInt64(value);
                }
                else if (Ttype == typeof(float))
                {
                    return (T)(object)Convert.ToSingle(value);
                }
                else if (Ttype == typeof(float?))
                {
                    return (T)(object)Convert.ToSingle(value);
                }
                else if (Ttype == typeof(decimal))
                {
                    return (T)(object)Convert.ToDecimal(value);
                }
                else if (Ttype == typeof(decimal?))
                {
                    return (T)(object)Convert.ToDecimal(value);
                }
                else if (Ttype == typeof(double))
                {
                    return (T)(object)Convert.ToDouble(value);
                }
                else if (Ttype == typeof(double?))
                {
                    return (T)(object)Convert.ToDouble(value);
                }
                else if (Ttype == typeof(char))
                {
                    return (T)(object)Convert.ToChar(value);
                }
                else if (Ttype == typeof(char?))
                {
                    return (T)(object)Convert.ToChar(value);
                }
                else if (Ttype == typeof(string))
                {
                    // Convert.ToString formats numbers and dates with the current culture, so the
                    // same double can produce "1.5" or "1,5".
                    return (T)(object)Convert.ToString(value);
                }
                else if (Ttype == typeof(DateTime))
                {
                    // String input is parsed with the current culture's date format; text that
                    // does not parse ends in the catch and yields DateTime.MinValue, or null for
                    // DateTime?.
                    return (T)(object)Convert.ToDateTime(value);
                }
                else if (Ttype == typeof(DateTime?))
                {
                    return (T)(object)Convert.ToDateTime(value);
                }

            }
            catch (Exception)
            {
                // FormatException, OverflowException and InvalidCastException all end here, so a
                // caller cannot tell a failed conversion from a genuine default value.
                return default(T);
            }
            // Reached when T matches none of the branches above, for example Guid or an enum type,
            // so such targets always yield default(T).
            return default(T);
        }

        /// <summary>
        /// Converts an array of nullables to plain values, turning each null element into
        /// default(T), so { 3, null } as int?[] gives { 3, 0 }; a null array makes Array.ConvertAll
        /// throw ArgumentNullException.
        /// </summary>
        public static T[] ConvertTo<T>(this System.Nullable<T>[] aValue)
            where T : struct
        {
            // Boxing a null nullable yields null, which ConvertTo<T> maps to default(T); a
            // non-null element boxes as T and takes that type's branch.
            return Array.ConvertAll(aValue, input => ConvertTo<T>((object)input));
        }

        /// <summary>
        /// List form of the array overload; it copies through an array, and a null list throws on
        /// the ToArray call.
        /// </summary>
        public static List<T> ConvertTo<T>(this List<System.Nullable<T>> aValue)
            where T : struct
        {
            return Array.ConvertAll(aValue.ToArray(), input => ConvertTo<T>((object)input)).ToList();
        }

        /// <summary>
        /// Writes a bool as the single letters "T" or "F", the short form that toBoolean(string)
        /// and ConvertTo&lt;bool&gt; both read back.
        /// </summary>
        public static string toString(this bool value)
        {
            if (value)
            {
                return "T";
            }
            else
            {
                return "F";
            }
        }

        /// <summary>
        /// A null bool? is written as "F", the same text as false, so the round trip cannot restore
        /// null.
        /// </summary>
        public static string toString(this bool? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "F";
        }

        /// <summary>
        /// Byte needs no culture handling; the result is the plain decimal digits, 0 to 255.
        /// </summary>
        public static string toString(this byte value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Each numeric nullable overload writes null as "0", the same text as a zero value.
        /// </summary>
        public static string toString(this byte? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        public static string toString(this short value)
        {
            return Convert.ToString(value);
        }

        public static string toString(this short? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        /// <summary>
        /// Convert.ToString on an int uses the current culture's number format, which only affects
        /// how a negative sign is written.
        /// </summary>
        public static string toString(this int value)
        {
            return Convert.ToString(value);
        }

        public static string toString(this int? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        public static string toString(this long value)
        {
            return Convert.ToString(value);
        }

        public static string toString(this long? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        public static string toString(this double value)
        {
            return Convert.ToString(value);
        }

        public static string toString(this double? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        /// <summary>
        /// Float text carries only the digits the float holds, so 0.1f and 0.1 can print
        /// differently once widened.
        /// </summary>
        public static string toString(this float value)
        {
            return Convert.ToString(value);
        }

        public static string toString(this float? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        /// <summary>
        /// Decimal keeps its trailing zeros, so 1.50m is written as "1.50" with the culture's
        /// separator.
        /// </summary>
        public static string toString(this decimal value)
        {
            return Convert.ToString(value);
        }

        public static string toString(this decimal? value)
        {
            if (value != null)
            {
                return toString(value.Value);
            }
            return "0";
        }

        /// <summary>
        /// Reads "1" and "T"/"t" as true; null, blank and most other text give false, but the
        /// patterns below are not anchored, so a string is routed by whether it contains a 0 or 1
        /// anywhere.
        /// </summary>
        public static bool toBoolean(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return false;
            }
            String regExp = "[01]";
            // "[01]" matches any string that contains a 0 or 1, not only those digits alone; the
            // IgnoreCase option has no effect on digits.
            if (System.Text.RegularExpressions.Regex.IsMatch(value.Trim(), regExp, RegexOptions.IgnoreCase))
            {
                // Only a parsed value of exactly 1 is true, so "10", "01" parses to 1 and is true,
                // "-1" and "0" are false; text such as "x1" contains a 1, reaches Convert.ToInt32
                // and its FormatException is not caught here.
                int rs = toInt(value.Trim());
                return rs == 1;
            }

            regExp = "[TFtf]";
            // Reached only when the text has no 0 or 1; any string containing t or f matches,
            // including "true" and "false".
            if (System.Text.RegularExpressions.Regex.IsMatch(value.Trim(), regExp, RegexOptions.IgnoreCase))
            {
                // Only the whole trimmed text "T" or "t" counts, so "true" and "TRUE" give false
                // here, unlike ConvertTo<bool>, which reads them as true.
                return "T".Equals(value.Trim(), StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Every numeric toBoolean treats strictly positive as true, so negative values and zero
        /// are both false.
        /// </summary>
        public static bool toBoolean(this byte value)
        {
            return value > 0;
        }

        /// <summary>
        /// A null nullable gives false, the same as zero.
        /// </summary>
        public static bool toBoolean(this byte? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        public static bool toBoolean(this short value)
        {
            return value > 0;
        }

        public static bool toBoolean(this short? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        public static bool toBoolean(this int value)
        {
            return value > 0;
        }

        public static bool toBoolean(this int? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        public static bool toBoolean(this long value)
        {
            return value > 0;
        }

        public static bool toBoolean(this long? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        /// <summary>
        /// NaN is not greater than 0, so it reads as false, while positive infinity reads as true.
        /// </summary>
        public static bool toBoolean(this double value)
        {
            return value > 0;
        }

        public static bool toBoolean(this double? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        public static bool toBoolean(this float value)
        {
            return value > 0;
        }

        public static bool toBoolean(this float? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        public static bool toBoolean(this decimal value)
        {
            return value > 0;
        }

        public static bool toBoolean(this decimal? value)
        {
            if (value == null)
            {
                return false;
            }
            return toBoolean(value.Value);
        }

        /// <summary>
        /// Blank text gives 0; otherwise the trimmed text is parsed, so " 12 " gives 12.
        /// </summary>
        public static byte toByte(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            // Unlike ConvertTo<byte>, failures are not caught: "abc" throws FormatException and
            // "256" or "-1" throws OverflowException.
            return Convert.ToByte(value.Trim());
        }

        /// <summary>
        /// true becomes 1 and false becomes 0; the same mapping holds for every numeric target
        /// below.
        /// </summary>
        public static byte toByte(this bool value)
        {
            return Convert.ToByte(value);
        }

        public static byte toByte(this bool? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        /// <summary>
        /// Every integer source throws OverflowException outside 0 to 255, so -1 and 300 both fail.
        /// </summary>
        public static byte toByte(this short value)
        {
            return Convert.ToByte(value);
        }

        public static byte toByte(this short? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        public static byte toByte(this int value)
        {
            return Convert.ToByte(value);
        }

        public static byte toByte(this int? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        public static byte toByte(this long value)
        {
            return Convert.ToByte(value);
        }

        public static byte toByte(this long? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        /// <summary>
        /// Fractional values round to the nearest even integer, so 2.5 gives 2 and 254.6 gives 255,
        /// while 255.5 rounds to 256 and overflows.
        /// </summary>
        public static byte toByte(this double value)
        {
            return Convert.ToByte(value);
        }

        public static byte toByte(this double? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        public static byte toByte(this float value)
        {
            return Convert.ToByte(value);
        }

        public static byte toByte(this float? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        public static byte toByte(this decimal value)
        {
            return Convert.ToByte(value);
        }

        /// <summary>
        /// Same null-to-0 rule as the other nullable overloads, followed by the decimal rounding
        /// and range check above.
        /// </summary>
        public static byte toByte(this decimal? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toByte(value.Value);
        }

        /// <summary>
        /// Parses trimmed text into the range -32768 to 32767; blank gives 0, and format or range
        /// errors propagate to the caller.
        /// </summary>
        public static short toShort(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            return Convert.ToInt16(value.Trim());
        }

        public static short toShort(this bool value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this bool? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        public static short toShort(this byte value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this byte? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        /// <summary>
        /// Narrowing from int throws OverflowException for values outside the short range, so 40000
        /// fails rather than wrapping.
        /// </summary>
        public static short toShort(this int value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this int? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        public static short toShort(this long value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this long? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        /// <summary>
        /// Rounds half to even before the range check, so 32767.4 gives 32767 and 32767.5
        /// overflows.
        /// </summary>
        public static short toShort(this double value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this double? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        public static short toShort(this float value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this float? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        public static short toShort(this decimal value)
        {
            return Convert.ToInt16(value);
        }

        public static short toShort(this decimal? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toShort(value.Value);
        }

        /// <summary>
        /// toBoolean(string) calls this for text containing a 0 or 1; blank gives 0 and other
        /// unparseable text throws.
        /// </summary>
        public static int toInt(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            return Convert.ToInt32(value.Trim());
        }

        public static int toInt(this bool value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this bool? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        public static int toInt(this byte value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this byte? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        public static int toInt(this short value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this short? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        /// <summary>
        /// Narrowing throws OverflowException for values beyond the int range rather than
        /// truncating the high bits.
        /// </summary>
        public static int toInt(this long value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this long? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        /// <summary>
        /// Rounds to the nearest even integer, so 2.5 gives 2 and -1.5 gives -2; NaN and infinities
        /// throw OverflowException.
        /// </summary>
        public static int toInt(this double value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this double? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        public static int toInt(this float value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this float? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        public static int toInt(this decimal value)
        {
            return Convert.ToInt32(value);
        }

        public static int toInt(this decimal? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toInt(value.Value);
        }

        /// <summary>
        /// Parses trimmed text as a 64-bit integer; decimal text such as "1.5" is not accepted and
        /// throws FormatException.
        /// </summary>
        public static long toLong(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            return Convert.ToInt64(value.Trim());
        }

        public static long toLong(this bool value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this bool? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        public static long toLong(this byte value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this byte? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        public static long toLong(this short value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this short? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        public static long toLong(this int value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this int? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        /// <summary>
        /// Rounds half to even as the other narrowing conversions do; values beyond the long range,
        /// NaN and infinities throw OverflowException.
        /// </summary>
        public static long toLong(this double value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this double? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        public static long toLong(this float value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this float? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        public static long toLong(this decimal value)
        {
            return Convert.ToInt64(value);
        }

        public static long toLong(this decimal? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toLong(value.Value);
        }

        /// <summary>
        /// Parses with the current culture, so "1.5" and "1,5" are read differently depending on
        /// the thread's culture settings.
        /// </summary>
        public static double toDouble(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            return Convert.ToDouble(value.Trim());
        }

        public static double toDouble(this bool value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this bool? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        public static double toDouble(this byte value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this byte? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        public static double toDouble(this short value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this short? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        public static double toDouble(this int value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this int? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        /// <summary>
        /// Large longs lose precision in the double's 53-bit mantissa, so adjacent values above
        /// 2^53 can map to the same result.
        /// </summary>
        public static double toDouble(this long value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this long? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        public static double toDouble(this float value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this float? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        public static double toDouble(this decimal value)
        {
            return Convert.ToDouble(value);
        }

        public static double toDouble(this decimal? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDouble(value.Value);
        }

        /// <summary>
        /// Parses trimmed text with the current culture into a decimal; blank gives 0 and bad text
        /// throws FormatException.
        /// </summary>
        public static decimal toDecimal(this string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            return Convert.ToDecimal(value.Trim());
        }

        public static decimal toDecimal(this bool value)
        {
            return Convert.ToDecimal(value);
        }

        public static decimal toDecimal(this bool? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }

        public static decimal toDecimal(this byte value)
        {
            return Convert.ToDecimal(value);
        }

        public static decimal toDecimal(this byte? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }

        public static decimal toDecimal(this short value)
        {
            return Convert.ToDecimal(value);
        }

        public static decimal toDecimal(this short? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }

        public static decimal toDecimal(this int value)
        {
            return Convert.ToDecimal(value);
        }

        public static decimal toDecimal(this int? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }

        public static decimal toDecimal(this long value)
        {
            return Convert.ToDecimal(value);
        }

        public static decimal toDecimal(this long? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }

        /// <summary>
        /// Convert.ToDecimal keeps at most 15 significant digits of a double, and NaN, infinities
        /// or magnitudes beyond decimal's range throw OverflowException.
        /// </summary>
        public static decimal toDecimal(this double value)
        {
            return Convert.ToDecimal(value);
        }

        public static decimal toDecimal(this double? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }

        /// <summary>
        /// A float is converted with at most 7 significant digits, so 0.1f becomes exactly 0.1
        /// rather than its binary expansion.
        /// </summary>
        public static decimal toDecimal(this float value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// A null float gives 0, the same result as a stored zero.
        /// </summary>
        public static decimal toDecimal(this float? value)
        {
            if (value == null)
            {
                return 0;
            }
            return toDecimal(value.Value);
        }
    }
}
