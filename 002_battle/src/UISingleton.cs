/*
 * Base for UI windows that exist once per type. instance creates T lazily, and DestoryMyself tears
 * the window down and clears it, so the next access builds a fresh one. The first Init_IUI call
 * builds a root object under the scene's "UI Root", registers the singleton with UIMgr and gives
 * the root a UIPanel; every prefab added later becomes a child of that root. Depth is layered from
 * m_nDepth: the first prefab at m_nDepth, the plain background at +1, AddChildPrefab children at
 * +100 and later Init_IUI prefabs at +200. Timers live in a private TimerMgr that advances only
 * when Update is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UISingleton<T> : IUI where T : new()
{
    public delegate void BtnEventHandler();

    protected GameObject m_UIRoot;
    protected GameObject m_MyRoot;
    protected GameObject m_Background;
    protected UIPanel m_pUIPanel;
    protected int m_nDepth;
    bool m_Inited;
    /// <summary>
    /// Delay in seconds passed to GameObject.Destroy for the root. It stays at zero unless
    /// SetDelayDestoryTime is called.
    /// </summary>
    float m_fDelayDestoryTime;
    IUI uiHideProcess;

    public virtual int AddTimer(TimerMgr.EventHandler func, float fIntervalTime, bool bOnce = false, params object[] param)
    {
        return m_TimerMgr.AddTimer(func, fIntervalTime, bOnce, param);
    }

    public void RemoveTimer(int key)
    {
        m_TimerMgr.RemoveTimer(key);
    }

    public virtual void OnBackToMainCity()
    { }

    public virtual void OnOpenNonFixedUI()
    { }

    public bool IsMainCityUI()
    {
        return m_bIsMainCityUI;
    }
    protected UISingleton()
    {
    }

    void RestDepth()
    {
        if (m_pUIPanel)
        {
            // With m_nDepth 10, the root's children get depth 10 and the root moves to z = -10.
            GameUtil.SetChildrenDepth(m_MyRoot.transform, m_nDepth);
            m_MyRoot.transform.localPosition = new Vector3(m_MyRoot.transform.localPosition.x, m_MyRoot.transform.localPosition.y, -m_nDepth * 1f);
        }
    }

    public void SetDelayDestoryTime(float fDelayDestoryTime)
    {
        m_fDelayDestoryTime = fDelayDestoryTime;
    }

    /// <summary>
    /// Affects the first prefab's layout only if called before the first Init_IUI, since RestDepth
    /// runs only then. Later prefabs read m_nDepth when they are added.
    /// </summary>
    public void SetDepth(int nDepth)
    {
        m_nDepth = nDepth;
    }

    public int GetDepth()
    {
        return m_nDepth;
    }

    public GameObject MyRoot()
    {
        return m_MyRoot;
    }

    public bool VisiableControl()
    {
        return m_bVisiableControl;
    }

    public virtual void FindUIRoot()
    {
        if (!m_UIRoot)
        {
            // The root is found by object name. If none exists it stays null, and Init_IUI fails
            // when it parents to it.
            m_UIRoot = GameObject.Find("UI Root");
            if (!m_UIRoot)
            {
                Debug.Log("m_UIRoot == null");
            }
        }
    }

    public GameObject AddChildPrefab2(GameObject pParent, GameObject pPrefab)
    {
        pPrefab = GameUtil.AddChild2(pParent, pPrefab);
        GameUtil.SetChildrenDepth(pPrefab.transform, m_nDepth + 100);
        return pPrefab;
    }

    public GameObject AddChildPrefab(GameObject pParent, GameObject pPrefab)
    {
        pPrefab = GameUtil.AddChild(pParent, pPrefab);
        GameUtil.SetChildrenDepth(pPrefab.transform, m_nDepth + 100);
        return pPrefab;
    }

    public GameObject Init_IUI(GameObject prefab)
    {
        bool bFirstIUI = false;
        // The root is built only once per singleton lifetime, and m_Inited records this for
        // IsShow.
        if (m_MyRoot == null)
        {
            m_Inited = true;
            bFirstIUI = true;
            //寻找顶级Root
            ((IUI)instance).FindUIRoot();

            m_MyRoot = new GameObject();
            m_MyRoot.name = ToString();
            Transform trans = m_MyRoot.transform;

            trans.parent = m_UIRoot.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            m_MyRoot.layer = m_UIRoot.layer;

            UIMgr.instance.Add((IUI)s_Instance);
            m_pUIPanel = m_MyRoot.GetComponent<UIPanel>();
            if (m_pUIPanel == null)
            {
                m_pUIPanel = m_MyRoot.AddComponent<UIPanel>();
            }
        }

        prefab = GameUtil.AddChild(m_MyRoot, prefab);
        if (bFirstIUI)
        {
            RestDepth();
        }
        else
        {
            // With m_nDepth 10, a second prefab gets depth 210, above children added through
            // AddChildPrefab at 110.
            GameUtil.SetChildrenDepth(prefab.transform, m_nDepth + 200);
        }
        return prefab;
    }

    public GameObject AddPrefab(string strPath)
    {
        GameObject Prefab = (GameObject)AssetManager.Instance.LoadRes(strPath, typeof(GameObject), false);
        Prefab = Init_IUI(Prefab);
        return Prefab;
    }
    public GameObject AddPrefabLocalWay(string strPath)
    {
        GameObject Prefab = (GameObject)Resources.Load(strPath, typeof(GameObject));
        Prefab = Init_IUI(Prefab);

        return Prefab;
    }

    public void EnableBackground(float fAlpha = 1f)
    {
        if (m_MyRoot == null)
        {
            return;
        }
        // A background that already exists is only reactivated, so repeated calls do not stack
        // copies.
        if (m_Background != null)
        {
            m_Background.SetActive(true);
            return;
        }
        GameObject background = (GameObject)AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Basis/UI_Background.prefab", typeof(GameObject), false);
        m_Background = GameUtil.AddChild(m_MyRoot, background);
        GameUtil.SetChildrenDepth(m_Background.transform, m_nDepth + 1);
    }

    public void DisableBackground()
    {
        if (m_Background != null)
        {
            m_Background.SetActive(false);
        }
    }

    public void EnabledBlurBackground()
    {
        if (m_MyRoot == null)
        {
            return;
        }

        // Unlike EnableBackground, each call adds a new blur instance. It fades from alpha 0 to 1
        // over 0.5 seconds at depth m_nDepth.
        GameObject blurBackground = (GameObject)AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/UIBlurBackground.prefab", typeof(GameObject), false);
        GameObject blurBackgroundInstance = GameUtil.AddChild(m_MyRoot, blurBackground);
        blurBackgroundInstance.GetComponent<UITexture>().alpha = 0;
        TweenAlpha.Begin(blurBackgroundInstance, 0.5f, 1);

        GameUtil.SetChildrenDepth(blurBackgroundInstance.transform, m_nDepth);
    }

    void OnCloseInBg(GameObject go)
    {
        Hide();
    }

    public void EnableBgCanClose()
    {
        if (m_MyRoot == null)
        {
            return;
        }
        if (m_Background != null)
        {
            // Needs EnableBackground to have run first, and its prefab must hold a child named
            // "Background". Clicking it calls Hide, which by default destroys the window.
            UIEventListener.Get(m_Background.transform.Find("Background").gameObject).onClick = OnCloseInBg;
        }
    }
    public bool IsShow()
    {
        if (m_Inited == false)
        {
            return false;
        }
        if (m_MyRoot == null)
        {
            return false;
        }
        if (m_MyRoot.activeSelf == false)
        {
            return false;
        }
        return true;
    }
    public virtual void Hide()
    {
        DestoryMyself();
    }

    static T s_Instance = default(T);
    public static T instance
    {
        get
        {
            // DestoryMyself clears this field, so the first access after a teardown creates a new
            // T with fresh fields.
            if (s_Instance == null)
            {
                s_Instance = new T();
            }
            return s_Instance;
        }
    }


    TimerMgr m_TimerMgr = new TimerMgr();
    public virtual void Update()
    {
        m_TimerMgr.Update();
    }

    public virtual void OnDestroyMyself()
    {
    }
    public void DestoryMyself()
    {
        // Calls after the first do nothing, because s_Instance is already cleared.
        if (s_Instance != null)
        {
            OnDestroyMyself();
            UIMgr.instance.Remove((IUI)s_Instance);
            if (m_MyRoot != null)
            {
                // The root is destroyed after m_fDelayDestoryTime seconds.
                GameObject.Destroy(m_MyRoot, m_fDelayDestoryTime);
            }
            m_Inited = false;
            s_Instance = default(T);
            
        }
    }
    public string Name()
    {
        return this.ToString();
    }
    /// <summary>
    /// Never set in this class, so IsMainCityUI and VisiableControl return false unless a derived
    /// class assigns them.
    /// </summary>
    protected bool m_bVisiableControl;
    protected bool m_bIsMainCityUI;
}
