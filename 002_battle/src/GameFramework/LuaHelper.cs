/*
 * Static helpers called from Lua. They look up a type by name in the executing assembly, fetch
 * managers from the AppFacade singleton by string key, and wrap a LuaFunction in a System.Action
 * so Lua functions can serve as C# callbacks.
 */
using System;
using System.Reflection;
using UnityEngine;
using LuaInterface;

namespace GameFramework
{
    /// <summary>
    /// c#与lua的交互协助工具
    /// </summary>
    public static class LuaHelper
    {
        /// <summary>
        /// 在当前程序集中查找类型
        /// </summary>
        /// <param name="classname"></param>
        /// <returns></returns>
        public static Type GetType(string classname)
        {
            // Only the assembly holding this code is searched, so classname must be the full
            // namespace-qualified name; null comes back when no type matches.
            Assembly assb = Assembly.GetExecutingAssembly();
            Type t = null;
            t = assb.GetType(classname);
            if (t == null)
            {
                t = assb.GetType(classname);
            }
            return t;
        }

        public static ResourceManager GetResManager()
        {
            return AppFacade.Instance.GetManager<ResourceManager>("ResourceManager");
        }
        public static NetworkManager GetNetManager()
        {
            return AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        }
        public static SoundManager GetSoundManager()
        {
            return AppFacade.Instance.GetManager<SoundManager>("SoundManager");
        }
        public static UIManager GetUIManager()
        {
            // UIManager is fetched under the key "ViewManager", not under its own type name.
            return AppFacade.Instance.GetManager<UIManager>("ViewManager");
        }
        public static AssetManager GetAssetManager()
        {
            return AppFacade.Instance.GetManager<AssetManager>("AssetManager");
        }
        public static AppFacade GetAppFacade()
        {
            return AppFacade.Instance;
        }

        /// <summary>
        /// 为lua委托定制action,func为lua中的函数
        /// </summary>
        /// <returns></returns>
        public static System.Action Action(LuaInterface.LuaFunction func)
        {
            // The closure keeps func referenced for as long as the returned delegate lives, and
            // each invocation calls the Lua function with no arguments.
            System.Action action = () =>
            {
                func.Call();
            };
            return action;
        }

        /// <summary>
        /// 为lua委托定制GameObject参数action,func为lua中的函数
        /// </summary>
        /// <returns></returns>
        public static System.Action<GameObject> ClickDelegate(LuaInterface.LuaFunction func)
        {
            System.Action<GameObject> action = (GameObject go) =>
            {
                // The GameObject given to the delegate becomes the Lua function's only argument.
                func.Call(go);
            };
            return action;
        }

    }

}
