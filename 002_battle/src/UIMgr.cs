/*
 * Tracks open UIs in a shared list and assigns each a draw depth when it is added. Names in a
 * fixed table get their preset depth; others get 1000 above the deepest non-fixed UI. It also
 * tracks the deepest UI whose config marks it a window. Adding a visibility-controlling UI hides
 * the other windows, and removing one reactivates the top window or, failing that, every UI. When
 * a window is removed and only main-city UIs remain, each is told to return to the main city and
 * resources are released.
 */
using System.Collections.Generic;

public class UIMgr
{
    public delegate void HandleFuncDelegate(IUI pUI);

    private static UIMgr s_Instance;

    /// <summary>
    /// Every open UI in the order added; the passes below iterate a ToArray copy, so callbacks can
    /// change the list without disturbing the loop.
    /// </summary>
    private readonly List<IUI> m_UIList = new List<IUI>();

    //key = ui name, value = depth
    private readonly Dictionary<string, int> m_FixedDepthList = new Dictionary<string, int>();

    private IUI m_pTopUI;
    private IUI m_pTopWindowUI;

    private const int INIT_DEPTH = 100;
    /// <summary>
    /// Depth the next non-fixed UI receives; it is reset to 100 when no non-fixed UI is open.
    /// </summary>
    private int m_nCurrDepth = INIT_DEPTH;


    public UIMgr()
    {
        // Depths rise in steps of 500, from 20500 for UIForceGuide to 24000 for UILoadLevel.
        int nPopupUIDepth = 20000;
        m_FixedDepthList.Add("UIForceGuide", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UISecretTip", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UIMsgBox", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UIWaiting", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UIMsgTips", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UIShowText", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UIFloatTips", nPopupUIDepth += 500);
        m_FixedDepthList.Add("UILoadLevel", nPopupUIDepth += 500);

        // These names sit at depth 0, below every non-fixed UI, and are left out of top-UI
        // tracking like the popup names.
        int nNormalUIDepth = 0;
        m_FixedDepthList.Add("UIMainBack", nNormalUIDepth);   //名动的主UI
        m_FixedDepthList.Add("UIMainTowerTips", nNormalUIDepth);  //迷雾森林主UI
        m_FixedDepthList.Add("UIMainMask", nNormalUIDepth);
        m_FixedDepthList.Add("UIChat", nNormalUIDepth);
    }

