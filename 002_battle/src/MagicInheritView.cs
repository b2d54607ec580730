/*
 * Runs a panel where the player picks a second magic item to inherit the current one's level, and
 * previews both items' level, fight value and cost before and after. The first call to
 * ShowSelectMagicView finds the UI root and binds its widgets and click handlers once. Each show
 * refills the left side from m_CurMagicID and the right side from m_NextMagicID, which
 * SetInheritSelectMagic sets and which is null while no target is chosen. The inherit button
 * checks the cost and sends the request; its reply plays a timed effect chain that selects the
 * target in MagicMainLogic and invokes the success callback.
 */
using System;
using GameFramework;
using UnityEngine;

/// <summary>
/// 法宝继承
/// </summary>
public class MagicInheritView : MagicBaseView
{
    const string m_SuccessSpriteName = "MagicInheritSucc";
    GameObject m_Root;
    /// <summary>
    /// Reloaded from m_CurMagicID on every ShowView and read by the cost calculation and the
    /// inherit click.
    /// </summary>
    tagItemData m_CurMagic;
    /// <summary>
    /// Null or empty means no target is chosen. It is cleared on hide, when a different current
    /// item is shown, and after a successful inherit.
    /// </summary>
    string m_NextMagicID;
    GameObject m_InheritBtn;
    UILabel m_PreMagicName;
    UITexture m_PreMagicIcon;
    UILabel m_BeforePreMagicLevel;
    UILabel m_AfterPreMagicLevel;
    UILabel m_PreMagicAptitude;
    UILabel m_BeforePreMagicFightValue;
    UILabel m_AfterPreMagicFightValue;
    UISprite m_PreMagicGrade;
    GameObject m_TargetMagic;
    GameObject m_TargetAdd;
    UILabel m_NextMagicName;
    UITexture m_NextMagicIcon;
    UILabel m_BeforeNextMagicLevel;
    UILabel m_AfterNextMagicLevel;
    UILabel m_NextMagicAptitude;
    UILabel m_BeforeNextMagicFightValue;
    UILabel m_AfterNextMagicFightValue;
    UISprite m_NextMagicGrade;
    UILabel m_CostCount;
    UITexture m_CostIcon;
    string m_CurMagicID;

    /// <summary>
    /// Invoked once at the end of the success effect chain, with m_SuccessSpriteName as its
    /// argument.
    /// </summary>
    Action<string> m_SuccessAction;

    UIWidget m_PreModelShowWidget;
    UIWidget m_NextModelShowWidget;
    GameObject m_PreEffect;
    GameObject m_NextEffect;
    GameObject m_TrailRender;
    /// <summary>
    /// Model ID of the item whose preview model is live. The models are rebuilt only when the
    /// configured model ID differs from this, so DestroyView sets it back to 0.
    /// </summary>
    int m_PreMagicModelID;
    int m_NextMagicModelID;
    GameObject m_PreMagicModel;
    GameObject m_NextMagicModel;

	public MagicInheritView()
	{
	}

    /// <summary>
    /// Clearing the target here means reopening the panel always starts with the empty "add" slot.
    /// </summary>
    public void HideView()
    {
        m_Root.SetActive(false);
        m_NextMagicID = null;
        DestroyView();
    }

    public void DestroyView()
    {
        if (null != m_PreMagicModel)
        {
            UnityEngine.Object.Destroy(m_PreMagicModel);
        }
        if (null != m_NextMagicModel)
        {
            UnityEngine.Object.Destroy(m_NextMagicModel);
        }

        m_PreMagicModel = null;
        m_NextMagicModel = null;

        m_PreMagicModelID = 0;
        m_NextMagicModelID = 0;
    }

    /// <summary>
    /// A chosen target survives a reopen only when the same current item is shown again. After the
    /// first call, root is ignored because m_Root is already bound.
    /// </summary>
    public void ShowSelectMagicView(GameObject root, string magicID, Action<string> action)
    {
        if (magicID != m_CurMagicID)
        {
            m_NextMagicID = null;
        }

        m_CurMagicID = magicID;
        m_SuccessAction = action;
        if (null == m_Root)
        {
            m_Root = root.FindCom("Inherit");
            BindElement();
        }

        m_Root.SetActive(true);
        ShowView();
    }

