/*
 * Builds and refreshes the NGUI chat list views from ChatService messages. InitPartChatView clears
 * the table and rebuilds it from GetMessageByTime, which groups messages by calendar day and sorts
 * the groups so that earlier days come first and today comes last. Each group's rows come first,
 * followed by a date label unless the group is today's. UpdatePartChatView appends new rows and
 * then destroys the oldest children above ChatData.CHAT_MESSAGE_MAX_SIZE. Both pick prefabs
 * through GetPrefab and end with ResetScrollView, which only the incremental path lets
 * MainChatLogic's chat lock suppress. The remaining helpers map channels to mark names, fill item
 * views that insert item links into chat input, and classify channels and scenes.
 */
using System;
using System.Collections.Generic;
using LitJson;
using GameFramework;
using UnityEngine;
using MultiTasks;
using ItemBag;

/// <summary>
/// 聊天相关工具类
/// </summary>
class ChatUtils
{
	#region 比较器定义
	/// <summary>
	/// Orders day groups by Year and then DayOfYear, ascending. The group with a null Time, which
	/// is today's in GetMessageByTime, is placed after the others.
	/// </summary>
	private class ChatDataComparator : IComparer<TimeMessageData>
	{
		public int Compare (TimeMessageData d0, TimeMessageData d1)
		{
			TimeInfo time0 = d0.Time;
			TimeInfo time1 = d1.Time;

			// A null first argument returns 1 even when the second is also null. Sorting relies on
			// there being at most one null group.
			if (time0 == null)
			{
				return 1;
			}

			if (time1 == null)
			{
				return -1;
			}

            // Year difference first. For example, 2023 against 2024 gives −1, so the earlier year
            // sorts first whatever the days are.
            int month0 = time0.Year;
            int month1 = time1.Year;

            int monthDvalue = month0 - month1;
            if (monthDvalue != 0)
            {
                return monthDvalue;
            }

			// Same year, so order by day within the year. For example, day 40 against day 41 gives
			// −1.
			int day0 = time0.DayOfYear;
			int day1 = time1.DayOfYear;

			return day0 - day1;
        }
	}
	#endregion

	// 比较类
	private static ChatDataComparator comparer = new ChatDataComparator();

	/// <summary>
    /// 获取聊天频道标记
    /// </summary>
    /// <param name="chatType">频道名称</param>
    /// <returns></returns>
    public static string GetChatChannelMark(ChatService.eChatType chatType)
    {
        // Each listed channel has its own mark name, and any other channel type falls through to
        // the final default.
        if (chatType == ChatService.eChatType.World)
        {
            return "Chat_ShiJie";
        }
        else if (chatType == ChatService.eChatType.Private)
        {
            return "Chat_SiLiao";
        }
        else if (chatType == ChatService.eChatType.Faction)
        {
            return "Chat_BangPai";
        }
        else if (chatType == ChatService.eChatType.Public)
        {
            return "Chat_XiTong";
        }
        else if (chatType == ChatService.eChatType.TeamRecruit)
        {
            return "Chat_Team";
        }
        else if (chatType == ChatService.eChatType.Cross)
        {
            return "Chat_KuaFu";
        }
        else
        {
            return "Chat_HuDong";
        }
    }

	/// <summary>
	/// 根据聊天类型返回聊天
	/// </summary>
	/// <param name="chatItemObj">聊天对方</param>
	/// <param name="myChatItemObj">聊天己方</param>
	/// <param name="prefabType">预设类型</param>
	/// <param name="checkUser">是否检查用户</param>
	private static void GetPrefab (ChatPrefabType prefabType, out string chatItemObj, out string myChatItemObj, out bool checkUser)
	{
		// checkUser tells the callers whether to choose between the own and other prefabs by
		// sender. Interaction and system rows use one prefab for both.
		checkUser = true;
		if (prefabType == ChatPrefabType.OTHER)
		{
			chatItemObj = PartChatItemView.GetPrefab();
			myChatItemObj = PartChatItemView.GetMyPrefab();
		}
		else if (prefabType == ChatPrefabType.PRIVATE)
		{
			chatItemObj = PartChatItemView.GetMinPrefab();
			myChatItemObj = PartChatItemView.GetMinMyPrefab();
		}
		else if (prefabType == ChatPrefabType.INTERACTION)
		{
			chatItemObj = PartChatItemView.GetMinPrefab();
			myChatItemObj = chatItemObj;
			checkUser = false;
		}
		else
		{
			chatItemObj = PartSystemItem.GetPrefab();
			myChatItemObj = chatItemObj;
			checkUser = false;
		}
	}

