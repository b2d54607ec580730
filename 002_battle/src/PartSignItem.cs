/*
 * Drives one cell of a sign-in calendar built from a prefab. Awake resolves the fixed child paths
 * once, and callers then switch status overlays and set the reward picture, box sprite, count
 * label and double-reward badge through small setters. Each setter touches only its own widget, so
 * the caller decides which overlays may be visible together. A tagUserData component added at init
 * carries a string and an int that other code can read back from the cell.
 */
using UnityEngine;
using System;

public class PartSignItem : MonoBehaviour
{
    /// <summary>
    /// Also serves as the already-initialised marker: Init returns early once this is set, which
    /// keeps the later AddComponent from running twice.
    /// </summary>
    private Transform m_Item;

    private GameObject picObj;
    private UISprite boxObj;
    private UISprite pieceObj;
    private UILabel lblNum;
    private UISprite doubleBg;
    private UILabel vipLabel;
    private UILabel doubleLabel;

    private UISprite signYetStatus;
    private UISprite signYetAlreadyStatus;
    private UISprite resignStatus;
    private UISprite currentStatus;
    private UISprite doubleStatus;
    private GameObject effectStatus;
    private GameObject canReceiveStatus;

	private tagUserData userData;

    public static string GetPartSignItemPrefabPath()
    {
        return "Assets/UIPrefab/MainCity/Sign/PART_SignItem.prefab";
    }

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        if (m_Item != null)
        {
            return;
        }
        m_Item = transform;

        // Transform.Find returns null for a missing child, so a prefab lacking any of these paths
        // makes Init throw NullReferenceException.
        picObj = m_Item.Find("Pic").gameObject;
        boxObj = m_Item.Find("Box").GetComponent<UISprite>();
        pieceObj = m_Item.Find("Piece").GetComponent<UISprite>();
        lblNum = m_Item.Find("Number").GetComponent<UILabel>();

        doubleBg = m_Item.Find("DoubleBG").GetComponent<UISprite>();
        vipLabel = m_Item.Find("DoubleBG/VipLabel").GetComponent<UILabel>();
        doubleLabel = m_Item.Find("DoubleBG/DoubleLabel").GetComponent<UILabel>();

        signYetStatus = m_Item.Find("SignYet").GetComponent<UISprite>();
        signYetAlreadyStatus = m_Item.Find("SignYet/Already").GetComponent<UISprite>();
        resignStatus = m_Item.Find("ReSign").GetComponent<UISprite>();
        currentStatus = m_Item.Find("Current").GetComponent<UISprite>();
        doubleStatus = m_Item.Find("Double").GetComponent<UISprite>();
        effectStatus = m_Item.Find("fx_liuguang").gameObject;
        canReceiveStatus = m_Item.Find("CanReceive").gameObject;

        // Added only once per cell, because the m_Item guard stops a second Init.
        userData = this.gameObject.AddComponent<tagUserData>();
    }

    public void SetPic(string value)
    {
        GameUtil.SetAtlas(picObj, value, null, ViewID.Invaild);
    }

    public void SetBox(string value)
    {
        // Setting a sprite name also makes the box visible; nothing in this class hides it again.
        boxObj.gameObject.SetActive(true);
        boxObj.spriteName = value;
    }

    public void SetBoxAtlas(UIAtlas value)
    {
        boxObj.atlas = value;
    }

    public void SetPiece(bool value)
    {
        pieceObj.gameObject.SetActive(value);
    }

    public  void SetUserData(string value1,int value2)
    {
        userData.m_strValue = value1;
        userData.m_nValue = value2;
    }

    public tagUserData GetUserData()
    {
        return userData;
    }

    public void SetDoubleBGActive(bool value)
    {
        //屏蔽商店相关
        if (CONFIG_AppReview.AppReview.GetVipOpenState() == false)
        {
            doubleBg.gameObject.SetActive(false);
            return;
        }
        doubleBg.gameObject.SetActive(value);
    }

    public void SetVipLabel(string value)
    {
        vipLabel.text = value;
    }
    /// <summary>
    /// 今日已签到
    /// </summary>
    /// <param name="value"></param>
    public void SetSignYet(bool value)
    {
       
        signYetStatus.gameObject.SetActive(value);
    }

    public void SetDouble(bool value)
    {
        doubleStatus.gameObject.SetActive(value);
    }

    public void SetResign(bool value)
    {
        resignStatus.gameObject.SetActive(value);
    }

    public void SetCurrent(bool value)
    {
        currentStatus.gameObject.SetActive(value);
    }

    public void SetEffectStatus(bool value)
    {
        // The flowing effect and the CanReceive marker are always shown or hidden together.
        effectStatus.gameObject.SetActive(value);
        canReceiveStatus.gameObject.SetActive(value);
    }
    /// <summary>
    /// 已经签到（过去时）
    /// </summary>
    /// <param name="value"></param>
    public void SetSignYetAlreadyStatus(bool value)
    {
        // Unlike SetSignYet, this toggles only the Already child inside the SignYet node, so its
        // visibility also depends on the parent being active.
        signYetAlreadyStatus.gameObject.SetActive(value);
    }

    public void SetNumber(string value)
    {
        lblNum.text = value;
    }
}