    /// <summary>
    /// par must be a string, or the cast throws. Only the right side is refreshed, so the left side
    /// and m_CurMagic must already be filled by an earlier ShowSelectMagicView.
    /// </summary>
    public void SetInheritSelectMagic(object par)
    {
        m_NextMagicID = (string)par;
        ShowNestMagicView();
    }

    /// <summary>
    /// Effects start hidden so they appear only during ShowEffect. onClick is assigned rather than
    /// added, so each button keeps a single handler.
    /// </summary>
    private void BindElement()
    {
        m_TargetMagic = m_Root.FindCom("After/Info");
        m_TargetAdd = m_Root.FindCom("After/Add");
        m_InheritBtn = m_Root.FindCom("Speed/BtnInherit");

        m_PreMagicName = m_Root.FindThenScript<UILabel>("Before/Name");
        m_PreMagicIcon = m_Root.FindThenScript<UITexture>("Before/Pic");
        m_BeforePreMagicLevel = m_Root.FindThenScript<UILabel>("Before/LevelPanel/Level");
        m_AfterPreMagicLevel = m_Root.FindThenScript<UILabel>("Before/LevelPanel/AfterLevel");
        m_PreMagicAptitude = m_Root.FindThenScript<UILabel>("Before/Credentials");
        m_BeforePreMagicFightValue = m_Root.FindThenScript<UILabel>("Before/FightPanel/Fight");
        m_AfterPreMagicFightValue = m_Root.FindThenScript<UILabel>("Before/FightPanel/AfterFight");
        m_PreMagicGrade = m_Root.FindThenScript<UISprite>("Before/Grade");
		m_PreEffect = m_Root.FindCom ("Before/fx_qianghua_01");
		m_PreEffect.SetActive (false);

		m_TrailRender = m_Root.FindCom ("Before/fx_tuowei");
		m_TrailRender.SetActive (false);

        m_NextMagicName = m_Root.FindThenScript<UILabel>("After/Info/Name");
        m_NextMagicIcon = m_Root.FindThenScript<UITexture>("After/Info/Pic");
        m_BeforeNextMagicLevel = m_Root.FindThenScript<UILabel>("After/Info/LevelPanel/Level");
        m_AfterNextMagicLevel = m_Root.FindThenScript<UILabel>("After/Info/LevelPanel/AfterLevel");
        m_NextMagicAptitude = m_Root.FindThenScript<UILabel>("After/Info/Credentials");
        m_BeforeNextMagicFightValue = m_Root.FindThenScript<UILabel>("After/Info/FightPanel/Fight");
        m_AfterNextMagicFightValue = m_Root.FindThenScript<UILabel>("After/Info/FightPanel/AfterFight");
        m_NextMagicGrade = m_Root.FindThenScript<UISprite>("After/Info/Grade");
		m_NextEffect = m_Root.FindCom ("After/Info/fx_UI_jinghui_01");
		m_NextEffect.SetActive (false);

        // The background sprites give the area in which MagicUtil.AddMagicModel places each 3D
        // preview model.
        m_PreModelShowWidget = m_Root.FindThenScript<UISprite>("Before/Bg");
        m_NextModelShowWidget = m_Root.FindThenScript<UISprite>("After/Bg");

        m_CostCount = m_Root.FindThenScript<UILabel>("Speed/number");
        m_CostIcon = m_Root.FindThenScript<UITexture>("Speed/icon");

        UIEventListener.Get(m_InheritBtn).onClick = delegate(GameObject a) { ClickInheritBtnEvent(); };
        UIEventListener.Get(m_TargetAdd).onClick = delegate(GameObject a) { ClickAddBtnEvent(); };
    }

    private void ShowView()
    {
        m_CurMagic = MagicUtil.GetMagicByID(m_CurMagicID);

        ShowPreMagicView();
        ShowNestMagicView();
    }

