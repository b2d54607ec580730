/*
 * Runs local chat commands by name. ExecuteCommond splits the chat text on single spaces and takes
 * the second word as the command key. It maps that key to a method name and calls the public
 * method by reflection, passing the whole original text. Each handler parses the text again for
 * its own arguments. The mapped method names must stay public and be spelled exactly as in the
 * map; otherwise the lookup fails and the command returns false.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using LitJson;
using UnityEngine;
using static CONFIG_RewardInfoCfg.RewardInfoCfg;

class ChatLocalCommond
{
    /// <summary>
    /// The key is the command word typed in chat, and the value is the name of the method looked up
    /// on this class.
    /// </summary>
    Dictionary<string, string> commondMap = new Dictionary<string, string>();
    private ChatLocalCommond()
    {
        commondMap.Add("rewardInfo", "RewardInfo");
        commondMap.Add("showPE", "ShowPlotEdit");
        commondMap.Add("destroyGO", "DestroyGameObject");
        commondMap.Add("cd", "ShowGCompCD");
        commondMap.Add("inv", "SendInvation");
    }
    private static readonly ChatLocalCommond instance = new ChatLocalCommond();
    public static ChatLocalCommond Instance
    {
        get
        {
            return instance;
        }
    }

    public bool ExecuteCommond(string content) 
    {
        // Splitting on single spaces keeps empty words: "a  cd" gives ["a", "", "cd"], so the key
        // is empty and the command is rejected.
        string[] cArray = content.Split(' ');
        int wordCount = cArray.Length;
        if (wordCount <= 1)
        {
            return false;
        }

        string commond = cArray[1];
        if (!commondMap.ContainsKey(commond))
        {
            return false;
        }

        string func = commondMap[commond];
        Type t = typeof(ChatLocalCommond);
        MethodInfo method = t.GetMethod(func);
        if (null == method)
        {
            return false;
        }

        // An exception from the handler reaches the caller wrapped by Invoke. True means a handler
        // ran, not that it did anything.
        method.Invoke(instance, new object[] { content });
        return true;
    }

    public void RewardInfo(string content)
    {
        // Without a third word the reward view uses RewardID.Copy. A third word that does not
        // parse gives 0, which is cast to RewardID without a check.
        RewardID rewardState = RewardID.Copy;
        string[] contentArray = content.Split(' ');
        int wordCount = contentArray.Length;
        if (wordCount > 2)
        {
            int getVal = 0;
            int.TryParse(contentArray[2], out getVal);
            rewardState = (RewardID)getVal;
        }

        object[] tArgs = { "测试显示框" };
        object[] tArgs1 = { "12"};
        // Builds a fixed list of eight item and amount pairs for the reward display.
        List<TagItemInfo> _tagItemInfo = new List<TagItemInfo>();
        TagItemInfo _ComItemInfo = new TagItemInfo();
        _ComItemInfo.itemID = 602008;
        _ComItemInfo.itemNum = 1;
        _tagItemInfo.Add(_ComItemInfo);
        TagItemInfo _ComItemInfo0 = new TagItemInfo();
        _ComItemInfo0.itemID = 604003;
        _ComItemInfo0.itemNum = 1;
        _tagItemInfo.Add(_ComItemInfo0);

        TagItemInfo _ComItemInfo2 = new TagItemInfo();
        _ComItemInfo2.itemID = 803002;
        _ComItemInfo2.itemNum = 100;
        _tagItemInfo.Add(_ComItemInfo2);
        TagItemInfo _ComItemInfo3 = new TagItemInfo();
        _ComItemInfo3.itemID = 800001;
        _ComItemInfo3.itemNum = 1;
        _tagItemInfo.Add(_ComItemInfo3);
        TagItemInfo _ComItemInfo4 = new TagItemInfo();
        _ComItemInfo4.itemID = 704001;
        _ComItemInfo4.itemNum = 1;
        _tagItemInfo.Add(_ComItemInfo4);
        TagItemInfo _ComItemInfo5 = new TagItemInfo();
        _ComItemInfo5.itemID = 1;
        _ComItemInfo5.itemNum = 10000;
        _tagItemInfo.Add(_ComItemInfo5);
        TagItemInfo _ComItemInfo6 = new TagItemInfo();
        _ComItemInfo6.itemID = 707143;
        _ComItemInfo6.itemNum = 5;
        _tagItemInfo.Add(_ComItemInfo6);
        TagItemInfo _ComItemInfo7 = new TagItemInfo();
        _ComItemInfo7.itemID = 4;
        _ComItemInfo7.itemNum = 100;
        _tagItemInfo.Add(_ComItemInfo7);
        ShowRewardLogic.ShowRewardView(rewardState, _tagItemInfo, true, null,null,true,tArgs,true,false,tArgs1);
    }

    public void ShowPlotEdit(string content) 
    {
        // Returns without doing anything when either the prefab or the UI Root object is missing.
        GameObject obj = AssetManager.Instance.LoadRes("Assets/PlotEdit/PlotEdit.prefab", typeof(GameObject)) as GameObject;
        if (null == obj)
        {
            return;
        }

        GameObject uiroot = GameObject.Find("UI Root");
        if (null == uiroot)
        {
            return;
        }

        NGUITools.AddChild(uiroot, obj);
    }

    public void DestroyGameObject(string content)
    {
        string name = string.Empty;
        // For "x destroyGO Panel", "Panel" is read at index 2. The first active object with that
        // name is then destroyed at once rather than at the end of the frame.
        string[] cArray = content.Split(' ');
        int wordCount = cArray.Length;
        if (wordCount > 2)
        {
            name = cArray[2];
        }
        else
        {
            return;
        }

        if (string.IsNullOrEmpty(name))
        {
            return;
        }

        GameObject obj = GameObject.Find(name);
        if (null == obj)
        {
            return;
        }

        GameObject.DestroyImmediate(obj);
    }

    public void ShowGCompCD(string content)
    {
        // The int overload of Random.Range excludes its upper bound, so this picks 0 or 1 with
        // equal odds. It then shows either the group-fight countdown or the personal-fight
        // countdown.
        bool isGroupFight = (UnityEngine.Random.Range(0, 2) == 1);
        if (isGroupFight)
        {
            GCompCountDownLogic.Instance.ShowView(GCompCountDownViewEffect.CDAndGroupFight);
        }
        else
        {
            GCompCountDownLogic.Instance.ShowView(GCompCountDownViewEffect.CDAndPersonalFight);
        }
    }

    public void SendInvation(string content)
    {
        // The command text is ignored.
        GCompTeamInviteMgr.Instance.GMInviteAction();
    }    
}
