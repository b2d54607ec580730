/*
 * Entry screen with three PvP buttons, named Zuo, ZhongJian and You in the hierarchy, on the left,
 * middle and right. Each is tied to a type code, 21, 22 or 23, which IsCopyOpen maps to the ARENA,
 * PEAK_ARENA and HONOUR_VALLEY open-level checks. OnShowView wires the back button and labels each
 * button from the PVP copy entry list by index. It also greys out locked buttons, binds clicks to
 * SelectItems and registers red-point listeners. Finally it decides whether the right button shows
 * and where the other two sit. Show stores a static flag that OnShowView reads to also open Lua
 * view 395.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using NSGameData;
using InterLayer;


public class UIPVPEntry : UIBaseView
{
    private GameObject m_BtnBack = null;
    Transform m_GridPVP = null;
    GameObject m_ItemPVP = null;

    /// <summary>
    /// Static, so the flag is shared by all instances and keeps its value until the next Show call.
    /// </summary>
    static bool isShow = false;
    public static UIPVPEntry Show(bool show = false)
    {          
        isShow = show;
        UIManager.Instance.ShowView<UIPVPEntry>(ViewID.UIPVPEntry);
        return (uiManager.GetView(ViewID.UIPVPEntry)) as UIPVPEntry;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        m_BtnBack = gameObject.FindCom("FanHui");

        UIButton backBtn = gameObject.FindThenScript<UIButton>("FanHui");
        backBtn.SetClickEvent(delegate ()
        {
            uiManager.CloseView(ViewID.UIPVPEntry);
        });

        List<CONFIG_pve.copyEntry> pveCopyEntryList = CopyInfoCfgHelper.Instance.GetPVPCopyEntryList();

        Transform trans = this.transform;

        //  竞技场
        GameObject leftGO = trans.Find("Zuo").gameObject;
        UIButton leftBtn = leftGO.FindThenScript<UIButton>(string.Empty);
        CONFIG_pve.copyEntry copyEntry = null;
        // If the list has fewer entries than this index, copyEntry stays null and UpdateBtnState
        // writes an empty name.
        if (pveCopyEntryList != null && pveCopyEntryList.Count > 0)
        {
            copyEntry = pveCopyEntryList[0];
        }
        // The label and grey state are set before the click is bound. Locked buttons still receive
        // clicks, and SelectItems handles them.
        UpdateBtnState(leftGO, copyEntry, 21);
        if (leftBtn != null)
        {
            leftBtn.SetClickEvent(() =>
            {
                leftEntryBtnOnClicked();
            });
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "leftGO == null || leftBtn == null");
        }

        //  巅峰竞技
        GameObject midGO = trans.Find("ZhongJian").gameObject;
        UIButton midBtn = midGO.FindThenScript<UIButton>(string.Empty);
        copyEntry = null;
        if (pveCopyEntryList != null && pveCopyEntryList.Count > 1)
        {
            copyEntry = pveCopyEntryList[1];
        }
        UpdateBtnState(midGO, copyEntry, 22);
        if (midBtn != null)
        {
            midBtn.SetClickEvent(() =>
            {
                midEntryBtnOnClicked();
            });
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "midGO == null || midBtn == null");
        }

        //  荣耀峡谷
        GameObject rightGO = trans.Find("You").gameObject;
        copyEntry = null;
        if (pveCopyEntryList != null && pveCopyEntryList.Count > 2)
        {
            copyEntry = pveCopyEntryList[2];
        }
        UpdateBtnState(rightGO, copyEntry, 23);
        UIButton rightBtn = rightGO.FindThenScript<UIButton>(string.Empty);
        if (rightBtn != null)
        {
            rightBtn.SetClickEvent(() =>
            {
                rightEntryBtnOnClicked();
            });
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "rightGO == null || rightBtn == null");
        }

        // The right button's visibility is set here from the AppReview CDKEY switch, and set again
        // by SetAttachBtnIsOpen at the end of this method.
        bool showCDKEY = CONFIG_AppReview.AppReview.GetOpenStateByType(CONFIG_AppReview.AppReview.funType.OPEN_CDKEY);
        rightGO.SetActive(showCDKEY);

        SetRedPointState();

        if (isShow)
        {
            GameFramework.UIManager.Instance.ShowLuaView(395);
        }

        // The IsOpen text configured under the right button's name is parsed with int.Parse, which
        // throws on non-numeric text.
        SetAttachBtnIsOpen(int.Parse(OpenFuncHelper.instance.GetCfg(rightGO.name).IsOpen), rightGO, leftBtn.gameObject, midGO.gameObject);

    }
    /// <summary>
    /// 设置附加是否开启
    /// </summary>
    /// <param name="isOpen"></param>
    /// <param name="rightGo"></param>
    /// <param name="leftBtn"></param>
    /// <param name="midGO"></param>
    public void SetAttachBtnIsOpen(int isOpen,GameObject rightGo,GameObject leftBtn,GameObject midGO)
    {
        // With value 1, all three buttons show, with the middle one at the origin and the left one
        // at -310. With any other value, the right button is hidden and the remaining two sit at
        // -205.75 and 199.
        if (isOpen == 1)
        {
            rightGo.SetActive(true);
            midGO.transform.localPosition = Vector3.zero;
            leftBtn.transform.localPosition = new Vector3(-310,0,0);
        }
        else {
            rightGo.SetActive(false);
            midGO.transform.localPosition = new Vector3(199, 0, 0);
            leftBtn.transform.localPosition = new Vector3(-205.75f, 0,0);
        }
    }
  
    private void leftEntryBtnOnClicked()
    {
        SelectItems(21);
    }

    private void midEntryBtnOnClicked()
    {
        SelectItems(22);
    }

    private void rightEntryBtnOnClicked()
    {
        SelectItems(23);
    }

    /// <summary>
    /// Only the background texture is greyed; the button itself is not disabled.
    /// </summary>
    private void DisableItem(GameObject item)
    {
        Transform trans = item.transform;
        UITexture bgTex = trans.Find("BgTexture").gameObject.GetComponent<UITexture>();
        GameUtil.GrayTexture(bgTex);
    }

    private void UpdateBtnState(GameObject item, CONFIG_pve.copyEntry cfg, int type)
    {
        // If Label2 is missing, the method returns before the lock text and greying are applied.
        UILabel nameLabel = item.FindThenScript<UILabel>("Label2");
        if (nameLabel == null) return;

        nameLabel.text = cfg != null ? cfg.name : string.Empty;

        bool isOpen = IsCopyOpen(type);

        UILabel textLbl = item.FindThenScript<UILabel>("Label1");
        textLbl.gameObject.SetActive(!isOpen);
        if (textLbl != null)
        {
            string str = string.Empty;

            // Each type code selects a key into the openLevelLimit config, whose minLevel fills
            // the lock message.
            if (type == 21)
            {
                str = "21";
            }
            else if (type == 22)
            {
                str = "25";
            }
            else if (type == 23)
            {
                str = "78";
            }

            // Text 341 is the default. When the entry is locked and its level-limit config exists,
            // text 342 formatted with minLevel replaces it.
            string desc = CodeChineseHelper.instance.GetCfg("341").Text;

            if ((type == 21 || type == 22 || type == 23) && !isOpen)
            {
                var levelLimitCfg = CONFIG_openLevelLimit.openLevelLimit.GetByKey(str);
                if (levelLimitCfg != null)
                {
                    desc = string.Format(CodeChineseHelper.instance.GetCfg("342").Text, levelLimitCfg.minLevel);
                }
                else
                {
                    desc = CodeChineseHelper.instance.GetCfg("341").Text;
                }
            }
            
            textLbl.text = desc;
        }

        if (isOpen == false)
        {
            DisableItem(item);
        }
    }


    /// <summary>
    /// Passes false to CheckOpenIsTips, while SelectItems passes true on click. Any type other than
    /// 21, 22 or 23 is reported as not open.
    /// </summary>
    private bool IsCopyOpen(int type)
    {
        bool isOpen = false;
        if (type == 21)
        {
            isOpen = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.ARENA, false);
        }
        else if (type == 22)
        {
            isOpen = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.PEAK_ARENA, false);
        }
        else if (type == 23)
        {
            isOpen = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.HONOUR_VALLEY, false);
        }
        return isOpen;
    }

    /// <summary>
    /// Open types go straight to their screen. For 23 the check is repeated with true, and a Career
    /// of 0 shows message 699 and stops, before HonourValleyControl.Start runs in Lua. Locked types
    /// call CheckOpenIsTips with true. For 23, if that check returns true, the same career check
    /// and Lua start follow as in the open branch.
    /// </summary>
    private void SelectItems(int type)
    {
        bool isOpen = IsCopyOpen(type);
        if (isOpen == true)
        {
            if (type == 21)
            {
                ArenaMgr.instance.EnterArenaMainView();
            }
            else if (type == 22)
            {
                PeakArena.PeakArenaDataMgr.PeakArenaLogic.ShowPeakArenaView();
            }
            else if (type == 23)
            {
                bool k_IsTips = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.HONOUR_VALLEY, true);
                if (k_IsTips == false)
                {
                    return;
                }
                if ((int)NSGameData.GameData.MainRole.Career == 0)
                {
                    UIMsgBox.Show(CodeChineseHelper.instance.GetCfg("699").Text, "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
                    return;
                }
                LuaManager.Instance.CallFunction("HonourValleyControl.Start", null);
            }

        }
        else
        {
            if (type == 21)
            {
                OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.ARENA, true);
            }
            else if (type == 22)
            {
                OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.PEAK_ARENA, true);
            }
            else if (type == 23)
            {
                bool k_IsTips = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.HONOUR_VALLEY, true);
                if (k_IsTips == false)
                {
                    return;
                }
                if ((int)NSGameData.GameData.MainRole.Career == 0)
                {
                    UIMsgBox.Show(CodeChineseHelper.instance.GetCfg("699").Text, "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
                    return;
                }
                LuaManager.Instance.CallFunction("HonourValleyControl.Start", null);
            }
        }
    }

    public void UpdateArenaPlace(int place, int copyType)
    {
        // Walks the grid children in order and stops at the first one whose stored copy entry has
        // the given copyType.
        for (int i = 0; i < m_GridPVP.childCount; i++)
        {
            GameObject item = m_GridPVP.GetChild(i).gameObject;
            CONFIG_pve.copyEntry cfg = item.GetComponent<tagUserData>().m_objValue as CONFIG_pve.copyEntry;
            if (cfg.copyType == copyType)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Links the left hot point to PVP_ENTRY_WINDOW_ARENA and the middle one to
    /// HOME_WINDOW_PEAK_ARENA. Each callback sets visibility from the node's "default" state. The
    /// right button has no red point.
    /// </summary>
    public void SetRedPointState()
    {
        var redPoint = gameObject.FindCom("Zuo/HotPoint");
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.PVP_ENTRY_WINDOW_ARENA, redPoint,
            (node) =>
            {
                redPoint.SetVisible(node.IsShow("default"));
            });

        var point = gameObject.FindCom("ZhongJian/HotPoint");
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_PEAK_ARENA, point,
            (node) =>
            {
                point.SetVisible(node.IsShow("default"));
            });
    }
}
