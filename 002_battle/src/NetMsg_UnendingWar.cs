using System;
using System.Collections.Generic;
using magicSecret;
using UnendingWar;
using UnityEngine;

/// <summary>
/// 无尽战火(法宝秘境)协议类. The mode's own data arrives by data sync (MagicFamDataHolder,
/// MagicFamChapterDataHolder); entering the mode goes through UnendingWarRequest under UNENDING_WAR,
/// everything done inside it through MagicSecretReqMsg under CS_MAGICSECRET_REQ.
/// </summary>
public class NetMsg_UnendingWar
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.MagicSecretData, MagicFamDataHolder.Instance.Syn);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.MagicSecretChapter, MagicFamChapterDataHolder.Instance.Syn);
    }

    #region UnendingWarRequest

    /// <summary>
    /// 获取无尽战火信息, then opens the mode's screen.
    /// </summary>
    public static void getInfoRequest()
    {
        UnendingWarRequest request = new UnendingWarRequest();
        request.type = EUnendingWarType.BaseMsg;
        SendUnendingWar(request, response => UnendingWarLogic.show());
    }

    /// <summary>
    /// Tells the server which map (copy level) of the mode is entered.
    /// </summary>
    public static void eMap(int levelID)
    {
        UnendingWarRequest request = new UnendingWarRequest();
        request.type = EUnendingWarType.OtherMsg;
        request.num = levelID;
        SendUnendingWar(request, null);
    }

    private static void SendUnendingWar(UnendingWarRequest request, Action<UnendingWarResponse> onSuccess)
    {
        Action<int, int, UnendingWarResponse> success = delegate (int cmd, int seqID, UnendingWarResponse response)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "UnendingWar request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            if (response != null && onSuccess != null)
            {
                onSuccess(response);
            }
        };
        RequestSender.SendMessage<UnendingWarRequest, UnendingWarResponse>(MsgDef.Command.UNENDING_WAR, request, success);
    }

    #endregion

    #region MagicSecretReqMsg

    /// <summary>
    /// 积分排名. With forRule the rule screen opens on the player's own rank; otherwise the ranking list.
    /// </summary>
    public static void GetIntegralRanking(bool forRule)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GET_MS_RANK);
        SendMagicSecret(request, response =>
        {
            if (response.selfRankSpecified)
            {
                UnendingWarLogic.myRanking = response.selfRank;
            }
            if (forRule)
            {
                UnendingWarTipsLogic.show();
            }
            else
            {
                UIMagicFamIntegralRankingLogic.Show(response.msRankData);
            }
        });
    }

    /// <summary>
    /// 自己的排名.
    /// </summary>
    public static void GetRankingInfoRequest()
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GET_SELF_MS_RANK);
        SendMagicSecret(request, response => UnendingWarLogic.myRanking = response.selfRank);
    }

    /// <summary>
    /// 单关奖励 after a fight of the dungeon: star is the stars won, 0 for a loss.
    /// </summary>
    public static void UniqueRewardRequest(string dungeonKey, int star)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GET_MS_SINGLE_REWARD);
        request.dungeonId = dungeonKey;
        request.finishState = star.ToString();
        SendMagicSecret(request, response =>
        {
            UnendingWarLogic.IsFirstPassChapter = response.isFirstFinish;
            if (star > 0)
            {
                UIMagicFamWinLogic.Show(response.rewardData);
            }
        });
    }

    /// <summary>
    /// 扫荡 of a chapter; the sweep screen shows what it gave.
    /// </summary>
    public static void SweepRewardRequest(int chapterId)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GET_MS_SWEEP_REWARD);
        request.chapterId = chapterId.ToString();
        SendMagicSecret(request, response =>
        {
            UnendingWarLogic.entryChpterId = chapterId;
            UIMagicFamSweepLogic.Show(response.rewardData);
        });
    }

    /// <summary>
    /// 兑换buff of the current dungeon.
    /// </summary>
    public static void BuffExchangeRequest(int buffId)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.EXCHANGE_BUFF);
        request.dungeonId = UnendingWarLogic.GetCurDungeonKey();
        request.buffId = buffId.ToString();
        SendMagicSecret(request, response => UIMagicFamBuffExchangeLogic.UpdataView());
    }

    /// <summary>
    /// 扫荡中兑换buff of the current chapter.
    /// </summary>
    public static void SweepBuffExchangeRequest(int buffId)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.EXCHANGE_SWEEP_BUFF);
        ExchangeSweepBuffReqMsg exchange = new ExchangeSweepBuffReqMsg();
        exchange.dungeonId = UnendingWarLogic.entryChpterId;
        exchange.buffId = buffId;
        request.exchangeReq = exchange;
        SendMagicSecret(request, response => UIMagicFamBuffExchangeLogic.UpdataView());
    }

    /// <summary>
    /// 放弃兑换buff of the current dungeon.
    /// </summary>
    public static void GiveUpBuff()
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GIVE_UP_BUFF);
        request.dungeonId = UnendingWarLogic.GetCurDungeonKey();
        SendMagicSecret(request, null);
    }

    /// <summary>
    /// 扫荡中放弃兑换buff of the current chapter; the buff screen closes once no choice is left.
    /// </summary>
    public static void GiveSweepUpBuff()
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GIVE_UP_SWEEP_BUFF);
        GiveUpSweepBuffReqMsg giveUp = new GiveUpSweepBuffReqMsg();
        giveUp.dungeonId = UnendingWarLogic.entryChpterId;
        request.giveUpReq = giveUp;
        SendMagicSecret(request, response => UIMagicFamBuffExchangeLogic.UpdataBuffViewWhenGiveUp());
    }

    /// <summary>
    /// 开宝箱: count boxes of kind boxId.
    /// </summary>
    public static void OpenBoxRequest(int boxId, int count)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.OPEN_REWARD_BOX);
        request.chapterId = UnendingWarLogic.entryChpterId.ToString();
        MSItemInfo box = new MSItemInfo();
        box.itemID = boxId.ToString();
        box.itemCount = count;
        request.rwdBox = box;
        SendMagicSecret(request, response =>
        {
            UIMagicFamChestLogic.getBoxReward(response.rewardData);
            UIMagicFamChestLogic.UpdateShow();
        });
    }

    /// <summary>
    /// 放弃宝箱 of the current chapter.
    /// </summary>
    public static void GiveUpBox()
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GIVE_UP_REWARD_BOX);
        request.chapterId = UnendingWarLogic.entryChpterId.ToString();
        SendMagicSecret(request, null);
    }

    /// <summary>
    /// 布阵调整: the lineup as the embattle screen writes it.
    /// </summary>
    public static void AdjustArmy(string armyInfo)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.CHANGE_ARMY);
        request.armyInfo = armyInfo;
        SendMagicSecret(request, null);
    }

    /// <summary>
    /// 领取积分奖励 bonusId.
    /// </summary>
    public static void GetIntegralReward(int bonusId)
    {
        MagicSecretReqMsg request = NewRequest(msRequestType.GET_SCORE_REWARD);
        request.scoreRewardID = bonusId;
        SendMagicSecret(request, response =>
        {
            UIMagicFamIntegralRewardLogic.getScoreReward(response.rewardData);
            UIMagicFamIntegralRewardLogic.UpdateView();
        });
    }

    private static MagicSecretReqMsg NewRequest(msRequestType reqType)
    {
        MagicSecretReqMsg request = new MagicSecretReqMsg();
        request.reqType = reqType;
        return request;
    }

    private static bool IsSuccess(msResultType rstType)
    {
        return rstType == msResultType.SUCCESS;
    }

    private static void SendMagicSecret(MagicSecretReqMsg request, Action<MagicSecretRspMsg> onSuccess)
    {
        Action<int, int, MagicSecretRspMsg> success = delegate (int cmd, int seqID, MagicSecretRspMsg response)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "MagicSecret request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            if (response == null)
            {
                return;
            }
            if (!IsSuccess(response.rstType))
            {
                UIMsgTips.Show(CommonConst.TIPS_NET_REQUEST_ERROR);
                return;
            }
            if (onSuccess != null)
            {
                onSuccess(response);
            }
        };
        RequestSender.SendMessage<MagicSecretReqMsg, MagicSecretRspMsg>(MsgDef.Command.CS_MAGICSECRET_REQ, request, success);
    }

    #endregion
}
