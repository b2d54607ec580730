/*
 * Builds the magic strengthen screen: the left side shows the selected item's level, progress and
 * skill rows, and the right side shows up to four MagicStrengthItem material slots. RefreshView is
 * the entry point. It resolves the MagicCfg, picks strengthen or advance mode, fills the left
 * panel, then fills the slots and button text for that mode. Afterwards, SetProgressBar,
 * UpdateGoodsItem and the effect methods animate results, and the Set*Action methods register
 * callbacks. Slots are matched to items by GameObject name, which the update methods set to the
 * model id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameFramework;
using CalbeRelData = NSGameData;

public class UIMagicStrengthView : UIBaseView
{
	/// <summary>
	/// These tip texts are read from the config once, when the class is initialised.
	/// </summary>
	private static string tip1 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("841").Text;
	private static string tip2 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("842").Text;
	private static string tipStrength = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("844").Text;
	private static string btnDesc1 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("845").Text;
	private static string btnDesc2 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("846").Text;

	/// <summary>
	/// NUM is the slot count. PosY and Height lay skill rows out top-down, with row i at PosY -
	/// Height*i, so row 2 sits at 75 - 80 = -5.
	/// </summary>
	private const int NUM = 4;
	private const float PosY = 75;
	private const float Height = 40;

	private GameObject itemParent;
	private UILabel labelName;
	private GameObject isHeroHas;
	private UIProgressBar progressBar;
	private UILabel labelBar;
	private UILabel labelLv;
	private UILabel labelDesc;
	private UISprite spriteAttr;
	private GameObject iconGo;
	private UILabel labelMagicLv;
	private UIButton strategosBtn;
	private GameObject parentGo;
	private UILabel labelTip;
	private UIScrollView scrollView;
	private GameObject prefab;

	private List<MagicAttrItem> items = new List<MagicAttrItem>();

	private UIButton closeBtn;

	private UIButton strengthBtn;
	private UILabel labelBtn;
	private UILabel labelAdvace;
	private UISprite spriteAdvance;
	private UIGrid grid;
	private List<MagicStrengthItem> goodItems = new List<MagicStrengthItem> ();

	private GameObject lvUpGo;
	private TweenPosition tweenPosition;
	private TweenAlpha tweenAlpha;

	private GameObject progressBarEffect;
	private UILabel LabelTip;
	private UISprite progressSprite;

	private int currentId;
	private int currentLv;
	private GameObject partGoodsItem;

	private Action MoneyChangeAction;

	public static UIMagicStrengthView Show(ViewData viewData = null){
		return UIManager.Instance.ShowView<UIMagicStrengthView> (ViewID.UI_MagicStrengthenView, viewData);
	}

	protected override void OnBindViewElements()
	{
		GameObject leftGo = GameObjectExtension.FindCom (gameObject, "offset/Zuoce/Wupinxinxi");
		itemParent = GameObjectExtension.FindCom (leftGo, "Wupin");
		labelName = GameObjectExtension.FindThenScript<UILabel> (leftGo, "Wupin/Mingcheng");

		labelMagicLv = GameObjectExtension.FindThenScript<UILabel> (leftGo, "Wupin/Zhuangtai/Label");
		LabelTip = GameObjectExtension.FindThenScript<UILabel> (leftGo, "Wupin/LabelTip");

		progressBarEffect = GameObjectExtension.FindCom (gameObject, "offset/fx_shanguang");
		progressBar = GameObjectExtension.FindThenScript<UIProgressBar> (leftGo, "propressBar");
		labelBar = GameObjectExtension.FindThenScript<UILabel> (leftGo, "propressBar/Shuzhi");
		progressSprite = GameObjectExtension.FindThenScript<UISprite> (leftGo, "propressBar/Sprite");
		labelLv = GameObjectExtension.FindThenScript<UILabel> (leftGo, "Lv/labelLv");

		labelDesc = GameObjectExtension.FindThenScript<UILabel> (leftGo, "Miaoshu");
		labelTip = GameObjectExtension.FindThenScript<UILabel> (leftGo, "Container/Yijiesuo");
		scrollView = GameObjectExtension.FindThenScript<UIScrollView> (leftGo, "Container");
		parentGo = GameObjectExtension.FindCom (leftGo, "Container");
		prefab = GameObjectExtension.FindCom (leftGo, "Container/Item");

		lvUpGo = GameObjectExtension.FindCom (leftGo, "propressBar/Up");
		tweenPosition = GameObjectExtension.FindThenScript<TweenPosition> (lvUpGo, string.Empty);
		tweenAlpha = GameObjectExtension.FindThenScript<TweenAlpha> (lvUpGo, string.Empty);

		closeBtn = GameObjectExtension.FindThenScript<UIButton> (gameObject, "offset/ButtonTuichu");

		strengthBtn = GameObjectExtension.FindThenScript<UIButton> (gameObject, "offset/Zidongqianghua");
		strengthBtn.gameObject.AddComponent<UIEventListener> ();
		labelBtn = GameObjectExtension.FindThenScript<UILabel> (gameObject, "offset/Zidongqianghua/Label");
		labelAdvace = GameObjectExtension.FindThenScript<UILabel> (gameObject, "offset/Youce/Yijiesuo");
		spriteAdvance = GameObjectExtension.FindThenScript<UISprite> (gameObject, "offset/Youce/Sprite");

		GameObject magicItemGo = UIPoolManager.Instance.GetUIPrefab (PartRewardItem.GetPartItemPrefab (), ViewID.UI_MagicStrengthenView);
		UIUtility.AddChildToTarget (itemParent, magicItemGo);
		magicItem = magicItemGo.AddComponent<PartRewardItem> ();

		strategosBtn = GameObjectExtension.FindThenScript<UIButton> (gameObject, "offset/Zidongqianghua");

		GameObject goodItem;
		MagicStrengthItem magicGood;
		// Missing Wupin0..Wupin3 objects are skipped, so goodItems can hold fewer than NUM
		// entries.
		for (int i = 0; i < NUM; i++) {
			goodItem = GameObjectExtension.FindCom (gameObject, "offset/Youce/Gride/Wupin" + i);
			if (!goodItem) {
				continue;
			}

			magicGood = goodItem.AddComponent<MagicStrengthItem> ();
			goodItems.Add (magicGood);
		}
		// On every user data update, the advance cost label is recoloured if it is shown, turning
		// red when upMagicCost exceeds the coins held. The returned action is kept so that
		// ViewWillDestroy can release the subscription.
		MoneyChangeAction = UserGameDataHolder.updatingData.NoCloseSubscribe ((UserGameData a)=>{
			var money= CalbeRelData.GameData.MainRole.Coin;
			if (null != labelAdvace && labelAdvace.gameObject.activeSelf)
			{
				if(magicCfg.upMagicCost>money){
					labelAdvace.color=Color.red;
				}
				else
				{
					labelAdvace.color=new Color(0.96875f,0.433593750f,0);
				}
			}
		});
	}


	protected override void ViewWillDestroy(){
		base.ViewWillDestroy ();
		if (MoneyChangeAction != null)MoneyChangeAction.DoOnceNull ();
	}

	protected override void OnShowView(){
		base.OnShowView ();

		magicItem.SetLvEffect(false);
		progressBarEffect.SetActive (false);

		foreach (var item in goodItems) {
			item.RestEffect ();
		}
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty ();
		SetNormalViewProperty ();

		ColliderMode = UIViewColliderMode.WithBg;
		ShowMode = UIViewShowMode.NeedBackgroundView;

		// A background click closes the view the same way the close button does, then runs the
		// callback stored by SetCloseAction.
		ColliderEvent = delegate() {
			UIBaseView.uiManager.CloseView(ID,delegate() {
					ViewHideAction.DoOnceNull();
				});
		};
	}

	public void SetAutoStrengthAction(Action<bool> action)
	{
		// The checks depend on the mode. Strengthen needs materials and a role level above
		// magicLv. Advance checks enough coins first, then a role level of at least magicLv, then
		// goodsNum above zero, which updateAdvanced zeroes when any slot falls short. The callback
		// runs with the current mode only when every check passes.
		UIUtility.SetButtonEventDelegate (strengthBtn, () => {
			if(!isAdanced){
				if(goodsNum <= 0){
					UIMsgTips.Show(ChineseCfgHelper.instance.GetString("MAGIC_NO_ITEM"));
					return;
				}
				if(CalbeRelData.GameData.MainRole.Level <= magicLv){
					//等级大于等于主角等级无法强化
					UIMsgTips.Show(ChineseCfgHelper.instance.GetString("MAGIC_MAX_EXP"));
					return;
				}
			}
			else{
				if (magicCfg != null&&
					magicCfg.upMagicCost > CalbeRelData.GameData.MainRole.Coin) {
					GameUtil.checkEnoughByType (eSpecialItemId.Coin, magicCfg.upMagicCost);
					return;
				}

				if(CalbeRelData.GameData.MainRole.Level<magicLv){
					UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("87").Text);
					return;
				}
				if(goodsNum <= 0)	{
					UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("848").Text);
					return;
				}
			}

			if(action != null){
				action(isAdanced);
			}
		}, true);
	}

	public void SetPressAction(Action<tagItemData,bool> action)
	{
		// isAdanced is read at call time, so no slot gets press handling if this runs while the
		// view is in advance mode.
		for(int i = 0;i < goodItems.Count; i++){
			MagicStrengthItem tmpItem = goodItems[i];
			if(tmpItem != null && !isAdanced){
				tmpItem.SetOnPress(action);
			}
		}
	}

	public void SetClickAction(Action<int> action)
	{
		for(int i = 0;i < goodItems.Count; i++){
			MagicStrengthItem tmpItem = goodItems[i];
			if(tmpItem != null){
				tmpItem.SetOnClick(action);
			}else{
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,"not initialized MagicStrengthItem List!");
			}
		}
	}

	private Action ViewHideAction=null;
	public void SetCloseAction(Action callback)
	{
		ViewHideAction = callback;
		UIUtility.SetButtonEventDelegate (closeBtn, () => {
			UIBaseView.uiManager.CloseView(ID,delegate() {
				ViewHideAction.DoOnceNull();
			});
		}, true);
	}

	public void SetStrengthenAction(EventDelegate.Callback callBack)
	{
		UIUtility.SetButtonEventDelegate (strengthBtn, callBack, true);
	}

	private void showItem(int magicLv){
		// currentLv records the level the rows show; SetProgressBar compares against it so that
		// rows are rebuilt only when the level rises.
		currentLv = magicLv;
		//清除当前属性列表
		for (int i = 0, max = items.Count; i < max; i++) {
			UnityEngine.Object.Destroy (items [i].gameObject);
		}
		items.Clear ();

		string[] skillArray = magicCfg.skillId_passive.Split (',');

		SkillCfg level1Cfg;
		MagicAttrItem magicAttr = null;
		for (int i = 0, max = skillArray.Count(); i < max; i++) {

			// Each row is created and positioned before its config lookup, so an id with no config
			// at this level leaves an empty row in place.
			magicAttr = createItem ();
			if (magicAttr == null) {
				continue;
			}
			magicAttr.transform.localPosition = new Vector3 (-70f, PosY-Height*i,0);
			level1Cfg = ICfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg (skillArray [i] + "_" + magicLv);
			if (level1Cfg == null) {
				continue;
			}
			magicAttr.UpdateItem (level1Cfg, string.Empty, true);
		}
		if (magicAttr != null) {
			// The tip label sits one row below the last row built; for example, three passive rows
			// at 75, 35 and -5 put it at -45.
			labelTip.transform.localPosition = new Vector3 (0, magicAttr.transform.localPosition.y - Height, 0);
		}
		labelTip.gameObject.SetActive (true);
		if (int.Parse (magicCfg.upMagic) == 0) {
			labelTip.text = tip2;
			return;
		}
		labelTip.text = tip1;
		if (magicCfg.Skill_UnLock.Equals("0") || string.IsNullOrEmpty (magicCfg.Skill_UnLock)) {
			labelTip.gameObject.SetActive (false);
			return;
		}

		string[] unLockSkillArray = magicCfg.Skill_UnLock.Split (',');

		for (int i = 0, max = unLockSkillArray.Count();	i < max; i++) {
			float y = labelTip.transform.localPosition.y - Height;
			if (unLockSkillArray [i] == string.Empty) {
				continue;
			}
			// Each entry splits on '_': field 0 is the skill id, field 1 is the skill level used
			// in the config key, and field 2 is the text passed to the row. With the tip at -45,
			// entry 0 goes to -85 and entry 1 to -125. An empty entry is skipped but still
			// advances i, which leaves a gap.
			string[] array = unLockSkillArray [i].Split ('_');
			string skillId = array [0];
			string lv = array [2];
			string skillLv=array[1];
			magicAttr = createItem ();
			if (magicAttr == null) {
				continue;
			}
			magicAttr.transform.localPosition = new Vector3(-70f,y-Height*i,0);
			level1Cfg = ICfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg (skillId + "_" + skillLv);
			if (level1Cfg == null) {
				continue;
			}
			magicAttr.UpdateItem (level1Cfg, lv, false);
		}

		if (unLockSkillArray.Count() == 0) {
			labelTip.text = string.Empty;
		}
		scrollView.ResetPosition ();
	}

	private MagicAttrItem createItem(){
		// Clones the hidden Container/Item template and records the row in items, so the next
		// showItem call can destroy it.
		GameObject itemGo = GameObject.Instantiate (prefab) as GameObject;
		UIUtility.AddChildToTarget (parentGo, itemGo);
		itemGo.SetActive (true);
		MagicAttrItem mai = itemGo.AddComponent<MagicAttrItem> ();
		items.Add (mai);
		return mai;
	}

	private PartRewardItem magicItem;

	private MagicCfg magicCfg;

	private MagicStrengthItem currentItem;

	private bool isAdanced = false;

	private int goodsNum = 0;

	private int magicLv = 0;
	//更新左侧面板内容
	private void updateLeft(object[] paramArr,tagItemData tagIData){
		// paramArr comes from MagicDataMgr.ParseTagItemData. Index 3 is read as the name, 5 as the
		// level cast to int, 6 as the bar text and 11 as the bar fraction cast to float.
		if (magicCfg != null) {
			SkillCfg skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg (magicCfg.skillId + "_" + paramArr [5]);

			magicItem.SetData (tagIData);
			magicItem.SetStateShow (false);
			labelName.text = (string)paramArr [3];
			// In strengthen mode with an uplevel cap the label shows level/cap, so level 7 with
			// uplevel 10 gives "7/10"; otherwise it shows just the level.
			labelMagicLv.text = !isAdanced && magicCfg.uplevel >= 1 ? paramArr [5] + "/" + magicCfg.uplevel : paramArr [5].ToString ();
			labelLv.text = "lv." + paramArr [5].ToString ();
			labelBar.text = (string)paramArr [6];
			if (isAdanced) {
				labelBar.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("849").Text;
			}
			progressBar.value = (float)paramArr [11];
			if (progressBar.value >= 1) {
				progressSprite.spriteName = "ect_blood_BOSS_bar_02";
			} else {
				progressSprite.spriteName = "ect_blood_BOSS_bar_01";
			}
			magicLv = (int)paramArr [5];
			if (skillCfg != null) {
				labelDesc.text = skillCfg.desc;
			}
			showItem ((int)paramArr [5]);
		}
	}

	private void updateStrength(List<tagItemData> list){
		//更新材料内容
		string[] ids = magicCfg.trainItemId.Split (',');
		tagItemData md;
		int allValue,value;
		// trainItemId lists one model id per slot. Slot i shows ids[i]; md is the list entry with
		// that id or null, and value is the count owned according to game data.
		for(int i = 0;i < NUM; i++){
			allValue=0;
			md = CollectionExtension.Find (list,(tagItemData obj) => {
				return obj != null && ids [i].Equals (obj.modelId.ToString ());
			});

			if(goodItems[i] != null){
				value = CalbeRelData.GameData.Instance.GetItemCountByModelId(int.Parse(ids[i]));
				// The slot is renamed to the model id before UpdateItemToEnhance, because that
				// call parses the name to load the icon config.
				goodItems[i].gameObject.name = ids[i];
				goodItems[i].gameObject.SetActive(true);
				goodItems[i].UpdateItemToEnhance(md, value);
				goodItems[i].SetAdvanced(false);
			}
		}
		labelAdvace.text = tipStrength;
		labelAdvace.color=new Color(0.96875f,0.433593750f,0);
	}

	private void updateBtnDesc(){
		// The cost sprite shows only in advance mode, and LabelTip changes only for configs that
		// have an uplevel cap.
		spriteAdvance.gameObject.SetActive (isAdanced);
		labelBtn.text = !isAdanced ? btnDesc1 : btnDesc2;
		if(magicCfg.uplevel <= 0){
			return;
		}

		string text = string.Empty;
		if (isAdanced) {
			text = ChineseCfgHelper.instance.GetString("MAGIC_STRENGTH_TIP");
		} else {
			text = ChineseCfgHelper.instance.GetString("MAGIC_ADVANCE_TIP");
		}
		LabelTip.text = text;
	}

	private void updateAdvanced(List<tagItemData> list){
		resetItem ();

		//进阶时，消耗所拥有的类别的道具，不单独作区分
		tagItemData td;
		int maxValue;
		long allValue;
		int needV;
		int itemId;
		// goods is a comma list of itemId_need pairs. Each pair fills slot i and sums the counts
		// of every list entry with that item id.
		string[] materialIds = magicCfg.goods.Split (',');
		MagicStrengthItem mzsi;
		for (int i = 0, count = materialIds.Count(); i < count; i++) {
			allValue = 0;
			mzsi = goodItems [i];
			td = null;
			itemId = int.Parse (materialIds [i].Split ('_') [0]);
			for (int j = 0, max = list.Count; j < max; j++) {
				if(list [j].modelId==itemId){
					td = list [j];
					allValue += td.count;
				}
			}

			needV = int.Parse (materialIds [i].Split ('_') [1]);
			if (mzsi) {
				maxValue=(int)allValue;
				mzsi.gameObject.name =itemId+"";
				mzsi.gameObject.SetActive (true);
				// td is the last list entry matching itemId, or null if none matches.
				mzsi.UpdateItemToUpgrade (td, needV, maxValue);
				mzsi.SetAdvanced (true);
				// A single short slot sets goodsNum to 0, which makes the button refuse to
				// advance. For example, two entries of 2 against a need of 5 show "4/5" and block
				// the advance.
				if (maxValue < needV)
				{
					goodsNum=0;
				}
			}
		}

		SpecialItemCfg sp = ItemCfgHelper.instance.GetConfig (magicCfg.upMagicMoneyType) as SpecialItemCfg;
		if (sp != null) {
			string name = sp.icon;
			// The first five characters of the item's icon name are dropped to get the sprite
			// name.
			spriteAdvance.spriteName = name.Remove (0, 5);
			labelAdvace.text = magicCfg.upMagicCost.ToString ();

			long money= CalbeRelData.GameData.MainRole.Coin;
			if(magicCfg.upMagicCost>money){
				labelAdvace.color=Color.red;
			}
			else
			{
				labelAdvace.color=new Color(0.96875f,0.433593750f,0);
			}
		}
	}

	private void resetItem(){
		for (int i = 0, count = goodItems.Count; i < count; i++) {
			// Every slot is hidden first, so slots beyond the goods list stay hidden in advance
			// mode.
			if(goodItems[i]){
				goodItems[i].gameObject.SetActive(false);
			}
		}
    }

	//更新右侧面板材料内容
	private void updateRight(List<tagItemData> showMaterialList,bool isAdanced = false){
		if (magicCfg == null) {
			return;
		}
		// goodsNum starts as the list size, and updateAdvanced may then lower it to zero; the
		// button checks read the final value.
		goodsNum = showMaterialList.Count;
		if (isAdanced) {
			updateAdvanced (showMaterialList);
		} else {
			updateStrength (showMaterialList);
		}
	}

	//刷新界面
	public void RefreshView(tagItemData tagIData){
		if (tagIData == null) {
			return;
		}
		// The mode is recomputed on each refresh: advance mode applies once uplevel is positive
		// and the parsed level reaches it.
		isAdanced = false;
		magicCfg= ItemCfgHelper.instance.GetConfig(tagIData.modelId) as MagicCfg;

		object[] paramArr = MagicDataMgr.GetInstance().ParseTagItemData (tagIData);

		if (magicCfg == null) {
			return;
		}

		string text = string.Empty;
		if (magicCfg.uplevel > 0) {
			if (magicCfg.uplevel <= (int)paramArr [5]) {
				text = ChineseCfgHelper.instance.GetString("MAGIC_STRENGTH_TIP");
				isAdanced = true;
			}
			text = ChineseCfgHelper.instance.GetString("MAGIC_ADVANCE_TIP");
		}
		// updateBtnDesc, called at the end, sets LabelTip again from the final mode when uplevel
		// is positive.
		LabelTip.text = text;
		updateLeft (paramArr, tagIData);

		List<tagItemData> idList;
		// Each mode takes its materials list from a different MagicCfgHelper source.
		if (isAdanced) {
			idList = MagicCfgHelper.Instance.GetAdvancedDataList (tagIData.modelId);
		} else {
			idList=MagicCfgHelper.Instance.GetTrainItemDataList (tagIData.modelId);
		}
		updateRight (idList, isAdanced);
		updateBtnDesc ();
	}

	public void SetProgressBar(float currentValue,float nextValue,int lv){
		// Current is clamped to next before the ratio is taken, so 150 of 100 shows a full bar
		// with "100/100". The flash effect is scaled on x to the same ratio.
		float tmpValue = currentValue > nextValue ? nextValue : currentValue;
		progressBar.value = tmpValue / nextValue;
		labelBar.text = tmpValue + "/" + nextValue;
		
		progressBarEffect.transform.localScale = new Vector3 (progressBar.value, 1, 1);

		if (magicCfg == null) {
			return;
		}
		// Skill rows and the item's level label are refreshed only when lv exceeds the level last
		// shown.
		if (lv > currentLv) {
			showItem (lv);
			magicItem.SetMagicLevel (lv.ToString());
		}

		if (magicCfg.uplevel > 0) {
			// Reaching the uplevel cap with a full bar switches the view to advance mode; configs
			// without a cap are forced back to strengthen mode.
			if (magicCfg.uplevel == lv && currentValue >= nextValue) {
				isAdanced = true;
				labelBar.text = tmpValue + "/" + nextValue;
			}
		} else {
			isAdanced = false;
		}
		updateBtnDesc ();
		labelLv.text = "lv." + lv;
		labelMagicLv.text = !isAdanced && magicCfg.uplevel >= 1 ? lv + "/" + magicCfg.uplevel : lv.ToString ();

		progressBarEffect.SetActive (true);
		// The flash is hidden after 0.3 seconds; the existence check covers the view being
		// destroyed first.
		MultiTasks.AsynUITask.Run (0.3f, () => {
			if (progressBarEffect)
				progressBarEffect.SetActive (false);
		});
	}

	public void UpdateGoodsItem(int modelId,int value){
		for (int i = 0, count = goodItems.Count; i < count; i++) {
			MagicStrengthItem mzsi = goodItems[i];
			// Slots are found by GameObject name, which the update methods set to the model id. A
			// count of 0 or less resets the slot to its empty, grayed look.
			if (mzsi && mzsi.name.Equals(modelId.ToString())) {
				mzsi.SetCount (value.ToString());
			}
		}
	}

	public void PlayEffect(){
		tweenPosition.ResetToBeginning ();
		tweenAlpha.ResetToBeginning ();
		tweenPosition.PlayForward ();
		tweenAlpha.PlayForward ();
		magicItem.SetLvEffect (true);
		lvUpGo.SetActive (true);

		// The level-up tweens restart from the beginning. After 0.3 seconds only the item's level
		// effect is turned off; lvUpGo stays active.
		MultiTasks.AsynUITask.Run (0.3f, () => {
			if (magicItem) {
				magicItem.SetLvEffect (false);
			}  
		});
	}

	public void TweenPlayForItem(string itemId, int critical){
		foreach (var item in goodItems) {
			if (item.name.Equals (itemId)) {
				item.TweenPlay (critical);
			}
		}
	}
}
