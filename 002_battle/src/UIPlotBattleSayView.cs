/*
 * Pre-battle dialogue popup that shows a speaking bust on the left and right, built from a
 * PlotCfg. OnShowView listens for a skip event, builds a PartBattleSayView for each side that has
 * text and a bust config, and schedules CloseView after showTime milliseconds. CloseView reverses
 * every panel, waits for the longest panel tween, then closes the view and runs the plot callback
 * unless a skip arrived. cancelAct, which holds the skip registration's returned Action, is
 * invoked as soon as CloseView starts.
 */
using GameFramework;
using MultiTasks;
using NSGameData;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 战斗对白模块
/// </summary>
internal class UIPlotBattleSayView : UIBaseView
{
    /// <summary>
    /// One entry per side actually shown; cleared when the panels are hidden.
    /// </summary>
    private List<PartBattleSayView> viewList = new List<PartBattleSayView>();
    private GameObject battleSayLeftObj;

    private GameObject battleSayRightObj;

    private PlotCfg cacheData;

    private int showTime;

    private System.Action closeAct;

    /// <summary>
    /// Longest tween duration across the shown panels, used as the delay before the view closes.
    /// </summary>
    private float tweenTime;

    private bool isSkipPlot;

    private System.Action cancelAct;
    protected override void OnBindViewElements()
    {
        battleSayLeftObj = this.transform.Find("UI_Battle_Say_Left").gameObject;
        battleSayRightObj = this.transform.Find("UI_Battle_Say_Right").gameObject;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        this.ShowMode = UIViewShowMode.ExtenalStandalone;
        this.ColliderMode = UIViewColliderMode.None;
    }

    protected override void InitData(ViewData viewData)
    {
        // Slot 0 is the PlotCfg and slot 1 the completion callback, as packed by
        // PlotBattleSayLogic.
        object[] objs = viewData.data as object[];
        cacheData = objs[0] as PlotCfg;
        closeAct = objs[1] as System.Action;
        showTime = cacheData.showTime;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        cancelAct += UIEventSystem.UIEventMgr.Register(PlotPlayMgrEnum.SkipPlot.ToString(), (tpe, obj) =>
        {
            isSkipPlot = true;
        });
        ShowPartBattleSayView(cacheData.leftModelId, cacheData.leftSayText, cacheData.leftModelType, true, cacheData.isBossMode);
        ShowPartBattleSayView(cacheData.rightModelId, cacheData.rightSayText, cacheData.rightModelType, false, cacheData.isBossMode);

        // showTime is in milliseconds, so 2500 gives a 2.5 second wait.
        float updateTime = showTime / 1000f;

        AsynUITask.Run(updateTime, CloseView, null);
    }

    private float[] SwitchString2Arr(string str)
    {
        // Reads the first three comma-separated parts. An empty or unparsable part becomes 0, so
        // "1.5,,2" yields 1.5, 0, 2.
        if (string.IsNullOrEmpty(str))
            return null;

        string[] eachValue = str.Split(',');
        float[] result = new float[3];
        for (int i = 0; i < 3; i++)
        {
            float value = 0;
            string valueStr = eachValue[i];
            if (!string.IsNullOrEmpty(valueStr))
            {
                float.TryParse(valueStr, out value);
            }
            result[i] = value;
        }
        return result;
    }