    /// <summary>
    /// Destroys and rebuilds the preview model only when the item's model ID changes, so refreshes
    /// that keep the same item reuse the existing model.
    /// </summary>
    private void ShowPreMagicView()
    {
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;

        m_PreMagicName.text = baseCfg.name;

        if (m_PreMagicModelID != baseCfg.modleId)
        {
            m_PreMagicModelID = baseCfg.modleId;
            UnityEngine.Object.Destroy(m_PreMagicModel);
            m_PreMagicModel = null;
            m_PreMagicModel = MagicUtil.AddMagicModel(m_PreModelShowWidget, baseCfg.modleId, m_PreMagicIcon.transform);
        }

        if (null != m_PreMagicModel)
        {
            // The "stand" animation is started one frame later. The model is checked again inside
            // the callback because it may be destroyed before that frame.
            TimerManager.Instance.CallAtNextFrame(delegate()
            {
                if (null != m_PreMagicModel)
                {
                    Animator root = m_PreMagicModel.GetComponent<Animator>();
                    if (null != root)
                    {
                        root.Play("stand");
                    }
                    else
                    {
                        GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text + baseCfg.modleId + " ,没有animator组件。。。");
                    }
                }
                else
                {
                    GameDebug.LogError("下一帧法宝模型就被销毁了。。。");
                }
            });
        }

        m_PreMagicGrade.spriteName = baseCfg.qualityName;

        int aptitude = m_CurMagic.GetAptitude();
        m_PreMagicAptitude.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("820").Text + aptitude;
        m_BeforePreMagicLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + m_CurMagic.GetLevel();
        m_BeforePreMagicFightValue.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("829").Text + MagicUtil.GetMagicFightValue(m_CurMagic.GetLevel(), aptitude, baseCfg.uplevel);

