/*
 * Exposes the static System.Convert conversions to Lua scripts as a table named Convert. Register
 * must run once against a LuaState to install the callbacks. After that, each Lua call lands in
 * one static callback. The callback reads its arguments off the Lua stack and, where Convert has
 * several overloads, picks one by argument count and by TypeChecker.CheckTypes tests tried in a
 * fixed order. It then calls Convert, pushes one result and returns 1. The callbacks share no
 * state; each catches what Convert throws and hands it to LuaDLL.toluaL_exception.
 */
using System;
using LuaInterface;
public class System_ConvertWrap
{
	/// <summary>
	/// Installs every callback below into the Convert static library, with the registrations
	/// bracketed by BeginStaticLibs and EndStaticLibs, so new entries belong between those two
	/// calls. Each quoted string is the name Lua scripts use; the C# method name matters only on
	/// the line that registers it.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("Convert");
		L.RegFunction("FromBase64CharArray", FromBase64CharArray);
		L.RegFunction("FromBase64String", FromBase64String);
		L.RegFunction("GetTypeCode", GetTypeCode);
		L.RegFunction("IsDBNull", IsDBNull);
		L.RegFunction("ToBase64CharArray", ToBase64CharArray);
		L.RegFunction("ToBase64String", ToBase64String);
		L.RegFunction("ToBoolean", ToBoolean);
		L.RegFunction("ToByte", ToByte);
		L.RegFunction("ToChar", ToChar);
		L.RegFunction("ToDateTime", ToDateTime);
		L.RegFunction("ToDecimal", ToDecimal);
		L.RegFunction("ToDouble", ToDouble);
		L.RegFunction("ToInt16", ToInt16);
		L.RegFunction("ToInt32", ToInt32);
		L.RegFunction("ToInt64", ToInt64);
		L.RegFunction("ToSByte", ToSByte);
		L.RegFunction("ToSingle", ToSingle);
		// ToString here binds to the static callback below, the only ToString overload with the
		// LuaCSFunction shape, since Object.ToString takes no arguments.
		L.RegFunction("ToString", ToString);
		L.RegFunction("ToUInt16", ToUInt16);
		L.RegFunction("ToUInt32", ToUInt32);
		L.RegFunction("ToUInt64", ToUInt64);
		L.RegFunction("ChangeType", ChangeType);
		// DBNull is exposed as a field with get_DBNull as its getter and no setter.
		L.RegVar("DBNull", get_DBNull, null);
		L.EndStaticLibs();
	}

	/// <summary>
	/// Decodes part of a Lua char buffer from Base64 and needs exactly three arguments: the buffer,
	/// a start offset and a character count; CheckArgsCount rejects any other count before anything
	/// is read. The offset and count arrive as Lua numbers and are cast to int, which truncates
	/// toward zero, so 2.9 becomes 2. Example: the chars QUJD with offset 0 and count 4 give the
	/// bytes 65, 66 and 67, pushed back as a byte array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromBase64CharArray(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			System.Char[] arg0 = ToLua.CheckCharBuffer(L, 1);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 3);
			// A range past the end of the buffer, or a count whose characters are not valid
			// Base64, makes Convert throw, and the catch below handles it.
			System.Byte[] o = System.Convert.FromBase64CharArray(arg0, arg1, arg2);
			ToLua.Push(L, o);
			// The return value tells Lua how many results this callback pushed.
			return 1;
		}
		catch(Exception e)
		{
			// Catching here keeps a managed exception from unwinding through the native Lua frames
			// that called this callback; toluaL_exception's return value becomes the callback's
			// result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Decodes one Base64 string into a byte array. CheckString rejects a non-string argument
	/// before Convert runs. Example: "AQI=" gives the two bytes 1 and 2, while text whose length,
	/// ignoring white space, is not a multiple of four throws FormatException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromBase64String(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.Byte[] o = System.Convert.FromBase64String(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads any Lua value as an object through ToVarObject and pushes the TypeCode of its runtime
	/// type; Convert returns TypeCode.Empty when the object is null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTypeCode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Object arg0 = ToLua.ToVarObject(L, 1);
			System.TypeCode o = System.Convert.GetTypeCode(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes a Lua boolean that is true when the argument is the DBNull instance, such as the one
	/// Lua reads from the Convert.DBNull field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDBNull(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Object arg0 = ToLua.ToVarObject(L, 1);
			var o = System.Convert.IsDBNull(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Overloads are chosen first by lua_gettop, the number of arguments on the stack, then by
	/// TypeChecker.CheckTypes over the slots from index 1. The first branch whose count and types
	/// both match runs. If none match, luaL_throw reports invalid arguments and Convert is never
	/// called. The five-argument form encodes length bytes of the input, starting at its offset,
	/// into the char buffer at the output offset. It pushes the number of characters written; a
	/// sixth argument adds Base64FormattingOptions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToBase64CharArray(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==5 && TypeChecker.CheckTypes(L, 1,typeof(System.Byte[]),typeof(System.Int32),typeof(System.Int32),typeof(System.Char[]),typeof(System.Int32)))
			{
				var arg0=ToLua.CheckByteBuffer(L,1);
				// CheckTypes has already accepted these slots as Int32, and the cast to int drops
				// any fractional part.
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				var arg2=(int)LuaDLL.lua_tonumber(L,3);
				System.Char[] o=ToLua.CheckCharBuffer(L,4);
				var arg4=(int)LuaDLL.lua_tonumber(L,5);
				// Base64 needs four characters for every started group of three bytes, so encoding
				// 4 bytes needs 8 characters after the output offset. With too little room Convert
				// throws ArgumentOutOfRangeException.
				int ret=System.Convert.ToBase64CharArray(arg0,arg1,arg2,o,arg4);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==6 && TypeChecker.CheckTypes(L, 1,typeof(System.Byte[]),typeof(System.Int32),typeof(System.Int32),typeof(System.Char[]),typeof(System.Int32),typeof(System.Base64FormattingOptions)))
			{
				var arg0=ToLua.CheckByteBuffer(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				var arg2=(int)LuaDLL.lua_tonumber(L,3);
				System.Char[] o=ToLua.CheckCharBuffer(L,4);
				var arg4=(int)LuaDLL.lua_tonumber(L,5);
				// InsertLineBreaks breaks the output into 76-character lines, which adds
				// line-break characters and so raises the space needed in the output buffer.
				var arg5=(System.Base64FormattingOptions)ToLua.ToObject(L,6);
				int ret=System.Convert.ToBase64CharArray(arg0,arg1,arg2,o,arg4,arg5);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			// Reached for any other argument count, such as four, or when a slot fails its type
			// check.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToBase64CharArray");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Encodes bytes to a Base64 string pushed as a Lua string. The four overloads take 1 to 4
	/// arguments, so the count alone picks the branch and the type check only rejects wrong slot
	/// types. Example: bytes 1, 2, 3 give "AQID"; with offset 1 and length 2 only bytes 2 and 3 are
	/// encoded, giving "AgM=".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToBase64String(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Byte[])))
			{
				var arg0=ToLua.CheckByteBuffer(L,1);
				string ret=System.Convert.ToBase64String(arg0);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Byte[]),typeof(System.Base64FormattingOptions)))
			{
				var arg0=ToLua.CheckByteBuffer(L,1);
				var arg1=(System.Base64FormattingOptions)ToLua.ToObject(L,2);
				string ret=System.Convert.ToBase64String(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==3 && TypeChecker.CheckTypes(L, 1,typeof(System.Byte[]),typeof(System.Int32),typeof(System.Int32)))
			{
				// Offset plus length must stay within the byte array, otherwise Convert throws
				// ArgumentOutOfRangeException.
				var arg0=ToLua.CheckByteBuffer(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				var arg2=(int)LuaDLL.lua_tonumber(L,3);
				string ret=System.Convert.ToBase64String(arg0,arg1,arg2);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==4 && TypeChecker.CheckTypes(L, 1,typeof(System.Byte[]),typeof(System.Int32),typeof(System.Int32),typeof(System.Base64FormattingOptions)))
			{
				var arg0=ToLua.CheckByteBuffer(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				var arg2=(int)LuaDLL.lua_tonumber(L,3);
				var arg3=(System.Base64FormattingOptions)ToLua.ToObject(L,4);
				string ret=System.Convert.ToBase64String(arg0,arg1,arg2,arg3);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToBase64String");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Five single-argument overloads are tried as Double, String, Boolean, DateTime and then
	/// Object, followed by two that take an IFormatProvider second. Because the first match wins, a
	/// value that passes several checks is converted by the earliest branch. The Object branch is
	/// reached only after the four typed checks fail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToBoolean(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				// Any nonzero number gives true and only 0 gives false, so 0.5 gives true.
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				bool ret=System.Convert.ToBoolean(arg0);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				// Convert accepts "True" or "False" in any letter case with surrounding white
				// space; other text such as "1" or "yes" throws FormatException.
				var arg0=ToLua.ToString(L,1);
				bool ret=System.Convert.ToBoolean(arg0);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				bool ret=System.Convert.ToBoolean(arg0);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				// Convert defines no boolean for a DateTime and throws InvalidCastException, which
				// ends up in the catch.
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				bool ret=System.Convert.ToBoolean(arg0);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				// Uses the object's IConvertible conversion; a null object gives false.
				var arg0=ToLua.ToVarObject(L,1);
				bool ret=System.Convert.ToBoolean(arg0);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				// The text rules match the one-argument string branch.
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				bool ret=System.Convert.ToBoolean(arg0,arg1);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				bool ret=System.Convert.ToBoolean(arg0,arg1);
				LuaDLL.lua_pushboolean(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToBoolean");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to a byte and pushes it as a plain Lua number in 0..255. The branch order matches
	/// ToBoolean, except that a (String, Int32) base overload is tried before the provider
	/// overloads.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToByte(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				// Convert rounds to the nearest integer with ties going to the even neighbour, so
				// 254.5 gives 254 and 253.5 gives 254; anything that rounds outside 0..255, such
				// as 256 or -1, throws OverflowException.
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				byte ret=System.Convert.ToByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				byte ret=System.Convert.ToByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				byte ret=System.Convert.ToByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				// A DateTime has no byte conversion, so Convert throws InvalidCastException here.
				byte ret=System.Convert.ToByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				byte ret=System.Convert.ToByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				// The number is the base, which Convert limits to 2, 8, 10 or 16: ("ff", 16) gives
				// 255 and ("11", 2) gives 3, while any other base throws ArgumentException.
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				byte ret=System.Convert.ToByte(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				// Tried after the base branch, so a second argument that passes the Int32 check is
				// always treated as a base, never as a provider.
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				byte ret=System.Convert.ToByte(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				byte ret=System.Convert.ToByte(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToByte");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to a char but pushes it with lua_pushnumber, so Lua receives the UTF-16 code unit
	/// as a number: the string "A" gives 65. Convert defines no char conversion from a double, a
	/// boolean or a DateTime, so those three branches end in InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToChar(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				char ret=System.Convert.ToChar(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				// Only text of exactly one character converts; an empty or longer string throws
				// FormatException.
				var arg0=ToLua.ToString(L,1);
				char ret=System.Convert.ToChar(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				char ret=System.Convert.ToChar(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				char ret=System.Convert.ToChar(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				// Integer-typed objects in range become the matching code unit; a null object
				// gives code 0.
				var arg0=ToLua.ToVarObject(L,1);
				char ret=System.Convert.ToChar(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				char ret=System.Convert.ToChar(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				char ret=System.Convert.ToChar(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToChar");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a DateTime pushed with ToLua.PushValue. Here the DateTime check comes first, then
	/// Double, Boolean, String and Object. The DateTime branch returns its argument unchanged.
	/// Convert has no DateTime conversion from a double or a boolean, so those branches throw
	/// InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToDateTime(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				System.DateTime o=System.Convert.ToDateTime(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				System.DateTime o=System.Convert.ToDateTime(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				System.DateTime o=System.Convert.ToDateTime(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				// Parses with the current culture, so the same text can read differently on
				// devices with different settings; a null string gives DateTime.MinValue.
				var arg0=ToLua.ToString(L,1);
				System.DateTime o=System.Convert.ToDateTime(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				System.DateTime o=System.Convert.ToDateTime(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				// The provider's format rules replace the current culture's when parsing the text.
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				System.DateTime o=System.Convert.ToDateTime(arg0,arg1);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				System.DateTime o=System.Convert.ToDateTime(arg0,arg1);
				ToLua.PushValue(L,o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToDateTime");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to decimal and pushes it with ToLua.PushValue, not lua_pushnumber, so it is not
	/// narrowed to a double in this method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToDecimal(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				// Convert keeps at most 15 significant digits of the double, so 0.1 becomes
				// exactly 0.1m, and values beyond the decimal range, such as 1e30, throw
				// OverflowException.
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				decimal o=System.Convert.ToDecimal(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				decimal o=System.Convert.ToDecimal(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				// True gives 1 and false gives 0.
				var arg0=LuaDLL.lua_toboolean(L,1);
				decimal o=System.Convert.ToDecimal(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				// A DateTime has no decimal conversion, so Convert throws InvalidCastException.
				decimal o=System.Convert.ToDecimal(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				decimal o=System.Convert.ToDecimal(arg0);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				decimal o=System.Convert.ToDecimal(arg0,arg1);
				ToLua.PushValue(L,o);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				decimal o=System.Convert.ToDecimal(arg0,arg1);
				ToLua.PushValue(L,o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToDecimal");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to double and pushes it with lua_pushnumber. The Double branch returns its argument
	/// unchanged. True gives 1, false gives 0, and a DateTime throws InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToDouble(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				double ret=System.Convert.ToDouble(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				// Parses with the current culture, so the decimal separator follows device
				// settings; the two-argument branch with a provider such as
				// CultureInfo.InvariantCulture avoids that.
				var arg0=ToLua.ToString(L,1);
				double ret=System.Convert.ToDouble(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				double ret=System.Convert.ToDouble(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				double ret=System.Convert.ToDouble(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				double ret=System.Convert.ToDouble(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				double ret=System.Convert.ToDouble(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				double ret=System.Convert.ToDouble(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToDouble");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same dispatch as ToByte for a signed 16-bit range, -32768..32767, pushed with
	/// lua_pushnumber. Numbers round to nearest with ties to even, so 32767.5 rounds to 32768 and
	/// throws OverflowException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToInt16(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				short ret=System.Convert.ToInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				short ret=System.Convert.ToInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				short ret=System.Convert.ToInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				short ret=System.Convert.ToInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				short ret=System.Convert.ToInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				// With a base other than 10, the text is read as a two's complement bit pattern,
				// so ("ffff", 16) gives -1 and ("7fff", 16) gives 32767.
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				short ret=System.Convert.ToInt16(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				short ret=System.Convert.ToInt16(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				short ret=System.Convert.ToInt16(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToInt16");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to int and pushes it with lua_pushinteger. Convert rounds numbers to nearest with
	/// ties to even: 2.5 gives 2, 3.5 gives 4 and -2.5 gives -2. Results outside
	/// -2147483648..2147483647 throw OverflowException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToInt32(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				int ret=System.Convert.ToInt32(arg0);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				int ret=System.Convert.ToInt32(arg0);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				int ret=System.Convert.ToInt32(arg0);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				int ret=System.Convert.ToInt32(arg0);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				int ret=System.Convert.ToInt32(arg0);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				// Hex and binary text is a two's complement pattern: ("ff", 16) gives 255 and
				// ("ffffffff", 16) gives -1.
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				int ret=System.Convert.ToInt32(arg0,arg1);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				int ret=System.Convert.ToInt32(arg0,arg1);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				int ret=System.Convert.ToInt32(arg0,arg1);
				LuaDLL.lua_pushinteger(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToInt32");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to long and pushes it with tolua_pushint64 rather than lua_pushnumber. A double
	/// cannot hold every long exactly; 9007199254740993 would round to 9007199254740992.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToInt64(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				// The argument has already been read as a double, so an input above 2^53 loses
				// precision before Convert sees it; exact large values need the string branch.
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				long ret=System.Convert.ToInt64(arg0);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				long ret=System.Convert.ToInt64(arg0);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				long ret=System.Convert.ToInt64(arg0);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				long ret=System.Convert.ToInt64(arg0);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				long ret=System.Convert.ToInt64(arg0);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				// ("ffffffffffffffff", 16) gives -1, following the same two's complement rule as
				// the smaller integer types.
				long ret=System.Convert.ToInt64(arg0,arg1);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				long ret=System.Convert.ToInt64(arg0,arg1);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				long ret=System.Convert.ToInt64(arg0,arg1);
				LuaDLL.tolua_pushint64(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToInt64");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Signed 8-bit conversion, -128..127, pushed with lua_pushnumber. Numbers round to nearest
	/// with ties to even and overflow outside the range. With base 16, "80" gives -128 and "ff"
	/// gives -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToSByte(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				sbyte ret=System.Convert.ToSByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				sbyte ret=System.Convert.ToSByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				sbyte ret=System.Convert.ToSByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				sbyte ret=System.Convert.ToSByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				sbyte ret=System.Convert.ToSByte(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				sbyte ret=System.Convert.ToSByte(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				sbyte ret=System.Convert.ToSByte(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				sbyte ret=System.Convert.ToSByte(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToSByte");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts to float and pushes it with lua_pushnumber, which widens it back to a double, so
	/// 0.1 reaches Lua as 0.100000001490116... rather than 0.1. A double beyond float range becomes
	/// infinity instead of throwing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToSingle(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				float ret=System.Convert.ToSingle(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				float ret=System.Convert.ToSingle(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				float ret=System.Convert.ToSingle(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				float ret=System.Convert.ToSingle(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				float ret=System.Convert.ToSingle(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				float ret=System.Convert.ToSingle(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				float ret=System.Convert.ToSingle(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToSingle");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Formats values as strings and pushes them as Lua strings. The single-argument order is
	/// String, Double, DateTime, Boolean, Object; the two-argument branches add a provider, or a
	/// base for a long.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				// Returns the same string.
				string ret=System.Convert.ToString(arg0);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				// Formats with the current culture, so 1.5 may come out as "1,5" on a device whose
				// culture uses a decimal comma.
				string ret=System.Convert.ToString(arg0);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				string ret=System.Convert.ToString(arg0);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				// Gives "True" or "False" with a capital first letter.
				string ret=System.Convert.ToString(arg0);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				// A null object gives an empty string.
				string ret=System.Convert.ToString(arg0);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				string ret=System.Convert.ToString(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Int64),typeof(System.Int32)))
			{
				// Formats a long in base 2, 8, 10 or 16; in base 2, 8 or 16 a negative value is
				// shown as its two's complement bit pattern. Examples: (255, 16) gives "ff", (255,
				// 2) gives "11111111" and (-1, 16) gives sixteen f characters. Any other base
				// throws ArgumentException.
				var arg0=LuaDLL.tolua_toint64(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				string ret=System.Convert.ToString(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime),typeof(System.IFormatProvider)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				string ret=System.Convert.ToString(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean),typeof(System.IFormatProvider)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				string ret=System.Convert.ToString(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Double),typeof(System.IFormatProvider)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				string ret=System.Convert.ToString(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				// A null object gives an empty string here too.
				string ret=System.Convert.ToString(arg0,arg1);
				LuaDLL.lua_pushstring(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToString");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unsigned 16-bit conversion, 0..65535, pushed with lua_pushnumber. A number is truncated and
	/// then rounded with ties to even, so -0.4 gives 0 while -1 throws OverflowException. With base
	/// 16, "ffff" gives 65535.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToUInt16(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				ushort ret=System.Convert.ToUInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				ushort ret=System.Convert.ToUInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				ushort ret=System.Convert.ToUInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				ushort ret=System.Convert.ToUInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				ushort ret=System.Convert.ToUInt16(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				ushort ret=System.Convert.ToUInt16(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				ushort ret=System.Convert.ToUInt16(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				ushort ret=System.Convert.ToUInt16(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToUInt16");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unsigned 32-bit conversion pushed with lua_pushnumber; every value up to 4294967295 fits
	/// exactly in a double. With base 16, "ffffffff" gives 4294967295, and a negative number that
	/// rounds below zero throws OverflowException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToUInt32(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				uint ret=System.Convert.ToUInt32(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				uint ret=System.Convert.ToUInt32(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				uint ret=System.Convert.ToUInt32(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				uint ret=System.Convert.ToUInt32(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				uint ret=System.Convert.ToUInt32(arg0);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				uint ret=System.Convert.ToUInt32(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				uint ret=System.Convert.ToUInt32(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				uint ret=System.Convert.ToUInt32(arg0,arg1);
				LuaDLL.lua_pushnumber(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToUInt32");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unsigned 64-bit conversion pushed with tolua_pushuint64, since a double cannot hold every
	/// ulong exactly. With base 16, "ffffffffffffffff" gives 18446744073709551615. A number read
	/// through the Double branch is limited to double precision before Convert runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToUInt64(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Double)))
			{
				var arg0=(double)LuaDLL.lua_tonumber(L,1);
				ulong ret=System.Convert.ToUInt64(arg0);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.String)))
			{
				var arg0=ToLua.ToString(L,1);
				ulong ret=System.Convert.ToUInt64(arg0);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Boolean)))
			{
				var arg0=LuaDLL.lua_toboolean(L,1);
				ulong ret=System.Convert.ToUInt64(arg0);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.DateTime)))
			{
				var arg0=(System.DateTime)ToLua.ToObject(L,1);
				ulong ret=System.Convert.ToUInt64(arg0);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==1 && TypeChecker.CheckTypes(L, 1,typeof(System.Object)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				ulong ret=System.Convert.ToUInt64(arg0);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.Int32)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(int)LuaDLL.lua_tonumber(L,2);
				ulong ret=System.Convert.ToUInt64(arg0,arg1);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.String),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToString(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				ulong ret=System.Convert.ToUInt64(arg0,arg1);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.IFormatProvider)ToLua.ToObject(L,2);
				ulong ret=System.Convert.ToUInt64(arg0,arg1);
				LuaDLL.tolua_pushuint64(L,ret);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ToUInt64");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts a value to a target named either by a TypeCode or by a System.Type, with an
	/// optional format provider, and pushes the boxed result with ToLua.Push. At each count the
	/// TypeCode check runs before the Type check, so a second argument that passes as a TypeCode is
	/// used as one. Example: ("42", TypeCode.Int32) gives the integer 42. Converting a null object
	/// to a value type throws InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeType(IntPtr L)
	{
		try
		{
			int count=LuaDLL.lua_gettop(L);

			if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.TypeCode)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.TypeCode)ToLua.ToObject(L,2);
				object o=System.Convert.ChangeType(arg0,arg1);
				ToLua.Push(L,o);
				return 1;
			}
			else if(count==2 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.Type)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.Type)ToLua.ToObject(L,2);
				// A target type whose conversion the value's IConvertible does not support throws
				// InvalidCastException, which the catch handles.
				object o=System.Convert.ChangeType(arg0,arg1);
				ToLua.Push(L,o);
				return 1;
			}
			else if(count==3 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.TypeCode),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.TypeCode)ToLua.ToObject(L,2);
				var arg2=(System.IFormatProvider)ToLua.ToObject(L,3);
				object o=System.Convert.ChangeType(arg0,arg1,arg2);
				ToLua.Push(L,o);
				return 1;
			}
			else if(count==3 && TypeChecker.CheckTypes(L, 1,typeof(System.Object),typeof(System.Type),typeof(System.IFormatProvider)))
			{
				var arg0=ToLua.ToVarObject(L,1);
				var arg1=(System.Type)ToLua.ToObject(L,2);
				var arg2=(System.IFormatProvider)ToLua.ToObject(L,3);
				object o=System.Convert.ChangeType(arg0,arg1,arg2);
				ToLua.Push(L,o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Convert.ChangeType");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for the DBNull field. It pushes Convert.DBNull, the single DBNull instance, which Lua
	/// can later pass to IsDBNull and get true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DBNull(IntPtr L)
	{
		try
		{
			ToLua.Push(L, System.Convert.DBNull);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