    private void ShowPartBattleSayView(int modelId,string sayText, BattleCommon.ePlayerType roleType, bool isLeft,bool isBossMode)
    {
        var isShowSay = !string.IsNullOrEmpty(sayText);
        GameObject targetObj = isLeft ? battleSayLeftObj : battleSayRightObj;
        // A side with no text is hidden and gets no panel.
        if (string.IsNullOrEmpty(sayText))
        {
            targetObj.SetActive(false);
            return;
        }

        string name = string.Empty;
        eSex sex = eSex.None;
        // For the player's own side, the main role's model, name and sex replace the passed model
        // id. When no main role exists, the passed id is kept with an empty name.
        if (roleType == BattleCommon.ePlayerType.AI_MY)
        {
            var mainRole = NSGameData.GameData.MainRole;
            if (mainRole != null)
            {
                modelId = mainRole.ModelID;
                name = mainRole.Name;
                sex = mainRole.Sex;
            }
        }
        else
        {
            // Other roles take their name from the role config at star 1 for this model.
            var roleConfig = RoleCfgHelper.instance.GetByModelIdAndStar(modelId, 1);
            if(roleConfig != null)
            {
                name = roleConfig.name;
            }
        }

        // The bust config keyed by model id supplies the portrait image and placement; without it,
        // the side is hidden.
        var configBust = CONFIG_plot.PlotBust.GetByKey(modelId.ToString());
        if (configBust != null)
        {
            Vector3 sayLocalPos = Vector3.zero;
            // Each placement vector has a boss-mode and a normal variant per side. When a string
            // is empty, position defaults to zero, rotation to zero, scale to one and the
            // off-screen start to zero.
            string inSayPosStr = isBossMode
                ? (isLeft ? configBust.bsBossLeftPos : configBust.bsBossRightPos)
                : (isLeft ? configBust.bsLeftPos : configBust.bsRightPos);
            if (!string.IsNullOrEmpty(inSayPosStr))
            {
                float[] cofArr = SwitchString2Arr(inSayPosStr);
                if (cofArr != null && cofArr.Length >= 3)
                {
                    sayLocalPos = new Vector3(cofArr[0], cofArr[1], cofArr[2]);
                }
            }

            Vector3 sayLocalRotation = Vector3.zero;
            string sayLocalRotationStr = isBossMode
                ? (isLeft ? configBust.bsBossLeftRotation : configBust.bsBossRightRotation)
                : (isLeft ? configBust.bsLeftRotation : configBust.bsRightRotation);
            if (!string.IsNullOrEmpty(sayLocalRotationStr))
            {
                float[] cofArr = SwitchString2Arr(sayLocalRotationStr);
                if (cofArr != null && cofArr.Length >= 3)
                {
                    sayLocalRotation = new Vector3(cofArr[0], cofArr[1], cofArr[2]);
                }
            }

            Vector3 sayLocalScale = Vector3.one;
            string sayLocalScaleOrMirrorStr = isBossMode
                ? (isLeft ? configBust.bsBossLeftScaleOrMirror : configBust.bsBossRightScaleOrMirror)
                : (isLeft ? configBust.bsLeftScaleOrMirror : configBust.bsRightScaleOrMirror);
            if (!string.IsNullOrEmpty(sayLocalScaleOrMirrorStr))
            {
                float[] cofArr = SwitchString2Arr(sayLocalScaleOrMirrorStr);
                if (cofArr != null && cofArr.Length >= 3)
                {
                    sayLocalScale = new Vector3(cofArr[0], cofArr[1], cofArr[2]);
                }
            }

            Vector3 tweenStartOutLocalPos = Vector3.zero;
            string outSayPosStr = isBossMode
                ? (isLeft ? configBust.bsBossLeftOutScreenPos : configBust.bsBossRightOutScreenPos)
                : (isLeft ? configBust.bsLeftOutScreenPos : configBust.bsRightOutScreenPos);
            if (!string.IsNullOrEmpty(outSayPosStr))
            {
                float[] cofArr = SwitchString2Arr(outSayPosStr);
                if (cofArr != null && cofArr.Length >= 3)
                {
                    tweenStartOutLocalPos = new Vector3(cofArr[0], cofArr[1], cofArr[2]);
                }
            }

            ViewData vDataLeft = new ViewData();
            // Order must match PartBattleSayView.InitViewData: image, name, text, showCharCount,
            // position, rotation, scale, off-screen start.
            vDataLeft.data = new object[] { configBust.imageId, name, sayText, cacheData.showCharCount,sayLocalPos, sayLocalRotation, sayLocalScale, tweenStartOutLocalPos };
            var partSayLeft = new PartBattleSayView(targetObj, vDataLeft);
            var tmpTime = partSayLeft.GetTweenTime();
            // Keeps the longest tween time seen, so closing waits for the slower side; 0.3 and 0.5
            // give 0.5.
            if (tweenTime < tmpTime)
                tweenTime = tmpTime;

            viewList.Add(partSayLeft);
            targetObj.SetActive(true);

        }
        else
        {
            targetObj.SetActive(false);
        }
    }

    public void CloseView()
    {
        for (int i = 0, cnt = viewList.Count; i < cnt; i++)
        {
            viewList[i].HideView();
        }
        viewList.Clear();
        // The close waits tweenTime so the reversed tweens can finish before the view is removed.
        AsynUITask.Run(tweenTime, () =>
        {
            UIManager.Instance.CloseView(ID);
            // A received skip suppresses the callback once, and the flag is reset for the next
            // showing.
            if (!isSkipPlot)
            {
                closeAct.DoOnceNull();
            }

            isSkipPlot = false;
        }, null);
        cancelAct.DoOnceNull();
    }
}
