// Stand-in for LuaInterface.ToLua (ToLua runtime): moves C# values to and from the Lua stack of the served Lua 5.4 runtime (KeraLua); C# objects travel as userdata whose metatable is their registered class.
using System;
using System.Collections.Generic;
using System.Text;

namespace LuaInterface
{
    public static class ToLua
    {
        public static void Push(IntPtr L, object obj)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            if (obj == null)
            {
                lua.PushNil();
                return;
            }
            UnityEngine.Object uo = obj as UnityEngine.Object;
            if (uo != null && !uo)
            {
                lua.PushNil();
                return;
            }
            // ToLua pushes Vector3, Quaternion, Color and similar Unity structs as Lua tables of
            // its own Lua classes, and long as int64 userdata; this stub sends long down the
            // integer branch and leaves such structs to the boxed-object userdata at the end.
            if (obj is string)
                lua.PushString((string)obj);
            else if (obj is bool)
                lua.PushBoolean((bool)obj);
            else if (obj is int || obj is short || obj is sbyte || obj is byte || obj is ushort || obj is uint || obj is long)
                lua.PushInteger(Convert.ToInt64(obj));
            else if (obj is ulong)
                LuaDLL.tolua_pushuint64(L, (ulong)obj);
            else if (obj is float || obj is double || obj is decimal)
                lua.PushNumber(Convert.ToDouble(obj));
            else if (obj is char)
                lua.PushInteger((char)obj);
            else if (obj is LuaBaseRef)
                ((LuaBaseRef)obj).Push(lua);
            else
                LuaState.Get(L).PushObject(lua, obj);
        }

        public static void PushObject(IntPtr L, object obj)
        {
            Push(L, obj);
        }

        public static void PushValue(IntPtr L, ValueType value)
        {
            Push(L, value);
        }

        /// <summary>The value at index: numbers as double, our userdata as their object, tables and functions as references.</summary>
        public static object ToObject(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            switch (lua.Type(index))
            {
                case KeraLua.LuaType.Number:
                    return lua.ToNumber(index);
                case KeraLua.LuaType.String:
                    return lua.ToString(index, false);
                case KeraLua.LuaType.Boolean:
                    return lua.ToBoolean(index);
                case KeraLua.LuaType.UserData:
                {
                    object obj;
                    LuaState.Get(L).TryGetObject(lua, index, out obj);
                    return obj;
                }
                case KeraLua.LuaType.Table:
                    lua.PushCopy(index);
                    return new LuaTable(lua.Ref(KeraLua.LuaRegistry.Index), LuaState.Get(L));
                case KeraLua.LuaType.Function:
                    lua.PushCopy(index);
                    return new LuaFunction(lua.Ref(KeraLua.LuaRegistry.Index), LuaState.Get(L));
                default:
                    return null;
            }
        }

        public static object ToVarObject(IntPtr L, int index)
        {
            // ToLua's ToVarObject turns its Vector3, Quaternion and similar value tables back into
            // the Unity struct and int64 userdata into long; this stub gives exactly what ToObject
            // gives, so such a table comes back as a LuaTable.
            return ToObject(L, index);
        }

        public static string ToString(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.String || t == KeraLua.LuaType.Number)
                return lua.ToString(index, false);
            if (t == KeraLua.LuaType.UserData)
            {
                object obj = ToObject(L, index);
                return obj != null ? obj.ToString() : null;
            }
            return null;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            if (lua.Type(index) != KeraLua.LuaType.Function)
                return null;
            return (LuaFunction)ToObject(L, index);
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaState.L2(L).GetTop();
            if (n != count)
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static string CheckString(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.Nil || t == KeraLua.LuaType.None)
                return null;
            if (t == KeraLua.LuaType.String || t == KeraLua.LuaType.Number)
                return lua.ToString(index, false);
            throw ArgError(lua, index, "string");
        }

        public static object CheckObject(IntPtr L, int index, Type type)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            object value = ToObject(L, index);
            object converted;
            if (!TypeChecker.TryConvert(value, type, out converted))
                throw ArgError(lua, index, type.FullName);
            return converted;
        }

        public static object CheckUnityObject(IntPtr L, int index, Type type)
        {
            return CheckObject(L, index, type);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.Nil || t == KeraLua.LuaType.None)
                return null;
            if (t != KeraLua.LuaType.Function)
                throw ArgError(lua, index, "function");
            return (LuaFunction)ToObject(L, index);
        }

        public static LuaTable CheckLuaTable(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.Nil || t == KeraLua.LuaType.None)
                return null;
            if (t != KeraLua.LuaType.Table)
                throw ArgError(lua, index, "table");
            return (LuaTable)ToObject(L, index);
        }

        public static string[] CheckStringArray(IntPtr L, int index)
        {
            object[] items = CheckArray(L, index, typeof(string));
            if (items == null)
                return null;
            string[] result = new string[items.Length];
            Array.Copy(items, result, items.Length);
            return result;
        }

        public static object[] CheckObjectArray(IntPtr L, int index)
        {
            return CheckArray(L, index, typeof(object));
        }

        public static byte[] CheckByteBuffer(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.Nil || t == KeraLua.LuaType.None)
                return null;
            if (t == KeraLua.LuaType.String)
                return lua.ToBuffer(index);
            object obj = ToObject(L, index);
            if (obj is byte[])
                return (byte[])obj;
            throw ArgError(lua, index, "byte[]");
        }

        public static char[] CheckCharBuffer(IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.Nil || t == KeraLua.LuaType.None)
                return null;
            if (t == KeraLua.LuaType.String)
                return lua.ToString(index, false).ToCharArray();
            object obj = ToObject(L, index);
            if (obj is char[])
                return (char[])obj;
            throw ArgError(lua, index, "char[]");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object obj = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, obj != null ? obj.ToString() : "null");
            return 1;
        }

        private static object[] CheckArray(IntPtr L, int index, Type elementType)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            KeraLua.LuaType t = lua.Type(index);
            if (t == KeraLua.LuaType.Nil || t == KeraLua.LuaType.None)
                return null;
            if (t == KeraLua.LuaType.UserData)
            {
                Array arr = ToObject(L, index) as Array;
                if (arr == null || !elementType.IsAssignableFrom(arr.GetType().GetElementType()))
                    throw ArgError(lua, index, elementType.Name + "[]");
                object[] copy = new object[arr.Length];
                arr.CopyTo(copy, 0);
                return copy;
            }
            if (t != KeraLua.LuaType.Table)
                throw ArgError(lua, index, elementType.Name + "[]");
            int n = lua.RawLen(index);
            int abs = lua.AbsIndex(index);
            object[] result = new object[n];
            for (int i = 0; i < n; i++)
            {
                lua.RawGetInteger(abs, i + 1);
                object item = ToObject(L, -1);
                lua.Pop(1);
                object converted;
                if (!TypeChecker.TryConvert(item, elementType, out converted))
                    throw ArgError(lua, index, elementType.Name + "[]");
                result[i] = converted;
            }
            return result;
        }

        private static LuaException ArgError(KeraLua.Lua lua, int index, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, lua.TypeName(index)));
        }
    }
}
