using System;

/// <summary>
/// Splitting of the tables' compound cells: "a_b;c_d" into pairs, "type_param" into two ints.
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// One pair per non-empty entry between entrySeparator; an entry that does not hold
    /// pairSeparator gives null in its place. "1_500;2_10" gives (1,500), (2,10).
    /// </summary>
    public static FP.Tuple<string, string>[] SplitToTupleArr(this string str, char entrySeparator, char pairSeparator)
    {
        string[] entries = str.Split(new char[] { entrySeparator }, StringSplitOptions.RemoveEmptyEntries);
        FP.Tuple<string, string>[] result = new FP.Tuple<string, string>[entries.Length];
        for (int i = 0; i < entries.Length; i++)
        {
            int at = entries[i].IndexOf(pairSeparator);
            if (at < 0)
            {
                continue;
            }
            result[i] = FP.Tuple.Create(entries[i].Substring(0, at), entries[i].Substring(at + 1));
        }
        return result;
    }

    /// <summary>
    /// "1_1005" gives (1, 1005); a part that is missing or not a number gives 0.
    /// </summary>
    public static FP.Tuple<int, int> SplitToIntTuple(this string str, char separator)
    {
        int first = 0;
        int second = 0;
        if (!string.IsNullOrEmpty(str))
        {
            string[] parts = str.Split(separator);
            int.TryParse(parts[0], out first);
            if (parts.Length > 1)
            {
                int.TryParse(parts[1], out second);
            }
        }
        return FP.Tuple.Create(first, second);
    }
}
