/*
 * Holds the state behind the guild donation panel: the layout type, the donate counters, the
 * personal contribution and a dictionary of donate entries built from the donate config. Server
 * responses update it through the two UpdateDonateMsg overloads, and fireDataUpdate then pushes
 * this same instance through DataStream for the view. The open-panel response rebuilds the
 * dictionary and enables the listed entries, while the donate response only refreshes the counters
 * and shows a tip.
 */
using System.Collections.Generic;
using FRP;

public class GroupDonateViewData
{
    private EventStreamPower<GroupDonateViewData> dataStream = EventStream<GroupDonateViewData>.Create();

    /// <summary>
    /// 捐献类型（默认显示金钱）
    /// </summary>
    private int donateType = (int) CONFIG_Group.DonateType.Ressource;
    /// <summary>
    /// 可捐献次数
    /// </summary>
    private int leftDonateTimes;
    /// <summary>
    /// 个人捐献值
    /// </summary>
    private int privateContribution;
    /// <summary>
    /// 打开的捐献id列表
    /// </summary>
    private List<int> openDonateId;
    /// <summary>
    /// 总共可捐献次数
    /// </summary>
    private int totalDonateTimes;
    /// <summary>
    /// 捐献配置列表
    /// </summary>
    private Dictionary<int,IDonateInfo> donateDic;

    public GroupDonateViewData()
    {
        // The stream holds this instance from construction, and every later push sends the same
        // object.
        this.dataStream.Hold(this);
    }

    public void fireDataUpdate()
    {
        this.dataStream.FireNonNull(this);
    }

    public EventStreamPower<GroupDonateViewData> DataStream
    {
        get { return this.dataStream; }
    }

    public Dictionary<int, IDonateInfo> DonateDic
    {
        get { return this.donateDic; }
    }

    public int DonateType
    {
        get { return this.donateType; }
        set { this.donateType = value; }
    }

    public void UpdateDonateMsg(groupproto.OpenDonateViewRspMsg openDonateViewRspMsgP)
    {
        // A null response or an empty open-id list leaves every field unchanged, including the
        // dictionary from an earlier response.
        if (openDonateViewRspMsgP == null || openDonateViewRspMsgP.openDonateId.IsNullOrEmpty())
        {
            return;
        }
        this.leftDonateTimes  = openDonateViewRspMsgP.leftDonateTimes;
        this.privateContribution = openDonateViewRspMsgP.privateContribution;
        this.totalDonateTimes = openDonateViewRspMsgP.totalDonateTimes;
        this.openDonateId = openDonateViewRspMsgP.openDonateId;
        // The dictionary is rebuilt from config on each open response, so enable flags from an
        // earlier response are not carried over; only ids listed in this response are set enabled,
        // and ids with no config entry are skipped.
        this.InitDonateDic();
        for (int i = openDonateViewRspMsgP.openDonateId.Count - 1; i >= 0; i--)
        {
            int _val = openDonateViewRspMsgP.openDonateId[i];
            if (this.donateDic != null && this.donateDic.ContainsKey(_val))
            {
                IDonateInfo _info = this.donateDic[_val];
                _info.IsEnable = true;
            }
        }
    }

    public void UpdateDonateMsg(groupproto.GroupDonateRspMsg groupDonateRspMsg)
    {
        if (groupDonateRspMsg != null)
        {
            this.leftDonateTimes  = groupDonateRspMsg.leftDonateTimes;
            this.privateContribution = groupDonateRspMsg.privateContribution;
            this.totalDonateTimes = groupDonateRspMsg.totalDonateTimes;
            // The tip text comes from the CodeChinese config by a fixed key; DonateDic and
            // openDonateId are left as they were.
            string _tipMsg = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("653").Text;
            UIMsgTips.Show(_tipMsg);
        }
    }
    /// <summary>
    /// 初始化捐献字典
    /// </summary>
    private void InitDonateDic()
    {
        this.donateDic = new Dictionary<int, IDonateInfo>();
        List<GroupDonateCfg> _donateCfgList = ICfgHelper<GroupDonateCfgHelper, GroupDonateCfg>.instance.getAll();
        foreach (var _item in _donateCfgList)
        {
            DonateInfo _donateInfo = DonateInfo.Create(_item);
            // Dictionary.Add throws if two config rows produce the same donateID.
            this.donateDic.Add(_donateInfo.donateID, _donateInfo);
        }
    }


    #region 属性
    /// <summary>
    /// 可捐献次数
    /// </summary>
    public int LeftDonateTimes
    {
        get { return this.leftDonateTimes; }
    }
    /// <summary>
    /// 个人团结度
    /// </summary>
    public int PrivateContribution
    {
        get { return this.privateContribution;}
    }
    /// <summary>
    /// 可捐献项的ID列表
    /// </summary>
    public List<int> OpenDonateId
    {
        get { return this.openDonateId; }
    }
    /// <summary>
    /// 总共可捐献次数
    /// </summary>
    public int TotalDonateTimes
    {
        get { return this.totalDonateTimes; }
    }
    #endregion
}
