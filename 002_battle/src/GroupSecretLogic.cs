/*
 * Client-side request layer for the group secret feature. It builds GroupSecretCommonReqMsg or
 * GroupSecretMatchCommonReqMsg objects, tags most of them with the JSON version from
 * GroupSecretVersionData, and sends them through RequestSender. Each response handler shows any
 * tipMsg before acting on isSuccess. Most public methods first ask CSharpFunctionToLua.Check for a
 * Lua replacement; if one exists, they forward their arguments to it and skip the C# body. Opening
 * the main view takes a group-membership check, then a server round trip, then
 * GroupSecretMainView.Show with InitView as its setup. An attack is a two-step exchange:
 * RequestAttackEnemy records the target index, and RequestAttackEnemyEnd later reports results for
 * that same index.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using groupSecret;
using UnityEngine;

//群组秘境
public class GroupSecretLogic {
    /// <summary>
    /// Target of the attack in progress. RequestAttackEnemy sets it before its request is sent and
    /// RequestAttackEnemyEnd reads it, so ending an attack with no prior start sends INVALID.
    /// </summary>
    private GroupSecretIndex attackIndex = GroupSecretIndex.INVALID;

    /// <summary>
    /// The shared object comes from SingletonPool. attackIndex is written and read through this
    /// property, so both attack steps see one value.
    /// </summary>
    public static GroupSecretLogic Instance {
        get {
            return SingletonPool.Get<GroupSecretLogic>();
        }
    }

    public void ShowView(SecretBaseInfoSynData resData, bool anim = false){
		// When CSharpFunctionToLua.Check reports a Lua version of this method, the arguments go to
		// CallLuaFunction and the C# path below is skipped. The same guard opens the other public
		// request methods.
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "ShowView"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "ShowView", resData, anim);
			return;
		}
        // Without a group, only a tip is shown and no request is made.
        if(!UserGroupDataHolder.Instance.hasGroup()){
            UIMsgTips.Show(GroupSecretUtil.GroupCheck);
            return;
        }
        // The view opens only after the server confirms OPEN_MAIN_VIEW; resData and anim are
        // captured here and handed to InitView through Show.
        GetMainViewInfoFromServer(
            () => {
                GroupSecretMainView.Show(InitView, resData, anim);
            }
        );
    }

    public void GetMainViewInfoFromServer(System.Action recvSuccAction){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "GetMainViewInfoFromServer"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "GetMainViewInfoFromServer", recvSuccAction);
			return;
		}
        GroupSecretCommonReqMsg msg = new GroupSecretCommonReqMsg();
        msg.reqType = RequestType.OPEN_MAIN_VIEW;
        msg.version = GroupSecretVersionData.getVersionAsJson();
        // Any tipMsg is shown whether or not the call succeeded. recvSuccAction runs only on
        // isSuccess and is called without a null check, so callers must pass one.
        Action<int, int, GroupSecretCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretCommonRspMsg resp) {
            if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            if(resp.isSuccess){
                recvSuccAction();
            }
        };
        // Transport failures only show a fixed tip and recvSuccAction is not called. This is the
        // only request in the class that passes an error handler.
        Action<int, string> onError = delegate (int arg1, string arg2) {
            UIMsgTips.Show("接收秘境信息失败");
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, msg, recvSucc, onError);
    }

    /// <summary>
    /// Setup run by GroupSecretMainView.Show. It wires the close button to clear empty enemies
    /// before closing, registers view.UpdateView with GroupSecretViewDataMgr, and hooks the energy
    /// icon's press tips. It then stores the data and draws it; FlushData must come before
    /// ToRewardOrTagMain, which draws from the stored data.
    /// </summary>
    private void InitView(GroupSecretMainView view, SecretBaseInfoSynData resData, bool anim){
        view.OnBtnCloseClick(delegate() {
            GroupSecretViewDataMgr.Instance.ClearEmptyEnemy();
            UIManager.Instance.CloseView(view);
        });
        GroupSecretViewDataMgr.Instance.Register(() => view.UpdateView());
        view.OnEnergyLongPress();
        view.FlushData(resData, anim);
        view.ToRewardOrTagMain();
    }

    public void InitRuleView(GroupSecretRuleView view){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "InitRuleView"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "InitRuleView", view);
			return;
		}
        view.SetBtnCloseDelegate(delegate() {
            UIManager.Instance.CloseView(view);
        });
    }

    public void FireData(){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "FireData"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "FireData");
			return;
		}
        GroupSecretViewDataMgr.Instance.Fire();
    }

    /// <summary>
    /// Redraws the open main view from the latest holder data. It finds the entry whose Id matches
    /// the one the view shows, flushes it without animation, redraws and calls Fire, using only the
    /// first match. Nothing happens when the main view is not open or no Id matches.
    /// </summary>
    public void UpdateViewDataAndFire(){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "UpdateViewDataAndFire"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "UpdateViewDataAndFire");
			return;
		}
        GroupSecretMainView view = UIManager.Instance.GetView(ViewID.UI_GroupSecretMain) as GroupSecretMainView;
        if(view != null){
            var currSecretData = view.GetCurSecretBaseInfoSynData();
            List<SecretBaseInfoSynData> allData = SecretBaseInfoSynDataHolder.Instance.GetAllSecretInfo();
            foreach(var secretInfo in allData){
                if (secretInfo.Id == currSecretData.Id) {
                    view.FlushData(secretInfo, false);
                    view.ToRewardOrTagMain();
                    GroupSecretViewDataMgr.Instance.Fire();
                    break;
                }
            }
        }
    }

    private GroupSecretFxController GetFxController(){
        var view = UIManager.Instance.GetView(ViewID.UI_GroupSecretMain) as GroupSecretMainView;
        return view.FxCont;
    }

    public void GainReward(string secretId, System.Action anAction = null){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "GainReward"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "GainReward", secretId, anAction);
			return;
		}
        GroupSecretCommonReqMsg msg = new GroupSecretCommonReqMsg();
        msg.reqType = RequestType.GET_GROUP_SECRET_REWARD;
        msg.version = GroupSecretVersionData.getVersionAsJson();
        GetGroupSecretRewardReqMsg req = new GetGroupSecretRewardReqMsg();
        req.id = secretId;
        msg.getRewardReqMsg = req;
        Action<int, int, GroupSecretCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretCommonRspMsg resp) {
            if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            // The callback is optional here and runs only when the server reports success.
            if(resp.isSuccess && anAction != null){
                anAction();
            }
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, msg, recvSucc);
    }

    public void ChangeTeamInfo(string secretId, List<tagRoleData> newHeroList, System.Action recvSuccAction){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "ChangeTeamInfo"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "ChangeTeamInfo", secretId, newHeroList, recvSuccAction);
			return;
		}
        GroupSecretCommonReqMsg msg = new GroupSecretCommonReqMsg();
        msg.reqType = RequestType.CHANGE_DEFEND_TEAM;
        msg.version = GroupSecretVersionData.getVersionAsJson();

        ChangeDefendTeamReqMsg req = new ChangeDefendTeamReqMsg();
        req.id = secretId;
        // Each hero becomes a BattleHeroPosition of UUID and Position, added in list order; an
        // empty list sends an empty team.
        for(int i=0; i<newHeroList.Count; i++){
            BattleCommon.BattleHeroPosition pos = new BattleCommon.BattleHeroPosition();
            pos.heroId = newHeroList[i].UUID;
            pos.pos = newHeroList[i].Position;
            req.teamHeroId.Add(pos);
        }

        msg.changeTeamReqMsg = req;
        Action<int, int, GroupSecretCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretCommonRspMsg resp) {
        if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            if(resp.isSuccess && recvSuccAction != null){
                recvSuccAction();
            }

        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, msg, recvSucc);
    }

    public void RequestAttackEnemy(GroupSecretIndex index, List<tagRoleData> battleHeroList, Action<ArmyInfo> recvSuccAction){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "RequestAttackEnemy"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "RequestAttackEnemy", index, battleHeroList, recvSuccAction);
			return;
		}
        GroupSecretMatchCommonReqMsg msg = new GroupSecretMatchCommonReqMsg();
        AttackEnemyStartReqMsg req = new AttackEnemyStartReqMsg();
        req.index = index;
        for(int i=0;i<battleHeroList.Count;i++){
            BattleCommon.BattleHeroPosition pos = new BattleCommon.BattleHeroPosition();
            pos.heroId = battleHeroList[i].UUID;
            pos.pos = battleHeroList[i].Position;
            req.heroList.Add(pos);
        }
        msg.reqType = MatchRequestType.ATTACK_ENEMY_START;
        msg.version = GroupSecretVersionData.getVersionAsJson();

        // The index is stored before sending, so it is kept even when the server rejects the
        // start.
        GroupSecretLogic.Instance.attackIndex = index;

        msg.attackStartReq = req;
        Action<int, int, GroupSecretMatchCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretMatchCommonRspMsg resp) {
            if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            // On success the army is parsed from the JSON in attackStartRsp, but only when both
            // that field and the callback exist. On failure the main view data is fetched again,
            // and FireData runs once that fetch succeeds.
            if(resp.isSuccess){
                if(resp.attackStartRsp != null && recvSuccAction != null)
                    recvSuccAction(ArmyInfo.fromJson(resp.attackStartRsp.armyInfo));
            }
            else{
                GetMainViewInfoFromServer(FireData);
            }
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_MATCH_COMMON_REQ, msg, recvSucc);
    }

    public void RequestBuySecretKey(){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "RequestBuySecretKey"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "RequestBuySecretKey");
			return;
		}
        GroupSecretCommonReqMsg msg = new GroupSecretCommonReqMsg();
        msg.reqType = RequestType.BUY_SECRET_KEY;
        Action<int, int, GroupSecretCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretCommonRspMsg resp) {
            if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            // After a successful purchase, the configured text looked up through CodeChineseHelper
            // is shown. Then both this logic and GroupSecretEnermyLogic fire their data.
            if(resp.isSuccess){
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("84").Text);
                FireData();
                GroupSecretEnermyLogic.Instance().FireData();
            }
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, msg, recvSucc);
    }

    public void RequestAttackEnemyEnd(Action recvSuccAction, IEnumerable<HurtValue> hurtData, int remainTime){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "RequestAttackEnemyEnd"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "RequestAttackEnemyEnd", recvSuccAction, hurtData, remainTime);
			return;
		}
        // A battle that ended with no time left (remainTime 0 or negative) counts as a win. With
        // remainTime 30, isWin is false and each hero's actual Hp and Sp are reported.
        bool isWin = (remainTime <= 0);
        GroupSecretMatchCommonReqMsg msg = new GroupSecretMatchCommonReqMsg();
        msg.reqType = MatchRequestType.ATTACK_ENEMY_END;
        msg.version = GroupSecretVersionData.getVersionAsJson();
        AttackEnemyEndReqMsg req = new AttackEnemyEndReqMsg();
        // Uses the index stored by the preceding RequestAttackEnemy.
        req.index = GroupSecretLogic.Instance.attackIndex;
        // Each HurtValue becomes a HeroLeftInfo with Hp and Sp cast to int. On a win, both values
        // are overwritten with 0 for every hero on both sides.
        foreach(var hurt in hurtData) {
            HeroLeftInfo info = new HeroLeftInfo();
            info.id = hurt.uuid;
            info.leftLife = (int)hurt.Hp;
            info.leftEnergy = (int)hurt.Sp;
            if (isWin) {
                info.leftLife = 0;
                info.leftEnergy = 0;
            }

            // Heroes of the PLAYER camp go to myLeft, and every other camp goes to enemyLeft.
            if(hurt.m_Camp == BattleCommon.ePlayerCamp.PLAYER)
            {
                req.myLeft.Add(info);
            }
            else
            {
                req.enemyLeft.Add(info);
            }
        }

        msg.attackEndReq = req;
        Action<int, int, GroupSecretMatchCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretMatchCommonRspMsg resp) {
            if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            if(resp.isSuccess && recvSuccAction != null){
                recvSuccAction();
            }
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_MATCH_COMMON_REQ, msg, recvSucc);
    }

    /// <summary>
    /// Sends only the request type and version, with no secret id; the optional callback runs on
    /// success.
    /// </summary>
    public void RequestGainedBeatEnemyReward(Action recvSuccAction){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "RequestGainedBeatEnemyReward"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "RequestGainedBeatEnemyReward", recvSuccAction);
			return;
		}
        GroupSecretMatchCommonReqMsg msg = new GroupSecretMatchCommonReqMsg();
        msg.reqType = MatchRequestType.GET_REWARD;
        msg.version = GroupSecretVersionData.getVersionAsJson();
        Action<int, int, GroupSecretMatchCommonRspMsg> recvSucc = delegate(int arg1, int arg2, GroupSecretMatchCommonRspMsg resp) {
            if(!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            if(resp.isSuccess){
                if(recvSuccAction != null) recvSuccAction();
            }
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_MATCH_COMMON_REQ, msg, recvSucc);
    }

    /// <summary>
    /// Compares the player's KeyCount with RobNeedKeyNum from this secret's config, looked up by
    /// CfgId as a string. With 2 keys and 3 needed, it opens the buy-key flow and returns false;
    /// with 3 or more it returns true.
    /// </summary>
    public bool CheckIfEnoughRobKey(SecretBaseInfoSynData secretInfo){
        GroupSecretResourceCfg cfg = GroupSecretResourceCfgHelper.instance.GetCfg(secretInfo.CfgId.ToString());
        UserGroupSecretBaseData userGroupSecretBaseData = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();
        if(userGroupSecretBaseData.KeyCount < cfg.RobNeedKeyNum){
            ShowBuyKeyView();
            return false;
        }
        return true;
    }

    public void ShowBuyKeyView(){
		if(CSharpFunctionToLua.Check("GroupSecretLogic", "ShowBuyKeyView"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretLogic", "ShowBuyKeyView");
			return;
		}
        UserGroupSecretBaseData userGroupSecretBaseData = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();
        GroupSecretBaseCfg cfg = GroupSecretBaseCfgHelper.instance.GetOnlyOneCfg();

        // Once the config says no more purchases are allowed for the current BuyKeyTimes, only a
        // tip is shown.
        if(!cfg.CanBuyKey(userGroupSecretBaseData.BuyKeyTimes)){
            UIMsgTips.Show(GroupSecretUtil.BuyKeyLimit);
            return;
        }

        // Price and amount both depend on how many times keys were already bought. The prompt
        // receives cost, amount and that count in that order.
        int cost = cfg.CalBuyKeyCost(userGroupSecretBaseData.BuyKeyTimes);
        int add = cfg.CalBuyKeyAdd(userGroupSecretBaseData.BuyKeyTimes);
        
        string tips = string.Format(GroupSecretUtil.BuyKeyTips, cost, add, userGroupSecretBaseData.BuyKeyTimes);
        UIMsgBox.FuncDelegate del = (eMsgBoxType bType) =>{
            // Only YES acts; any other button does nothing.
            if( bType == eMsgBoxType.MB_YES) {
                //检查元宝
                if (NSGameData.GameData.MainRole.Gold < cost) {
                    // Gold is compared with cost when YES is pressed, not when the box opens. If
                    // it falls short, checkEnoughByType handles the shortage and no purchase
                    // request is sent.
                    GameUtil.checkEnoughByType(eSpecialItemId.Gold, cost);
                    return;
                }
                RequestBuySecretKey();
            }
        };
        UIMsgBox box = UIMsgBox.Show(tips, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, del, null);
    }
}
