/*
 * A lazily created singleton that owns the data holders for synced game data and hands each
 * holder's sync method to callers as a Func<MsgDataSyn, bool>. It answers hero, item, store, magic
 * and formation queries from those holders. The main role is a tagPlayerData built over the user,
 * user-game and major holders' updating data. The hero list is filled by an event listener that
 * turns each non-main-role base-info update into a tagRoleData, replacing any entry with the same
 * UUID. ResetData cancels listeners on every role, clears the hero list and several holders, then
 * rebuilds the main role.
 */
using System;
using System.Collections.Generic;
using DataSyn;

namespace NSGameData
{
    public class GameData
    {
        /// <summary>
        /// The listener is registered before CreateMainRole runs, but it ignores updates until
        /// m_MainRole exists and skips the main role's own uuid. cancel accumulates the unregister
        /// delegate that Register returns.
        /// </summary>
        private GameData()
        {
            cancel.DoOnceNull();
            cancel += UIEventSystem.UIEventMgr.Register(RoleData.RoleDataUpdateEvent.BaseInfoUpdate.ToString(), 
                (Action<string, object>) ((typ, arg) =>
                {
                    // The argument is cast with as and then dereferenced, so this event must carry
                    // a RoleBaseInfo.
                    var roleBaseInfo = arg as  RoleBaseInfo;
                    if (m_MainRole != null && !IsMainRole(roleBaseInfo.Id))
                    {
                        AddHeroByBaseInfo(roleBaseInfo);
                    }
                }));
            CreateMainRole();
        }

        private static GameData m_instance = null;
        private string m_AccountID;

        /// <summary>
        /// These five holders are static so the static getters can reach them without the instance.
        /// Of them, ClearDataInHolders resets only the role base and role attribute holders; user,
        /// user-game and heroes data stay in place.
        /// </summary>
        private static UserDataHolder m_UserDataHolder = new UserDataHolder();
        private static UserGameDataHolder m_UserGameDataHolder = new UserGameDataHolder();
        private static UserHerosDataHolder m_UserHerosDataHolder = new UserHerosDataHolder();
        private static RoleBaseDataHolder m_RoleBaseDataHolder = new RoleBaseDataHolder();
        private static RoleAttrDataHolder m_RoleAttrDataHolder = new RoleAttrDataHolder();

        private EquipDataHolder m_EquipDataHolder = new EquipDataHolder();
        private InlayDataHolder m_InlayDataHolder = new InlayDataHolder();
        private MagicDataHolder m_magicDataHolder= new MagicDataHolder();
        private SkillItemHolder m_SkillItemHolder = new SkillItemHolder();
        private ItemBagDataHolder m_itemBagHolder = new ItemBagDataHolder();
        private StoreItemHolder m_StoreItemHolder = new StoreItemHolder();
        private SevenDayGifInfoHolder m_SevenDayGifInfoHolder = new SevenDayGifInfoHolder();
        private FrshActDataHolder m_FresherActivityHolder = new FrshActDataHolder();
        private AssistanceDataHolder assistanceDataHolder = new AssistanceDataHolder();
        private TaskItemHolder taskItemHolder = new TaskItemHolder();

        private tagPlayerData m_MainRole;
        private List<tagRoleData> m_heroList = new List<tagRoleData>();

        private DataSynVersionMgr m_dataSynVersionMgr = new DataSynVersionMgr();

        private PowerInfoHolder synPowerInfoHolder = new PowerInfoHolder();
        private QuestionListDataHolder m_QuestionListDataHolder = new QuestionListDataHolder();

        private MajorDataHolder m_MajorDataHolder = new MajorDataHolder();

        private EmbattlePositionDataHolder embattlePosHolder = new EmbattlePositionDataHolder();

