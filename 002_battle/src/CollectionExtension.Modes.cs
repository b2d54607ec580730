using System;
using System.Collections.Generic;

/// <summary>
/// ShallowCopyCollection: a copy of a collection's items (not of the items themselves) in a new collection of the asked
/// kind, so the caller may keep or change it while the source changes; a null source gives null.
/// </summary>
public static partial class CollectionExtension
{
    public static C ShallowCopyCollection<T, C>(this IEnumerable<T> collection) where C : ICollection<T>, new()
    {
        if (collection == null)
        {
            return default(C);
        }
        C copy = new C();
        foreach (T item in collection)
        {
            copy.Add(item);
        }
        return copy;
    }

    /// <summary>
    /// Runs the action on each item in order, on any collection (as List.ForEach does on a list).
    /// </summary>
    public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
    {
        foreach (T item in collection)
        {
            action(item);
        }
    }
}
