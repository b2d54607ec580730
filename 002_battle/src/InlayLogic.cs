/*
 * Static handlers that open and close the inlay screen and its description popup, and that turn
 * button clicks into UI updates or NetMsg_Inlay requests for the selected role. Every public
 * method first asks CSharpFunctionToLua.Check about its own class and method name; when that
 * returns true the call is forwarded to Lua and the C# body is skipped. Most handlers fetch the
 * open UIInlayView from UIManager by ViewID.UIInlay and read its selectRole and selectItem.
 * InlayDesLogic instead keeps the popup it opened in a static field. Before an inlay request is
 * sent, the role's current inlay count is stored in oldInlayingIndex.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class InlayDesLogic
{
    private static UIInlayDesView view;

    public static void show()
    {
        if (CSharpFunctionToLua.Check("InlayDesLogic", "show")) { CSharpFunctionToLua.CallLuaFunction("InlayDesLogic", "show"); return;}
        view = UIInlayDesView.Show();
        view.ShowInfo();
    }

    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("InlayDesLogic", "CloseShow")) { CSharpFunctionToLua.CallLuaFunction("InlayDesLogic", "CloseShow"); return;}
        // The close goes through UIManager only when the view tests true; the field is cleared
        // either way.
        if (view)
        {
            UIManager.Instance.CloseView(view);
        }
        view = null;
    }

    public static void OnButtonBackClose(GameObject source)
    {
        if (CSharpFunctionToLua.Check("InlayDesLogic", "OnButtonBackClose")) { CSharpFunctionToLua.CallLuaFunction("InlayDesLogic", "OnButtonBackClose", source); return;}
        CloseShow();
    }
}


public class InlayLogic
{
    //下放消息时记录旧的镶嵌个数
    public static int oldInlayingIndex;

    public static void show(string templateID)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "show")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "show", templateID); return;}
        // When the HERO_Inlay open-level check fails, nothing is opened.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.HERO_Inlay))
        {
            return;
        }
        // A null or empty template id falls back to the main role's, so show(null) opens the
        // screen on the main role.
        if (string.IsNullOrEmpty(templateID))
        {
            templateID = NSGameData.GameData.MainRole.TemplateId;
        }

        UIInlayView.Show(templateID);
    }

    //当UI恢复时 调用
    public static void OnInLayViewRecover(GameFramework.View view)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnInLayViewRecover")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnInLayViewRecover", view); return;}
        view = view as UIInlayView;
    }

    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "CloseShow")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "CloseShow"); return;}
        UIManager.Instance.CloseView(ViewID.UIInlay);
    }

    public static void OnButtonBackClose(GameObject source)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnButtonBackClose")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnButtonBackClose"); return;}
        CloseShow();
    }

    public static void ShowInfo(string templateID)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "ShowInfo")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "ShowInfo", templateID); return;}
        var view = GetInlayView();
        // ShowInfo and RefreshUI quietly do nothing when the inlay screen is not open.
        if (view == null)
        {
            return;
        }

        view.ShowInfo(templateID);
    }

    public static void OnShuoMingClick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnShuoMingClick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnShuoMingClick"); return;}
        InlayDesLogic.show();
    }

    //界面上的属性信息
    private static UIInlayView GetInlayView()
    {
        UIInlayView view = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        return view;
    }

    public static void OnXieXiaClick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnXieXiaClick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnXieXiaClick", e); return;}
        UIInlayView inlayView = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        // The second argument is 0 here, while OnItemClick passes the clicked icon's ModelId.
        NetMsg_Inlay.XieXiaAll(inlayView.selectRole.UUID, 0);
    }

    public static void OnOneXiangQianClick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnOneXiangQianClick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnOneXiangQianClick", e); return;}
        UIInlayView inlayView = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;

        List<InlayItem> inlayList = NSGameData.GameData.Instance.GetInlayDataList(inlayView.selectRole.UUID);
        if (inlayList != null)
        {
            // The count from before the request is kept in oldInlayingIndex; if no list comes
            // back, the previous value stays.
            oldInlayingIndex = inlayList.Count;
        }

        NetMsg_Inlay.InlayAll(inlayView.selectRole.UUID);
    }

    public static void OnLAndRClick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnLAndRClick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnLAndRClick", e); return;}

        UIInlayView view = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        //添加冷却时间，避免频繁操作带来的影响
        float now = Time.time;
        // Clicks less than one second of Time.time after the last accepted one are ignored;
        // lastTime moves only on accepted clicks.
        if (now - view.lastTime < 1)
            return;
        view.lastTime = now;

        var targetId = string.Empty;
        var activateRoleIds = RoleMgr.ActivateRoleCfgIds;

        //找到当前roleID
        var roleIndex = activateRoleIds.FindIndex(s => s == view.selectRole.TemplateId);
        switch (e.name)
        {
            case "L":
                // Wraps around: with three roles, L from index 0 goes to 2, and R from index 2
                // goes to 0.
                roleIndex = roleIndex == 0 ? activateRoleIds.Count - 1 : roleIndex - 1;
                targetId = activateRoleIds[roleIndex];
                break;
            case "R":
                roleIndex = roleIndex == activateRoleIds.Count - 1 ? 0 : roleIndex + 1;
                targetId = activateRoleIds[roleIndex];
                break;
        }
        // The inlay panel and the role shown by RoleLogic both move to the new template id.
        ShowInfo(targetId);
        RoleLogic.UpdateRole(targetId);
    }

    public static void OnBagItemClick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnBagItemClick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnBagItemClick", e); return;}
        UIInlayView inlayView = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        PartItemIcon item = e.GetComponent<PartItemIcon>();
        // The icon's SlotId serves both as the highlighted gem and as the db id used to look up
        // the selected item data.
        inlayView.SetGemSelected(item.SlotId);
        inlayView.selectItem = NSGameData.GameData.Instance.GetItemDataByDbId(item.SlotId);
        inlayView.showItemInfo();
    }


    public static void OnItemClick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnItemClick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnItemClick", e); return;}
        UIInlayView inlayView = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        PartItemIcon item = e.GetComponent<PartItemIcon>();
        if (item != null)
        {
			NetMsg_Inlay.XieXiaAll(inlayView.selectRole.UUID, item.ModelId);
		}
    }

    public static void OnXiangQianlick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnXiangQianlick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnXiangQianlick", e); return;}
        UIInlayView inlayView = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        // Nothing is sent until a bag item has been chosen through OnBagItemClick.
        if (inlayView.selectItem == null)
        {
            return;
        }

        List<InlayItem> inlayList = NSGameData.GameData.Instance.GetInlayDataList(inlayView.selectRole.UUID);
        if (inlayList != null)
        {
            oldInlayingIndex = inlayList.Count;
        }

        NetMsg_Inlay.InlayOne(inlayView.selectRole.UUID, inlayView.selectItem.modelId);
    }

    public static void OnHeChenglick(GameObject e)
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "OnHeChenglick")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "OnHeChenglick", e); return;}
        UIInlayView inlayView = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        if (inlayView.selectItem != null)
        {
            // Opens the compose screen for the selected item's model id; without a selection the
            // click does nothing.
            ItemComposeLogic.ShowComposeView(inlayView.selectItem.modelId);
        }
    }

    public static void RefreshUI()
    {
        if (CSharpFunctionToLua.Check("InlayLogic", "RefreshUI")) { CSharpFunctionToLua.CallLuaFunction("InlayLogic", "RefreshUI"); return;}
        var view = UIManager.Instance.GetView(ViewID.UIInlay) as UIInlayView;
        if (view == null)
        {
            return;
        }
        view.RefreshUI();
    }
}
