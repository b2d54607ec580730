using System.Collections.Generic;

/// <summary>
/// Dictionary write that the screens and plot manager call as Replace: the pair is added, or the
/// value under an existing key is replaced.
/// </summary>
public static partial class CollectionExtension
{
    public static void Replace<K, V>(this IDictionary<K, V> dict, K key, V value)
    {
        dict[key] = value;
    }
}
