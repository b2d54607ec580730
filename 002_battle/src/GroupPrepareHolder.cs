/*
 * Applies prepare-area sync messages to the shared player maps in GroupPrepaerDataMgr and turns
 * them into scene events. Syn first lets the generic holder absorb the message. Then, only while
 * the client is in the prepare scene, it updates positions, announces joined and removed members,
 * and drops removed players from both maps. Outside the scene it asks the server to leave instead.
 */
using System;
using System.Collections.Generic;
using NSGameData;
using UIEventSystem;
using UnityEngine;

public class GroupPrepareHolder
{
    private static GroupPrepareHolder _instance;
    private SynDataSingleHolder<GroupPrepaerInfo> dataSingleHolder = new SynDataSingleHolder<GroupPrepaerInfo>();

    public static GroupPrepareHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupPrepareHolder();
            }
            return _instance;
        }
    }

    public GroupPrepaerInfo get()
    {
        return dataSingleHolder.get();
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
	{
		bool hasSyn = dataSingleHolder.Syn(msgDataSyn);
		
		if (GroupPrepaerDataMgr.Instance.isInGroupPrepareScene == false) {
			GroupPrepareLogic.Instance.SendLeavePrepareArea ();
            return hasSyn;
        }
         
        GroupPrepaerInfo info = dataSingleHolder.get();
		// A known id gets its position replaced and a Move event carrying the id; a new id is only
		// added, with no event. For syn data {A known, B new}, A raises Move and B is stored
		// silently.
		foreach(KeyValuePair<string,PositionInfo> keyValue in info.SynData){
			if(GroupPrepaerDataMgr.Instance.playerPosition.ContainsKey(keyValue.Key)){
				GroupPrepaerDataMgr.Instance.playerPosition[keyValue.Key] = keyValue.Value;
				SceneGroupPreparEnum evtMove = SceneGroupPreparEnum.Move;
				UIEventMgr.Raise(evtMove.ToString(),keyValue.Key);
			}else{
				GroupPrepaerDataMgr.Instance.playerPosition.Add(keyValue.Key,keyValue.Value);
			}
		}

        if (info.AddMembers.Count != 0)
        {
            SceneGroupPreparEnum evtAdd = SceneGroupPreparEnum.AddMember;
            UIEventMgr.Raise(evtAdd.ToString(), info.AddMembers);
        }

        if (info.RemoveMembers.Count != 0)
        {
            bool haveRemoveSelf = false;
            for (int i = 0; i < info.RemoveMembers.Count; i++)
            {
                // Finding the own UUID in the removal list quits the area locally and suppresses
                // DeleteMember for the whole list.
                if (info.RemoveMembers[i].Equals(GameData.MainRole.UUID))
                {
                    haveRemoveSelf = true;
                    //离开场景
                    GroupPrepareLogic.Instance.QuitPrepareAreaForce();
                    break;
                }
            }

            if (!haveRemoveSelf)
            {
                SceneGroupPreparEnum evtDel = SceneGroupPreparEnum.DeleteMember;
                UIEventMgr.Raise(evtDel.ToString(), info.RemoveMembers);
            }
        }
        
        for (int i = 0; i < info.RemoveMembers.Count; i++)
        {
            string tempId = info.RemoveMembers[i];
			GroupPrepaerDataMgr.Instance.playerPosition.Remove (tempId);
			GroupPrepaerDataMgr.Instance.playerData.Remove (tempId);
        }
		return hasSyn;
	}
}