        // Previews the source item after inheriting: reset to level 1 with its config's
        // firstAptitude. For example, a level 30 source shows "1" and the fight value at level 1.
        m_AfterPreMagicLevel.text = "1";
        m_AfterPreMagicFightValue.text = MagicUtil.GetMagicFightValue(1, baseCfg.firstAptitude, baseCfg.uplevel).ToString();
    }

    /// <summary>
    /// With no target, it shows the add button and a zero cost. Otherwise it fills the target's
    /// current stats and the level it would reach.
    /// </summary>
    private void ShowNestMagicView()
    {
        if (string.IsNullOrEmpty(m_NextMagicID))
        {
            m_TargetAdd.SetActive(true);
            m_TargetAdd.FindCom("Background").SetActive(true);
            m_TargetAdd.FindCom("Label").SetActive(true);
            m_TargetMagic.SetActive(false);
            ShowCostView(0);
        }
        else
        {
            m_TargetAdd.FindCom("Background").SetActive(false);
            m_TargetAdd.FindCom("Label").SetActive(false);
            m_TargetMagic.SetActive(true);

            tagItemData tagInfo = MagicUtil.GetMagicByID(m_NextMagicID);
            MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(tagInfo.modelId) as MagicCfg;

            m_NextMagicName.text = baseCfg.name;
            if (m_NextMagicModelID != baseCfg.modleId)
            {
                m_NextMagicModelID = baseCfg.modleId;
                UnityEngine.Object.Destroy(m_NextMagicModel);
                m_NextMagicModel = null;
                m_NextMagicModel = MagicUtil.AddMagicModel(m_NextModelShowWidget, baseCfg.modleId, m_NextMagicIcon.transform);
            }
            if (null != m_NextMagicModel)
            {
                // Same one-frame deferral as on the left side, so the new model is ready before
                // its Animator is played.
                TimerManager.Instance.CallAtNextFrame(delegate()
                {
                    Animator root = m_NextMagicModel.GetComponent<Animator>();
                    if (null != root)
                    {
                        root.Play("stand");
                    }
                    else
                    {
                        GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text + baseCfg.modleId + " ,没有animator组件。。。");
                    }
                });
            }

            m_NextMagicGrade.spriteName = baseCfg.qualityName;

            int aptitude = tagInfo.GetAptitude();
            m_NextMagicAptitude.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("820").Text + aptitude;
            m_BeforeNextMagicLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + tagInfo.GetLevel();
            m_BeforeNextMagicFightValue.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("829").Text + MagicUtil.GetMagicFightValue(tagInfo.GetLevel(), aptitude, baseCfg.uplevel);

            // The level returned by the cost lookup, not the target's own level, drives the
            // "after" level and fight value.
            int targetLv = ShowCostView(tagInfo.GetLevel());
            m_AfterNextMagicLevel.text = targetLv.ToString();
            m_AfterNextMagicFightValue.text = MagicUtil.GetMagicFightValue(targetLv, aptitude, baseCfg.uplevel).ToString();
        }
    }

    /// <summary>
    /// A targetLv of 0 is treated as "no target": the label shows 0 with the currency icon from the
    /// level 1 exp config. Otherwise the cost comes from the current item's level and targetLv, and
    /// the effective target level is returned.
    /// </summary>
    private int ShowCostView(int targetLv)
    {
        if (targetLv == 0)
        {
            MagicExpCfg config = ItemCfgHelper.instance.getMagicExpCfg(1);
            m_CostCount.text = "0";
            GameUtil.LoadItemIcon(m_CostIcon, config.moneyType);
            return 0;
        }

        int realTargetLv = 0;
        // realTargetLv is filled by the out parameter and passed back to the caller.
        TagItemInfo info = MagicUtil.GetInheritCost(m_CurMagic.GetLevel(), targetLv, out realTargetLv);
        long currCount = MagicUtil.GetCostCountOwner(info.itemID);

        // NGUI colour tags: if the player owns 50 and the cost is 80, the label becomes
        // "[FF0000]80" in red; if they own 100, it becomes "[FFBB00]80".
        if (currCount < info.itemNum)
        {
            m_CostCount.text = "[FF0000]" + info.itemNum;
        }
        else
        {
            m_CostCount.text = "[FFBB00]" + info.itemNum;
        }
        if (info.itemID != 0)
        {
            GameUtil.LoadItemIcon(m_CostIcon, info.itemID);
        }        
        else
        {
            GameDebug.LogError("获取继承消耗品id为0");
        }
        return realTargetLv;
    }

    /// <summary>
    /// Computes the cost again from live levels instead of trusting the last preview. A true result
    /// from checkEnoughByType stops the request.
    /// </summary>
    private void ClickInheritBtnEvent()
    {
        if (string.IsNullOrEmpty(m_NextMagicID))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("830").Text);
            return;
        }

        tagItemData tagInfo = MagicUtil.GetMagicByID(m_NextMagicID);

        //发送继承信息
        int realTargetLv = 0;
        TagItemInfo info = MagicUtil.GetInheritCost(m_CurMagic.GetLevel(), tagInfo.GetLevel(), out realTargetLv);
        bool isTip = GameUtil.checkEnoughByType((eSpecialItemId)info.itemID, info.itemNum);
        if (isTip)
        {
            return;
        }

        // The callback masks the main view and starts the effect chain. The view is refreshed only
        // when that chain ends.
        NetMsg_MagicModify.SendMsgMagicInherit(m_CurMagic.id, m_NextMagicID,delegate()
        {
            MagicMainLogic.Instance().ShowViewMask();
            ShowEffect();
        });
    }

	/// <summary>
	/// Timeline: at 0s the source effect and sound start; at 1s the trail restarts; at 1.5s the
	/// target effect shows; at 2.5s all effects hide and the result is applied.
	/// </summary>
	void ShowEffect()
	{
		m_PreEffect.SetActive (true);
		SoundManager.Instance.PlayEffectSound ("Assets/Sounds/UI/UI_MagicSucceed.mp3",true,false);
		TimerManager.Instance.CallDelay (1f, delegate() 
        {
            // Turning it off and on restarts the trail, even if it is still active from an earlier
            // run.
            m_TrailRender.SetActive(false);
			m_TrailRender.SetActive(true);
			TimerManager.Instance.CallDelay (0.5f, delegate() 
			{
				m_NextEffect.SetActive(true);
				TimerManager.Instance.CallDelay (1f, delegate() 
				{
					m_PreEffect.SetActive (false);
                    m_TrailRender.SetActive (false);
					m_NextEffect.SetActive (false);

                    // The target is selected and its type looked up before m_NextMagicID is
                    // cleared, because both steps read that ID.
                    MagicMainLogic.Instance().SetSelectMagic(m_NextMagicID);

                    tagItemData tagInfo = MagicUtil.GetMagicByID(m_NextMagicID);
                    MagicMainLogic.Instance().SetSelectMagicType(MagicUtil.GetMagicTypeByModelID(tagInfo.modelId));
					m_NextMagicID = null;
					MagicMainLogic.Instance().UpdateView();

                    m_SuccessAction.Invoke(m_SuccessSpriteName);
				});
			});
		});
	}

    /// <summary>
    /// Opens the target picker, scoped to the current item's id.
    /// </summary>
    private void ClickAddBtnEvent()
    {
        MagicInheritSelectLogic.Show(m_CurMagic.id);
    }
}
