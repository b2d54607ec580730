/*
 * Renders one activity row: description, progress or received mark, a background that reflects the
 * state, reward icons parsed from config, a jump button and a receive button. The list calls
 * SetData for each row, and it rebuilds the reward grid every time. OnDisable returns the grid's
 * icons to the common pool. The grid layout is deferred by 0.02 seconds through Invoke.
 */
using UnityEngine;
using GameFramework;

public class PartFrshActItem : MonoBehaviour
{
    public FrshActItem data { get; private set; }
    public static string prefabPath = "Assets/UIPrefab/MainCity/FrshAct/Part_FrshActItem.prefab";

    void OnDisable()
    {
        UnityEngine.Transform tr = transform.Find("Grid");
        GameUtil.DeleteAllChildrenToCommonPool(tr);
    }

    /// <summary>
    /// State selects what is shown. received shows YILingQu. unfinish shows the progress text and,
    /// when a target is configured, the jump button. unreceive shows the reward button and the
    /// finished background.
    /// </summary>
    public void SetData(FrshActItem data)
    {
        this.data = data;

        //desc
        transform.Find("desc").GetComponent<UILabel>().text = data.Cfg.activityDesc;

        //已领取
        var go = transform.Find("YILingQu").gameObject;
        var lbprogress = transform.Find("progress").GetComponent<UILabel>();

        go.SetVisible(data.state == FrshActItem.State.received);

        //未领取
        lbprogress.gameObject.SetActive(data.state == FrshActItem.State.unfinish);
        lbprogress.text = data.CurrentValue;

        transform.Find("reward").gameObject.SetActive(data.state == FrshActItem.State.unreceive);
        if (data.state == FrshActItem.State.unreceive)
        {
            transform.Find("BG").GetComponent<UISprite>().spriteName = "GuideFinishBg";
        }
        else
        {
            transform.Find("BG").GetComponent<UISprite>().spriteName = "GuideUnfinishedBg";
        }

        UnityEngine.Transform tr = transform.Find("Grid");
        GameUtil.DeleteAllChildrenToCommonPool(tr);
        // The reward string holds semicolon-separated id:count pairs. For example,
        // "1001:5;1002:1;" yields two icons, and the empty piece after the trailing ';' is
        // skipped. A pair without ':' or with non-numeric parts throws.
        string[] rewards = data.Cfg.reward.Split(';');

        foreach (var reward in rewards)
        {
            if (reward.Equals(string.Empty))
            {
                continue;
            }

            PartItemIcon icon = PartItemIcon.GetItemIcon(tr);
            icon.bPressShowTip = true;
            //物品模型id：物品数量
            string[] arr = reward.Split(':');
            icon.SetData(int.Parse(arr[0]), int.Parse(arr[1]), false);
        }
        // The method is looked up by name as a string, so renaming repositionNow stops the grid
        // from repositioning.
        Invoke("repositionNow", 0.02f);

        var btn = transform.Find("Button").gameObject;
        btn.SetActive(data.state == FrshActItem.State.unfinish && data.Cfg.gotoEnum != string.Empty);

        var pos = lbprogress.transform.localPosition;

        // The progress label is pinned to y = 0 on every bind.
        pos.y = 0;
        lbprogress.transform.localPosition = pos;

        // gotoEnum must name a ViewID member, or Enum.Parse throws on click. UIPVEEntry and any
        // target not listed below do nothing.
        transform.Find("Button").gameObject.GetEvtListener().onClick = (obj) =>
        {
            //跳转
            ViewID gotoEnum = (ViewID)System.Enum.Parse(typeof(ViewID), data.Cfg.gotoEnum);
            switch (gotoEnum)
            {
                case ViewID.BattleTowerMainView:
                    {
                        BattleTowerDataMgr.BattleTowerMainViewLogic.ShowBattleTowerMainView();
                        break;
                    }                    
                case ViewID.UIPVEEntry:
                    {
                        break;
                    }
                case ViewID.CareerArena:
                    {
                        ArenaMgr.instance.EnterArenaMainView();
                        break;
                    }
                case ViewID.RoleList:
                    {
                        RoleListLogic.Show();
                        break;
                    }
                case ViewID.MainCopyView:
                    {
                        // Elite copy activities open the elite view; every other type opens the
                        // normal one.
                        if (data.Type == eActivityType.A_EliteCopyLv)
                        {
                            MainCopyLogic.ShowEliteCopyView();
                        }
                        else
                        {
                            MainCopyLogic.ShowNormalCopyView();
                        }
                        break;
                    }
                case ViewID.UIGamble:
                    {
                        GambleCity.instance.Show();
                        break;
                    }
                case ViewID.UIMagicWeapon:
                    { 
                        MagicMainLogic.Show();
                        break;
                    }
            }
        };

        // Sends the receive request with this row's CfgId.
        transform.Find("reward").gameObject.GetEvtListener().onClick = (obj) =>
        {
            //领取
            NetMsg_FresherActivity.SendReceive(data.CfgId);
        };
    }

    void repositionNow()
    {
        transform.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
    }
}
