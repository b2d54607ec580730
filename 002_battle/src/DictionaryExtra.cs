/*
 * Extension that calls an action for each dictionary entry by driving the dictionary's enumerator
 * directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DictionaryExtra
{
    public static void foreachNoLeak<T1, T2>(this Dictionary<T1, T2> dic, Action<T1, T2> action)
    {
        var itor = dic.GetEnumerator();
        while (itor.MoveNext())
        {
            // If the action adds or removes entries, the next MoveNext throws.
            action(itor.Current.Key, itor.Current.Value);
        }
        itor.Dispose();
    }
}
