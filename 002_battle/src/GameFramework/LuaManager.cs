/*
 * Owns the Lua virtual machine and drives its startup and shutdown in two phases. Awake creates
 * the loader and state, opens the native pb, lpeg, bit, socket core and cjson libraries, and runs
 * binder and coroutine registration. InitStart goes on only if files.txt exists under the data
 * path: it adds the Lua search path, registers the bundles listed in files.txt, starts the VM,
 * runs Main from Main.lua and attaches a LuaLooper. Two flags record the phases, and DoFile works
 * only after both have passed. Close, called from OnDestroy, destroys the looper and disposes the
 * state.
 */
using UnityEngine;
using System;
using System.IO;
using LuaInterface;

namespace GameFramework
{
    /// <summary>
    /// lua manager.
    /// </summary>
    public class LuaManager : Manager
    {
        private LuaState lua;
        private LuaLoader loader;
        private LuaLooper loop;

        /// <summary>
        /// Set only once Awake finishes registration; DoFile checks it together with
        /// luaStartPassed.
        /// </summary>
        private bool luaRegistPassed = false;
        private bool luaStartPassed = false;
        public LuaManager()
        {

        }
        private static LuaManager m_Instance;
       
        public static LuaManager Instance
        {
            get {
                // Unity's bool conversion also treats a destroyed component as missing, so the
                // manager is then looked up again through AppFacade under the key LuaScriptMgr.
                if (!m_Instance)
                {
                    m_Instance = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
                }
                return LuaManager.m_Instance;
            }
        }

        void Awake()
        {
            luaRegistPassed = false;

            loader = new LuaLoader();
            lua = new LuaState();
            this.OpenLibs();
            // Clears whatever opening the libraries left on the Lua stack before binding starts.
            lua.LuaSetTop(0);

            LuaBinder.Bind(lua);
            LuaCoroutine.Register(lua, this);
            
            luaRegistPassed = true;
        }

        public void InitStart()
        {
		    luaStartPassed = false;
			// initialize lua path and lua bundle
			if (!System.IO.File.Exists(SystemUtil.DataPath + "files.txt"))
			{
				// Without files.txt the VM is never started and luaStartPassed stays false, so
				// DoFile returns null.
				return;
			}
            InitLuaPath();
            InitLuaBundle();
            // Main.lua is loaded only after the search path and bundles are set up above.
            lua.Start();    //启动LUAVM
            this.StartMain();
            this.StartLooper();
            luaStartPassed = true;
        }

        

        void StartLooper()
        {
            // The looper is added to this GameObject and given the state; Close destroys it.
            loop = gameObject.AddComponent<LuaLooper>();
            loop.luaState = lua;
        }

        protected void OpenCJson()
        {
            // Pushes the registry's _LOADED table; each library opened next is stored in it, at
            // stack index -2, under its module name, so require finds cjson and cjson.safe.
            lua.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
            lua.OpenLibs(LuaDLL.luaopen_cjson);
            lua.LuaSetField(-2, "cjson");

            lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
            lua.LuaSetField(-2, "cjson.safe");
        }

        void StartMain()
        {
            lua.DoFile("Main.lua");
            LuaFunction main = lua.GetFunction("Main");
            main.Call();
            // The function reference is disposed right after the single call.
            main.Dispose();
            main = null;
        }

        void OpenLibs()
        {
            lua.OpenLibs(LuaDLL.luaopen_pb);
            lua.OpenLibs(LuaDLL.luaopen_lpeg);
            lua.OpenLibs(LuaDLL.luaopen_bit);
            lua.OpenLibs(LuaDLL.luaopen_socket_core);
            
            this.OpenCJson();
        }

        void InitLuaPath()
        {
            lua.AddSearchPath(SystemUtil.DataPath + "Lua/");
        }

        void InitLuaBundle()
        {
            // Bundles are registered only when the loader runs in zip mode.
            if (loader.beZip)
            {
                StreamReader reader = new StreamReader(SystemUtil.DataPath + "files.txt");
                string file = reader.ReadLine();
                while (!string.IsNullOrEmpty(file))
                {
                    // Each line is decrypted, and only lines that split into exactly two '|'
                    // fields register a bundle, named by the first field; reading stops at the
                    // first empty line or at end of file.
                    file = TextCipher.Decrypt(file, "FILES_CIPHER_KEY");
                    string[] tmp = file.Split('|');
                    if (tmp.Length != 2)
                    {
                        file = reader.ReadLine();
                        continue;
                    }
                    loader.AddBundle(tmp[0]);
                    file = reader.ReadLine();
                }
            }
        }

        /// <summary>
        /// 执行Lua方法
        /// </summary>
        public object[] DoFile(string filename)
        {
            if (luaRegistPassed && luaStartPassed)
            {
                return lua.DoFile(filename);
            }
            return null;
        }

        // 新增Lua接口调用c#方法的通用接口
        public object[] CallFunction(string funcName, params object[] args)
        {
            // Looks up the function by name and returns its results, or null when it isn't found.
            LuaFunction func = lua.GetFunction(funcName);
            if (func != null)
            {
                return func.Call(args);
            }

            return null;
        }

        // Used to release the Lua object reference counted, avoid a large number of Lua object references, resulting in memory overflow
        public void LuaGC()
        {
            // Requests a full collection cycle.
            lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
        }
        
        public void Close()
        {
            // Unity's bool check skips a looper that was never added or is already destroyed.
            if (loop)
            {
                loop.Destroy();
                loop = null;
            }

            if (lua != null)
            {
                lua.Dispose();
                lua = null;
            }
            loader = null;
        }

        void OnDestroy()
		{
            this.Close();
		}
    }
}
