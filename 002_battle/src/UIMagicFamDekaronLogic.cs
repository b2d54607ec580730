/*
 * Drives a dungeon-challenge screen: it loads a scene, opens the view, and keeps one shared
 * UIMagicFamDekaronViewData as the model the view redraws from. Every public entry point first
 * asks CSharpFunctionToLua whether a Lua version of that class and method is registered; if so, it
 * forwards the arguments there and skips the C# body. The C# flow runs show, then InitViewEvent,
 * which wires the view's callbacks, fills the model from the current entry chapter and fires it.
 * ViewOpenOpenOther then picks the opening pop-up or animation. Later clicks change the model's
 * difficulty or open chest, buff or preview screens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIMagicFamDekaronLogic
{
    /// <summary>
    /// Returns the pooled single instance. The static handlers reach m_Monitor through it, so all
    /// of them share one model.
    /// </summary>
    public static UIMagicFamDekaronLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamDekaronLogic>();
    }

    /// <summary>
    /// Shared model for the view. It is filled by refreshData or refreshStarNum, and the view's
    /// UpdateView is registered on it to redraw when Fire is called.
    /// </summary>
    UIMagicFamDekaronViewData m_Monitor = new UIMagicFamDekaronViewData();

    public static void show()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "show", new object[0]);
            return;
        }
        // The view is only created in the callback after the "Mijing" scene load. InitViewEvent
        // therefore runs on the loaded scene.
        InterLayer.LoadSceneLogic.Show("Mijing", true, () =>
        {
            UIMagicFamDekaronView view = UIMagicFamDekaronView.show(Instance().InitViewEvent);
        });
    }

    public void InitViewEvent(UIMagicFamDekaronView view)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "InitViewEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "InitViewEvent", new object[] { view });
            return;
        }
        // Unity's overloaded bool test treats a destroyed view like null, so nothing is wired in
        // that case.
        if (view)
        {
            view.HideChallageInfos();
            view.SetClickBuffEvent(Instance().ClickBuffEvent);
            view.SetHideViewEvent(Instance().HideView);
            view.SetClickHandEvent(Instance().ClickHandEffect);
            // The hide event is set twice here; the value passed in this later call is the one the
            // view holds, if the setter replaces rather than adds.
            view.SetHideViewEvent(Instance().OnHideView);
            view.SetShowViewEvent(Instance().OnShowView);
            // Data is refreshed before Register and Fire, so the first redraw already shows the
            // current entry chapter.
            Instance().OnShowView();
            Instance().SetViewData();
            m_Monitor.Register(view.UpdateView);
            m_Monitor.Fire();
#region 进入章节时打开的弹窗

            // Runs last, after the view has been drawn, because it may play animations on that
            // same view.
            ViewOpenOpenOther(view);
#endregion
        }
    }
    static Action gmf ;




    private void OnHideView()
    {
        // Pauses rather than stops, so OnShowView can resume the same track when the view returns.
        GameFramework.SoundManager.Instance.PauseBgSound();
    }

    private void OnShowView()
    {
        // Loops the boss track. Resume follows so that a track paused earlier by OnHideView plays
        // again.
        GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_boss.mp3", true);
        GameFramework.SoundManager.Instance.ResumeBgSound();
    }
    public void SetViewData()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "SetViewData"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "SetViewData", new object[0]);
            return;
        }
        // The chapter is looked up by UnendingWarLogic.entryChpterId. A missing chapter is passed
        // on to refreshData as null, unlike SetStarNum, which handles that case itself.
        MagicChapterInfo magicChapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        m_Monitor.refreshData(magicChapterInfo);
    }
    public void SetStarNum()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "SetStarNum"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "SetStarNum", new object[0]);
            return;
        }
        MagicChapterInfo magicChapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        // With no chapter found, the error is logged and the star count falls back to 0, so the
        // view still redraws.
        if (magicChapterInfo != null)
        {
            m_Monitor.refreshStarNum(magicChapterInfo.StarCount);
        }
        else
        {
            GameDebug.LogError("can't get the chapter info ,chanpter is :" + UnendingWarLogic.entryChpterId);
            m_Monitor.refreshStarNum(0);
        }
    }
    public void HideView(UIMagicFamDekaronView view)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "HideView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "HideView", new object[] { view });
            return;
        }
        // Stops the background track outright before leaving for the main scene, unlike the pause
        // in OnHideView.
        GameFramework.SoundManager.Instance.StopBgSound();
				MainCityOpenWindow.BackMainSceen();
    }
    public void ClickHandEffect(UIMagicFamDekaronView view, bool isbox)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "ClickHandEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "ClickHandEffect", new object[] { view, isbox });
            return;
        }
        // One hand-effect callback serves two targets. True opens the chest screen and false opens
        // the buff exchange screen.
        if (isbox)
        {
            OnClickBox();
        }
        else
        {
            OnClickBuff();
        }
    }
    public void ClickBuffEvent(UIMagicFamDekaronView view, bool state)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "ClickBuffEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "ClickBuffEvent", new object[] { view, state });
            return;
        }
        // True shows the summed buff list and false hides it. Both branches do nothing if the view
        // is gone.
        if (state)
        {
            if (view)
            {
                Dictionary<string, int> strDictionary = new Dictionary<string, int>();//用来累加添加一起的数值
                string strBuffText = string.Empty;//最后显示的buff的文本信息

                MagicChapterInfo magicChapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
                if (magicChapterInfo != null && magicChapterInfo.SelectedBuff != null)
                {
                    List<BuffBonusCfg> buffBonusCfgs = ICfgHelper<BuffBounsCfgHelper, BuffBonusCfg>.instance.getListBuff(magicChapterInfo.SelectedBuff);
                    if (buffBonusCfgs != null && buffBonusCfgs.Count > 0)
                    {
                        for (int i = 0; i < buffBonusCfgs.Count; i++)
                        {
                            // Each BuffDec is split on '+' and '%'. For example "Attack+10%"
                            // becomes ["Attack","10",""]: the name is the key and the second part
                            // is parsed as the value. The int parse throws if that part is not
                            // numeric.
                            string[] buffDes = buffBonusCfgs[i].BuffDec.Split('+', '%');
                            // A description with no '+' or '%' ends the whole handler, so no list
                            // and no tip are shown for that click.
                            if (buffDes.Length < 2)
                            {
                                Debug.Log("buffBouns table error,buffDes is not *_*,buffid is :" + buffBonusCfgs[i].Id);
                                return;
                            }
                            // Buffs that share a name are summed. For example "Attack+10%" and
                            // "Attack+5%" give one entry, Attack = 15.
                            if (strDictionary.ContainsKey(buffDes[0]))
                            {
                                strDictionary[buffDes[0]] += int.Parse(buffDes[1]);
                            }
                            else
                            {
                                strDictionary.Add(buffDes[0], int.Parse(buffDes[1]));
                            }
                        }
                    }
                }
                #region  更新buff文本信息

                if (strDictionary.Count > 0)
                {
                    int index = 0;
                    foreach (KeyValuePair<string, int> item in strDictionary)
                    {
                        index++;
                        // Every entry but the last ends with "%\n", so the text has no trailing
                        // newline. The two entries above print as "Attack:15%".
                        if (index == strDictionary.Count)
                        {
                            strBuffText += item.Key + ":" + item.Value + "%";
                        }
                        else
                        {
                            strBuffText += item.Key + ":" + item.Value + "%\n";
                        }
                    }
                }
                // Empty text means no chapter, no selected buffs or no matching configs. A tip
                // taken from config "1013" is shown instead of an empty list.
                if (string.IsNullOrEmpty(strBuffText))
                {
                    UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1013").Text);
                    return;
                }
                view.ShowBuffList(strBuffText);//显示buff加成列表
                #endregion
            }
        }
        else
        {
            if (view)
            {
                view.HideBuffList();//隐藏buff加成列表
            }
        }
    }


    /// <summary>
    /// 马夫窟界面进入时的弹窗
    /// </summary>
    public static void ViewOpenOpenOther(UIMagicFamDekaronView view)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "ViewOpenOpenOther"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "ViewOpenOpenOther", new object[] { view });
            return;
        }
        // The last decimal digit of entryDungeon is the stage number, so 31 gives 1 and 40 gives
        // 0.
        int currentStageId = UnendingWarLogic.entryDungeon % 10;//获取进入章节号
        if (currentStageId == 1)//在进入第一个章节时检查数据是否为第一次解锁
        {
            // On stage 1, a first-pass chapter opens the chapter-pass screen and returns before
            // the box check. Otherwise the camera animation starts and the box check below still
            // runs.
            if (UnendingWarLogic.IsFirstPassChapter)
            {
                UIMagicFamChapterPassLogic.Show();
                return;
            }
            else
            {
                showCameraAnimator();//调用相机动画播放
            }
        }

        MagicChapterInfo magicChapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        // The box animation needs at least two box kinds, with exactly one item in the first. Any
        // other state, including null data, logs and falls through to the chest logic.
        if (magicChapterInfo != null && magicChapterInfo.CanOpenBoxes != null && magicChapterInfo.CanOpenBoxes.Count >= 2 && magicChapterInfo.CanOpenBoxes[0].itemNum == 1)//进入时开启界面
        {
            view.showBoxAnimator();//显示箱子动画
        }
        else
        {
            GameDebug.Log("普通打开箱子时开箱子是数据异常，为空或种类数量小于2或可打开数量大于1！！！！！！");
            // The camera animation plays only when ViewCloseOpenOther returns false.
            if (!UIMagicFamChestLogic.ViewCloseOpenOther())//检查是否还有剩余数量开箱子
            {
                showCameraAnimator();//调用相机动画播放
            }
        }
    }

    /// <summary>
    /// 相机进入开始动画
    /// </summary>
    public static void showCameraAnimator()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "showCameraAnimator"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "showCameraAnimator", new object[0]);
            return;
        }
        // Finds the already open view through UIManager rather than taking a parameter. The call
        // does nothing when the view is not open.
        UIMagicFamDekaronView view = UIManager.Instance.GetView(ViewID.UI_MagicFamDekaron) as UIMagicFamDekaronView;
        if (view)
        {
            view.showCameraAnimator();//调用相机动画播放
        }
    }

    /// <summary>
    /// 点击疯狂
    /// </summary>
    public static void OnClickFengkuang()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "OnClickFengkuang"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "OnClickFengkuang", new object[0]);
            return;
        }
        Debug.Log("点击了疯狂");
        MagicChapterInfo magicChapterInfo = Instance().m_Monitor.currentStageInfo;
        // The hardest option needs at least three selectable dungeons. With fewer, it only logs
        // and the difficulty is left unchanged.
        if (magicChapterInfo.SelectableDungeons.Count < 3)
        {
            GameDebug.Log("数据出错，可挑战关卡数小于3但是出现其他两个可挑战位！！！！");
        }
        else
        {
            // Index 2, the third dungeon, maps to difficulty 3. The difficulty is set only when
            // that entry is non-null.
            MSDungeonInfo selectDungeonInfo = Instance().m_Monitor.currentStageInfo.SelectableDungeons[2];
            if (selectDungeonInfo != null)
            {
                Instance().m_Monitor.refreshDifficulty(3);
                showDifficultyPreView(Instance().m_Monitor);
            }
        }

    }



    /// <summary>
    /// 点击困难人物模型
    /// </summary>
    public static void OnClickKunnan()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "OnClickKunnan"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "OnClickKunnan", new object[0]);
            return;
        }
        Debug.Log("点击了困难");
        MagicChapterInfo magicChapterInfo = Instance().m_Monitor.currentStageInfo;
        GameDebug.Log("点击了中间的模型！！！！");

        MSDungeonInfo selectDungeonInfo = null;
        // The middle model serves two cases. With fewer than three dungeons it takes index 0 at
        // difficulty 1; for example, two dungeons give index 0 and difficulty 1. With three or
        // more it takes index 1 at difficulty 2.
        if (magicChapterInfo.SelectableDungeons.Count < 3)
        {
            selectDungeonInfo = Instance().m_Monitor.currentStageInfo.SelectableDungeons[0];
            Instance().m_Monitor.refreshDifficulty(1);
            Debug.Log("可选任务数量小于三个，个数为：： " + magicChapterInfo.SelectableDungeons.Count);
        }
        else
        {
            selectDungeonInfo = Instance().m_Monitor.currentStageInfo.SelectableDungeons[1];
            Instance().m_Monitor.refreshDifficulty(2);
        }
        // The difficulty has already been written to the model even when the chosen entry is null;
        // only the preview is skipped.
        if (selectDungeonInfo != null)
        {
            showDifficultyPreView(Instance().m_Monitor);
        }
    }

    /// <summary>
    /// 点击简单
    /// </summary>
    public static void OnClickJiandan()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "OnClickJiandan"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "OnClickJiandan", new object[0]);
            return;
        }
        Debug.Log("点击了简单");
        MagicChapterInfo magicChapterInfo = Instance().m_Monitor.currentStageInfo;
        // Easy mode uses the same three-dungeon guard as the hardest option, even though it reads
        // only index 0.
        if (magicChapterInfo.SelectableDungeons.Count < 3)
        {
            GameDebug.Log("数据出错，可挑战关卡数小于3但是出现其他两个可挑战位！！！！");
        }
        else
        {
            MSDungeonInfo selectDungeonInfo = Instance().m_Monitor.currentStageInfo.SelectableDungeons[0];
            // The difficulty is set before the null test, so a null first entry still changes the
            // model but opens no preview.
            Instance().m_Monitor.refreshDifficulty(1);
            if (selectDungeonInfo != null)
            {
                showDifficultyPreView(Instance().m_Monitor);
            }
        }

    }

    /// <summary>
    /// 展示马夫窟的界面
    /// </summary>
    public static void showDifficultyPreView(UIMagicFamDekaronViewData teamData)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "showDifficultyPreView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "showDifficultyPreView", new object[] { teamData });
            return;
        }
        // Passes the shared model itself, so the role-info screen reads whichever difficulty the
        // click handler just stored.
        UIMagicFamIntegralRankingRoleInfoLogic.Show(teamData);
    }


    /// <summary>
    /// 点击了马夫箱子
    /// </summary>
    public static void OnClickBox()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "OnClickBox"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "OnClickBox", new object[0]);
            return;
        }
        // Opens the chest screen with false. The view's circle effect is then hidden only if the
        // challenge view is still open.
        UIMagicFamChestLogic.Show(false);
        UIMagicFamDekaronView view = UIManager.Instance.GetView(ViewID.UI_MagicFamDekaron) as UIMagicFamDekaronView;
        if (null != view)
        {
            view.HideCircleEffect();
        }
    }
    /// <summary>
    /// 马夫岛的加成Buff
    /// </summary>
    public static void OnClickBuff()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "OnClickBuff"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "OnClickBuff", new object[0]);
            return;
        }
        // Opens the buff exchange screen with false and, as in OnClickBox, hides the circle effect
        // only if the view is open.
        UIMagicFamBuffExchangeLogic.Show(false);
				UIMagicFamDekaronView view = UIManager.Instance.GetView(ViewID.UI_MagicFamDekaron) as UIMagicFamDekaronView;
				if (null != view)
				{
					view.HideCircleEffect();
				}
    }

    /// <summary>
    /// A static refresh that other code can call. It re-registers the view's redraw, reloads only
    /// the star count and fires the model, and does nothing when the view is not open.
    /// </summary>
    public static void UpdateView()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamDekaronLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamDekaronLogic", "UpdateView", new object[0]);
            return;
        }
        UIMagicFamDekaronView view = UIManager.Instance.GetView(ViewID.UI_MagicFamDekaron) as UIMagicFamDekaronView;
        if (!view)
        {
            return;
        }
        Instance().m_Monitor.Register(view.UpdateView);
        // Star count is refreshed before Fire so the redraw shows the new value.
        Instance().SetStarNum();
        Instance().m_Monitor.Fire();

    }
    /// <summary>
    /// Returns a reference to the shared model rather than a copy, so changes made by callers are
    /// seen by this class and the view.
    /// </summary>
    public static UIMagicFamDekaronViewData GetCurrentChapterData()
    {
        return Instance().m_Monitor;
    }

}
