/*
 * Defines the user's secret data, which holds battle armies and lists of invited, joined and owned
 * secret ids. It also defines a holder that passes get, version and sync calls to a generic
 * SynDataSingleHolder. GroupSecretBattleInfo groups the attacking army with the lists of defending
 * and lost armies. All fields are read-only from outside and are filled only through the sync
 * path.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSyn;

public class GroupSecretBattleInfo {
    private ArmyInfo attackArmy;
    private List<ArmyInfo> defArmyList;
    private List<ArmyInfo> loseArmyList;

    public ArmyInfo AttackArmy {
        get {
            return attackArmy;
        }
    }

    public List<ArmyInfo> DefArmyList {
        get {
            return defArmyList;
        }
    }

    public List<ArmyInfo> LoseArmyList {
        get {
            return loseArmyList;
        }
    }
}

/// <summary>
/// Derives from SynItem, which lets SynDataSingleHolder store and sync it.
/// </summary>
public class UserGroupSecretData : SynItem {
    private string id;

    private GroupSecretBattleInfo battleInfo;

    List<string> invitedSecretIdList;

    List<string> joinSecretIdList;

    List<string> owenSecretIdList;

    public string Id {
        get {
            return id;
        }
    }

    public GroupSecretBattleInfo BattleInfo {
        get {
            return battleInfo;
        }
    }

    public List<string> InvitedSecretIdList {
        get {
            return invitedSecretIdList;
        }
    }

    public List<string> JoinSecretIdList {
        get {
            return joinSecretIdList;
        }
    }

    public List<string> OwenSecretIdList {
        get {
            return owenSecretIdList;
        }
    }
}

public class UserGroupSecretDataHolder {
    /// <summary>
    /// Stores the single record and its version; the three public methods only forward to it.
    /// </summary>
    private SynDataSingleHolder<UserGroupSecretData> dataSingleHolder = new SynDataSingleHolder<UserGroupSecretData>();

    public static UserGroupSecretDataHolder Instance
    {
        get { return SingletonPool.Get<UserGroupSecretDataHolder>(); }
    }

    public int getVersion() {
        return dataSingleHolder.getVersion();
    }

    public UserGroupSecretData get() {
        return dataSingleHolder.get();
    }

    /// <summary>
    /// Returns the inner holder's result unchanged.
    /// </summary>
    public bool Syn(MsgDataSyn msgDataSyn) {
        bool result = dataSingleHolder.Syn(msgDataSyn);
        return result;
    }
}
