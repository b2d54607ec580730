// Stand-in for LuaInterface.TypeChecker (ToLua runtime): tells whether the Lua arguments fit an overload's parameter types.
using System;

namespace LuaInterface
{
    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            KeraLua.Lua lua = LuaState.L2(L);
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, lua, begin + i, types[i]))
                    return false;
            }
            return true;
        }

        private static bool CheckType(IntPtr L, KeraLua.Lua lua, int index, Type t)
        {
            if (t == typeof(object))
                return true;
            switch (lua.Type(index))
            {
                case KeraLua.LuaType.Nil:
                case KeraLua.LuaType.None:
                    return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case KeraLua.LuaType.Number:
                    return IsNumeric(t);
                case KeraLua.LuaType.String:
                    return t == typeof(string) || t == typeof(byte[]) || t == typeof(char[]);
                case KeraLua.LuaType.Boolean:
                    return t == typeof(bool);
                case KeraLua.LuaType.Table:
                    // A table here fits only LuaTable or an array type; ToLua also pushes Unity
                    // value types such as Vector3 and Color as tables, and it accepts such a table
                    // for a parameter of that type.
                    return t == typeof(LuaTable) || t.IsArray;
                case KeraLua.LuaType.Function:
                    return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case KeraLua.LuaType.UserData:
                {
                    object obj = ToLua.ToObject(L, index);
                    return obj != null && t.IsInstanceOfType(obj);
                }
                default:
                    return false;
            }
        }

        private static bool IsNumeric(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(long) || t == typeof(short)
                || t == typeof(byte) || t == typeof(sbyte) || t == typeof(uint) || t == typeof(ushort) || t == typeof(ulong)
                || t == typeof(decimal) || t == typeof(char);
        }

        /// <summary>Converts a value read from Lua into the parameter type; false when it cannot be one.</summary>
        internal static bool TryConvert(object value, Type t, out object result)
        {
            result = value;
            if (value == null)
            {
                if (t.IsValueType && Nullable.GetUnderlyingType(t) == null)
                    return false;
                return true;
            }
            if (t == typeof(object) || t.IsInstanceOfType(value))
                return true;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (value is double)
            {
                if (u.IsEnum)
                {
                    result = Enum.ToObject(u, (long)(double)value);
                    return true;
                }
                if (IsNumeric(u))
                {
                    result = Convert.ChangeType(value, u);
                    return true;
                }
                return false;
            }
            if (value is LuaFunction && typeof(Delegate).IsAssignableFrom(u))
            {
                result = DelegateFactory.CreateDelegate(u, (LuaFunction)value);
                return true;
            }
            if (value is string && u == typeof(byte[]))
            {
                result = System.Text.Encoding.UTF8.GetBytes((string)value);
                return true;
            }
            return false;
        }
    }
}
