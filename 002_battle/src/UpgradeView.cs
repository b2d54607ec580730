using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using NSGameData;
using CONFIG_FuncUnlock;

/// <summary>
/// Level-up popup showing four before/after number pairs, followed by a delayed reveal of the
/// background, the confirm button and any unlocked feature. InitData stores the previous level.
/// OnShowView hides the animated parts, fills the numbers and starts PlayAction. After 2 seconds
/// PlayAction tweens the background in and calls UIOpenLevelUnlockLogic, and after another 0.35
/// seconds it calls PlayEnd, which shows the button and the unlock texts for the player's current
/// level.
/// </summary>
public class UpgradeView : UIBaseView
{
    GameObject offset;
    int preLevel;
    TweenScale bgScale;
    GameObject okBtn;
    GameObject tweenObject;
	GameObject openfun;
    MyUIPlaySound sound;
    GameObject NewFunction;
    UILabel UnlockFuncTitle;
    UILabel UnlockName;
    UILabel UnlockDesc;
    UITexture UnlockPic;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ViewType = UIViewType.PopUp;
        this.ShowMode = UIViewShowMode.DoNothing;
        this.ColliderMode = UIViewColliderMode.WithBg;
        this.LevelPriority = GameUtil.GetViewLevelPriority(ViewID.RoleLevelUpgrade);
    }

	protected override void OnBindViewElements()
	{
		base.OnBindViewElements();
		offset = transform.Find("offset").gameObject;
        NewFunction = offset.FindCom("NewFunction");
        UnlockFuncTitle = NewFunction.FindThenScript<UILabel>("UnlockFuncTitle");
        UnlockName = NewFunction.FindThenScript<UILabel>("UnlockName");
        UnlockDesc = NewFunction.FindThenScript<UILabel>("UnlockDesc");
        UnlockPic = NewFunction.FindThenScript<UITexture>("Picture/UnlockPic");
        // NewFunction is hidden here and again in OnShowView, and only PlayEnd reveals it, when an
        // unlock entry exists.
        NewFunction.FastVisible(false);
        bgScale = offset.FindThenScript<TweenScale>("Bg");
		okBtn = offset.FindCom("QueDing");
		tweenObject = offset.FindCom("tween");
		openfun = offset.FindCom("XinGongNeng");
        sound = this.gameObject.GetComponent<MyUIPlaySound>();
	}

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // viewData.data must be a boxed int; any other type or null makes this unboxing cast
        // throw.
        this.preLevel = (int)viewData.data;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        offset.SetActive(true);
        bgScale.gameObject.SetActive(false);
        okBtn.SetActive(false);
        tweenObject.SetActive(false);
        openfun.SetActive(false);
        sound.enabled = true;
        RefreshView();
        NewFunction.FastVisible(false);
        StartCoroutine(PlayAction());
    }

    IEnumerator PlayAction()
    {

        yield return new WaitForSeconds(2f);
        bgScale.gameObject.SetActive(true);
        bgScale.enabled = true;
        bgScale.ResetToBeginning();
        bgScale.PlayForward();
        // A TweenAlpha is added on the first play if the background has none. Its settings are
        // rewritten on every play, so it always fades from 0 to 1 over 0.15 seconds.
        TweenAlpha bgAlpha = bgScale.gameObject.GetComponent<TweenAlpha>();
        if (null == bgAlpha)
        {
            bgAlpha = bgScale.gameObject.AddComponent<TweenAlpha>();
        }
        bgAlpha.duration = 0.15f;
        bgAlpha.from = 0f;
        bgAlpha.to = 1f;
        bgAlpha.style = UITweener.Style.Once;
        bgAlpha.ResetToBeginning();
        bgAlpha.PlayForward();
        UIOpenLevelUnlockLogic.instance.Show();

        yield return new WaitForSeconds(0.35f);

        PlayEnd();
    }

    void PlayEnd()
    {
        bgScale.enabled = false;
        okBtn.SetActive(true);
        tweenObject.SetActive(true);
        openfun.SetActive(true);
        tagPlayerData player = GameData.MainRole;
        RoleUpgradeCfg curLvCfg = ICfgHelper<RoleUpgradeCfgHelper,RoleUpgradeCfg>.instance.GetConfig(player.Level);
		// openfun was activated just above and is hidden again here when the current level's
		// config has no openFun text.
		if (!string.IsNullOrEmpty(curLvCfg.openFun) && curLvCfg.openFun != string.Empty)
		{
			openfun.SetActive(true);
			openfun.FindCom("Label1").GetComponent<UILabel>().text = curLvCfg.openFun;
		}
		else
		{
			openfun.SetActive(false);
		}
        //新功能模块显示
        UnlockCfg search = UnlockCfgHelper.Search(player.Level);
        if (search != null)
        {
            UnlockName.text = search.funcName;
            UnlockDesc.text = search.intro;
            UnlockFuncTitle.text = search.tip;
            UnlockPic.LoadTexture(search.iconPath);
            NewFunction.FastVisible(true);
        }

    }

    /// <summary>
    /// The power before levelling is rebuilt as current power minus the recoverPower of each level
    /// gained. From level 10 to 12, with recoverPower 20 at levels 11 and 12 and power 50, that
    /// gives 10. A negative result falls back to the current power, and no levels gained means
    /// nothing is subtracted.
    /// </summary>
    void RefreshView()
    {
        tagPlayerData player = GameData.MainRole;
        RoleUpgradeCfg curLvCfg = ICfgHelper<RoleUpgradeCfgHelper, RoleUpgradeCfg>.instance.GetConfig(player.Level);
        RoleUpgradeCfg lastLvCfg = ICfgHelper<RoleUpgradeCfgHelper, RoleUpgradeCfg>.instance.GetConfig(this.preLevel);
        int totalRecoverPower = 0;
        for (int index = this.preLevel + 1; index <= player.Level; index++)
        {
            RoleUpgradeCfg upgradeCfg = ICfgHelper<RoleUpgradeCfgHelper, RoleUpgradeCfg>.instance.GetConfig(index);
            totalRecoverPower += upgradeCfg.recoverPower;
        }
        int prePower = player.Power - totalRecoverPower;
        if (prePower < 0)
        {
            prePower = player.Power;
        }
        setTxt(transform.Find("offset/tween/level"), this.preLevel, player.Level);
        setTxt(transform.Find("offset/tween/curPower"), prePower, player.Power);
        setTxt(transform.Find("offset/tween/LimitPower"), lastLvCfg.maxPower, curLvCfg.maxPower);
        setTxt(transform.Find("offset/tween/levelLimit"), this.preLevel, player.Level);
    }

    /// <summary>
    /// Writes the two values into the "before" and "after" child labels of the target.
    /// </summary>
    void setTxt(Transform target, int preValue ,int curValue)
    {
        target.Find("before").GetComponent<UILabel>().text = preValue.ToString();
        target.Find("after").GetComponent<UILabel>().text = curValue.ToString();
    }
}
