/*
 * Result popup for a group copy battle. Show records the setup callback, opens the view through
 * UIManager and runs the callback on the returned view. recoverEvent, passed to ShowView, reruns
 * the same stored callback on a recovered instance so its content is rebuilt. The setters bind
 * buttons, bar values and texts. UpDateView fills the gold, the item icons and the final-hit
 * section from the server's reward info.
 */
using GameFramework;
using UnityEngine;
using System;
using UIWidgets;

using GroupCopyBattle;

public class GroupCopyExBattleView : UIBaseView 
{
    private static GroupCopyExBattleView exView = new GroupCopyExBattleView();
    /// <summary>
    /// Static so that recoverEvent can rerun the latest setup callback.
    /// </summary>
    private static Action<GroupCopyExBattleView> InitFunc;
    public static void Show(Action<GroupCopyExBattleView> initFuncP)
    {
        InitFunc = initFuncP;
        exView = UIManager.Instance.ShowView<GroupCopyExBattleView>(ViewID.GroupCopyBattleExit, recoverEvent);
        initFuncP(exView);
    }

    private static void recoverEvent(View view)
    {
        // Unity's bool conversion skips null or destroyed views, and the as-cast skips views of
        // another type.
        if (view)
        {
            exView = view as GroupCopyExBattleView;
            if (exView != null)
            {
                InitFunc(exView);
            }
        }
    }

    private UIButton m_Exit;
    private UILabel m_Progress;
    private UISlider m_CurSliderBar;
    private UISlider m_BefSliderBar;
    private UILabel m_DamageValue;
    private UILabel m_Reward;
    private GameObject m_finalHit;
    private GameObject m_GroupExp;
    private UILabel m_GroupExpValue;
    private UILabel m_ExPrice;
    private UIGrid m_Grid;
    private UIButton m_ShuJuBtn;
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        //set view type
        this.ViewType = UIViewType.Normal;

        //set view show mode
        this.ShowMode = UIViewShowMode.ExtenalStandalone;

        //set view collider mode

        this.ColliderMode = UIViewColliderMode.WithBg;
        this.ColliderEvent = null;
    }    
    
     protected override void OnBindViewElements()
     {
         base.OnBindViewElements();
         // Element paths are relative to the view's root object, so renaming a node in the prefab
         // leaves its field unbound.
         m_Exit = gameObject.FindCom<UIButton>("ToIndex");
         m_Progress = gameObject.FindCom<UILabel>("offset/Process/Value");
         m_CurSliderBar = gameObject.FindCom<UISlider>("offset/Process/ExProgressA");
         m_BefSliderBar = gameObject.FindCom<UISlider>("offset/Process/ExProgressB");
         m_DamageValue = gameObject.FindCom<UILabel>("offset/Damage/Value");
         m_Reward = gameObject.FindCom<UILabel>("offset/Damage/Price");
         m_finalHit = gameObject.FindCom("offset/Label").gameObject;
         m_GroupExp = gameObject.FindCom("offset/GroupExp").gameObject;
         // Looked up under m_GroupExp, so GroupExp must be found first.
         m_GroupExpValue = m_GroupExp.FindCom<UILabel>("value");
         m_ExPrice = gameObject.FindCom<UILabel>("offset/Label/ExPrice");
         m_Grid = gameObject.FindCom<UIGrid>("ScrollView/Grid");
         m_ShuJuBtn = gameObject.FindCom<UIButton>("offset/Shuju");
     }

    public void SetBattleDataBtnDelegate(Action callBack)
    {
        m_ShuJuBtn.SetClickEvent(callBack);
    }

    public void SetExBtnDelege(Action callBack)
    {
         m_Exit.SetClickEvent(callBack);
    }

    public void SetBeforeProcess(float beforePer)
    {
        m_BefSliderBar.value = beforePer;
    }

    public void SetCurProcess(float curPer)
    {
        m_CurSliderBar.value = curPer;
    }

    public void SetProgressText(float damagePercent)
    {
        // The P format multiplies by 100 and adds a percent sign placed by the current culture,
        // with two decimals by default. For example, 0.15 shows as 15.00 with that sign.
        string damagePer = string.Format("{0:P}", damagePercent);
        m_Progress.text = damagePer;
    }

    public void SetDamage(float damage)
    {
        // The raw float is shown, so fractional damage keeps its decimals.
        m_DamageValue.text = string.Format("{0}", damage);
    }

     /// <summary>
     /// 更新奖励
     /// </summary>
     public void UpDateView(CopyRewardInfo rewardInfo,GroupCopyLevelCfg lvCfg)
     {
        // Without server settlement data, an error is logged and the gold, icons and final-hit
        // section are left as they were.
        if (rewardInfo == null)
        {
            Debug.LogError("帮派副本战斗结束，无法获取服务器结算数据!");
            return;
        }

         m_Reward.text = rewardInfo.gold.ToString();
         // Grid children go back to the common pool before the new icons are added.
         GameUtil.DeleteAllChildrenToCommonPool(m_Grid.transform);
         if (rewardInfo.personalReward != null && rewardInfo.personalReward.Count>0)
         {
             foreach (CopyRewardStruct reward in rewardInfo.personalReward)
             {
                 // Icons are added to a grid cleared above, so calling this twice does not repeat
                 // the items.
                 PartItemIcon rperb = PartItemIcon.GetItemIcon(m_Grid.transform, true);
                 rperb.bPressShowTip = true;
                 rperb.SetData(reward.itemID, reward.count, false);
             }
         }

        // A finalHitPrice above 0 shows both the final-hit price and the level config's group
        // experience. Otherwise both sections are hidden.
        if (rewardInfo != null && rewardInfo.finalHitPrice > 0)
        {
            m_finalHit.SetActive(true);
            m_GroupExp.SetActive(true);
            m_ExPrice.text = rewardInfo.finalHitPrice.ToString();
            m_GroupExpValue.text = lvCfg.GroupExp.ToString();
        }
        else
        {
            m_GroupExp.SetActive(false);
            m_finalHit.SetActive(false);
        }

     }
 }