    /// <summary>
    /// 获取聊天项实体
    /// </summary>
    /// <param name="msgData">消息数据</param>
    /// <param name="chatType">聊天类型</param>
    /// <returns></returns>
    public static IPartChatItem GetPartChatItem(ChatService.ChatMessageData msgData, ChatService.eChatType chatType)
    {
        // Returns a PartChatItemInfo initialised with the message and channel.
        PartChatItemInfo info = new PartChatItemInfo();
        info.InitData(msgData, chatType);
        return info;
    }

    /// <summary>
    /// 将物品数据填入表情层级对象
    /// </summary>
    /// <param name="itemData">数据对象</param>
    /// <param name="childObj">层级对象</param>
    public static void AddValue2EmoOrItemView(tagItemData itemData, GameObject childObj)
    {
        // If no item config matches modelId, the view is left untouched and gets no click handler.
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId);
        if (cfg == null)
        {
            return;
        }
        // An existing PartRewardItem on childObj is reused. One is added only when it is missing.
        PartRewardItem partIcon = childObj.GetComponent<PartRewardItem>();
        if (partIcon == null)
        {
            partIcon = childObj.AddComponent<PartRewardItem>();
        }
        partIcon.SetData(itemData, false, false, true, true);
        partIcon.SetItemClickHandler(() =>
        {
            string sendValue = null;
            // Fabao items insert a magic link carrying the item id and its Magic_Level. Other
            // items insert a link from the config id with level 0.
            if(itemData.type == EItemTypeDef.ITEM_FABAO)
            {
                string magicLevel = itemData.getExtendAttr(EItemAttributeType.Magic_Level);
                int level = 0;
                // A missing or non-numeric level attribute leaves level at 0.
                int.TryParse(magicLevel, out level);
                sendValue = InputHandler.Instance.InsertMagic(itemData.id, level, cfg.name);
            }else
            {
                sendValue = InputHandler.Instance.InsertItem(cfg.id.ToString(), 0, cfg.name);
            }       
            // Nothing is inserted into the chat input when InputHandler returns null or an empty
            // string.
            if (string.IsNullOrEmpty(sendValue))
            {
                return;
            }
            MainChatLogic.InsertInputValue(sendValue);
        });
    }

    #region 通用初始化方法
    /// <summary>
    /// 添加获取消息分类
    /// </summary>
    /// <param name="msgData">需要处理的数据</param>
    /// <returns>消息分类结果</returns>
    public static List<TimeMessageData> GetMessageByTime (List<ChatService.ChatMessageData> msgData)
    {
		// Returns null for no messages, and callers check for that.
		if (msgData == null || msgData.Count <= 0)
		{
			return null;
		}

		// The group key is year and day-of-year, so messages on the same calendar date share a
		// group however far apart their times are.
		string timeMsgKey = "{0}_{1}";
		DateTime curTime = TimeUtil.GetServerDate();
        int curYear = curTime.Year;
		int curDay = curTime.DayOfYear;

		Dictionary<string, TimeMessageData> dataWithTime = new Dictionary<string, TimeMessageData>();

        for (int index = 0, icount = msgData.Count; index < icount; ++index)
		{
			var message = msgData[index];
			DateTime msgTime = TimeUtil.GetDateByStamp(message.time);

			// 获取时间Key
			string key = string.Format(timeMsgKey, msgTime.Year, msgTime.DayOfYear);

			// 获取列表
			List<ChatService.ChatMessageData> curList = null;
			if (!dataWithTime.ContainsKey(key))
			{
				var timeMesData = new TimeMessageData();
			    // Only groups from a day other than the current server date get a TimeInfo.
			    // Today's group keeps a null Time, so no date label is shown for it.
			    if (msgTime.Year != curYear || msgTime.DayOfYear != curDay)
			    {
			        TimeInfo info = new TimeInfo();
			        info.Month = msgTime.Month;
			        info.Day = msgTime.Day;
                    info.DayOfYear = msgTime.DayOfYear;
                    info.Year = msgTime.Year;
			        timeMesData.Time = info;
			    }
                dataWithTime.Add(key, timeMesData);
                curList = timeMesData.MessagetData;
			}
			else
			{
                curList = dataWithTime[key].MessagetData;
			}

            // 添加消息
            curList.Add(message);
		}

		// 转换为最终结果
        List<TimeMessageData> result = new List<TimeMessageData>(dataWithTime.Values);

		// Dictionary order is not relied on. The comparer orders groups by date, with today last.
		result.Sort(comparer);

		// 返回结果
		return result;
	}

	/// <summary>
	/// 初始化聊天界面
	/// </summary>
	/// <param name="msgData">消息数据</param>
	/// <param name="scrollView">滚动组件</param>
	/// <param name="table">父节点</param>
	/// <param name="timeLabel">时间节点</param>
	/// <param name="chatType">聊天类型</param>
	/// <param name="prefabType">预设类型</param>
	public static void InitPartChatView (List<ChatService.ChatMessageData> msgData,
		UIScrollView scrollView,
		UITable table,
		UILabel timeLabel,
		ChatService.eChatType chatType,
		ChatPrefabType prefabType)
	{
		// 清空之前所有的数据
		GameUtil.DeleteAllChild (table.transform);

		// The table has already been emptied, so an empty message list leaves an empty view.
		List<TimeMessageData> infos = GetMessageByTime(msgData);
		if (infos == null || infos.Count <= 0)
		{
			return;
		}

		var playerUuid = NSGameData.GameData.MainRole.UUID;
		bool checkUser = true;
		string chatItemPrefab;
		string myChatItemPrefab;
		GetPrefab(prefabType, out chatItemPrefab,out myChatItemPrefab, out checkUser);


		// 遍历数据
		for (int index = 0, icount = infos.Count; index < icount; ++index)
		{
			var timeMessage = infos[index];
			TimeInfo timeInfo = timeMessage.Time;
			List<ChatService.ChatMessageData> chatMessages = timeMessage.MessagetData;

			if (timeInfo == null && (chatMessages == null || chatMessages.Count <= 0))
			{
				continue;
			}


			for (int gindex = 0, jcount = chatMessages.Count; gindex < jcount; ++gindex)
			{
				var message = chatMessages[gindex];

				// 初始化对象
				GameObject newGo = null;

				bool isMy = false;
				if (checkUser)
				{
					// A message with no sender info is rendered as the player's own.
					if (message.sendMessageUserInfo == null || message.sendMessageUserInfo.userId.Equals(playerUuid))
					{
						// 我的聊天对象
						newGo = UIPoolManager.Instance.GetUIPrefab(myChatItemPrefab,ViewID.UIChat);
						isMy = true;
					}
					else
					{
						// 别人的聊天信息
						newGo = UIPoolManager.Instance.GetUIPrefab(chatItemPrefab,ViewID.UIChat);
						isMy = false;
					}
				}
				else
				{
					newGo = UIPoolManager.Instance.GetUIPrefab(chatItemPrefab,ViewID.UIChat);
				}

				

				// 添加显示对象
                GameObject itemGo = UIUtility.AddChildToTarget(table.gameObject, newGo);
				// System rows use PartSystemItem. All other prefab types use PartChatItemView,
				// with the flag true for other people's messages.
				if (prefabType != ChatPrefabType.SYSTEM)
				{
					PartChatItemView partItem = new PartChatItemView(itemGo, table.padding.y);
					partItem.InitView(message, chatType, !isMy);
				}
				else
				{
					PartSystemItem partSystemItem = new PartSystemItem(itemGo, table.padding.y);
					partSystemItem.SetData(message);
				}
			}

			// 添加时间数据
			if (timeInfo != null)
			{
                // The date label is a clone of timeLabel added after the group's messages. Its
                // text is config entry 374 formatted with month and day.
                GameObject timeGo = UIUtility.AddChildToTarget(table.gameObject, GameObject.Instantiate(timeLabel.gameObject));
				timeGo.SetActive(true);
				UILabel uiLabel = timeGo.GetComponent<UILabel>();
				uiLabel.text = string.Format(CodeChineseHelper.instance.GetCfg("374").Text, timeInfo.Month, timeInfo.Day);
			}
		}

		// Asks the table to lay out the rows again, then resets the scroll view. Here the chat
		// lock is ignored.
		table.repositionNow = true;
		ResetScrollView(scrollView, false);
	}



	/// <summary>
	/// 聊天实体内容更新
	/// </summary>
	/// <param name="msgData">消息数据</param>
	/// <param name="scrollView">滚动组件</param>
	/// <param name="table">父节点</param>
	/// <param name="chatType">频道类型</param>
	/// <param name="prefabType">预设类型</param>
	public static void UpdatePartChatView (List<ChatService.ChatMessageData> msgData,
		UIScrollView scrollView,
		UITable table,
		ChatService.eChatType chatType,
		ChatPrefabType prefabType)
	{
		// Unlike InitPartChatView, this keeps the existing rows and only appends.
		if (msgData == null || msgData.Count <= 0)
		{
			return;
		}


		var playerUuid = NSGameData.GameData.MainRole.UUID;
		bool checkUser = true;
		string chatItemPrefab;
		string myChatItemPrefab;
		GetPrefab(prefabType, out chatItemPrefab, out myChatItemPrefab, out checkUser);

		// 检测数量上限(暂时至多20个)
		Transform tableTransform = table.transform;
		// The child count is taken before appending, so the trim below can work out how many of
		// the oldest rows are over the limit.
		int preChildCount = tableTransform.childCount;
		int curChatCount = msgData.Count;
		for (int index = 0; index < curChatCount; ++index)
		{
			var message = msgData[index];
			GameObject newGo = null;
			bool isMy = false;
			if (checkUser)
			{
				if (message.sendMessageUserInfo == null || message.sendMessageUserInfo.userId.Equals(playerUuid))
				{
					isMy = true;
					// 我的聊天对象
					newGo = UIPoolManager.Instance.GetUIPrefab(myChatItemPrefab,ViewID.UIChat);
				}
				else
				{
					// 别人的聊天信息
					newGo = UIPoolManager.Instance.GetUIPrefab(chatItemPrefab,ViewID.UIChat);
				}
			}
			else
			{
				newGo = UIPoolManager.Instance.GetUIPrefab(chatItemPrefab,ViewID.UIChat);
			}

            GameObject itemGo = UIUtility.AddChildToTarget(table.gameObject, newGo);
			if (prefabType != ChatPrefabType.SYSTEM)
			{
				PartChatItemView partItem = new PartChatItemView(itemGo, table.padding.y);
				partItem.InitView(message, chatType, !isMy);
			}
			else
			{
				PartSystemItem partSystemItem = new PartSystemItem(itemGo, table.padding.y);
				partSystemItem.SetData(message);
			}
		}

		// 移除之前的元素
		int totalChildCount = preChildCount + curChatCount;
		int maxCount = ChatData.CHAT_MESSAGE_MAX_SIZE;
		if (totalChildCount > maxCount)
		{
			// For example, 18 existing plus 5 new gives 23 rows and a limit of 20, so children
			// 0–2, the oldest, are destroyed.
			int surplus = totalChildCount - maxCount;
			for (int index = 0; index < surplus; ++index)
			{
				// Unity's Destroy takes effect after the current update, so GetChild(index) still
				// sees the original order during this loop.
				GameObject.Destroy(tableTransform.GetChild(index).gameObject);
			}
		}

		table.repositionNow = true;
		// Here the reset is skipped while MainChatLogic reports the chat as locked.
		ResetScrollView(scrollView, true);
	}

	/// <summary>
	/// 设置滚动条
	/// </summary>
	/// <param name="scrollView">滚动条对象</param>
	/// <param name="checkLock">是否锁定</param>
	private static void ResetScrollView (UIScrollView scrollView, bool checkLock)
	{
		if (checkLock)
		{
			if (MainChatLogic.GetChatLock())
			{
				return;
			}
		}

		// The reset runs later through AsynUITask, and it is skipped if the scroll view has been
		// destroyed by then.
		AsynUITask.Run(() =>
		{
			if (scrollView)
			{
				scrollView.ResetPosition();
			}
		});
	}

	/// <summary>
	/// 是否是交互性聊天类型（交互，组队，喊话）
	/// </summary>
	/// <param name="chatType">类型</param>
	/// <returns>是叫交互的是否是交互性聊天类型（交互，组队，喊话</returns>
	public static bool IsInteractionChannel (ChatService.eChatType chatType)
	{
		// True for exactly three channel types: Team, Suona and Interaction.
		return chatType == ChatService.eChatType.Team || chatType == ChatService.eChatType.Suona || chatType == ChatService.eChatType.Interaction;
	}

	/// <summary>
	/// 判断是否是组队场景
	/// </summary>
	/// <returns></returns>
	public static bool IsInGcompPrepare4HyperLink()
	{
		// In a prepare scene, it shows tip 375 and returns true. Otherwise it returns false
		// without any UI.
		if (SceneHelper.IsInPrepareScene())
		{
			UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("375").Text);
			return true;
		}
		return false;
	}
	#endregion
}
