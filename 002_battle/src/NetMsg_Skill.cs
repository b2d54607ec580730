/*
 * Sends skill requests on SKILL_GENERAL_REQUEST: batched skill upgrades, buying a skill point, and
 * querying skill info. All three success paths hand a non-null SkillResponse to
 * RoleLogic.HandleUpgradeSkillResponse. Upgrades come from the UpgradeSkillBufferData buffer,
 * which is emptied as soon as the request is built.
 */
using System;
using GameFramework;
using UnityEngine;

public class NetMsg_Skill
{

    public static int OpenIndex = -1;

    public static void SendUpgradeSkill(Action success = null)
    {
        // With nothing buffered no request is sent; only the skill button effect is refreshed.
        if (!UpgradeSkillBufferData.instance.HasUpgradeSkillListToSend())
        {
            RoleLogic.RefreshSkillBtnEffect();
            return;
        }
        SkillService.SkillRequest request = new SkillService.SkillRequest();
        request.eventType = SkillService.SkillEventType.ADD;
        request.heroId = UpgradeSkillBufferData.instance.HeroId();
        // Each buffered pair becomes one SkillData, key as skill id and value as added level: an
        // entry {101: 2} sends skill 101 with additiveLevel 2.
        foreach (var kv in UpgradeSkillBufferData.instance.GetCurrentUpgradeSkillList())
        {
            SkillService.SkillData skill = new SkillService.SkillData();
            skill.skillId = kv.Key;
            skill.additiveLevel = kv.Value;
            request.updateSkillList.Add(skill);
        }

        Action<int, int, SkillService.SkillResponse> sucessResponse = null;

        // The buffer is cleared after its contents were copied into the request and before
        // sending, so later upgrades start a fresh batch whatever the reply.
        UpgradeSkillBufferData.instance.CleanUpgradeSkillBufferList();

        Action <int, string> failedResponse = (errorCode, errorMsg) =>
        {
            // For any error code other than 500, the top bar coin display is reset from
            // MainRole.Coin.
            if (errorCode != 500)
            {
                UIMainTopBar.Instance.UpdateCoin(NSGameData.GameData.MainRole.Coin);
            }
        };

        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            Debug.Log(string.Format("[NetMsg_Skill] UpgradeSkill request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg));
            if (RecvMsg != null)
            {
                RoleLogic.HandleUpgradeSkillResponse(RecvMsg);
            }
        };

        var result = RequestSender.SendMessage< SkillService.SkillRequest, SkillService.SkillResponse>(MsgDef.Command.SKILL_GENERAL_REQUEST, request, sucessResponse, failedResponse, false);

        result.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Clean;
    }

    public static void SendBuySkillPoint()
    {
        SkillService.SkillRequest request = new SkillService.SkillRequest();
        request.eventType = SkillService.SkillEventType.BUY_POINT;
        Action<int, int, SkillService.SkillResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;

        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            if (RecvMsg != null)
            {
                RoleLogic.HandleUpgradeSkillResponse(RecvMsg);
            }
        };

        RequestSender.SendMessage<SkillService.SkillRequest, SkillService.SkillResponse>(MsgDef.Command.SKILL_GENERAL_REQUEST, request, sucessResponse, failedResponse);
    }

    public static void SendQuerySkillInfo()
    {
        SkillService.SkillRequest request = new SkillService.SkillRequest();
        request.eventType = SkillService.SkillEventType.QUERY;
        Action<int, int, SkillService.SkillResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;

        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            if (RecvMsg != null)
            {
                RoleLogic.HandleUpgradeSkillResponse(RecvMsg);
            }
        };

        RequestSender.SendMessage<SkillService.SkillRequest, SkillService.SkillResponse>(MsgDef.Command.SKILL_GENERAL_REQUEST, request, sucessResponse, failedResponse);
    }
}
