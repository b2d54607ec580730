/*
 * Main screen of the group secret feature. It holds one SecretBaseInfoSynData, picks a tag view
 * for that data's ViewType from GroupSecretViewFactory, and draws the shared frame around it
 * (background, key count, title). Callers store data with FlushData and then draw with
 * ToRewardOrTagMain or UpdateView; FlushData alone changes nothing on screen. OnBindViewElements
 * looks up the elements, instantiates the search effect and attaches the GroupSecretFxController
 * exposed as FxCont. On destroy, the cached icons are destroyed and the factory's view dictionary
 * is cleared.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using groupSecret;
using UnityEngine;

public class GroupSecretMainView : UIBaseView
{
    /// <summary>
    /// Children of offset/TagViews, keyed by object name and filled in OnBindViewElements, where a
    /// repeated child name makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, GameObject> tagPrefabDict = new Dictionary<string, GameObject>();
    private List<GameObject> iconCacheList = new List<GameObject>();

    private UIButton btnClose;
    private UIButton btnSearchEnemy;
    private GameObject searchEnemyAgain;
    private UIButton btnRecord;
    private UIButton btnRule;

    private UILabel searchAgainPrice;

    private UITexture bg;
    private GameObject tips;
    private GameObject energy;
    private UILabel keysLabel;
    private UILabel viewNameLabe;
    public GroupSecretFxController FxCont{
        get {
            return fxCont;
        }
    }
    private GroupSecretFxController fxCont;

    private bool stopMoving;

    private int curIndex;
    private IGroupSecretTagView curView;
    private SecretBaseInfoSynData synDatas;
    private bool animPlay;

    /// <summary>
    /// initViewFuncP runs directly on the view that ShowView returns, and again from activeEvent
    /// each time it is raised with a view, so setup may run more than once for one view.
    /// </summary>
    public static GroupSecretMainView Show(Action<GroupSecretMainView, SecretBaseInfoSynData, bool> initViewFuncP, SecretBaseInfoSynData resData, bool anim = false)
	{
		UIActiveEvent activeEvent = delegate(View activeView)
		{
			if (activeView)
			{
				initViewFuncP(activeView as GroupSecretMainView, resData, anim);
			}
		};
		GroupSecretMainView groupSecretMainView = UIManager.Instance.ShowView<GroupSecretMainView>(ViewID.UI_GroupSecretMain, activeEvent);
		initViewFuncP(groupSecretMainView, resData, anim);
		return groupSecretMainView;
    }

    public void UpdateView(){
        if(synDatas == null){
            GameDebug.LogError("没有任何秘境信息");
            return;
        }
        SwitchView();
    }

    /// <summary>
    /// Only stores the data and the animation flag; nothing is redrawn until UpdateView or
    /// ToRewardOrTagMain runs.
    /// </summary>
    public void FlushData(SecretBaseInfoSynData resData, bool anim){
        animPlay = anim;
        this.synDatas = resData;
    }

    /// <summary>
    /// Hides the previous tag view first. If the factory has no view for ViewType, curView becomes
    /// null and the background, keys and title are left as they were.
    /// </summary>
    private void SwitchView(){
        if(curView != null){
            curView.Hide();
        }
        curView = ChooseView(synDatas.ViewType);
        if(curView == null){
            return;
        }
        curView.UpdateData(synDatas);
        curView.UpdateView();
        UpdateBase();
    }

    private void DoDropHeadAnimation(){
        curView.HeadDropAnimation(true);
    }

    public void ToRewardOrTagMain(){
        if(synDatas == null){
            GameDebug.LogError("没有秘境数据");
            return;
        }
        SwitchView();
        // The head-drop animation plays only on the first draw after FlushData with anim true;
        // clearing the flag makes later redraws skip it.
        if(animPlay){
            DoDropHeadAnimation();
            animPlay = false;
        }
    }
    private void UpdateBase(){
        UpdateBg();
        UpdateKeys();
        UpdateViewName();
    }

    private void UpdateViewName() {
        viewNameLabe.text = curView.ViewName();
    }

    private void UpdateKeys(){
        int currKeyCount = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData().KeyCount;
        // Shown as current/limit; for example, 3 keys against a recovery limit of 10 gives "3/10".
        keysLabel.text = string.Format("{0}/{1}", currKeyCount, GroupSecretBaseCfgHelper.instance.GetOnlyOneCfg().KeyRecoveryLimit);
    }

    private void UpdateBg(){
		bg.LoadTexture(curView.GetBg());
    }

    private IGroupSecretTagView ChooseView(GroupSecretViewType viewType){
        return GroupSecretViewFactory.Instance.GetView(viewType);
    }
#region tweenAnim
    private void StopMoving(){
        stopMoving = true;
        Invoke("EnableMoving", 0.4f);
    }
    private void EnableMoving(){
        stopMoving = false;
    }
#endregion
    /// <summary>
    /// onPress handler for the energy icon, where state is true while pressed and false on release.
    /// The desc label's text is refreshed every second by a GroupSecretTips component, which is
    /// reused on later presses rather than added again.
    /// </summary>
    private void ShowTips(GameObject g,bool state){
        UILabel tipsLabel = tips.FindCom("desc").GetComponent<UILabel>();
        GroupSecretTips groupSecretTips = tipsLabel.gameObject.ReuseOrAdd<GroupSecretTips>();
        groupSecretTips.InfiniteCD(()=>{
            tipsLabel.text = GroupSecretUtil.GetTips();
        });
        tips.SetActive(state);
    }

    /// <summary>
    /// Returns null for a name not found among the TagViews children.
    /// </summary>
    public GameObject GetPrefab(string prefabName){
        if(tagPrefabDict.ContainsKey(prefabName))
            return tagPrefabDict[prefabName];
        return null;
    }

	#region View Override
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        for(int i=0; i<iconCacheList.Count; i++){
            UnityEngine.Object.DestroyObject(iconCacheList[i]);
        }
        iconCacheList.Clear();
        GroupSecretViewFactory.Instance.ClearViewDict();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Refreshes the current tag view each time the view is shown; before the first SwitchView
        // there is none.
        if(curView!=null){
            curView.UpdateView();
        }
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = gameObject.FindCom("offset/Base/Btn_Close").GetComponent<UIButton>();
        searchEnemyAgain = gameObject.FindCom("offset/Base/again");
        btnRecord = gameObject.FindCom("offset/Base/btn_fangshoujilu").GetComponent<UIButton>();
        btnRule = gameObject.FindCom("offset/Base/btn_guize").GetComponent<UIButton>();

        var children = gameObject.FindCom("offset/TagViews").GetAllChild();
        foreach(var o in children){
            tagPrefabDict.Add(o.name, o);
        }

        bg = gameObject.FindCom("offset/Base/BG").GetComponent<UITexture>();
        tips = gameObject.FindCom("offset/Base/Tips");
        energy = gameObject.FindCom("offset/Base/icon_fire");
        keysLabel = gameObject.FindCom("offset/Base/icon_fire/Label").GetComponent<UILabel>();
        viewNameLabe = gameObject.FindCom("offset/Base/Title/Label").GetComponent<UILabel>();

        btnSearchEnemy = gameObject.FindCom("offset/Base/again/Btn_again").GetComponent<UIButton>();
        searchAgainPrice = gameObject.FindCom("offset/Base/again/speed/Label").GetComponent<UILabel>();

        // The effect prefab comes from the UI pool under this view's id and is parented to
        // FxParent. Its render queue is adjusted against the background texture before the
        // controller is attached.
        GameObject fxParent = gameObject.FindCom("offset/FxParent");
        GameObject fx = UIPoolManager.Instance.GetUIPrefab(GroupSecretUtil.forgeFx, ViewID.UI_GroupSecretMain);
        UIUtility.AddChildToTarget(fxParent, fx);
        RenderQueueHelper.AdjustQueueWithWidget(fx, bg);
        fxCont = fx.AddComponent<GroupSecretFxController>();
    }

    protected override void OnActive()
    {
        base.OnActive();
    }

    protected override void OnDeactive()
    {
        base.OnDeactive();
    }
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        // Calls HeadDropAnimation with false, the opposite of the true passed when the view is
        // drawn with animation.
        if(curView != null){
            curView.HeadDropAnimation(false);
        }
    }
    #endregion

    public void OnBtnCloseClick(EventDelegate.Callback callback) {
        UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }

    public void OnEnergyLongPress() {
        UIEventListener.Get(energy).onPress = ShowTips;
    }

    /// <summary>
    /// Null until FlushData has run.
    /// </summary>
    public SecretBaseInfoSynData GetCurSecretBaseInfoSynData(){
        return synDatas;
    }
}
