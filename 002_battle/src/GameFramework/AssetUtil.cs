/*
 * Holds two delegate hooks, one for looking up a view's deploy data by ViewID and one for loading
 * a resource by path, which callers such as UIExtView invoke. Also offers small helpers for
 * loading GameObjects and attaching components by type name.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace GameFramework
{
    public static class AssetUtil
    {
        /// <summary>
        /// 获取资源路径信息
        /// </summary>
        public static GetPathFunc GetPathByViewID = null;

        public delegate ViewDeployData GetPathFunc(ViewID viewId);

        public delegate UnityEngine.Object LoadResFunc(string path, Type type, bool getAsset = false);

        public static LoadResFunc LoadRescouce = null;

        public static GameObject LoadAsset(AssetBundle bundle, string name)
        {
            return bundle.LoadAsset(name, typeof(GameObject)) as GameObject;
        }

        public static Component AddComponent(GameObject go, string assembly, string classname)
        {
            var asm = Assembly.Load(assembly);
            // The type is looked up as assembly name, a dot, then class name; e.g. assembly "Game"
            // and class "Hero" give "Game.Hero".
            var classtype = asm.GetType(assembly + "." + classname);
            return go.AddComponent(classtype);
        }

        public static GameObject LoadPrefab(string name)
        {
            return Resources.Load(name, typeof(GameObject)) as GameObject;
        }
    }
}
