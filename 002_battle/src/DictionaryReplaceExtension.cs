using System.Collections.Generic;

/// <summary>
/// Replace sets the value stored under a key, adding the key when it is not there yet.
/// </summary>
public static class DictionaryReplaceExtension
{
    public static void Replace<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key, TValue value)
    {
        dic[key] = value;
    }
}
