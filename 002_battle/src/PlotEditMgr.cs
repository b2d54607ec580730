/*
 * Seeds local game data for plot editing on Start. It loads role configs and initialises the main
 * role from the model id at star 1. It then feeds GameData two Insert sync messages whose JSON
 * comes from string dictionaries: first a user record, then a role base record. Both messages use
 * sync id "1" and the same user id, "plot".
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using CONFIG_role;
using DataSyn;
using NSGameData;

public class PlotEditMgr : MonoBehaviour
{
    public string sceneId = "200101";
    public int createMainRoleModelId = 101001;

    void Start()
    {
        GameData gameData = GameData.Instance;

        RoleCfg.Load();
        RoleCfg mainRoleCfg = RoleCfgHelper.instance.GetByModelIdAndStar(createMainRoleModelId, 1);
        GameData.MainRole.InitRoleWithCfg(mainRoleCfg);
        string uid = "plot";

        //创建账号数据
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("userId", uid);

        // JsonMapper serialises the dictionary as a flat JSON object of string keys and values.
        string json = JsonMapper.ToJson(dic);

        MsgDataSyn synMsg = new MsgDataSyn();
        synMsg.synType = eSynType.UserGameData;
        synMsg.synOpType = eSynOpType.Insert;

        SynData synData = new SynData();
        synData.id = "1";
        synData.jsonData = json;
        synMsg.SynData.Add(synData);

        gameData.UserGameDataSynAction(synMsg);

        //初始化主角数据
        Dictionary<string, string> baseDataDic = new Dictionary<string, string>();
        baseDataDic.Add("modeId", createMainRoleModelId.ToString());
        // The role record's id reuses uid, so both inserted records refer to the same user id.
        baseDataDic.Add("id", uid);

        string baseDataJson = JsonMapper.ToJson(baseDataDic);

        MsgDataSyn baseDataMsg = new MsgDataSyn();
        baseDataMsg.synType = eSynType.UserRoleBase;
        baseDataMsg.synOpType = eSynOpType.Insert;

        SynData dSynData = new SynData();
        dSynData.id = "1";
        dSynData.jsonData = baseDataJson;
        baseDataMsg.SynData.Add(dSynData);

        // The role base message is sent after the user record has been inserted.
        gameData.RoleBaseDataSynAction(baseDataMsg);
    }

    void Update()
    {

    }
}
