/*
 * Keeps submitted questions in a map keyed by Id and applies server sync messages to it.
 * QueryListResponse and QuestionReply are plain property bags filled from each SynData's JSON by
 * DataSynHelper.ToObject. SynItem reads the operation type and then does one of three things:
 * replaces the whole map, inserts or replaces one record, or removes one record by Id.
 * GetQuestionList exposes the current values, which FeedbackLogic copies for the feedback view.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class QueryListResponse
{
	private int id;
	public int Id
    {
	    get {return id;}
	    set {id = value;}
	}
	private string channel;
	public string Channel
    {
	    get {return channel;}
	    set {channel = value;}
	}
    private int type;
    public int Type 
    {
        get { return type; }
        set { type = value; }
    }
	private int serverId;
	public int ServerId
    {
	    get {return serverId;}
	    set {serverId = value;}
	}
	private string roleId;
	public string RoleId
    {
	    get {return roleId;}
	    set {roleId = value;}
	}
	private string account;
	public string Account
    {
	    get {return account;}
	    set {account = value;}
	}
	private string roleName;
	public string RoleName
    {
	    get {return roleName;}
	    set {roleName = value;}
	}
	private long feedbackTime;
	public long FeedbackTime
    {
	    get {return feedbackTime;}
	    set {feedbackTime = value;}
	}
	private string feedbackContent;
	public string FeedbackContent
	{
	    get {return feedbackContent;}
	    set {feedbackContent = value;}
	}
	private string phone;
	public string Phone
    {
	    get {return phone;}
	    set {phone = value;}
	}
	private string model;
	public string Model
    {
	    get {return model;}
	    set {model = value;}
	}
	private QuestionReply reply;
	public QuestionReply Reply
    {
	    get {return reply;}
	    set {reply = value;}
	}
	private long iSequenceNum;
	public long ISequenceNum
    {
	    get {return iSequenceNum;}
	    set {iSequenceNum = value;}
	}
}

public class QuestionListDataHolder {
    /// <summary>
    /// Keyed by QueryListResponse.Id, so a record with an Id already present replaces the stored
    /// one rather than adding a second.
    /// </summary>
    private Dictionary<int, QueryListResponse> m_QuestionMap = new Dictionary<int, QueryListResponse>();

    public bool SynItem(DataSyn.MsgDataSyn msgDataSyn)
    {
        // Nothing in this method changes the flag, so it returns false on every path, including
        // after a caught exception.
        bool isNotifyChange = false;
        try
        {
            List<DataSyn.SynData> synDataList = msgDataSyn.SynData;
            DataSyn.eSynOpType opType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (opType)
            {
                case DataSyn.eSynOpType.SynOpType_UpdateList:
                    updateList(synDataList, jsonOpt);
                    break;
                case DataSyn.eSynOpType.SynOpType_UpdateSingle:
                    // Single-record operations read only the first SynData. An empty list throws,
                    // which the catch below logs while leaving the map unchanged. Operation types
                    // not listed here leave the map alone.
                    updateSingle(synDataList[0], jsonOpt);
                    break;
                case DataSyn.eSynOpType.SynOpType_Add:
                    addSingle(synDataList[0], jsonOpt);
                    break;
                case DataSyn.eSynOpType.SynOpType_Remove:
                    removeSingle(synDataList[0], jsonOpt);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            // Any deserialization or lookup failure ends here; the message is logged and the sync
            // data is dropped rather than rethrown.
            Debug.LogError("QuestionListDataHolder[QueryListResponse] error, ex" + ex.Message);
        }
        return isNotifyChange;
    }

    private void updateList(List<DataSyn.SynData> synDataList, JsonOpt jsonOpt)
    {
        // Built in a fresh map and swapped in at the end. Records missing from the list therefore
        // disappear, and an exception partway through leaves the previous map intact. If an Id
        // repeats in the list, the last one wins.
        Dictionary<int, QueryListResponse> tmpMap = new Dictionary<int, QueryListResponse>();
        foreach (DataSyn.SynData synData in synDataList)
        {
            QueryListResponse response = DataSynHelper.ToObject<QueryListResponse>(synData.jsonData, jsonOpt);
            tmpMap[response.Id] = response;
        }
        m_QuestionMap = tmpMap;
    }

    private void updateSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        QueryListResponse response = DataSynHelper.ToObject<QueryListResponse>(synData.jsonData, jsonOpt);
        // An existing Id goes through AddOrSetKV and a new one through Add; addSingle follows the
        // same two branches.
        if (m_QuestionMap.ContainsKey(response.Id))
        {
            m_QuestionMap.AddOrSetKV(response.Id, response);
        }
        else
        {
            m_QuestionMap.Add(response.Id, response);
        }
    }

    private int Compare(QueryListResponse response1, QueryListResponse response2)
    {
        return SortUtil.CompareAscending(response1.Id, response2.Id);
    }

    private void addSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        QueryListResponse response = DataSynHelper.ToObject<QueryListResponse>(synData.jsonData, jsonOpt);
        if (m_QuestionMap.ContainsKey(response.Id))
        {
            m_QuestionMap.AddOrSetKV(response.Id, response);
        }
        else
        {
            m_QuestionMap.Add(response.Id, response);
        }
    }

    private void removeSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        // The whole JSON is deserialized but only its Id is used; removing an Id that is not in
        // the map does nothing.
        QueryListResponse response = DataSynHelper.ToObject<QueryListResponse>(synData.jsonData, jsonOpt);
        m_QuestionMap.Remove(response.Id);
    }

    public IEnumerable<QueryListResponse> GetQuestionList()
    {
        // Returns the dictionary's live Values collection, in no guaranteed order. Enumerating it
        // while a sync changes the map throws, so callers that keep it should copy it first, as
        // FeedbackLogic does.
        return m_QuestionMap.Values;
    }

}


/// <summary>
/// Answer object reached through QueryListResponse.Reply; its ReplyTime is a string, unlike the
/// long FeedbackTime on the question.
/// </summary>
public class QuestionReply
{
	private int id;
	public int Id
    {
	    get {return id;}
	    set {id = value;}
	}
	private int serverId;
	public int ServerId
    {
	    get {return serverId;}
	    set {serverId = value;}
	}
	private string roleId;
	public string RoleId
    {
	    get {return roleId;}
	    set {roleId = value;}
	}
    private string content;
    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    private string replyTime;
    public string ReplyTime
    {
        get { return replyTime; }
        set { replyTime = value; }
    }
}
