/*
 * Holds the player's synced group data in a lazily created singleton and answers common questions
 * about it. Each getter returns an empty value when no data has arrived yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DataSyn;


public class UserGroupDataHolder {
    private static UserGroupDataHolder _instance;
    readonly SynDataSingleHolder<UserGroupData> dataSingleHolder = new SynDataSingleHolder<UserGroupData>();
    public UserGroupDataHolder() {
    }
    public static UserGroupDataHolder Instance {
        get {
            if (_instance == null) {
                _instance = new UserGroupDataHolder();
            }
            return _instance;
        }
    }
    public int getVersion() {
        return dataSingleHolder.getVersion();
    }
    public UserGroupData get() {
        return dataSingleHolder.get();
    }

    public bool Syn(MsgDataSyn msgDataSyn) {
        bool b= dataSingleHolder.Syn(msgDataSyn);
        // The update event is raised after every sync, whatever its result, and that result is
        // still returned.
        UIEventSystem.UIEventMgr.Raise(GroupDataEvent.GROUP_DATA_UPDATE.ToString(), null);
        return b;
    }

    //扩展方法
    public bool hasGroup() {
        var data = this.get();
        // Having a group means data exists and GroupId is neither null nor empty.
        return data != null && !string.IsNullOrEmpty(data.GroupId);
    }
    public string GetGroupName() {
        var data = this.get();
        if (data == null) {
            return string.Empty;
        }
        return data.GroupName;
    }
    public string GetGroupId() {
        var data = this.get();
        if (data == null) {
            return string.Empty;
        }
        return data.GroupId;
    }
    public long GetSendGroupEmailTime() {
        var data = this.get();
        if (data == null) {
            // Without data, the email send time is reported as 0.
            return 0;
        }
        return data.SendEmailTime;
    }
}
