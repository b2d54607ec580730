/*
 * Shows the guild activity log as a table of pooled label rows. UpdateDataAndUI ignores its data
 * argument and reads the current list from GroupLogDataHolder, filling each label from the config
 * template for that log's type. The close-button stream is bound in InitReactiveEvents, and
 * LateInitReactiveEvents derives the OnClose stream from it. GetViewID lets GroupLogLogic close
 * this view.
 */
using System.Collections.Generic;
using FRP;
using GameFramework;
using UnityEngine;
using System;

/// <summary>
/// 2015年11月27日 11:35:30
/// UI 所使用的view
/// </summary>
public sealed class GroupLogView : BaseView<GroupLogView, IGroupLogView, GroupLogViewData>, ICloseableView, IGroupLogView
{
    
    /// <summary>
    ///  日志项容器
    /// </summary>
    private const string logGridStr = "offset/Scroll View/Grid";


    private const string logTableStr = "offset/Scroll View/Table";

    /// <summary>
    /// 上面的表格
    /// </summary>
    private UITable logTable;

    /// <summary>
    /// 关闭ui数据流
    /// </summary>
    private EventStreamPower<object> _CloseEvt;

    /// <summary>
    /// 关闭按钮点击数据流
    /// </summary>
    private EventStreamPower<UIButton> closeBtnEvt;

    private string logPrefab = "Assets/UIPrefab/MainCity/GuildSystem/Part_GroupLog.prefab";

    private int logMaxShowNum = 9;
    
    #region 数据流接口

    protected override void LateInitReactiveEvents()
    {
        base.LateInitReactiveEvents();
        // Uses closeBtnEvt from InitReactiveEvents to derive the close stream, which is stored in
        // both dip and _CloseEvt.
        this.dip = this._CloseEvt = this.closeBtnEvt.AdhereStream();
    }


    /// <summary>
    /// Static accessor, so callers can close the view without holding an instance.
    /// </summary>
    public static ViewID GetViewID
    {
        get { return ViewID.GuildLog; }
    }
    #endregion
    #region 基础UI成员
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ShowMode = UIViewShowMode.DoNothing;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

 
    protected override void LateBindElements()
    {
        base.LateBindElements();
    }
   
    protected override void UpdateDataAndUI(GroupLogViewData data)
    {
        List<GroupLogData> _logList = GroupLogDataHolder.Instance.getList();
        // One pooled Part_GroupLog row per log entry; each row's label is filled from its entry.
        this.logTable.UpdateContainer<GroupLogData, UILabel>(_logList, _logList.Count,
            UIPoolManager.Instance.GetUIPrefab(logPrefab,ViewID),
            (info, label) =>
            {
				if (label == null){
					return;
				}
				GroupLogCfg config = ICfgHelper<GroupLogCfgHelper, GroupLogCfg>.instance.GetByKey(info.LogType);
                // A log whose type has no GroupLogCfg keeps whatever text its pooled label already
                // had.
                if (config == null)
                {
                    return;
                }
                string _strInfo = config.Info;
                
                // The time elapsed since the log entry is turned into text by GetTimeDesc, with
                // eTimeBefore.Month passed in.
                string _timesStr = TimeUtil.GetTimeDesc(info.getLogDistanceTime(),eTimeBefore.Month);
				_strInfo = _strInfo.Replace("{time}", _timesStr);
				_strInfo = _strInfo.Replace("{name}", info.Name);
                // {post} is replaced only for a positive Post: a Post of 3 looks up the key
                // Guild_pos_3, while 0 or less leaves the placeholder in the text.
                if (info.Post > 0)
                {
                    _strInfo = _strInfo.Replace("{post}", ChineseCfgHelper.instance.GetString(string.Format("Guild_pos_{0}",info.Post)));                
                }
                // The remaining placeholders are replaced unconditionally; a template that lacks
                // one is unaffected by that replacement.
                _strInfo = _strInfo.Replace("{skillName}", info.SkillName);
                _strInfo = _strInfo.Replace("{skillLevel}", info.SkillLevel.ToString());
                _strInfo = _strInfo.Replace("{groupLevel}", info.GroupLevel.ToString());
                _strInfo = _strInfo.Replace("{opName}", info.OPName);
                label.text = _strInfo;
				
			}, true);
    }
    public static void InitViewID()
    {
        ViewID = ViewID.GuildLog;
    }
    protected override void BindElements()
    {
        GameObject _gameObject = this.gameObject;
        // The table is the only element found by path; the close button is bound separately in
        // InitReactiveEvents.
        this.logTable = _gameObject.FindThenScript<UITable>(logTableStr);
    }
    
    
    protected override void ClearReactiveEvents()
    {
        this.closeBtnEvt = this.closeBtnEvt.CloseOnceNull();
    }

    protected override void InitReactiveEvents()
    {
        GameObject _gameObject = this.gameObject;
        //绑定关闭按钮
        this.closeBtnEvt = _gameObject.BindClickEvt("offset/BtnClose", null);
    }
    /// <summary>
    /// 关闭ui数据流
    /// </summary>
    public IEventStream<object> OnClose
    {
        get { return this._CloseEvt; }
    }
    
    /// <summary>
    /// 左上角的按钮点击数据流
    /// </summary>
    public IEventStream<UIButton> OncloseBtnClick
    {
        get
        {
            return this.closeBtnEvt;
        }
    }
    #endregion
    
}
