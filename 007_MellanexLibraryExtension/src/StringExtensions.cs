/*
 * Small string helpers for blank tests, case pairs, numeric checks and invariant-culture parsing,
 * plus a checksum test for an 11-digit identifier; each method stands alone.
 */
using System.Globalization;

namespace Mellanex.Library.Extension;

public static class StringExtensions
{
    public static bool IsNotNullOrEmpty(this string str)
    {
        return !string.IsNullOrEmpty(str);
    }

    public static ValueTuple<string, string> ToCase(this string key)
    {
        return new ValueTuple<string, string>(key.ToLower(), key.ToUpper());
    }

    /// <summary>
    /// Uses char.IsNumber, so any Unicode numeric character counts, and an empty string yields
    /// true.
    /// </summary>
    public static bool IsNumber(this string value)
    {
        return value.All(char.IsNumber);
    }

    public static bool IsAllKey(this string value)
    {
        return value == "*";
    }

    public static double ToDoubleInvariant(this string value)
    {
        return Convert.ToDouble(value.Replace(",", "."), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Commas become dots before invariant parsing, so "1,0" parses as 1; the int result is
    /// returned as a double.
    /// </summary>
    public static double ToInt32Invariant(this string value)
    {
        return int.Parse(value.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The last two digits must equal check digits derived from the first nine. Within those nine,
    /// digits at odd positions counted from the right weigh 3, and the second check digit also
    /// counts the first one. For example, 123456789 gives 5 and then 0, so 12345678950 passes. Any
    /// exception during conversion or arithmetic yields false.
    /// </summary>
    public static bool VerifyCitizenIdV2(this string citizenId)
    {
        if (string.IsNullOrWhiteSpace(citizenId) || citizenId.Length != 11 || citizenId.Equals("00000000000") ||
            TypeConverter.ConvertTo<long>(citizenId) == 0)
        {
            return false;
        }

        try
        {
            var idNumber = TypeConverter.ConvertTo<long>(citizenId);

            long tmp = idNumber / 100;
            long baseDigits = idNumber / 100;
            long i1 = tmp % 10;
            tmp /= 10;
            long i2 = tmp % 10;
            tmp /= 10;
            long i3 = tmp % 10;
            tmp /= 10;
            long i4 = tmp % 10;
            tmp /= 10;
            long i5 = tmp % 10;
            tmp /= 10;
            long i6 = tmp % 10;
            tmp /= 10;
            long i7 = tmp % 10;
            tmp /= 10;
            long i8 = tmp % 10;
            tmp /= 10;
            long i9 = tmp % 10;
            long i11 = (10 - (((i1 + i3 + i5 + i7 + i9) * 3 + i2 + i4 + i6 + i8) % 10)) % 10;
            long i12 = (10 - (((i2 + i4 + i6 + i8 + i11) * 3 + i1 + i3 + i5 + i7 + i9) % 10)) % 10;

            return ((baseDigits * 100) + (i11 * 10) + i12) == idNumber;
        }
        catch
        {
            return false;
        }
    }

    public static bool IsNotNullOrWhiteSpace(this string source)
    {
        return !string.IsNullOrWhiteSpace(source);
    }
}