    public static UIMgr instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new UIMgr();
            }

            return s_Instance;
        }
    }

    public int UIMaxDepth
    {
        get
        {
            return m_nCurrDepth;
        }
    }

    public IUI GetTopUI()
    {
        return m_pTopUI;
    }

    /// <summary>
    /// 得到最上层,且是窗口的UI, 如果没有找到返回空
    /// </summary>
    /// <returns></returns>
    public IUI GetTopWindowUI()
    {
        return m_pTopWindowUI;
    }

    private void CalcTopWindow()
    {
        // Scans all UIs, fixed ones included, and keeps the deepest window; on equal depth the
        // earlier one stays.
        m_pTopWindowUI = null;
        IUI[] UIarray = m_UIList.ToArray();
        for (int i = 0; i < UIarray.Length; i++)
        {
            IUI cur = UIarray[i];
            if (IsWindow(cur.Name()) == true)
            {
                if (m_pTopWindowUI == null || cur.GetDepth() > m_pTopWindowUI.GetDepth())
                {
                    m_pTopWindowUI = cur;
                }
            }
        }
    }

    /// <summary>
    /// 得到最上面的ui和下一布局的depth
    /// </summary>
    /// <returns></returns>
    private void CalcTopAndCurrDepth()
    {
        // Fixed-depth UIs are ignored, so a UI at 24000 never moves the counter; for example, a
        // top non-fixed UI at 1100 makes the next depth 2100.
        m_pTopUI = null;
        m_nCurrDepth = INIT_DEPTH;
        IUI[] UIarray = m_UIList.ToArray();
        for (int i = 0; i < UIarray.Length; i++)
        {
            IUI cur = UIarray[i];

            if (m_FixedDepthList.ContainsKey(cur.Name()))
            {
                continue;
            }

            if (m_pTopUI == null || cur.GetDepth() > m_pTopUI.GetDepth())
            {
                m_pTopUI = cur;
            }
        }

        if (m_pTopUI != null)
        {
            m_nCurrDepth = m_pTopUI.GetDepth() + 1000;
        }
    }

    private void SetShowMain()
    {
        WindowCfg cfg = m_pTopWindowUI != null ? ICfgHelper<WindowCfgHelper, WindowCfg>.instance.GetCfg(m_pTopWindowUI.Name()) : null;
        if (m_pTopWindowUI != null && cfg != null)
        {
        }
    }

    public bool IsWindow(string windowName)
    {
        // A name with no config entry is treated as a non-window.
        WindowCfg cfg = ICfgHelper<WindowCfgHelper, WindowCfg>.instance.GetCfg(windowName);
        if(cfg == null)
        {
            return false;
        }

        return cfg.bIsWindow;
    }

    public void Add(IUI ui)
    {
        UnityEngine.Debug.LogWarning("Add UI:" + ui.Name() + ", Depth:" + m_nCurrDepth);

        m_UIList.Add(ui);
        // Recomputed with the new UI already listed, using whatever depth it reports before
        // SetDepth below.
        CalcTopAndCurrDepth();

        //设置depth, 在NonFixedUIDepth之下的设置
        if (m_FixedDepthList.ContainsKey(ui.Name()))
        {
            ui.SetDepth(m_FixedDepthList[ui.Name()]);
        }
        else
        {
            ui.SetDepth(m_nCurrDepth);
        }

        // A visibility-controlling UI deactivates the root of every other window; non-window UIs
        // stay shown.
        if (ui.VisiableControl() == true)
        {
            //隐藏前面的ui
            IUI[] UIArray = m_UIList.ToArray();
            for (int i = 0; i < UIArray.Length; i++)
            {
                if (ui != UIArray[i])
                {
                    if (UIArray[i].MyRoot() != null && IsWindow(UIArray[i].Name()) == true)
                    {
                        UIArray[i].MyRoot().SetActive(false);
                    }
                }
            }
        }

        CalcTopWindow();
        SetShowMain();

        // 非固定UI的打开
        if (!m_FixedDepthList.ContainsKey(ui.Name()) && IsWindow(ui.Name()))
        {
            IUI[] UIArray = m_UIList.ToArray();
            for (int i = 0; i < UIArray.Length; i++)
            {
                UIArray[i].OnOpenNonFixedUI();
            }
        }
    }

    public void Remove(IUI ui)
    {
        UnityEngine.Debug.LogWarning("m_UIList.Remove  " + ui.Name());

        // The top UI and depth counter change only if the UI was in the list; the top window is
        // recomputed either way.
        if (m_UIList.Remove(ui))
        {
            CalcTopAndCurrDepth();
        }
        CalcTopWindow();

        IUI[] UIarray = m_UIList.ToArray();

        // If the top window controls visibility, only its root is reactivated; otherwise every
        // remaining UI root is shown again.
        if (ui.VisiableControl() == true)
        {
            //不是窗口的显示， 不影响其它ui
            bool bTopWindow = false;
            IUI pTopWindow = GetTopWindowUI();
            if (pTopWindow != null && pTopWindow.VisiableControl() == true)
            {
                if (pTopWindow.MyRoot() != null)
                {
                    pTopWindow.MyRoot().SetActive(true);
                }
                bTopWindow = true;
            }
            if (bTopWindow == false)
            {
                for (int i = 0; i < UIarray.Length; i++)
                {
                    if (UIarray[i].MyRoot() != null)
                    {
                        UIarray[i].MyRoot().SetActive(true);
                    }
                }
            }
        }

        {//检查是否需要回到主城
            // Counts remaining UIs that are not main-city UIs. Zero, as with an empty list,
            // triggers the return-to-main-city notice only when the removed UI was a window.
            int iNonMainUi = 0;
            for (int i = 0; i < UIarray.Length; ++i)
            {
                if (!(UIarray[i]).IsMainCityUI())
                {
                    iNonMainUi += 1;
                }
            }

            if (0 == iNonMainUi && IsWindow(ui.Name()))
            {
                //通知主UI要回到主城;
                for (int i = 0; i < UIarray.Length; i++)
                {
                    UIarray[i].OnBackToMainCity();
                }

                GameUtil.ReleaseRes();
            }

            SetShowMain();
        }
    }

    public void Update()
    {
        // Runs each UI's Update once per call, in the order added.
        IUI[] UIarray = m_UIList.ToArray();
        for (int i = 0; i < UIarray.Length; i++)
        {
            UIarray[i].Update();
        }
    }

    public void OnDestoryAllUI()
    {
        IUI[] UIarray = m_UIList.ToArray();
    }
}
