/*
 * Shows one DefendRecord in a row of the defend-record list: name, result sprite, elapsed time
 * with the secret's name, server text, reward amounts and reward icon. The row keeps the record
 * id, so its claim button reports that id to the handler the list view sets.
 */
using UnityEngine;
using GameFramework;

public class GroupSecretRecordItem : MonoBehaviour
{
    private UILabel              name;
    private UISprite             battleResult;
    private UILabel              timeDesc;
    private UILabel              serverDesc;
    private UIButton             rewardBtn;
    private UIButton             battleDetail;

    private UITexture            rewardResTexture;
    private UILabel              rewardDiamond;
    private UILabel              rewardRes;
    private UILabel              rewardGS;
    private UILabel              rewardGE;

    /// <summary>
    /// Binding runs before InitEvents because InitEvents wires the battleDetail button that
    /// BindElements finds.
    /// </summary>
    void Awake()
    {
        BindElements();
        InitEvents();
    }

    private int id;

    private void BindElements()
    {
        name         = gameObject.FindCom("PlayerName").GetComponent<UILabel>();
        battleResult = gameObject.FindCom("WinorLose").GetComponent<UISprite>();
        timeDesc     = gameObject.FindCom("time").GetComponent<UILabel>();
        serverDesc   = gameObject.FindCom("TheServer").GetComponent<UILabel>();
        rewardBtn    = gameObject.FindCom("btn_jiangli").GetComponent<UIButton>();
        battleDetail = gameObject.FindCom("btn_dian").GetComponent<UIButton>();

        rewardDiamond = gameObject.FindThenScript<UILabel>("gold/Sprite/Label");
        rewardResTexture  = gameObject.FindThenScript<UITexture>("res");
        rewardRes     = gameObject.FindThenScript<UILabel>("res/Sprite/Label");
        rewardGS      = gameObject.FindThenScript<UILabel>("groupSupply/Sprite/Label");
        rewardGE      = gameObject.FindThenScript<UILabel>("groupExp/Sprite/Label");
    }

    public void UpdateData(DefendRecord data)
    {
        id = data.Id;

        name.text = data.Name;
        int secretId = data.SecretId;
        // The secret's resource config supplies both the name shown in the time text and the
        // reward item whose icon is loaded.
        GroupSecretResourceCfg resourceCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(secretId.ToString());
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(resourceCfg.Reward);
        // The span from RobTime is divided by 1000 and truncated, so 90500 becomes 90 before
        // GetTimeDesc turns it into text.
        long passTime = (long)(TimeUtil.getTimeSpanToNow(data.RobTime) / 1000);
        timeDesc.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("637").Text, TimeUtil.GetTimeDesc((int)passTime, eTimeBefore.Month), resourceCfg.Name);
        serverDesc.text = data.ServerInfoAndGroupName;
        GameUtil.LoadHeadIcon(rewardResTexture, itemCfg.icon, ViewID.Invaild);
        rewardRes.text = data.RobRes.ToString();
        rewardDiamond.text = data.DropDiamond.ToString();
        rewardGS.text = data.RobGS.ToString();
        rewardGE.text = data.RobGE.ToString();
        // The claim button appears only for records that carry a key.
        rewardBtn.gameObject.SetActive(data.HasKey);
    }    
    
    private void InitEvents()
    {
        UIUtility.SetButtonEventDelegate(battleDetail, () =>
        {
            GameUtil.FunctionNotOpen();
        }, true);
    }

    public void SetGetRewardHandler(System.Action<int> action)
    {
        // onClick is assigned rather than added to, so each refresh replaces the old handler. A
        // null action makes the click do nothing. The id sent is the one from the latest
        // UpdateData.
        rewardBtn.gameObject.GetEvtListener().onClick = (g) =>
        {
            if (action == null) return;
            action(id);
        };
    }
}
