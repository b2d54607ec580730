/*
 * Turns a ViewID into a ready View. It either takes the View already on a supplied root object, or
 * loads a prefab from the given path or from the path registered for the id. When the id has a Lua
 * script, that script is run and a LuaViewAdapter drives the view; otherwise the C# type
 * registered in m_AllViewIdTypes is added. Every view that comes back gets its ID, is parented
 * under the root for its ViewType and is stored in m_AllViews.
 */
using System;
using UnityEngine;

namespace GameFramework
{
    public class UIExtManager : ViewManager
    {
        public UIExtManager() : base()
        {

        }

        /// <summary>
        /// Returns null when the id is disabled, no path can be found, the load fails or no View
        /// can be found or added, so callers must handle null. When viewRoot already carries a
        /// View, prefabPath and any Lua script are ignored.
        /// </summary>
        protected override View OnLoadViewPrefab(ViewID viewId, string prefabPath, GameObject viewRoot = null)
        {
            /// 检查viewid是否打开，如果没有打开则不再加载
            var vdd = AssetUtil.GetPathByViewID(viewId);
            // Checked before viewRoot is looked at, so a disabled id is refused even when the
            // caller supplies a ready root.
            if (!vdd.isEnable)
            {
                // The tip is queued for the next frame rather than shown at once; null is then
                // returned.
                this.appFacade.SendMessageCommandAtNextFrame("ShowFloatTips", ChineseCfgHelper.instance.GetString("FunctionCloseTips"));
                return null;
            }
            // 带根节点的View
            View view = null;
            if (viewRoot != null)
            {
                view = viewRoot.GetComponent<View>();
            }

            // 不带根节点
            if (view == null)
            {
                if (string.IsNullOrEmpty(prefabPath))
                {
                    // The registered path is used only when the caller passes none; a non-empty
                    // prefabPath always wins.
                    prefabPath = vdd.prefabPath;
                    if (string.IsNullOrEmpty(prefabPath))
                    {
                        Debug.LogError(string.Format("{0}::OnLoadViewPrefab load prefab error, path is [{1}], viewid : {2}",
                           this.GetType().Name, prefabPath, viewId));
                        return null;
                    }
                }
                GameObject viewPfb = AssetUtil.LoadRescouce(prefabPath, typeof(GameObject), false) as GameObject;
                if (viewPfb == null)
                {
                    Debug.LogError("[UIManager] OnLoadViewPrefab load prefab fail, view id : " + viewId + ", prefabPath : " + prefabPath);
                    return null;
                }

                GameObject gameObject = viewPfb;
                CheckLoadedView(gameObject);

                // 带lua
                view = gameObject.GetComponent<View>();
                if (!string.IsNullOrEmpty(vdd.luaPath))
                {
                    LuaManager.Instance.DoFile(vdd.luaPath);
                    // Names the object after the last path segment of the script, e.g.
                    // "ui/bag/BagView" gives "BagView". With no '/', LastIndexOf gives -1, so the
                    // whole path is used.
                    gameObject.name = vdd.luaPath.Substring(vdd.luaPath.LastIndexOf('/') + 1);
                    if (view == null)
                    {
                        view = gameObject.AddComponent<LuaViewAdapter>();
                    }
                    else
                    {
                        // A View that is not already the adapter is replaced, so only the Lua
                        // adapter drives this object. Unity delays Object.Destroy until the end of
                        // the frame, so the old component briefly sits beside the new one.
                        if (!(view is LuaViewAdapter))
                        {
                            UnityEngine.Object.Destroy(view);
                            view = null;
                            view = gameObject.AddComponent<LuaViewAdapter>();
                        }
                    }
                }
                // 不带lua
                else
                {
                    // A View already on the prefab is kept; the registered type is added only when
                    // the prefab has none.
                    if (view == null && m_AllViewIdTypes.ContainsKey(viewId))
                    {
                        view = gameObject.AddComponent(m_AllViewIdTypes[viewId]) as View;
                    }
                }

                if (view == null)
                {
                    Debug.LogError("UIManager::OnLoadViewPrefab get View error, Can not found the View in the prefab! prefab path : " + prefabPath);
                    return null;
                }
            }
            // Reached by both the supplied-root path and the loaded-prefab path, so every returned
            // view carries the requested id.
            view.ID = viewId;

            // 添加到目标
            Transform root = this.GetTargetRoot(view.ViewType);
            // The view is parented before it is stored. The indexer assignment below replaces any
            // earlier view under the same id, where Add would throw.
            GameObjectUtil.AddChildToTarget(root, view.transform);

            // 保存
            m_AllViews[viewId] = view;

            return view;
        }

        /// <summary>
        /// Exposes the base class's TOP_VIEW_DEPTH constant to code outside the view manager.
        /// </summary>
        public int GetTopViewDepth()
        {
            return TOP_VIEW_DEPTH;
        }
    }
}
