/*
 * Keeps the player's privilege data for nine categories (arena, peak arena, PVE, group, store,
 * copy, hero, login, general), each keyed by the enum type that names its entries. Init fills
 * cfgDic with one config helper per enum type, creates one event stream per category, and
 * registers a logout handler that fires null on every stream and empties the stored lookup. The
 * nested NetMsg_Privilege listens on SYS_PRIVILEGE and deserializes AllPrivilege. For each
 * non-null category it stores the value, files it in priDic under its enum type, and fires it on
 * that category's stream. The check methods and GetIntVal read priDic by typeof(T) and take tip
 * texts from cfgDic. Init has to run before the first push, since the sync handler fires on the
 * streams InitStream creates.
 */
using System;
using System.Collections.Generic;


namespace Privilege
{
    public sealed  class PrivilegeDataMgr
    {
        /// <summary>
        /// Maps each privilege-name enum type to the config helper that supplies the enable, buy
        /// and no-more tip texts for its entries. It is filled by InitCfgDic and read only through
        /// GetPrivilegeProperty.
        /// </summary>
        private static Dictionary<Type, CONFIG_Privilege.IPriProHelper> cfgDic = new Dictionary<Type, CONFIG_Privilege.IPriProHelper>();
        /// <summary>
        /// Received privilege values, written by SynPrivilegeData and emptied on logout. The checks
        /// look values up here by enum type.
        /// </summary>
        private static PrivilegeData data = new PrivilegeData();

        /// <summary>
        /// A null helper is skipped. Registering the same T again replaces the earlier helper
        /// instead of letting Dictionary.Add throw, so running Init twice is harmless here.
        /// </summary>
        private static void AddCFG<T>(CONFIG_Privilege.IPriProHelper property)
        {
            if (property == null)
                return;
            if (cfgDic.ContainsKey(typeof(T)))
            {
                cfgDic[typeof(T)] = property;
            }
            else
            {
                cfgDic.Add(typeof(T), property);
            }
        }

        /// <summary>
        /// The generic argument is the key the checks later look up with typeof(T). An enum left
        /// out here makes GetPrivilegeProperty return null, and its checks then run with empty tip
        /// strings.
        /// </summary>
        public static void InitCfgDic()
        {
            AddCFG<ArenaPrivilegeNames>(CONFIG_Privilege.arenaPrivilegePropertiesHelper.Instance);
            AddCFG<PeakArenaPrivilegeNames>(CONFIG_Privilege.peakArenaPrivilegePropertiesHelper.Instance);
            AddCFG<PvePrivilegeNames>(CONFIG_Privilege.PVEPrivilegePropertiesHelper.Instance);
            AddCFG<GroupPrivilegeNames>(CONFIG_Privilege.groupPrivilegePropertiesHelper.Instance);
            AddCFG<StorePrivilegeNames>(CONFIG_Privilege.storePrivilegePropertiesHelper.Instance);
            AddCFG<CopyPrivilegeNames>(CONFIG_Privilege.copyPrivilegePropertiesHelper.Instance);
            AddCFG<HeroPrivilegeNames>(CONFIG_Privilege.heroPrivilegePropertiesHelper.Instance);
            AddCFG<LoginPrivilegeNames>(CONFIG_Privilege.loginPrivilegePropertiesHelper.Instance);
            AddCFG<GeneralPrivilegeNames>(CONFIG_Privilege.generalPrivilegePropertiesHelper.Instance);
        }

        /// <summary>
        /// One stream per category. They stay private so only this class fires them; callers
        /// subscribe through the read-only IEventStream properties below.
        /// </summary>
        private static FRP.EventStream<PrivilegeProperty> arenaStream;
        private static FRP.EventStream<PrivilegeProperty> peakArenaStream;
        private static FRP.EventStream<PrivilegeProperty> pveStream;
        private static FRP.EventStream<PrivilegeProperty> groupStream;
        private static FRP.EventStream<PrivilegeProperty> storeStream;
        private static FRP.EventStream<PrivilegeProperty> copyStream;
        private static FRP.EventStream<PrivilegeProperty> heroStream;
        private static FRP.EventStream<PrivilegeProperty> loginStream;
        private static FRP.EventStream<PrivilegeProperty> generalStream;

