using System;
using System.Collections.Generic;

/// <summary>
/// A dictionary walked through its struct enumerator, so going over it each frame allocates
/// nothing. The action given to Foreach must not add or remove entries.
/// </summary>
public class DictionaryNoLeak<TKey, TValue>
{
    private readonly Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();

    public int Count
    {
        get { return dic.Count; }
    }

    public void AddKeyValue(TKey key, TValue value)
    {
        dic[key] = value;
    }

    public bool ContainsKey(TKey key)
    {
        return dic.ContainsKey(key);
    }

    public TValue GetValueByKey(TKey key)
    {
        TValue value;
        dic.TryGetValue(key, out value);
        return value;
    }

    public bool RemoveKeyValue(TKey key)
    {
        return dic.Remove(key);
    }

    public void Foreach(Action<TKey, TValue> action)
    {
        var itor = dic.GetEnumerator();
        while (itor.MoveNext())
        {
            action(itor.Current.Key, itor.Current.Value);
        }
        itor.Dispose();
    }
}
