/*
 * Extends View with presets for view type, show mode and collider mode, and with ways to attach
 * children. AddWidget resolves a ViewID to a prefab path through AssetUtil.GetPathByViewID and
 * loads it through AssetUtil.LoadRescouce. It then lets viewManager adjust the child's depth
 * before parenting it under this view. The 3D variants parent objects under a per-view root kept
 * in m_3DRoot, which is created on first use under viewManager.UI3DLayerRoot. Both AssetUtil
 * delegates must be assigned before these load paths run, because invoking a null delegate throws.
 */
using UnityEngine;
using GameFramework;

namespace GameFramework
{
    /// <summary>
    /// app 相关专属界面类
    /// </summary>
    public class UIExtView : View
    {
        /// <summary>
        /// Each Set...Property method overwrites the same three fields of m_ViewProperty, so the
        /// last one called wins.
        /// </summary>
        public void SetNormalViewProperty()
        {
            m_ViewProperty.viewType = UIViewType.Normal;
            m_ViewProperty.showMode = UIViewShowMode.HideOther;
            m_ViewProperty.colliderMode = UIViewColliderMode.None;
        }

        public void SetPopupViewProperty()
        {
            m_ViewProperty.viewType = UIViewType.PopUp;
            m_ViewProperty.showMode = UIViewShowMode.NeedBackgroundView;
            m_ViewProperty.colliderMode = UIViewColliderMode.WithBg;
        }

        public void SetTipsProperty()
        {
            m_ViewProperty.viewType = UIViewType.PopUp;
            m_ViewProperty.showMode = UIViewShowMode.ExtenalStandalone;
            m_ViewProperty.colliderMode = UIViewColliderMode.WithBg;
        }

        public void SetFixedViewProperty()
        {
            m_ViewProperty.viewType = UIViewType.Fixed;
            m_ViewProperty.showMode = UIViewShowMode.DoNothing;
            m_ViewProperty.colliderMode = UIViewColliderMode.None;
        }


        public GameObject AddWidget(ViewID vid)
        {
            // An empty or null prefabPath in the deploy data logs an error naming this view type
            // and returns null.
            string path = AssetUtil.GetPathByViewID(vid).prefabPath;
            if (!string.IsNullOrEmpty(path)) return this.AddWidget(path);
            Debug.LogError(this.GetType().Name + " Can not find view id:" + vid + " to AddWidget");
            return null;
        }

        public GameObject AddWidget(string prefabPath)
        {
            GameObject prefab = AssetUtil.LoadRescouce(prefabPath, typeof(GameObject)) as GameObject;
            if (prefab != null)
            {
               return  AddWidgetFromPrefab(prefab);
            }
          
             return null;
        }

        public GameObject AddWidgetFromPrefab(GameObject prefab)
        {
            GameObject go = prefab;
            return this.AddWidget(go);
        }

        public virtual GameObject AddWidget(GameObject child)
        {
            if (child)
            {
                // Depth is adjusted before the child is moved under this transform and given its
                // layer.
                viewManager.AdjustChildViewDepth(this, child);
                GameObjectUtil.AddChildToTarget(transform, child.transform);

                return child;
            }

            return null;
        }

        /// <summary>
        /// The forefront and background variants all end in add3DModelComponent, passing false or
        /// true for isBack.
        /// </summary>
        public GameObject Add3DModelToForefront(string prefabPath)
        {
            return add3DModelComponent(prefabPath, false);
        }

        public GameObject Add3DModelToForefront(GameObject go)
        {
            return add3DModelComponent(go, false);
        }

        public GameObject Add3DModelToBackGround(string prefabPath)
        {
            return add3DModelComponent(prefabPath, true);
        }

        public GameObject Add3DModelToBackGround(GameObject go)
        {
            return add3DModelComponent(go, true);
        }

        GameObject add3DModelComponent(string prefabPath, bool isBack)
        {
            GameObject prefab = AssetUtil.LoadRescouce(prefabPath, typeof(GameObject)) as GameObject;
            if (prefab)
            {
                GameObject go = prefab;
                return this.add3DModelComponent(go, isBack);
            }

            return null;
        }

        GameObject add3DModelComponent(GameObject go, bool isBack)
        {
            // Runs on the first call only: creates a GameObject named after this view's ID under
            // UI3DLayerRoot and turns on Mix3DUIMode.
            if (!m_3DRoot)
            {
                m_3DRoot = new GameObject(ID.ToString());
                GameObjectUtil.AddChildToTarget(this.viewManager.UI3DLayerRoot, m_3DRoot.transform);
                this.Mix3DUIMode = true;
            }

            // A null go still creates the root, and null is returned.
            if (go)
            {
                GameObjectUtil.AddChildToTarget(m_3DRoot.transform, go.transform);
            }

            
            return go;
        }
    }
}
