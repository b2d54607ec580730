/*
 * Keeps one instance per type in a static dictionary, built with Activator.CreateInstance on the
 * first Get, so T needs a public parameterless constructor. clean drops every instance, and later
 * Gets then build fresh ones.
 */
using System;
using System.Collections.Generic;

public class SingletonPool {

    public SingletonPool() {
    }
    private static Dictionary<Type, object> instancDic = new Dictionary<Type, object>();

    public static T Get<T>() {
        Type eleType = typeof(T);
        object val = null;
        if (instancDic.ContainsKey(eleType)) {
            val = instancDic[eleType];
        } else {
            val = Activator.CreateInstance(eleType);
            instancDic.Add(eleType, val);
        }
        return (T)val;
    }

    public static void clean() {
       instancDic= new Dictionary<Type, object>();
    }
}
