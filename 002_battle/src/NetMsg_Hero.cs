/*
 * Handles hero requests and pushes. Init subscribes OnMsgStrenData to HeroCmd messages and
 * OnMsgHeroData to HeroData messages. It also binds ten sync types: nine to GameData.Instance
 * actions and one to a wrapped HeroFettersDataHolder handler. SendSummonHero, SendUpgradeStar and
 * UseExp each build a MsgHeroRequest with a different heroType and send it under HeroCmd with
 * their own response callback. UseExp sends failed results through ResultExecute, which turns a
 * result code into a configured tip.
 */
using System;
using NSGameData;
using UnityEngine;
using UIEventSystem;
using DataSyn;
using HeroService;

public class NetMsg_Hero
{
    static Action<int, int, HeroService.MsgHeroResponse> s_UpgradeEquipLockCallBack;
    static Action<int, int, HeroService.MsgHeroResponse> s_UseExpCallBack;
    static Action<int, int, HeroService.MsgHeroResponse> s_UpgradeStarCallBack;

    public static void Init()
    {
        // Pushed HeroCmd messages are decoded here, separately from the callbacks passed to
        // RequestSender.SendMessage below.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.HeroCmd, OnMsgStrenData);

        MessageMonitor.AddMessageEvent((int)MsgDef.Command.HeroData, OnMsgHeroData);

        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.Herosdata , GameData.Instance.UserHerosDataHolderSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.RoleBaseData, GameData.Instance.RoleBaseDataSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.RoleAttrData, GameData.Instance.RoleAttrDataSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.EquipData, GameData.Instance.EquipDataSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.InlayData, GameData.Instance.InlayDataSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.MagicData, GameData.Instance.MagicDataSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.ItemSkillData, GameData.Instance.SkillItemSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.ItemBagData, GameData.Instance.ItemBagDataSynAction);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.HeroFetters, DataSynHelper.WrapSynFunc<HeroFettersDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.EmbattlePosData, GameData.Instance.EmbattlePosSynAction);
    
    }

    /// <summary>
    /// 发送召唤武将请求
    /// </summary>
    public static void SendSummonHero(string heroModeId)
    {
        // Only heroType and heroModelId are set: a summon names a hero model, not the id of an
        // owned hero.
        MsgHeroRequest lockEquipReq = new MsgHeroRequest();
		lockEquipReq.heroType = HeroService.eHeroType.SUMMON_HERO;
		lockEquipReq.heroModelId = heroModeId;
        
        // Opens the gain-hero scene for the returned moderId whenever a non-null response arrives;
        // eHeroResultType is not checked here.
        Action<int, int, MsgHeroResponse> callBack = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "SummonHero request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3);

            if(null != arg3)
            {
                UIGainHeroScene.Show(arg3.moderId,null);
            }

        };

        BaseTask task = RequestSender.SendMessage<MsgHeroRequest, MsgHeroResponse>(
            MsgDef.Command.HeroCmd, lockEquipReq, callBack);
        // Sets the returned task's popup-sequencing mode to Wait.
        task.SenderSeqPopupEvent = GameFramework.UISeqPopupExecuteEvent.Wait;
    }
    
    
    /// <summary>
    /// 发送武将升星请求
    /// </summary>
    public static void SendUpgradeStar(string heroUUId)
    {
        MsgHeroRequest lockEquipReq = new MsgHeroRequest();
        lockEquipReq.heroType = HeroService.eHeroType.EVOLUTION_HERO;
        // A star upgrade names an owned hero by heroId, while a summon sends heroModelId.
        lockEquipReq.heroId = heroUUId;
        
        Action<int, int, MsgHeroResponse> callBack = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "SendUpgradeStar request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3);

            // Any non-null response is handled as a success here; the result type is not examined.
            if(null != arg3)
            {
                RoleLogic.SuccessEvolution();
                updateHeroStartLevel(arg3);

            }

        };

        BaseTask task = RequestSender.SendMessage<MsgHeroRequest, MsgHeroResponse>(
            MsgDef.Command.HeroCmd, lockEquipReq, callBack);
        task.SenderSeqPopupEvent = GameFramework.UISeqPopupExecuteEvent.Wait;
    }

    static void OnMsgHeroData(int nMsgId, byte[] MsgData)
    {
        // If decoding yields null, handling ends with no message.
        var response = ProtobufHelper.DeSerialize<HeroService.MsgHeroResponse>(MsgData);

        if (response == null)
            return;

        // Only GainEnd results are acted on: the response's moderId is recorded through
        // RoleMgr.AddBeforeId.
        if (HeroService.eHeroResultType.GainEnd == response.eHeroResultType)
        {
            RoleMgr.AddBeforeId(response.moderId);
        }
    }

    static void OnMsgStrenData(int nMsgId,byte[] MsgData)
    {
        var response = ProtobufHelper.DeSerialize<HeroService.MsgHeroResponse>(MsgData);

        if (response == null)
            return;

        var resultType = response.eHeroResultType;

        // SUCCESS refreshes the role list, first calling RoleMgr.Instance.updateShowRed when the
        // event was EQUIP_STRENGTH. Failure codes map to the same config keys that ResultExecute
        // uses, with one exception: eLvEnough is silent here but shows key "91" there.
        switch (resultType)
        {
            case HeroService.eHeroResultType.SUCCESS:
                {
                    var type = response.eventType;

                    if (type == HeroService.eHeroType.EQUIP_STRENGTH)
                    {
                        RoleMgr.Instance.updateShowRed();
                    }

                    RoleListLogic.RefreshList();
                }
                break;
            case HeroService.eHeroResultType.eMaxLevel:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("87").Text);
                break;
            case HeroService.eHeroResultType.NOT_ENOUGH_GOLD:
                UIMsgTips.Show(ChineseCfgHelper.instance.GetString("VIP_NOT_ENOUGH"));
                break;
            case HeroService.eHeroResultType.eLvEnough:
                break;
            case HeroService.eHeroResultType.eMaxLevelLimit:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("88").Text);
                break;
            case HeroService.eHeroResultType.eStarMaxlimit:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("89").Text);
                break;
            case HeroService.eHeroResultType.NOT_ENOUGH_SOULSTONE:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("90").Text);
                break;
            default:
                break;
                
        }
    }    

	static void updateHeroStartLevel(HeroService.MsgHeroResponse recMsg)
	{

    }

    /// <summary>
    /// 发送使用经验药请求
    /// </summary>
    /// <param name="heroUUId"></param>
    /// <param name="tagUseItem"></param>
    /// <param name="isAddBtn"></param>
    public static void UseExp(string heroUUId, HeroService.TagUseItem tagUseItem, bool isAddBtn = false)
    {
        // isAddBtn is copied into isAddBtnUse unchanged and defaults to false.
        var lockEquipReq = new MsgHeroRequest{
            heroType = HeroService.eHeroType.USE_EXP,
                heroId = heroUUId,
                isAddBtnUse = isAddBtn};

        // Exactly one TagUseItem is sent per call.
        lockEquipReq.tagUseItem.Add(tagUseItem);
        
        Action<int, int, HeroService.MsgHeroResponse> callBack = (cmd, seqID, arg3) =>
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "UseExp request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3);
                if(arg3 == null)
                    return;
                // A result other than SUCCESS shows its tip through ResultExecute and skips both
                // success handlers. A null response does nothing at all.
                if(arg3.eHeroResultType != HeroService.eHeroResultType.SUCCESS)
                {
                    ResultExecute(arg3.eHeroResultType);
                    return;
                }
                
                // Reached on SUCCESS only.
                HeroExpConsumeLogic.ResponseSuccessUseExp(arg3.moderId);
                // HeroExpConsumeLogic gets the response's moderId first; FastUpgradeLogic is then
                // notified with no arguments.
                FastUpgradeLogic.ResponseSuccessUseExp();
            };
        RequestSender.SendMessage<HeroService.MsgHeroRequest, HeroService.MsgHeroResponse>(
            MsgDef.Command.HeroCmd, lockEquipReq, callBack);
    }

    /// <summary>
    /// Maps a failed hero result to its tip text; results not listed, including SUCCESS, show
    /// nothing.
    /// </summary>
    static void ResultExecute(HeroService.eHeroResultType resultType)
    {
        // NOT_ENOUGH_GOLD reads a named string from ChineseCfgHelper. Every other listed code
        // reads its text from CodeChineseCfg by key.
        switch (resultType)
        {
            case HeroService.eHeroResultType.NOT_ENOUGH_GOLD:
                UIMsgTips.Show(ChineseCfgHelper.instance.GetString("VIP_NOT_ENOUGH"));
                break;

            case HeroService.eHeroResultType.eStarMaxlimit:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("89").Text);
                break;

            case HeroService.eHeroResultType.eMaxLevel:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("87").Text);
                break;

            case HeroService.eHeroResultType.NOT_ENOUGH_SOULSTONE:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("90").Text);
                break;

            case HeroService.eHeroResultType.eLvEnough:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("91").Text);
                break;

            case HeroService.eHeroResultType.eMaxLevelLimit:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("88").Text);
                break;

            case HeroService.eHeroResultType.LOW_VIP:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("92").Text);
                break;

            case HeroService.eHeroResultType.eOtherMax:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("93").Text);
                break;

            case HeroService.eHeroResultType.eNotInBag:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("94").Text);
                break;

            case HeroService.eHeroResultType.eOtherNeedMoney:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("95").Text);
                break;

        }
    }
}
