/*
 * Carries one sync of the prepare area: positions by player id, plus the ids that joined and the
 * ids that left. Its getters return the live collections, which GroupPrepareHolder reads after
 * each sync.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GroupPrepaerInfo : SynItem
{
        private String id;
		private Dictionary<string,PositionInfo> synData = new Dictionary<string,PositionInfo>();
		private List<string> addMembers = new List<string>();
		private List<string> removeMembers = new List<string>();

	public List<string> AddMembers {
		get {
			return addMembers;
		}
	}

	public List<string> RemoveMembers {
		get {
			return removeMembers;
		}
	}

public String Id
{
get
{
return id;
}
}

	public Dictionary<string, PositionInfo> SynData {
		get {
			return synData;
		}
	}
}
