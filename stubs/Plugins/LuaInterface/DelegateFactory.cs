// Stand-in for DelegateFactory (ToLua runtime, generated there per delegate type): builds a C# delegate of any type that calls a Lua function.
using System;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

public static class DelegateFactory
{
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        // A null function gives null here, whereas ToLua's generated factories give a delegate
        // that does nothing when called.
        if (func == null)
            return null;
        MethodInfo invoke = t.GetMethod("Invoke");
        ParameterInfo[] ps = invoke.GetParameters();
        ParameterExpression[] args = new ParameterExpression[ps.Length];
        Expression[] boxed = new Expression[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            args[i] = Expression.Parameter(ps[i].ParameterType, ps[i].Name);
            boxed[i] = Expression.Convert(args[i], typeof(object));
        }
        Expression call = Expression.Call(
            typeof(DelegateFactory).GetMethod("CallLua", BindingFlags.NonPublic | BindingFlags.Static),
            Expression.Constant(func),
            Expression.NewArrayInit(typeof(object), boxed),
            Expression.Constant(invoke.ReturnType, typeof(Type)));
        Expression body = invoke.ReturnType == typeof(void)
            ? (Expression)call
            : Expression.Convert(call, invoke.ReturnType);
        return Expression.Lambda(t, body, args).Compile();
    }

    private static object CallLua(LuaFunction func, object[] args, Type returnType)
    {
        object[] results = func.Call(args);
        if (returnType == typeof(void))
            return null;
        object first = results != null && results.Length > 0 ? results[0] : null;
        if (first == null)
            return returnType.IsValueType ? Activator.CreateInstance(returnType) : null;
        if (returnType.IsInstanceOfType(first))
            return first;
        if (returnType.IsEnum)
            return Enum.ToObject(returnType, Convert.ToInt64(first));
        return Convert.ChangeType(first, returnType);
    }
}
