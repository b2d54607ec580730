/*
 * Keeps one shared instance per type, created on the first Get through the type's parameterless
 * constructor. Clean swaps in an empty dictionary, so the next Get of each type creates a new
 * instance.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 战斗中会被频繁new和free的对象统一缓存起来
/// </summary>
public class BattleSingletonPool
{
    public BattleSingletonPool() {}

    private static Dictionary<Type, object> instancDic = new Dictionary<Type, object>();

    public static T Get<T>()
    {
        var t = typeof(T);
        object retObj = null;
        if (instancDic.ContainsKey(t))
        {
            retObj = instancDic[t];
        }
        else
        {
            retObj = Activator.CreateInstance(t);
            instancDic.Add(t, retObj);
        }

        return (T)retObj;
    }

    public static void Clean()
    {
        instancDic = new Dictionary<Type, object>();
    }
}
