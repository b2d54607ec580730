using System;
using System.Collections.Generic;

/// <summary>
/// The collection helpers that the game's tables and screens call on CollectionExtension beside
/// ToReadonly / ForEachDo / ForEachSafeDo (001_BattleTowerServer/src/ChatService/MsgPB.cs).
/// </summary>
public static partial class CollectionExtension
{
    /// <summary>
    /// The items that match, in the collection's order. The tables call it on their row
    /// dictionaries with a predicate over the key/row pairs.
    /// </summary>
    public static IEnumerable<T> Filter<T>(this IEnumerable<T> collection, Predicate<T> match)
    {
        List<T> result = new List<T>();
        foreach (T item in collection)
        {
            if (match(item))
            {
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// The first item that matches, or default(T) when none does.
    /// </summary>
    public static T Find<T>(this IEnumerable<T> collection, Predicate<T> match)
    {
        foreach (T item in collection)
        {
            if (match(item))
            {
                return item;
            }
        }
        return default(T);
    }

    public static List<T> ToList<T>(this IEnumerable<T> collection)
    {
        return new List<T>(collection);
    }

    public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
    {
        return collection == null || collection.Count == 0;
    }

    /// <summary>
    /// Adds the pair, or replaces the value when the key is already there.
    /// </summary>
    public static void AddOrSetKV<K, V>(this IDictionary<K, V> dict, K key, V value)
    {
        dict[key] = value;
    }
}
