/*
 * Grows, converts and copies arrays and lists through generic extension methods. Appending to an
 * array goes through ReSize, which resizes into a new array and turns any zero-length result into
 * null, so callers must keep the returned or ref-updated reference. The bulk overloads pass each
 * source element through the single-value append, so null elements are skipped there too. Cast
 * copies same-named public properties by reflection.
 */
using System.Reflection;

namespace Mellanex.Library.Extension;

public static class ArrayExtensions
{
    /// <summary>
    /// Resizes through the ref argument. A size of zero or less, like any empty result, leaves
    /// aArray null rather than empty: ReSize(ref a, 0) gives null, while ReSize(ref a, 3) on null
    /// gives three default elements.
    /// </summary>
    public static void ReSize<TInput>(ref TInput[] aArray, int aNewSize)
    {
        if (aNewSize > 0)
        {
            if (aArray == null)
            {
                aArray = new TInput[0];
            }

            Array.Resize(ref aArray, aNewSize);
        }
        else
        {
            Array.Resize(ref aArray, 0);
        }

        if (aArray.Length.Equals(0))
        {
            aArray = null;
        }
    }

    /// <summary>
    /// Appends one default-valued slot, so length 2 becomes 3; a null array is treated as empty and
    /// becomes a one-element array.
    /// </summary>
    public static void IncrementArray<TInput>(ref TInput[] aArray)
    {
        if (aArray is null)
        {
            aArray = new TInput[0];
        }

        ReSize(ref aArray, aArray.Length + 1);
    }

    /// <summary>
    /// Only replaces a null list with a new empty one and adds no element, because the callers grow
    /// the list with Add afterwards.
    /// </summary>
    public static void IncrementArray<TInput>(ref List<TInput> aArray)
    {
        if (aArray is null)
        {
            aArray = new List<TInput>();
        }
    }

    /// <summary>
    /// A null value leaves the array untouched; otherwise the value goes into the new last slot.
    /// Use the return value, because the resize replaces the array.
    /// </summary>
    public static TOutput[] IncrementArray<TOutput>(this TOutput[] aArray, TOutput aDeger)
    {
        if (aDeger is null)
        {
            return aArray;
        }

        IncrementArray(ref aArray);
        aArray[^1] = aDeger;

        return aArray;
    }

    public static List<TOutput> IncrementArray<TOutput>(this List<TOutput> aArray, TOutput aDeger)
    {
        if (aDeger is null)
        {
            return aArray;
        }

        IncrementArray(ref aArray);
        aArray.Add(aDeger);

        return aArray;
    }

    /// <summary>
    /// Works like the single-value append, but the value passes through aConverter first; a null
    /// value or a null converter returns aArray unchanged.
    /// </summary>
    public static TOutput[] IncrementArray<TInput, TOutput>(this TOutput[] aArray, TInput aDeger,
        Converter<TInput, TOutput> aConverter)
    {
        if (aDeger is null)
        {
            return aArray;
        }

        if (aConverter is null)
        {
            return aArray;
        }

        IncrementArray(ref aArray);
        aArray[^1] = aConverter(aDeger);
        return aArray;
    }

    public static List<TOutput> IncrementArray<TInput, TOutput>(this List<TOutput> aArray, TInput aDeger,
        Converter<TInput, TOutput> aConverter)
    {
        if (aDeger is null)
        {
            return aArray;
        }

        if (aConverter is null)
        {
            return aArray;
        }

        IncrementArray(ref aArray);
        aArray.Add(aConverter(aDeger));

        return aArray;
    }

    /// <summary>
    /// Feeds each element of aDeger through the single-value append, so [1] plus [2, 3] gives [1,
    /// 2, 3]. Null elements are skipped, and a null aDeger returns aArray as it is.
    /// </summary>
    public static TOutput[] IncrementArray<TOutput>(this TOutput[] aArray, TOutput[]? aDeger)
    {
        return aDeger == null ? aArray : aDeger.Aggregate(aArray, IncrementArray);
    }

    public static List<TOutput>? IncrementArray<TOutput>(this List<TOutput> aArray, List<TOutput>? aDeger)
    {
        return aDeger == null ? aArray : aDeger.Aggregate(aArray, IncrementArray);
    }

    public static TOutput[] IncrementArray<TInput, TOutput>(this TOutput[] aArray, TInput[] aDeger,
        Converter<TInput, TOutput> aConverter)
    {
        return aDeger == null
            ? aArray
            : aDeger.Aggregate(aArray, (current, input) => IncrementArray(current, input, aConverter));
    }

    public static List<TOutput>? IncrementArray<TInput, TOutput>(this List<TOutput> aArray,
        List<TInput>? aDeger, Converter<TInput, TOutput> aConverter)
    {
        return aDeger == null
            ? aArray
            : aDeger.Aggregate(aArray, (current, input) => IncrementArray(current, input, aConverter));
    }

    /// <summary>
    /// Allocates an array with the element type of aNewArrayType's runtime type and the length of
    /// aOldArray, but copies no elements. A null or empty aOldArray, or a null aNewArrayType, gives
    /// null.
    /// </summary>
    public static Array? CreateInstance(this Array aOldArray, Array aNewArrayType)
    {
        return aOldArray is null || aOldArray.Length <= 0 || aNewArrayType is null
            ? null
            : Array.CreateInstance(aNewArrayType.GetType().GetElementType() ?? throw new NullReferenceException(),
                aOldArray.Length);
    }

    public static TOutput[]? ConvertAll<TInput, TOutput>(this TInput[]? aArray, Converter<TInput, TOutput> aConverter)
    {
        return aArray is not null ? Array.ConvertAll(aArray, aConverter) : null;
    }

    public static List<TOutput>? ConvertAll<TInput, TOutput>(this List<TInput>? aList,
        Converter<TInput, TOutput> aConverter)
    {
        return aList?.ConvertAll(aConverter);
    }

    public static TOutput[][]? ConvertAll<TInput, TOutput>(this TInput[][]? aArray,
        Converter<TInput, TOutput> aConverter)
    {
        if (aArray == null)
        {
            return null;
        }

        var result = new TOutput[aArray.GetLength(0)][];

        for (var i = 0; i < aArray.GetLength(0); i++)
        {
            result[i] = Array.ConvertAll(aArray[i], aConverter);
        }

        return result;
    }

    /// <summary>
    /// Builds a TOutput with its public parameterless constructor. It then uses reflection to copy
    /// every public property of TOutput from the same-named property on aMyObj's runtime type, so
    /// each of those names must exist there.
    /// </summary>
    public static TOutput? Cast<TInput, TOutput>(this TInput aMyObj)
    {
        var type = typeof(TOutput);
        object? obj = Activator.CreateInstance(type, false);

        MemberInfo[] memberInfos = type.GetMembers().ToList().Where(source => source.MemberType == MemberTypes.Property)
            .ToArray();

        foreach (var memberInfo in memberInfos.Where(memberInfo =>
                     memberInfos.Select(c => c.Name).ToList().Contains(memberInfo.Name)).ToList())
        {
            PropertyInfo? propertyInfo = typeof(TOutput).GetProperty(memberInfo.Name);
            var propertyValue = aMyObj!.GetType().GetProperty(memberInfo.Name)!.GetValue(aMyObj, null);
            propertyInfo!.SetValue(obj, propertyValue, null);
        }

        return (TOutput?)obj;
    }

    internal static string[]? ConvertAll(this string[]? aStr, Converter<string, string> converter)
    {
        return aStr != null ? Array.ConvertAll(aStr, converter) : null;
    }
}
