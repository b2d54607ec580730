/*
 * Holds an editable client-side copy of a group's settings (name, icon, declaration, minimum apply
 * level, validation type) plus a mail cooldown counter and the selected settings tab. `init` seeds
 * the fields from a `GroupBaseData`. The two `updateClientApply` methods step the apply level and
 * validation type through values supplied by `GroupCfgHelper`. Nothing is pushed to listeners
 * until `fireDataUpdate` sends this instance through `dataStream`.
 */
using UnityEngine;
using FRP;
using GameFramework;
using groupproto;

public class GroupSettingViewData
{
    private string groupName;
    private string groupIcon;
    private string declaration;
    private int applyLevel;
    private GroupValidateType validateType;
    private int groupMailCDTime;
    /// <summary>
    /// Stream that carries this same instance to listeners. The constructor passes `this` to
    /// `Hold`, and `fireDataUpdate` sends it again after a change.
    /// </summary>
    private EventStreamPower<GroupSettingViewData> dataStream
        = EventStream<GroupSettingViewData>.Create(1,null);

    private SettingTab settingViewTab = SettingTab.Setting;

    public GroupSettingViewData()
    {
        dataStream.Hold(this);
    }

    public int GroupMailCDTime
    {
        get { return groupMailCDTime; }
        set { groupMailCDTime = value; }
    }

    /// <summary>
    /// Decrements by one with no lower bound, so a caller that keeps ticking past zero drives the
    /// value negative.
    /// </summary>
    public void GroupMailCDTimeCountDown()
    {
        groupMailCDTime--;
    }

    /// <summary>
    /// Copies only the five settings fields. The mail cooldown and the selected tab keep whatever
    /// values they already had.
    /// </summary>
    public void init(GroupBaseData groupBaseData)
    {
        this.groupIcon = groupBaseData.IconId;
        this.groupName = groupBaseData.GroupName;
        this.declaration = groupBaseData.Declaration;
        this.applyLevel = groupBaseData.ApplyLevel;
        this.validateType = groupBaseData.ValidateType;
    }

    /// <summary>
    /// Passes the current level to the config helper as text (for example 30 becomes "30") and asks
    /// for the next value up or down. The level changes only when the answer is non-empty and
    /// parses as an integer; otherwise it stays as it was.
    /// </summary>
    public void updateClientApplyLevel(bool isRise)
    {
        string nextLevelCfg = GroupCfgHelper.Intance.getNextApplyLevel(applyLevel.ToString(), isRise);
        if (!string.IsNullOrEmpty(nextLevelCfg))
        {
            int nextLevel;
            if (int.TryParse(nextLevelCfg, out nextLevel))
            {
                this.applyLevel = nextLevel;
            }
        }
    }


    /// <summary>
    /// Unlike the apply level, the helper's result is stored as-is, with no check.
    /// </summary>
    public void updateClientApplyCondition(bool isRise)
    {
        this.validateType = GroupCfgHelper.Intance.getNextValidateType(this.validateType, isRise);
    }

    public SettingTab SettingViewTab
    {
        get { return settingViewTab; }
        set { settingViewTab = value; }
    }

    /// <summary>
    /// Field changes and the update methods don't notify anyone by themselves; callers must invoke
    /// this afterwards so listeners see the new values.
    /// </summary>
    public void fireDataUpdate()
    {
        dataStream.FireNonNull(this);
    }
    #region 属性
    public EventStreamPower<GroupSettingViewData> DataStream
    {
        get { return dataStream; }
    }
    public string GroupIcon
    {
        get { return groupIcon; }
        set { groupIcon = value; }
    }
    public string Declaration
    {
        get { return declaration; }
        set { declaration = value; }
    }
    public int ApplyLevel
    {
        get { return applyLevel; }
        set { applyLevel = value; }
    }
    public GroupValidateType ValidateType
    {
        get { return validateType; }
        set { validateType = value; }
    }

    public string GroupName
    {
        get { return groupName; }
        set { groupName = value; }
    } 
    #endregion
}
