/*
 * The VIP privilege page embedded in the VIP view. It shows one VIP level at a time, held in
 * m_nIndex. UpdateUI starts at the player's level. The left and right buttons step the level by
 * one. UpdateIndex then redraws the description lines, the arrow visibility and the gift section,
 * in that order. Description lines are pooled label objects in vipWordCache, grown on demand and
 * hidden before each redraw. ViewWillDestroy destroys the pool and tears down the gift part.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

/// <summary>
/// Clss Description:嵌入在VipView中的特权界面；具体实现游戏中的VIP.
/// </summary>
public class PartPrivilege
{
    private Transform m_Transform;
    public Transform transform
    {
        get { return m_Transform; }
    }
    private GameObject m_BtnLeft,m_BtnRight;
    private UILabel m_VipMiddle;
    private GameObject m_Left, m_Right;

    private UITexture m_PrivilegeIcon;

    /// <summary>
    /// VIP level currently displayed. It is 1 or more after UpdateUI, and the arrows move it by
    /// exactly one step.
    /// </summary>
    private int m_nIndex;
    private PartVipGift partVipGift;

    // 特权描述.
    private UITable wordContainer;
    private UIScrollView scrollView;                  //滑动条
    private string partVipWordPrefabPath = "Assets/UIPrefab/MainCity/Vip/Part_VipUpgrage.prefab";
    /// <summary>
    /// Description line objects indexed by line position. Entries are only appended, and are
    /// removed only in ViewWillDestroy.
    /// </summary>
    private List<GameObject> vipWordCache = new List<GameObject>();
    
    public PartPrivilege(Transform parent, GameObject vipGiftContainer)
    {
        partVipGift = new PartVipGift(vipGiftContainer);

        m_Transform = parent;

        m_Left = transform.Find("left").gameObject;
        m_Right = transform.Find("right").gameObject;
        m_BtnLeft = transform.Find("left/Btn").gameObject;
        m_BtnRight = transform.Find("right/Btn").gameObject;
        m_VipMiddle = transform.Find("midVip").GetComponent<UILabel>();

        m_BtnLeft.GetComponent<UIButton>().SetClickEvent(() =>
        {
            this.BtnLeftOnClick();
        });

        m_BtnRight.GetComponent<UIButton>().SetClickEvent(() =>
        {
            this.BtnRightOnClick();
        });

        wordContainer = transform.Find("Scroll View/Table").GetComponent<UITable>();
        scrollView = transform.Find("Scroll View").GetComponent<UIScrollView>();

        //特权图标.
        m_PrivilegeIcon = transform.Find("PrivilegeIcon").GetComponent<UITexture>();
    }

    /// <summary>
    /// Gets the word from word cache.
    /// </summary>
    /// <returns>The word from word cache.</returns>
    /// <param name="index">Index.</param>
    /// 从特权描述缓存中取一个描述对象.
    private GameObject GetWordFromWordCache(int index)
    {
        // A miss appends one new object at position Count. That object matches the requested index
        // only when indices are asked for in increasing order from 0, as UpdateWordContainer does.
        if (index >= vipWordCache.Count)
        {
            //缓存没有，则创建并返回.
            var vipWordGameObject = UIUtility.AddChildToTarget(wordContainer.gameObject, UIPoolManager.Instance.GetUIPrefab(partVipWordPrefabPath, ViewID.Vip), false, ViewID.Invaild);
            vipWordCache.Add(vipWordGameObject);
            return vipWordGameObject;
        }
        else
        {
            //缓存中有，则直接返回.
            return vipWordCache[index];
        }
    }

    //刷新界面显示数据.
    public void UpdateUI()
    {
        m_nIndex = NSGameData.GameData.MainRole.Vip;
        // A player at VIP 0 is shown level 1's privileges. For example, Vip = 0 gives m_nIndex =
        // 1, and the left arrow is hidden.
        m_nIndex = m_nIndex != 0 ? m_nIndex : 1;

        UpdateIndex();
    }

    // 刷新特权描述.
    private void UpdateWordContainer(PrivilegeCfg cfg)
    {
        // Hide every pooled line first, so lines left over from a longer level stay hidden. For
        // example, 5 lines before and 3 now leaves slots 3 and 4 inactive.
        this.HideAddWord();

        var pattern = cfg.VipViewColorPattern();
        string desc;
        // Level 1 uses the VIP_DESC_ONE text, which fills only [1] with the recharge count. Other
        // levels also fill [2] with level m_nIndex - 1, so level 3 mentions level 2. Each piece is
        // wrapped in an NGUI [color]...[-] tag.
        if (m_nIndex == 1)
        {
            desc = string.Format("[{0}]{1}[-]", pattern.colorNormal, ChineseCfgHelper.instance.GetString("VIP_DESC_ONE"));
            desc = desc.Replace("[1]", string.Format("[{0}]{1}[-]", pattern.colorHightLight, cfg.rechargeCount));
        }
        else
        {
            desc = string.Format("[{0}]{1}[-]", pattern.colorNormal, ChineseCfgHelper.instance.GetString("VIP_DESC"));
            desc = desc.Replace("[1]", string.Format("[{0}]{1}[-]", pattern.colorHightLight, cfg.rechargeCount));
            desc = desc.Replace("[2]", string.Format(CodeChineseHelper.instance.GetCfg("1042").Text, pattern.colorHightLight, m_nIndex - 1));
        }


        // '_' is the line separator. For example, a header "A" joined to a colored description
        // "B_C" splits into three lines, A, B and C, which use cache slots 0 to 2.
        desc += "_";
        desc += cfg.DescWithColor(pattern);

        string[] words = desc.Split('_');
        for (int i = 0; i < words.Length; i++)
        {
            var word = GetWordFromWordCache(i);
            word.SetActive(true);
            word.FindCom("Label").GetComponent<UILabel>().text = words[i];
        }

        //设置图标.
        string textureName = cfg.VIPPicture;
        m_PrivilegeIcon.mainTexture = AssetManager.Instance.LoadRes("Assets/Textures/UI/SmallTex/" + textureName, typeof(Texture), false) as Texture2D;

        // The table is re-laid out after lines are shown, hidden or changed in length.
        wordContainer.repositionNow = true;
    }

    //隐藏所有特权描述.
    private void HideAddWord()
    {
        foreach (var wordCache in vipWordCache)
        {
            wordCache.SetActive(false);
        }
    }

    //某一级VIP的显示.
    private void UpdateLeftAndRightStatus()
    {
        // The middle label is set only for levels from 1 to MAX_VIP. Outside that range it keeps
        // its previous text.
        if (m_nIndex > 0 && m_nIndex <= VipView.MAX_VIP)
        {
            m_Left.SetActive(true);
            m_Right.SetActive(true);
            m_VipMiddle.text = CodeChineseHelper.instance.GetCfg("261").Text + " " + m_nIndex.ToString() + " "  + CodeChineseHelper.instance.GetCfg("1043").Text;
        }
        // The arrows are hidden at the edges, so clicks cannot step below 1 or above MAX_VIP. At
        // level 1 only the right arrow shows; at MAX_VIP only the left one shows.
        if (m_nIndex <= 1)
        {
            m_Left.SetActive(false);
        }
        if (m_nIndex >= VipView.MAX_VIP)
        {
            m_Right.SetActive(false);
        }
    }

    //当前VIP等级.
    private void UpdateIndex()
    {
        // The privilege config for the level feeds the description. The arrows and the gift
        // section are refreshed from the same m_nIndex.
        var cfg = VipCfgHelper.Instance.GetCfg(m_nIndex);
        UpdateWordContainer(cfg);
        UpdateLeftAndRightStatus();
        this.partVipGift.UpdateView(m_nIndex);
    }

    /// <summary>
    /// 显示上一个VIP特权
    /// </summary>
    private void BtnLeftOnClick()
    {
        m_nIndex--;
        UpdateIndex();
        // The scroll view goes back to the top so the new level's text starts at its first line.
        scrollView.ResetPosition();
    }

    /// <summary>
    /// 显示下一个VIP特权
    /// </summary>
    private void BtnRightOnClick()
    {
        m_nIndex++;
        UpdateIndex();
        scrollView.ResetPosition();
    }

    public bool Active
    {
        set
        {
            transform.gameObject.SetActive(value);
        }
    }

    //关闭界面释放缓存
    public void ViewWillDestroy()
    {
        // Pooled lines are destroyed and the list is cleared, so a later redraw builds fresh
        // objects.
        foreach (var vipWordGameObject in vipWordCache)
        {
            GameObject.Destroy(vipWordGameObject);
        }
        vipWordCache.Clear();
        partVipGift.ViewWillDestroy();
    }

    //立即改变VIP等级界面.
    public void SetVipIndexAndShow(int vipLevel)
    {
        // The level is used as given, with no clamping. The arrows are still shown or hidden from
        // this value.
        m_nIndex = vipLevel;
        UpdateIndex();
        scrollView.ResetPosition();
    }
}