        /// <summary>
        /// First access runs the constructor, which registers the base-info listener and builds the
        /// main role.
        /// </summary>
        public static GameData Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new  GameData();
                }
                return m_instance;
            }
        }

        private Action cancel;

        #region 刷新数据源
        /// <summary>
        /// Replacing instead of appending keeps one entry per UUID. The old entry's listeners are
        /// cancelled first so it stops reacting to updates.
        /// </summary>
        private void AddHeroByBaseInfo(RoleBaseInfo info)
        {
            var hero = tagRoleData.CreateByRoleBaseData(info);
            var exist = m_heroList.Find(s => s.UUID == hero.UUID);
            if (exist != null)
            {
                exist.CancelAllListeners();
                m_heroList.Remove(exist);
            }
            m_heroList.Add(hero);
        }
        #endregion

        ~GameData()
        {
            cancel = cancel.DoOnceNull();
        }


		/// <summary>
		/// 同步数据行为
		/// </summary>

		public Func<MsgDataSyn, bool> TaskDataSynAction
		{
			// Each sync property hands out a delegate bound to one holder's sync method; callers
			// invoke it with a MsgDataSyn to update that holder.
			get { return taskItemHolder.SynItem; }
		}

		public Func<MsgDataSyn, bool> UserDataSynAction
        {
            get { return m_UserDataHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> UserGameDataSynAction
        {
            get { return m_UserGameDataHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> MajorDataSynAction 
        {  
            get  { return m_MajorDataHolder.SynData; } 
        }

        public Func<MsgDataSyn, bool> UserHerosDataHolderSynAction
        {
            get { return m_UserHerosDataHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> RoleBaseDataSynAction
        {
            get { return m_RoleBaseDataHolder.SynData; }
        }

        public Func< MsgDataSyn, bool> RoleAttrDataSynAction
        {
            get { return m_RoleAttrDataHolder.SynData;  }
        }

        public Func<MsgDataSyn, bool> EquipDataSynAction
        {
            get { return m_EquipDataHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> InlayDataSynAction
        {
            get { return m_InlayDataHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> MagicDataSynAction
        {
            get { return m_magicDataHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> SkillItemSynAction
        {
            get { return m_SkillItemHolder.SynItem; }
        }

        public Func<MsgDataSyn, bool> ItemBagDataSynAction
        {
            get { return m_itemBagHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> StoreDataSynAction
        {
            get { return m_StoreItemHolder.SynItem; }
        }

        public Func<MsgDataSyn, bool> SevenDayGifInfoSynAction
        {
            get { return m_SevenDayGifInfoHolder.SynData; }
        }

        public Func<MsgDataSyn, bool> FresherActivitySynAction
        {
            get { return m_FresherActivityHolder.SynItem; }
        }

        public Func<MsgDataSyn, bool> PowerInfoSynAction
        {
            get { return synPowerInfoHolder.SynData; }
        }
        public Func<MsgDataSyn, bool> QuestionListSynAction
        {
            get { return m_QuestionListDataHolder.SynItem; }
        }

        public Func<MsgDataSyn, bool> HeroFettersSynAction
        {
            // Unlike the others, this routes to the HeroFettersDataHolder singleton instead of a
            // field.
            get { return HeroFettersDataHolder.Instance.SynData; }
        }
        public Func<MsgDataSyn, bool> EmbattlePosSynAction
        {
            get { return embattlePosHolder.SynData; }
        }

        private void CreateMainRole()
        {
            // UserGameDataHolder and MajorDataHolder expose updatingData statically, while the
            // user data comes through the instance field.
            m_MainRole = new tagPlayerData(m_UserDataHolder.updatingData, UserGameDataHolder.updatingData, MajorDataHolder.updatingData);
        }

        /// <summary>
        /// 获得主角数据的快捷索引
        /// </summary>
        public static tagPlayerData MainRole
        {
            // Reading this creates the singleton if it does not exist yet.
            get
            {
                return Instance.m_MainRole;
            }
        }

        /// <summary>
        /// 获取本地登陆账户的账户id
        /// </summary>
        public static string AccountId
        {
            get
            {
                // Null until UpdateAccountId is called; ResetData does not clear it.
                return Instance.m_AccountID;
            }
        }

        public FrshActDataHolder FresherActivityHolder
        {
            get { return m_FresherActivityHolder; }
        }


        public QuestionListDataHolder QuestionListHolder
        {
            get { return m_QuestionListDataHolder; }
        }


        public TaskItemHolder TaskItemHolder
        {

            get { return taskItemHolder; }

        }


        #region LZString

        public static UserData GetUserDataByDataHolder()
        {
            return m_UserDataHolder.get();
        }

        public static UserGameData GetUserGameDataByDataHolder()
        {
            return m_UserGameDataHolder.get();
        }

        public string GetMainRoleUserIDbyDataHolder()
        {
            // Falls back through three holders: the heroes holder's UserId if non-empty, then the
            // user holder's, then the user-game holder's, then an empty string. The later two
            // return their UserId as is, even when it is empty.
            if(m_UserHerosDataHolder.get() != null && !string.IsNullOrEmpty(m_UserHerosDataHolder.get().UserId))
            {
                return m_UserHerosDataHolder.get().UserId;
            }
            
            if (m_UserDataHolder.get() != null)
            {
                return m_UserDataHolder.get().UserId;
            }
            
            if (m_UserGameDataHolder.get() != null)
            {
                return m_UserGameDataHolder.get().UserId;
            }

            return string.Empty;
        }

        public static RoleBaseInfo GetRoleBaseInfobyDataHolder(string uuid)
        {
            return m_RoleBaseDataHolder.getById(uuid);
        }

        public static RoleAttrData GetAttrDatabyDataHolder(string uuid)
        {
            return m_RoleAttrDataHolder.getById(uuid);
        }

        public EquipItem GetEquipCopyByModelID(string uuid, int modelID)
        {
            return m_EquipDataHolder.GetEquipCopyByUUIDAndModelID(uuid, modelID);
        }
        public IEnumerable<EquipItem> GetEquipList(string uuid)
        {
            return m_EquipDataHolder.GetEquipListByUUID(uuid);
        }
        public int GetEquipNum(string uuid)
        {
            return m_EquipDataHolder.GetEquipNumByUUID(uuid);
        }

        public List<SkillItem> GetHeroSkillList(string uuid)
        {
            var itemlist = m_SkillItemHolder.getItemList(uuid);
            // Sorts in place by ascending Order, so orders 3, 1, 2 come back as 1, 2, 3.
            itemlist.Sort((x, y) => x.Order.CompareTo(y.Order));
            return itemlist;
        }

        public List<InlayItem> GetInlayDataList(string uuid)
        {
            return m_InlayDataHolder.getInlayItemList(uuid);
        }

		#endregion

        /// <summary>
        /// 是否拥有某件装备
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="modelID"></param>
        /// <returns></returns>
        public bool IsHaveEquip(string uuid, int modelID)
        {
            return m_EquipDataHolder.IsHaveEquip(uuid,modelID);
        }

        //重置游戏数据
        public void ResetData()
        {
            // Clears first, then rebuilds the main role over the holders' updating data.
            ClearUserData();
            CreateMainRole();
        }
        //更新当前 AccountId
        public void UpdateAccountId(string accountId)
        {
            m_AccountID = accountId;
        }


        void ClearUserData()
        {
            if(m_MainRole != null)
            {
                m_MainRole.CancelAllListeners();
            }
            m_MainRole = null;

            ClearHeroList();
            ClearDataInHolders();
        }

        void ClearHeroList()
        {
            // Cancels every hero's listeners, walking from the end, before clearing the list, so
            // no discarded hero keeps reacting to events.
            for(int i = m_heroList.Count;i >=1 ; i--)
            {
                var tmpHeroData = m_heroList[i - 1] ;
                tmpHeroData.CancelAllListeners();
            }
            m_heroList.Clear();
        }

        void ClearDataInHolders()
        {
            // Resets the bag, equipment, role base, role attribute, inlay, skill and store
            // holders; other holders keep their data.
            m_itemBagHolder.Reset();
            m_EquipDataHolder.Reset();
            m_RoleBaseDataHolder.Reset();
            m_RoleAttrDataHolder.Reset();
            m_InlayDataHolder.Reset();
            m_SkillItemHolder.Reset();
            m_StoreItemHolder.Reset();
        }

        public bool IsMainRole(string uuid)
        {
            // Compares against the user-game holder's UserId, so that data must be loaded. The
            // comparison is ordinal and case-sensitive.
            return m_UserGameDataHolder.get().UserId.Equals(uuid);
        }

        public IEnumerable<tagRoleData> getAllHeroList()
        {
            // Enumerates the live list lazily, so adding or removing heroes while a caller is
            // enumerating makes the enumeration throw.
            foreach (var hero in m_heroList)
            {
                yield return hero;
            }
        }
        public tagRoleData GetRoleDataByModelId(int model)
        {
            var main = MainRole;
            // A model of -1, or the main role's model id, returns the main role. Otherwise heroes
            // are scanned from the end, so the most recently added match wins; no match returns
            // null.
            if (model == -1 || main.ModelID == model)  return main;

            if (m_heroList == null)  return null;  

            for(var i = m_heroList.Count-1; i>=0; --i)
            {
                var hero = m_heroList[i];
                if (hero.ModelID == model)  return hero;
            }

            return null;
        }

        #region 英雄源
        //根据TemplateID获取英雄数据
        public tagRoleData GetHeroByTempId(string nId)
        {
            if (string.IsNullOrEmpty(nId)) return null;

            // Checks the main role first, then heroes from the end, so a template id shared by two
            // heroes yields the later one.
            if (m_MainRole.TemplateId.Equals(nId)) return m_MainRole;

            for (var i = m_heroList.Count; i > 0; --i)
            if (string.Equals(m_heroList[i-1].TemplateId, nId)) return m_heroList[i - 1];

            return null;
        }

        public string ConvertTempToUUID(string templateID)
        {
            var hero = GetHeroByTempId(templateID);
            if(hero == null)
            {
                GameDebug.LogWithFormat(GameDebug.Color.red,"can not find hero by tempID {0}", templateID);
                return string.Empty;
            }

            return hero.UUID;
        }
        public tagRoleData GetHeroByModelID(int modelId)
        {
            if (m_MainRole.ModelID == modelId) return m_MainRole;
            // List.Find scans from the start, so with duplicates this returns the earliest hero,
            // unlike GetRoleDataByModelId, which returns the latest.
            return m_heroList.Find(s => s.ModelID == modelId);
        }
        //根据UUID获取英雄数据
        public tagRoleData GetHeroByUUId(string nId)
        {
            if (string.IsNullOrEmpty(nId)) return null;

            for (var i = m_heroList.Count; i > 0; --i)
            if (string.Equals(m_heroList[i-1].UUID, nId)) return m_heroList[i - 1];

            return null;
        }
        public tagRoleData GetRoleDataByUUID(string uuid)
        {
            // A uuid equal to the user-game holder's UserId gives the main role; any other is
            // looked up among heroes, and null or absent ids give null.
            var hero = IsMainRole(uuid) ? m_MainRole : GetHeroByUUId(uuid); 
            return hero;
        }


        /// <summary>
        /// 获得英雄全部个数
        /// </summary>
        /// <returns></returns>
        public int GetHeroCount()
        {
            // Counts ids in the heroes holder, not m_heroList, so it can differ from the number of
            // loaded tagRoleData entries.
            var heroIds = m_UserHerosDataHolder.get().HeroIds;
            return heroIds.Count;
        }


        /// <summary>
        /// 获得某个等级以上的英雄数量
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public int GetHeroCount(int lv)
        {
            // Counts heroes at or above lv by looking up each id's base info. For example, levels
            // 5, 10 and 12 with lv 10 give 2.
            var heroIds = m_UserHerosDataHolder.get().HeroIds;
            var count = 0;
            for (int i =0;i < heroIds.Count;i++)
            {
                var tmpBaseInfo  = m_RoleBaseDataHolder.getById(heroIds[i]) ;
                if(tmpBaseInfo.Level >= lv)
                {
                    count ++;
                }
            }

            return count;
        }

        /// <summary>
        /// whether the main role has been created or not.
        /// </summary>
        /// <returns></returns>
        public bool IsMainRoleCreated()
        {
            var roleID = GetMainRoleUserIDbyDataHolder();
            return !string.IsNullOrEmpty(roleID);
        }
        #endregion


        #region 物品源

        public tagItemData GetItemDataByDbId(string dbId)
        {
            return m_itemBagHolder.GetItemDataByDbId(dbId);
        }

        public List<tagItemData> GetItemDataList(int modelId)
        {
            return m_itemBagHolder.GetItemDataList(modelId);
        }

        public List<tagItemData> GetItemDataSortList(int modelId)
        {
            return m_itemBagHolder.GetItemDataSortList(modelId);
        }

        public int GetItemCountByModelId(int modelId)
        {
            // Special fashion items count as owned or not: 1 when a fashion entry's Id matches the
            // config id, and 0 when none matches or no config exists. Every other id is counted by
            // the bag holder.
            if (ItemCfgHelper.isFashionSpecialItem(modelId))
            {
                var cfg = ItemCfgHelper.instance.GetConfig(modelId);
                if (cfg != null)
                {
                    var tempFashionItemList = FashionDataHolder.instance.getFashionItemList();
                    var foundItem = tempFashionItemList.Find(fashItem => fashItem.Id == cfg.id);

                    return foundItem == null ? 0 : 1;
                }

                return 0;
            }

            return m_itemBagHolder.GetItemCountByModelId(modelId);
        }

        public List<tagItemData> GetItemDataByType(ItemBag.EItemTypeDef type)
        {
            return m_itemBagHolder.GetItemDataByType(type);
        }

        public List<tagItemData> GetItemDataByConsumeType(int type)
        {
            return m_itemBagHolder.GetItemDataByConsumeType(type);
        }

        public IEnumerable<tagItemData> GetItemList()
        {
            return m_itemBagHolder.GetItemList();
        }

        public void ResetAllItemNewState()
        {
            m_itemBagHolder.ResetAllNewState();
        }
        #endregion

        #region 商店数据
        public IEnumerable<StoreData> getStoreList()
        {
            return m_StoreItemHolder.getStoreList();
        }

        public int getStoreListSize()
        {
            return m_StoreItemHolder.getStoreListSize();
        }

        public StoreData getStoreByType(
            eStoreType type)
        {
            return m_StoreItemHolder.getStoreByType(type);
            
        }
        #endregion

        public HeroItem getMainRoleHeroItem()
        {
            // Same as getHeroItem for the user-game UserId, so it is null when that role's base or
            // attribute data is missing.
            var tmpUUID = m_UserGameDataHolder.get().UserId;
            return getHeroItem(tmpUUID);
        }

        public List<HeroItem> getHeroItemList()
        {
            // Heroes lacking base or attribute data are skipped, so the result can be shorter than
            // HeroIds.
            var tmpHeroIds = m_UserHerosDataHolder.get().HeroIds;
            var tmpRetHeroList = new List<HeroItem>();
            foreach (string tmpUUID in tmpHeroIds)
            {
                var tmpHeroItem = getHeroItem(tmpUUID);
                if (tmpHeroItem != null)
                {
                    tmpRetHeroList.Add(tmpHeroItem);
                }
            }
            return tmpRetHeroList;
        }

        private HeroItem getHeroItem(string uuid)
        {
            var tmpRoleAttrData = m_RoleAttrDataHolder.getById(uuid);
            var tmpRoleBaseInfo = m_RoleBaseDataHolder.getById(uuid);
            var tmpSkillItemList = m_SkillItemHolder.getItemList(uuid);
            var tmpEquipItemList = m_EquipDataHolder.getEquipItemList(uuid);
            var tmpInlayItemList = m_InlayDataHolder.getInlayItemList(uuid);
            HeroItem tmpHeroItem = null;
            if (tmpRoleAttrData != null && tmpRoleBaseInfo != null)
            {
                tmpHeroItem = new HeroItem(tmpRoleBaseInfo, tmpRoleAttrData, tmpSkillItemList, tmpEquipItemList, tmpInlayItemList);
            }
            return tmpHeroItem;
        }

        // 同步版本数据管理类

        public DataSynVersionMgr getDataSynVersionMgr()
        {
            return m_dataSynVersionMgr;
        }

        /// <summary>
        /// 获得组合体力的当前信息
        /// </summary>
        /// <returns></returns>
        public SynPowerInfo GetPowerInfo()
        {
            return synPowerInfoHolder.CurPowerInfo();
        }

        #region 红颜数据
        public SynHeroFettersData GetHeroFettersData(int heroModelId)
        {
            return HeroFettersDataHolder.Instance.GetHeroFettersData(heroModelId);
        }
        #endregion

        #region 获取 外援魔法书
        /// <summary>
        /// 这个是针对副本的
        /// </summary>
        /// <param name="magicID"></param>
        /// <returns></returns>
        public tagMagicData GetMagicByItemID(string magicID)
        {
            // Returns the main role's own magic directly when its id matches. Otherwise it filters
            // bag magic items by that id and rebuilds, as tagMagicData, the first one whose config
            // marks it as foreign-assist magic; it returns null if there is none.
            var main = m_MainRole.GetMagic();
            if (main.id == magicID) return main;

            //获取非主角
            Func<int, bool> checkIsMagic =
                id =>
                {
                    var cfg = ItemCfgHelper.instance.GetConfig(id) as MagicCfg;
                    if (cfg != null && cfg.magicType == (int)ItemAttrHelper.EMagicType.EMT_foreignAssis) return true;
                    return false;
                };

            var magicItems = GetItemDataByType(ItemBag.EItemTypeDef.EMagic);
            var result = magicItems.Filter(s => s.id == magicID);
            var find = result.Find(s => checkIsMagic(s.modelId));
            if (find != null)
            {
                var data = tagMagicData.CreateMagicItem(find);
                return data;
            }
            return null;
        }
        #endregion

        #region 9.9 对阵新增加战斗位置和阵位替补相关
        /// <summary> 
        /// 获取战斗位置和替补阵位信息
        /// </summary>
        /// <param name="type">阵型的类型</param>
        /// <param name="key">阵型类型的key</param>
        /// <returns>战斗位置和替补阵位信息</returns>
        public EmbattlePositionInfo GetEmbattlePositionInfo(int type , string key= "0")
        {
            // key defaults to "0" when only the type is given.
            return embattlePosHolder.GetEmbattlePositionInfo(type, key);
        }
        #endregion

    }

}