        /// <summary>
        /// These return null until InitStream has run.
        /// </summary>
        public static FRP.IEventStream<PrivilegeProperty> arenaData { get { return arenaStream; } }
        public static FRP.IEventStream<PrivilegeProperty> peakArenaData { get { return peakArenaStream; } }
        public static FRP.IEventStream<PrivilegeProperty> pveData { get { return pveStream; } }
        public static FRP.IEventStream<PrivilegeProperty> groupData { get { return groupStream; } }
        public static FRP.IEventStream<PrivilegeProperty> storeData { get { return storeStream; } }
        public static FRP.IEventStream<PrivilegeProperty> copyData { get { return copyStream; } }
        public static FRP.IEventStream<PrivilegeProperty> heroData { get { return heroStream; } }
        public static FRP.IEventStream<PrivilegeProperty> loginData { get { return loginStream; } }
        public static FRP.IEventStream<PrivilegeProperty> generalData { get { return generalStream; } }

        /// <summary>
        /// Each call builds fresh stream instances, so anything subscribed to the previous
        /// instances no longer receives fires after a second call.
        /// </summary>
        public static void InitStream()
        {
            arenaStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            peakArenaStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            pveStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            groupStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            storeStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            copyStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            heroStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            loginStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
            generalStream = FRP.EventStream<PrivilegeProperty>.Create(1, null, null);
        }

        /// <summary>
        /// Order matters: the streams must exist before the logout handler can fire on them. The
        /// handler is created once and kept in a static field, so every Init passes the same
        /// delegate instance to Register.
        /// </summary>
        public static void Init()
        {
            InitCfgDic();
            InitStream();

            string logoutEvent = Main.GameMainEvent.OnLogout.ToString();
            if (logoutHandler == null)
            {
                logoutHandler = (eventName, arg2) =>
                {
                    // The name is compared again, so the handler only clears on the OnLogout event
                    // name even if invoked with another.
                    if (eventName.Equals(Main.GameMainEvent.OnLogout.ToString()))
                    {
                        Clear();
                    }
                };
            }

            UIEventSystem.UIEventMgr.Register(logoutEvent, logoutHandler);
        }

        /// <summary>
        /// Holds the single logout delegate so repeated Init calls reuse it instead of building a
        /// new one.
        /// </summary>
        static Action<string,object> logoutHandler;

        /// <summary>
        /// Fires null on every stream, so subscribers receive null after logout rather than the
        /// previous account's values. It then empties priDic, the only part of data the checks
        /// read. Until the next SYS_PRIVILEGE push, every check finds no category and returns
        /// false, unless the open-state check returns true first.
        /// </summary>
        private static void Clear()
        {
            arenaStream.Fire(null);
            peakArenaStream.Fire(null);
            pveStream.Fire(null);
            groupStream.Fire(null);
            storeStream.Fire(null);
            copyStream.Fire(null);
            heroStream.Fire(null);
            loginStream.Fire(null);
            generalStream.Fire(null);
            data.Clear();
        }

        #region 数据

        /// <summary>
        /// Holds one field per category and, in priDic, the same values keyed by enum type. The
        /// check and GetIntVal methods use priDic only.
        /// </summary>
        public sealed class PrivilegeData
        {
            public PrivilegeProperty arenaPri;
            public PrivilegeProperty peakArenaPri;
            public PrivilegeProperty pvePri;
            public PrivilegeProperty groupPri;
            public PrivilegeProperty storePri;
            public PrivilegeProperty copyPri;
            public PrivilegeProperty heroPri;
            public PrivilegeProperty loginPri;
            public PrivilegeProperty generalPri;

            /// <summary>
            /// Key is the category's enum type, e.g. typeof(ArenaPrivilegeNames) maps to the arena
            /// PrivilegeProperty.
            /// </summary>
            public Dictionary<Type, PrivilegeProperty> priDic = new Dictionary<Type, PrivilegeProperty>();

            public void Clear()
            {
                priDic.Clear();
            }

            /// <summary>
            /// A null property is ignored, so a missing category never erases a stored one. A
            /// repeated type replaces the stored value, and a null dictionary is rebuilt first.
            /// </summary>
            public void AddPrivilegeValue<T>(PrivilegeProperty property)
            {
                if (property == null)
                    return;

                if (priDic == null)
                {
                    priDic = new Dictionary<Type, PrivilegeProperty>();
                }

                if (priDic.ContainsKey(typeof(T)))
                {
                    priDic[typeof(T)] = property;
                }
                else
                {
                    priDic.Add(typeof(T), property);
                }
            }

