/*
 * Sample members of many kinds for reflection: a lazily created singleton with an instance field,
 * a static field, a read-only property, overloads, an enum parameter, a generic method, a private
 * method, and list and array parameters. The methods only log their inputs through Debug.LogError,
 * and the int ones return 100. DataTest is the sample element type, with a name field, a property
 * over it and an optional Action<object> that DoAction invokes with a fixed string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ReflectionToolTest1  {

    private static ReflectionToolTest1 m_Instance;

    public DataTest data = new DataTest("11");


    public static string testStr = "ss";//无法显示

    public DataTest data1 { get { return data; } }//无法显示

    public static ReflectionToolTest1 instance
    {
        get {
            // Created on first access; the instance field data is built with it.
            if (m_Instance == null)
            {
                m_Instance = new ReflectionToolTest1();
            }

            return m_Instance;  
        }
    }

    //显示为GameObject
    public int Test(string name, GameObject gameobj)
    {
        Debug.LogError("Test  " + name + "  " + gameobj);

        return 100;
    }


    //显示为 gameobj 和 name2
    public int Test(string name, GameObject gameobj,string name2)
    {
        Debug.LogError("Test  " + name + "  " + gameobj+" name2 "+ name2);

        return 100;
    }

    //显示 为含有 AAA的枚举
    public void TestEnum(eReflectionToolTest1 type)
    {
        // Logs only when the value is AAA.
        if (type.Equals(eReflectionToolTest1.AAA))
        {
            Debug.LogError("--------------type  " + type);
        }
    }
    //显示为 intparm intparm2
    public int TestGeneric<T, E>(T obj, E obj1,int intParm, int intParm2)
    {
        Debug.LogError("obj  " + obj+"  obj1  "+obj1+ "  intParm  "+ intParm+"  intParm2  "+intParm2);

        return 100;
    }

    //不支持！
    // Static and private methods are not support
    private void TestPrivate()
    {
        Debug.LogError("----------------TestPrivate");
    }

    //显示为strs.name
    public void TestList(List<DataTest> strs) { 
    
        // The list and each element must be non-null, or the name access throws.
        for(int i=0;i< strs.Count;i++)
        Debug.LogError("strs  " + strs[i].name);
    }

    public static void TestArray(object[] objs)
    {
        // The array must be non-null; null elements are logged as they are.
        for (int i = 0; i < objs.Length; i++)
            Debug.LogError("objs[i]  " + objs[i]);
    }
}


public class DataTest { 

    public string name = "a name";

    public Action<object> actionTest;

    public DataTest(string nameParm)
    {
        name = nameParm;
    }

    public void DoAction()
    {
        // Does nothing when no action is assigned.
        if (actionTest != null)
        {
            actionTest("ssssssssssssss");
        }
    }

    public string name11
    {
        get { return name; }
        set { name = value; }
    }

}
