/*
 * Holds the user's team record, which lists the defending heroes and maps used heroes to their
 * remaining life and energy. The record is replaced as a whole on INIT sync, and other operation
 * types are ignored. Helper methods filter the defender list and copy sync entries into
 * CurAttrData objects, one at a time or all at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSyn;

class UserGroupSecretTeamData {
    private string userId;
    private List<string> defendHeroList = new List<string>();
    private Dictionary<string, HeroLeftInfoSynData> useHeroMap = new Dictionary<string, HeroLeftInfoSynData>();

    public string UserId {
        get {
            return userId;
        }
    }

    public List<string> DefendHeroList {
        get {
            return defendHeroList;
        }
    }

    /// <summary>
    /// Returns a new list without entries equal to userId. For example, defenders ["u1","h2"] with
    /// userId "u1" give ["h2"]. A null list gives an empty one.
    /// </summary>
    public List<string> DefendHeroListNoUserID() {
        var heroList = new List<string>();
        if (null == defendHeroList) {
            return heroList;
        }
        for (int i = 0; i < defendHeroList.Count; i++) {
            if (!defendHeroList[i].Equals(userId)) {
                heroList.Add(defendHeroList[i]);
            }
        }
        return heroList;
    }

	/// <summary>
	/// Filters like DefendHeroListNoUserID and also drops heroes already in curSecretHeros. That
	/// argument is dereferenced for each entry that differs from userId.
	/// </summary>
	public List<string> DefendHeroListNoCurSecret(List<string> curSecretHeros) {
		var heroList = new List<string>();
		if (null == defendHeroList) {
			return heroList;
		}
		for (int i = 0; i < defendHeroList.Count; i++) {
			if (!defendHeroList[i].Equals(userId) && !curSecretHeros.Contains(defendHeroList[i])) {
				heroList.Add(defendHeroList[i]);
			}
		}
		return heroList;
	}

    public Dictionary<string, HeroLeftInfoSynData> UseHeroMap {
        get {
            return useHeroMap;
        }
    }

    /// <summary>
    /// Returns null for an unknown id; otherwise returns a new CurAttrData copied from the sync
    /// entry, with Id set to the key.
    /// </summary>
    public CurAttrData GetHeroAttrData(string id) {
        if (!useHeroMap.ContainsKey(id)) {
            return null;
        }
        var synData = useHeroMap[id];
        var attrData = new CurAttrData();
        attrData.CurLife = synData.CurLife;
        attrData.CurEnergy = synData.CurEnergy;
        attrData.MaxLife = synData.MaxLife;
        attrData.MaxEnergy = synData.MaxEnergy;
        attrData.Id = id;
        return attrData;
    }
}

class UserGroupSecretTeamDataHolder {
    /// <summary>
    /// Starts as a default instance, whose lists are created empty by field initializers; INIT
    /// swaps in the converted object.
    /// </summary>
    UserGroupSecretTeamData teamData = new UserGroupSecretTeamData();

    public static UserGroupSecretTeamDataHolder Instance
    {
        get { return SingletonPool.Get<UserGroupSecretTeamDataHolder>(); }
    }

    public bool SynData(MsgDataSyn msgDataSyn)
    {
        var synDataList = msgDataSyn.SynData;
        if (CollectionExtension.IsNullOrEmpty(synDataList))
            return true;

        eSynOpType opType = msgDataSyn.synOpType;
        JsonOpt opt = JsonOpt.NewInstance(msgDataSyn);
        switch (opType)
        {
            case eSynOpType.INIT:
                teamData = DataSynHelper.ToObject<UserGroupSecretTeamData>(synDataList[0].jsonData, opt);
                break;
        }
        return true;
    }

    public UserGroupSecretTeamData GetTeamData() {
        return teamData;
    }

    /// <summary>
    /// A null team record gives null rather than an exception; otherwise the lookup goes to
    /// GetHeroAttrData.
    /// </summary>
    public CurAttrData GetHeroLeftInfo(string id) {
        var teamData = GetTeamData();
        if (null == teamData) {
            return null;
        }
        return teamData.GetHeroAttrData(id);
    }

    /// <summary>
    /// Always returns a dictionary, empty when there is no team record. Null map values are
    /// skipped, so the result has one entry per non-null used hero.
    /// </summary>
    public Dictionary<string, CurAttrData> GetAllHeroLeftInfo() {
        var dict = new Dictionary<string, CurAttrData>();
        var teamData = GetTeamData();
        if (null == teamData) {
            return dict;
        }
        var useAttrDataDict = teamData.UseHeroMap;
        foreach (var item in useAttrDataDict) {
            var key = item.Key;
            var heroLeft = item.Value;
            if (null == heroLeft) {
                continue;
            }
            var attrData = new CurAttrData();
            attrData.CurLife = heroLeft.CurLife;
            attrData.CurEnergy = heroLeft.CurEnergy;
            attrData.MaxLife = heroLeft.MaxLife;
            attrData.MaxEnergy = heroLeft.MaxEnergy;
            attrData.Id = key;

            dict.Add(key, attrData);
        }
        return dict;
    }
}
