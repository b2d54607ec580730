// Stand-in for LuaInterface.LuaState (ToLua runtime): one Lua 5.4 state of the served KeraLua runtime, with ToLua's registration calls (modules, classes, enums, static libs) and script loading from the Lua folder under Assets/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Lua half of the bridge. C# functions never raise a Lua error themselves (a longjmp over
        // managed frames is not allowed): they return the ERR marker and a message, and the Lua
        // wrapper raises the error.
        private const string Bootstrap = @"
local ERR = {}
local pack, unpack, error, rawget, rawset, getmetatable, setmetatable, tostring =
      table.pack, table.unpack, error, rawget, rawset, getmetatable, setmetatable, tostring
local tolua = { ERR = ERR }

function tolua.wrap(f)
  return function(...)
    local r = pack(f(...))
    if r.n > 0 and r[1] == ERR then error(r[2], 2) end
    return unpack(r, 1, r.n)
  end
end

local function lookup(c, k, self)
  while c do
    local v = rawget(c, k)
    if v ~= nil then return true, v end
    local g = rawget(c, '__get')
    local f = g and g[k]
    if f then return true, f(self) end
    c = rawget(c, '__base')
  end
  return false
end

local function instance_index(obj, k)
  local found, v = lookup(getmetatable(obj), k, obj)
  if found then return v end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end

local function instance_newindex(obj, k, v)
  local c = getmetatable(obj)
  while c do
    local s = rawget(c, '__set')
    local f = s and s[k]
    if f then f(obj, v) return end
    c = rawget(c, '__base')
  end
  error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 2)
end

local static_meta = {}
function static_meta.__index(cls, k)
  local found, v = lookup(rawget(cls, '__base'), k, cls)
  if found then return v end
  local g = rawget(cls, '__get')
  local f = g and g[k]
  if f then return f(cls) end
  return nil
end
function static_meta.__newindex(cls, k, v)
  local c = cls
  while c do
    local s = rawget(c, '__set')
    local f = s and s[k]
    if f then f(cls, v) return end
    c = rawget(c, '__base')
  end
  rawset(cls, k, v)
end
function static_meta.__call(cls, ...)
  local new = cls.New
  if not new then error('no constructor for ' .. tostring(rawget(cls, '__name')), 2) end
  return new(...)
end

function tolua.class(module, name, gc)
  local cls = rawget(module, name)
  if type(cls) ~= 'table' then cls = {} rawset(module, name, cls) end
  rawset(cls, '__name', name)
  rawset(cls, '__get', rawget(cls, '__get') or {})
  rawset(cls, '__set', rawget(cls, '__set') or {})
  rawset(cls, '__toluaobj', true)
  rawset(cls, '__index', instance_index)
  rawset(cls, '__newindex', instance_newindex)
  rawset(cls, '__gc', gc)
  setmetatable(cls, static_meta)
  return cls
end

function tolua.module(parent, name)
  local m = rawget(parent, name)
  if m == nil then m = {} rawset(parent, name, m) end
  return m
end