            /// <summary>
            /// Returns null for an unknown type or a missing dictionary, which every caller in this
            /// class treats as "no privilege data".
            /// </summary>
            public PrivilegeProperty GetProperty(Type T)
            {
                if (priDic != null && priDic.ContainsKey(T))
                {
                    return priDic[T];
                }

                return null;
            }
        }
        #endregion 数据

        #region check

        /// <summary>
        /// Returns true only when maxNum is positive and curNum is below it. Otherwise it returns
        /// false and picks a tip: an empty chargeType gets the no-more tip; a non-empty chargeType
        /// gets the enable tip when maxNum &lt;= 0 and the improve tip when a positive limit was
        /// reached. For example, curNum 3 and maxNum 3 with a chargeType yields false plus the
        /// improve tip.
        /// </summary>
        private static bool CheckTimes(int curNum, int maxNum, string chargeType,
            string enableTip, string improveTip, string nomoreTip, bool isShowMsgBox = true)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "CheckTimes -----curNum = {0}, maxNum = {1}", curNum, maxNum);

            if (maxNum > 0 && curNum < maxNum)
            {
                return true;
            }

            if (string.IsNullOrEmpty(chargeType))
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "chargeType is empty");
                if (isShowMsgBox)
                {
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
            }
            else
            {
                // Callers pass the config's buy tip as improveTip, so a reached positive limit
                // suggests raising the privilege. A zero or negative limit suggests enabling it.
                if (maxNum <= 0)
                {
                    if (isShowMsgBox)
                    {
                        PrivilegeHelperExt.ShowEnableorImprovePrivilegeTip(enableTip, chargeType);
                    }
                }
                else
                {
                    if (isShowMsgBox)
                    {
                        PrivilegeHelperExt.ShowEnableorImprovePrivilegeTip(improveTip, chargeType);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Resolves the config entry for enumVal through the helper registered for T. It returns
        /// null when T has no entry in cfgDic or its helper is null. The result is only used for
        /// tip texts, never for limits.
        /// </summary>
        private static CONFIG_Privilege.IPrivilegeProperty GetPrivilegeProperty<T>(T enumVal) where T : struct
        {
            CONFIG_Privilege.IPriProHelper helper = null;
            CONFIG_Privilege.IPrivilegeProperty property = null;

            if (cfgDic.ContainsKey(typeof(T)))
            {
                helper = cfgDic[typeof(T)];

                if (helper != null)
                {
                    property = helper.get(enumVal);
                }
                else
                {
                    GameDebug.LogWithFormat(GameDebug.Color.red, "IPriProHelper is null, enumVal = {0}", enumVal);
                }
            }

            return property;
        }

        /// <summary>
        /// Tells whether one more use is allowed after curNum uses. maxNum comes from the received
        /// value and is left at 0 on every early return.
        /// </summary>
        public static bool CheckCnt<T>(T enumVal, int curNum, out int maxNum, bool isShowMsgBox = true) where T : struct
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "CheckCnt----enumVal {0}", enumVal);

            maxNum = 0;

            // When the open state is off, every use is allowed and maxNum stays 0, so callers
            // showing maxNum will show 0.
            if (!CONFIG_AppReview.AppReview.GetVipOpenState())
            {
                return true;
            }

            var property = GetPrivilegeProperty(enumVal);

            PrivilegeProperty privilege = data.GetProperty(typeof(T));
            if (privilege == null)
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "property is null, return false");
                if (isShowMsgBox)
                {
                    // The tip text comes from config; with no config entry the tip is still shown,
                    // with an empty string.
                    string nomoreTip = property == null ? string.Empty : property.getNomoreTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
                return false;
            }

            // Picks the entry for enumVal out of the category's received PrivilegeProperty.
            PrivilegeValue pValue = PrivilegeHelperExt.GetPrivilegeValue<T>(privilege, enumVal);
            if (pValue == null)
            {
                if (isShowMsgBox)
                {
                    string nomoreTip = property == null ? string.Empty : property.getNomoreTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
                return false;
            }

            // The limit is stored as a string in the received value and parsed here.
            maxNum = pValue.value.ParseIntValue();

            // A missing config entry does not skip the limit check; it only leaves all three tips
            // empty.
            if (property == null)
            {
                return CheckTimes(curNum, maxNum, pValue.chargeType, string.Empty, string.Empty, string.Empty, isShowMsgBox);
            }
            else
            {
                return CheckTimes(curNum, maxNum, pValue.chargeType, property.getEnableTip(), property.getBuyTip(), property.getNomoreTip(), isShowMsgBox);
            }
        }

        /// <summary>
        /// Tells whether planToUseNum more uses fit after curNum. For example, maxNum 5 and curNum
        /// 3 allow planToUseNum 2 but not 3.
        /// </summary>
        public static bool CheckCanUseTime<T>(T enumVal, int curNum, int planToUseNum, out int maxNum, bool isShowMsgBox = true) where T : struct
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "CheckCanUseTime----enumVal {0}", enumVal);

            maxNum = 0;

            if (!CONFIG_AppReview.AppReview.GetVipOpenState())
            {
                return true;
            }

            var property = GetPrivilegeProperty(enumVal);

            PrivilegeProperty privilege = data.GetProperty(typeof(T));
            if (privilege == null)
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "property is null, return false");
                if (isShowMsgBox)
                {
                    string nomoreTip = property == null ? string.Empty : property.getNomoreTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
                return false;
            }

            PrivilegeValue pValue = PrivilegeHelperExt.GetPrivilegeValue<T>(privilege, enumVal);
            if (pValue == null)
            {
                if (isShowMsgBox)
                {
                    string nomoreTip = property == null ? string.Empty : property.getNomoreTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
                return false;
            }
            maxNum = pValue.value.ParseIntValue();

            // Trace: maxNum 5, curNum 3 gives canUseTimes 2. A plan of 2 returns true here; a plan
            // of 3 falls through to CheckTimes.
            int canUseTimes = maxNum - curNum;
            if (canUseTimes >= planToUseNum)
            {
                return true;
            }

            // Reaching here means curNum + planToUseNum exceeds maxNum, so CheckTimes always fails
            // its first test. It only chooses which tip to show and returns false. With the
            // earlier example it is called with 6 and 5.
            if (property == null)
            {
                return CheckTimes(curNum + planToUseNum, maxNum, pValue.chargeType, string.Empty, string.Empty,
                    string.Empty, isShowMsgBox);
            }
            else
            {
                return CheckTimes(curNum + planToUseNum, maxNum, pValue.chargeType, property.getEnableTip(), property.getBuyTip(),
                    property.getNomoreTip(), isShowMsgBox);
            }
        }

        /// <summary>
        /// Same check as CheckCnt but driven by the remaining count. A positive leftCnt returns
        /// true before any data is read, with maxNum left at 0.
        /// </summary>
        public static bool CheckCntByLeftCnt<T>(T enumVal, int leftCnt, out int maxNum, bool isShowMsgBox = true) where T : struct
        {
            maxNum = 0;

            if (!CONFIG_AppReview.AppReview.GetVipOpenState())
            {
                return true;
            }

            GameDebug.LogWithFormat(GameDebug.Color.red, "CheckCntByLeftCnt enumVal = {0} leftCnt = {1}", enumVal, leftCnt);

            if (leftCnt > 0)
            {
                return true;
            }

            var property = GetPrivilegeProperty(enumVal);

            PrivilegeProperty privilege = data.GetProperty(typeof(T));
            if (privilege == null)
            {
                if (isShowMsgBox)
                {
                    string nomoreTip = property == null ? string.Empty : property.getNomoreTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
                return false;
            }

            PrivilegeValue pValue = PrivilegeHelperExt.GetPrivilegeValue<T>(privilege, enumVal);
            if (pValue == null)
            {
                if (isShowMsgBox)
                {
                    string nomoreTip = property == null ? string.Empty : property.getNomoreTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(nomoreTip);
                }
                return false;
            }

            maxNum = pValue.value.ParseIntValue();
            // leftCnt is at most 0 here, so overNum is at least maxNum and CheckTimes returns
            // false, only selecting the tip. For example, maxNum 3 and leftCnt 0 give overNum 3.
            int overNum = maxNum - leftCnt;

            if (property == null)
            {
                return CheckTimes(overNum, maxNum, pValue.chargeType, string.Empty, string.Empty, string.Empty, isShowMsgBox);
            }
            else
            {
                return CheckTimes(overNum, maxNum, pValue.chargeType, property.getEnableTip(), property.getBuyTip(), property.getNomoreTip(), isShowMsgBox);
            }
        }

        /// <summary>
        /// Checks an on/off privilege. Missing category data or a missing entry returns false and
        /// shows the enable tip through the reach-limit dialog. A value that parses to false shows
        /// the enable-or-improve dialog with the entry's chargeType.
        /// </summary>
        public static bool CheckIsEnable<T>(T enumVal, bool isShowMsg = true) where T : struct
        {
            if (!CONFIG_AppReview.AppReview.GetVipOpenState())
            {
                return true;
            }

            GameDebug.LogWithFormat(GameDebug.Color.red, "CheckIsEnable----enumVal = {0}", enumVal);

            var property = GetPrivilegeProperty(enumVal);

            PrivilegeProperty privilege = data.GetProperty(typeof(T));
            if (privilege == null)
            {
                string enableTip = property == null ? string.Empty : property.getEnableTip();
                if (isShowMsg)
                {
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(enableTip);
                }
                GameDebug.LogWithFormat(GameDebug.Color.red, "CheckIsEnable--property is null, isOpen: false");
                return false;
            }

            PrivilegeValue pValue = PrivilegeHelperExt.GetPrivilegeValue<T>(privilege, enumVal);
            if (pValue == null)
            {
                if (isShowMsg)
                {
                    string enableTip = property == null ? string.Empty : property.getEnableTip();
                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(enableTip);
                }
                GameDebug.LogWithFormat(GameDebug.Color.red, "CheckIsEnable--pValue is null, isOpen: false");
                return false;
            }

            // The on/off flag is stored as a string in the received value and parsed here.
            bool isOpen = pValue.value.ParseBoolValue();
            GameDebug.LogWithFormat(GameDebug.Color.red, "CheckIsEnable----isOpen = {0}", isOpen);
            if (!isOpen)
            {
                if (isShowMsg)
                {
                    string enableTip = property == null ? string.Empty : property.getEnableTip();
                    PrivilegeHelperExt.ShowEnableorImprovePrivilegeTip(enableTip, pValue.chargeType);
                }
            }

            return isOpen;
        }

        /// <summary>
        /// Same as the overload below with the charge type discarded.
        /// </summary>
        public static int GetIntVal<T>(T enumVal, out bool isPrivilegeEnable, int defaultVal = 0, bool isShowMsgBox = false) where T : struct
        {
            string chargeTypeStr = string.Empty;
            return GetIntVal<T>(enumVal, out isPrivilegeEnable, out chargeTypeStr, defaultVal, isShowMsgBox);
        }

        /// <summary>
        /// Unlike the check methods, this does not consult the open state; it always reads the
        /// received data. isShowMsgBox defaults to false, so no tip is shown unless asked for.
        /// </summary>
        public static int GetIntVal<T>(T enumVal, out bool isPrivilegeEnable, out string chargeTypeStr, int defaultVal = 0, bool isShowMsgBox = false) where T : struct
        {
            chargeTypeStr = string.Empty;
            GameDebug.LogWithFormat(GameDebug.Color.red, "GetIntVal----enumVal {0}", enumVal);

            PrivilegeProperty property = data.GetProperty(typeof(T));

            isPrivilegeEnable = false;

            int result = 0;
            if (property != null)
            {
                PrivilegeValue pValue = PrivilegeHelperExt.GetPrivilegeValue<T>(property, enumVal);
                // defaultVal applies only when the category exists but lacks this entry. A missing
                // category yields 0. For example, with defaultVal 5 a missing entry returns 5 with
                // isPrivilegeEnable true, while a missing category returns 0 with it false.
                result = pValue != null ? pValue.value.ParseIntValue() : defaultVal;
                chargeTypeStr = pValue != null ? pValue.chargeType : string.Empty;
                isPrivilegeEnable = result > 0;
            }

            GameDebug.LogWithFormat(GameDebug.Color.red, "GetIntVal----isPrivilegeEnable =  {0}", isPrivilegeEnable);
            GameDebug.LogWithFormat(GameDebug.Color.red, "GetIntVal----result =  {0}", result);

            // The privilege counts as enabled only when the result is positive; zero or negative
            // shows the enable tip if requested.
            if (!isPrivilegeEnable)
            {
                if (isShowMsgBox)
                {
                    var prop = GetPrivilegeProperty(enumVal);

                    string enableTip = prop == null ? string.Empty : prop.getEnableTip();

                    PrivilegeHelperExt.ShowReachLimitPrivilegeTip(enableTip);
                }
            }

            return result;
        }


        #endregion check

        #region NetMsg
        /// <summary>
        /// Receives the server's privilege push and writes it into the enclosing class's private
        /// data and streams.
        /// </summary>
        public class NetMsg_Privilege
        {
            /// <summary>
            /// This registration is separate from PrivilegeDataMgr.Init; both must run for pushes
            /// to be stored and fired.
            /// </summary>
            public static void Init()
            {
                MessageMonitor.AddMessageEvent((int)MsgDef.Command.SYS_PRIVILEGE, SynPrivilegeData);
            }

            static Action<string, object> dxu;

            /// <summary>
            /// Each call registers a new lambda. Inside this nested class the unqualified Clear
            /// binds to NetMsg_Privilege.Clear, not PrivilegeDataMgr.Clear; the outer class's own
            /// logout handler resets the data.
            /// </summary>
            public static void registerEvents()
            {
                string logoutEvent = Main.GameMainEvent.OnLogout.ToString();
                UIEventSystem.UIEventMgr.Register(logoutEvent, (eventName, arg2) =>
                {
                    if (eventName.Equals(Main.GameMainEvent.OnLogout.ToString()))
                    {
                        Clear();
                    }
                });
            }

            public static void Clear()
            {

            }

            /// <summary>
            /// The local data shadows PrivilegeDataMgr.data, which is why the outer field is
            /// written with its class name. Categories absent from the push keep their previous
            /// values, so a push can update just part of the set.
            /// </summary>
            public static void SynPrivilegeData(int nMsgId, byte[] MsgData)
            {
                // A null result is logged and nothing is changed.
                var data = ProtobufHelperExt.DeSerialize<AllPrivilege>(MsgData);

                if (data == null)
                {
                    GameDebug.LogError("Privilege DeSerialize fail");
                    return;
                }

                // Each category is stored in its field and in priDic before its stream fires, so a
                // subscriber that runs a check during the fire already sees the new value.
                if (data.arena != null)
                {
                    PrivilegeDataMgr.data.arenaPri = data.arena;
                    PrivilegeDataMgr.data.AddPrivilegeValue<ArenaPrivilegeNames>(data.arena);
                    PrivilegeDataMgr.arenaStream.Fire(data.arena);
                }

                if (data.peakArena != null)
                {
                    PrivilegeDataMgr.data.peakArenaPri = data.peakArena;
                    PrivilegeDataMgr.data.AddPrivilegeValue<PeakArenaPrivilegeNames>(data.peakArena);
                    PrivilegeDataMgr.peakArenaStream.Fire(data.peakArena);
                }

                if (data.pve != null)
                {
                    PrivilegeDataMgr.data.pvePri = data.pve;
                    PrivilegeDataMgr.data.AddPrivilegeValue<PvePrivilegeNames>(data.pve);
                    PrivilegeDataMgr.pveStream.Fire(data.pve);
                }

                if (data.group != null)
                {
                    PrivilegeDataMgr.data.groupPri = data.group;
                    PrivilegeDataMgr.data.AddPrivilegeValue<GroupPrivilegeNames>(data.group);
                    PrivilegeDataMgr.groupStream.Fire(data.group);
                }

                if (data.store != null)
                {
                    PrivilegeDataMgr.data.storePri = data.store;
                    PrivilegeDataMgr.data.AddPrivilegeValue<StorePrivilegeNames>(data.store);
                    PrivilegeDataMgr.storeStream.Fire(data.store);
                }

                if (data.copy != null)
                {
                    PrivilegeDataMgr.data.copyPri = data.copy;
                    PrivilegeDataMgr.data.AddPrivilegeValue<CopyPrivilegeNames>(data.copy);
                    PrivilegeDataMgr.copyStream.Fire(data.copy);
                }

                if (data.hero != null)
                {
                    PrivilegeDataMgr.data.heroPri = data.hero;
                    PrivilegeDataMgr.data.AddPrivilegeValue<HeroPrivilegeNames>(data.hero);
                    PrivilegeDataMgr.heroStream.Fire(data.hero);
                }

                if (data.login != null)
                {
                    PrivilegeDataMgr.data.loginPri = data.login;
                    PrivilegeDataMgr.data.AddPrivilegeValue<LoginPrivilegeNames>(data.login);
                    PrivilegeDataMgr.loginStream.Fire(data.login);
                }

                if (data.general != null)
                {
                    PrivilegeDataMgr.data.generalPri = data.general;
                    PrivilegeDataMgr.data.AddPrivilegeValue<GeneralPrivilegeNames>(data.general);
                    PrivilegeDataMgr.generalStream.Fire(data.general);
                }

            } // SynPrivilegeData end

        } // class NetMsg_Privilege end
        #endregion
    }
}