return tolua
";

        private static readonly Dictionary<IntPtr, LuaState> s_states = new Dictionary<IntPtr, LuaState>();

        private KeraLua.Lua m_lua;
        private IntPtr m_L;
        private readonly List<Delegate> m_keepAlive = new List<Delegate>();
        private readonly List<string> m_searchPaths = new List<string>();
        private int m_toluaRef;
        private int m_uboxRef;
        private int m_defaultMetaRef;
        private readonly KeraLua.LuaFunction m_gc;

        // Objects handed to Lua: the id in a userdata leads to the object here.
        private readonly Dictionary<int, object> m_objects = new Dictionary<int, object>();
        private readonly Dictionary<object, int> m_objectIds = new Dictionary<object, int>(new ObjectKeyComparer());
        private int m_nextId = 1;

        // Registered classes: type to the registry reference of its class table.
        private readonly Dictionary<Type, int> m_classRefs = new Dictionary<Type, int>();
        private readonly Dictionary<Type, int> m_metaCache = new Dictionary<Type, int>();
        private readonly List<KeyValuePair<Type, Type>> m_unlinked = new List<KeyValuePair<Type, Type>>();
        private int m_moduleDepth;
        private Type m_currentType;

        public LuaState()
        {
            m_lua = new KeraLua.Lua(true);
            m_L = m_lua.Handle;
            s_states[m_L] = this;
            m_gc = CollectObject;

            m_lua.LoadString(Bootstrap, "tolua");
            if (m_lua.PCall(0, 1, 0) != KeraLua.LuaStatus.OK)
                throw new LuaException(m_lua.ToString(-1));
            m_toluaRef = m_lua.Ref(KeraLua.LuaRegistry.Index);

            m_lua.NewTable();
            m_lua.NewTable();
            m_lua.PushString("v");
            m_lua.SetField(-2, "__mode");
            m_lua.SetMetaTable(-2);
            m_uboxRef = m_lua.Ref(KeraLua.LuaRegistry.Index);

            // The marker that LuaDLL.toluaL_exception returns, reachable from any thread.
            PushTolua();
            m_lua.GetField(-1, "ERR");
            m_lua.SetField(LuaIndexes.LUA_REGISTRYINDEX, "tolua_err");
            m_lua.Pop(1);

            // Metatable of objects whose type has no registered class.
            m_lua.NewTable();
            m_lua.PushBoolean(true);
            m_lua.SetField(-2, "__toluaobj");
            m_lua.PushCFunction(m_gc);
            m_lua.SetField(-2, "__gc");
            PushWrapped(ToLua.op_ToString);
            m_lua.SetField(-2, "__tostring");
            m_defaultMetaRef = m_lua.Ref(KeraLua.LuaRegistry.Index);

            AddSearchPath(Path.Combine(UnityEngine.Application.dataPath, "Lua"));
        }

        internal KeraLua.Lua Lua
        {
            get { return m_lua; }
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (s_states.TryGetValue(L, out state))
                return state;
            KeraLua.Lua thread = KeraLua.Lua.FromIntPtr(L);
            if (thread != null && thread.MainThread != null && s_states.TryGetValue(thread.MainThread.Handle, out state))
                return state;
            throw new LuaException("no LuaState owns this lua_State");
        }

        internal static KeraLua.Lua L2(IntPtr L)
        {
            return KeraLua.Lua.FromIntPtr(L);
        }

        /// <summary>
        /// Empty in this stub because the constructor already prepares the state; ToLua's Start
        /// opens its base Lua libraries here.
        /// </summary>
        public void Start()
        {
        }

        public void AddSearchPath(string fullPath)
        {
            // ToLua's AddSearchPath throws a LuaException for a path that is not rooted; this stub
            // only skips null, empty and duplicate paths and accepts relative ones.
            if (string.IsNullOrEmpty(fullPath))
                return;
            fullPath = fullPath.Replace('\\', '/').TrimEnd('/');
            if (m_searchPaths.Contains(fullPath))
                return;
            m_searchPaths.Insert(0, fullPath);
            m_lua.GetGlobal("package");
            m_lua.GetField(-1, "path");
            string path = m_lua.ToString(-1);
            m_lua.Pop(1);
            m_lua.PushString(fullPath + "/?.lua;" + path);
            m_lua.SetField(-2, "path");
            m_lua.Pop(1);
        }

        /// <summary>Finds a script in the search paths; the name may leave out ".lua".</summary>
        internal string FindFile(string fileName)
        {
            if (File.Exists(fileName))
                return fileName;
            string name = fileName.Replace('\\', '/');
            string[] candidates = name.EndsWith(".lua", StringComparison.Ordinal) ? new[] { name } : new[] { name + ".lua", name };
            for (int i = 0; i < m_searchPaths.Count; i++)
            {
                for (int j = 0; j < candidates.Length; j++)
                {
                    string full = m_searchPaths[i] + "/" + candidates[j];
                    if (File.Exists(full))
                        return full;
                }
            }
            return null;
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            byte[] bytes = Encoding.UTF8.GetBytes(chunk);
            return Run(bytes, chunkName);
        }

        public object[] DoFile(string fileName)
        {
            string path = FindFile(fileName);
            if (path == null)
                throw new LuaException("cannot open " + fileName);
            return Run(File.ReadAllBytes(path), "@" + fileName);
        }

        public object[] Require(string fileName)
        {
            m_lua.GetGlobal("require");
            m_lua.PushString(fileName);
            return PCallAndCollect(m_lua.GetTop() - 2, 1);
        }

        private object[] Run(byte[] bytes, string chunkName)
        {
            int oldTop = m_lua.GetTop();
            if (m_lua.LoadBuffer(bytes, chunkName) != KeraLua.LuaStatus.OK)
            {
                string err = m_lua.ToString(-1);
                m_lua.SetTop(oldTop);
                throw new LuaException(err);
            }
            return PCallAndCollect(oldTop, 0);
        }

        /// <summary>Calls the function above oldTop with nargs arguments, under a traceback handler.</summary>
        internal object[] PCallAndCollect(int oldTop, int nargs)
        {
            return PCallAndCollect(m_lua, oldTop, nargs);
        }

        internal static object[] PCallAndCollect(KeraLua.Lua lua, int oldTop, int nargs)
        {
            int funcIndex = oldTop + 1;
            lua.GetGlobal("debug");
            lua.GetField(-1, "traceback");
            lua.Remove(-2);
            lua.Insert(funcIndex);
            KeraLua.LuaStatus status = lua.PCall(nargs, -1, funcIndex);
            if (status != KeraLua.LuaStatus.OK)
            {
                string err = lua.ToString(-1);
                lua.SetTop(oldTop);
                throw new LuaException(err);
            }
            int top = lua.GetTop();
            object[] results = null;
            if (top > funcIndex)
            {
                results = new object[top - funcIndex];
                for (int i = 0; i < results.Length; i++)
                    results[i] = ToLua.ToObject(lua.Handle, funcIndex + 1 + i);
            }
            lua.SetTop(oldTop);
            return results;
        }

        /// <summary>The function at a global path such as "Module.func"; null when there is none.</summary>
        public LuaFunction GetFunction(string name)
        {
            if (!PushPath(name) || m_lua.Type(-1) != KeraLua.LuaType.Function)
            {
                m_lua.Pop(1);
                return null;
            }
            return new LuaFunction(m_lua.Ref(KeraLua.LuaRegistry.Index), this);
        }

        public LuaTable GetTable(string name)
        {
            if (!PushPath(name) || m_lua.Type(-1) != KeraLua.LuaType.Table)
            {
                m_lua.Pop(1);
                return null;
            }
            return new LuaTable(m_lua.Ref(KeraLua.LuaRegistry.Index), this);
        }

        private bool PushPath(string name)
        {
            string[] parts = name.Split('.');
            m_lua.PushGlobalTable();
            for (int i = 0; i < parts.Length; i++)
            {
                if (m_lua.Type(-1) != KeraLua.LuaType.Table)
                    return false;
                m_lua.GetField(-1, parts[i]);
                m_lua.Remove(-2);
            }
            return true;
        }

        public void OpenLibs(LuaCSFunction open)
        {
            int oldTop = m_lua.GetTop();
            PushWrapped(open);
            if (m_lua.PCall(0, 1, 0) != KeraLua.LuaStatus.OK)
            {
                string err = m_lua.ToString(-1);
                m_lua.SetTop(oldTop);
                throw new LuaException(err);
            }
        }

        public void LuaSetTop(int newTop)
        {
            m_lua.SetTop(newTop);
        }

        public void LuaGetField(int index, string key)
        {
            m_lua.GetField(index, key);
        }

        public void LuaSetField(int index, string key)
        {
            m_lua.SetField(index, key);
        }

        public int LuaGC(LuaGCOptions what, int data = 0)
        {
            return m_lua.GarbageCollector((KeraLua.LuaGC)(int)what, data);
        }

        // ---- registration, as the generated *Wrap.Register methods call it ----

        public void BeginModule(string name)
        {
            if (name == null)
            {
                m_lua.PushGlobalTable();
            }
            else
            {
                PushTolua();
                m_lua.GetField(-1, "module");
                m_lua.Remove(-2);
                m_lua.PushCopy(-2);
                m_lua.PushString(name);
                m_lua.Call(2, 1);
            }
            m_moduleDepth++;
        }

        public void EndModule()
        {
            m_lua.Pop(1);
            m_moduleDepth--;
            if (m_moduleDepth <= 0)
                LinkBases(true);
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            EnsureModule();
            if (name == null)
                name = t.Name;
            PushTolua();
            m_lua.GetField(-1, "class");
            m_lua.Remove(-2);
            m_lua.PushCopy(-2);
            m_lua.PushString(name);
            m_lua.PushCFunction(m_gc);
            m_lua.Call(3, 1);
            m_lua.PushCopy(-1);
            int reference = m_lua.Ref(KeraLua.LuaRegistry.Index);
            m_classRefs[t] = reference;
            m_metaCache.Clear();
            m_currentType = t;
            if (baseType != null)
                m_unlinked.Add(new KeyValuePair<Type, Type>(t, baseType));
            PushWrapped(ToLua.op_ToString);
            m_lua.SetField(-2, "__tostring");
        }

        public void EndClass()
        {
            m_lua.Pop(1);
            m_currentType = null;
            LinkBases(false);
        }

        public void BeginEnum(Type t)
        {
            BeginClass(t, null);
        }

        public void EndEnum()
        {
            EndClass();
        }

        public void BeginStaticLibs(string name)
        {
            // A class table without instances, so its RegVar properties work as statics.
            EnsureModule();
            PushTolua();
            m_lua.GetField(-1, "class");
            m_lua.Remove(-2);
            m_lua.PushCopy(-2);
            m_lua.PushString(name);
            m_lua.PushNil();
            m_lua.Call(3, 1);
        }

        public void EndStaticLibs()
        {
            m_lua.Pop(1);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushWrapped(func);
            RawSetField(m_lua, name);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null)
            {
                m_lua.GetField(-1, "__get");
                PushWrapped(get);
                m_lua.SetField(-2, name);
                m_lua.Pop(1);
            }
            if (set != null)
            {
                m_lua.GetField(-1, "__set");
                PushWrapped(set);
                m_lua.SetField(-2, name);
                m_lua.Pop(1);
            }
        }

        public void RegConstant(string name, double value)
        {
            m_lua.PushNumber(value);
            RawSetField(m_lua, name);
        }

        private void EnsureModule()
        {
            if (m_moduleDepth == 0)
            {
                // A Register called on its own (outside LuaBinder) lands in the global table.
                BeginModule(null);
            }
        }

        private void LinkBases(bool nearest)
        {
            for (int i = m_unlinked.Count - 1; i >= 0; i--)
            {
                Type t = m_unlinked[i].Key;
                Type b = m_unlinked[i].Value;
                int baseRef;
                bool found = m_classRefs.TryGetValue(b, out baseRef);
                while (!found && nearest && b != null)
                {
                    b = b.BaseType;
                    found = b != null && m_classRefs.TryGetValue(b, out baseRef);
                }
                if (!found)
                    continue;
                m_lua.RawGetInteger(KeraLua.LuaRegistry.Index, m_classRefs[t]);
                m_lua.RawGetInteger(KeraLua.LuaRegistry.Index, baseRef);
                RawSetField(m_lua, "__base");
                m_lua.Pop(1);
                m_unlinked.RemoveAt(i);
            }
        }

        /// <summary>t[name] = v without metamethods, for the table under the value on top.</summary>
        private static void RawSetField(KeraLua.Lua lua, string name)
        {
            lua.PushString(name);
            lua.Insert(-2);
            lua.RawSet(-3);
        }

        private void PushTolua()
        {
            m_lua.RawGetInteger(KeraLua.LuaRegistry.Index, m_toluaRef);
        }

        /// <summary>Pushes a C# function wrapped so that its ERR answer becomes a Lua error.</summary>
        internal void PushWrapped(LuaCSFunction func)
        {
            KeraLua.LuaFunction native = new KeraLua.LuaFunction(func);
            m_keepAlive.Add(native);
            PushTolua();
            m_lua.GetField(-1, "wrap");
            m_lua.Remove(-2);
            m_lua.PushCFunction(native);
            m_lua.Call(1, 1);
        }

        // ---- objects ----

        internal void PushObject(KeraLua.Lua lua, object obj)
        {
            int id;
            if (m_objectIds.TryGetValue(obj, out id))
            {
                lua.RawGetInteger(KeraLua.LuaRegistry.Index, m_uboxRef);
                lua.RawGetInteger(-1, id);
                lua.Remove(-2);
                if (lua.Type(-1) == KeraLua.LuaType.UserData)
                    return;
                lua.Pop(1);
            }
            id = m_nextId++;
            m_objects[id] = obj;
            m_objectIds[obj] = id;
            IntPtr block = lua.NewUserData(sizeof(int));
            Marshal.WriteInt32(block, id);
            lua.RawGetInteger(KeraLua.LuaRegistry.Index, MetaRef(obj.GetType()));
            lua.SetMetaTable(-2);
            lua.RawGetInteger(KeraLua.LuaRegistry.Index, m_uboxRef);
            lua.PushCopy(-2);
            lua.RawSetInteger(-2, id);
            lua.Pop(1);
        }

        private int MetaRef(Type t)
        {
            int reference;
            if (m_metaCache.TryGetValue(t, out reference))
                return reference;
            reference = m_defaultMetaRef;
            for (Type c = t; c != null; c = c.BaseType)
            {
                if (m_classRefs.TryGetValue(c, out reference))
                    break;
                reference = m_defaultMetaRef;
            }
            m_metaCache[t] = reference;
            return reference;
        }

        /// <summary>The object of one of our userdata at index; null (and false) for anything else.</summary>
        internal bool TryGetObject(KeraLua.Lua lua, int index, out object obj)
        {
            obj = null;
            if (lua.Type(index) != KeraLua.LuaType.UserData || !lua.GetMetaTable(index))
                return false;
            lua.GetField(-1, "__toluaobj");
            bool ours = lua.ToBoolean(-1);
            lua.Pop(2);
            if (!ours)
                return false;
            int id = Marshal.ReadInt32(lua.ToUserData(index));
            return m_objects.TryGetValue(id, out obj);
        }

        private int CollectObject(IntPtr L)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            IntPtr block = lua.ToUserData(1);
            if (block == IntPtr.Zero)
                return 0;
            int id = Marshal.ReadInt32(block);
            object obj;
            if (m_objects.TryGetValue(id, out obj))
            {
                m_objects.Remove(id);
                int current;
                if (m_objectIds.TryGetValue(obj, out current) && current == id)
                    m_objectIds.Remove(obj);
            }
            return 0;
        }

        internal void Unref(int reference)
        {
            if (m_lua != null)
                m_lua.Unref(KeraLua.LuaRegistry.Index, reference);
        }

        public void Dispose()
        {
            if (m_lua == null)
                return;
            s_states.Remove(m_L);
            m_lua.Close();
            m_lua = null;
            m_objects.Clear();
            m_objectIds.Clear();
            m_keepAlive.Clear();
        }

        /// <summary>Value types (enums above all) are one object per value; others by reference.</summary>
        private sealed class ObjectKeyComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                if (x is ValueType || x is string)
                    return x.Equals(y) && x.GetType() == y.GetType();
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                if (obj is ValueType || obj is string)
                    return obj.GetHashCode();
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
