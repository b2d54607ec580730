/*
 * Builds the name tables that guide scripts are evaluated against, and wraps them in interpreters
 * bound to the shared AllPlayData instance. CreatePureCtx registers queries: the player object, a
 * lazy if_then_else, and predicates and getters over player, battle and guide state.
 * CreateEffectCtx starts from that pure context and adds commands that act on the game, such as
 * starting plots, giving items, updating guide progress or switching views. Every entry is stored
 * with ctx.put as a name, a type rep and a factory lambda that builds the value. Multi-argument
 * functions are curried, so applying one argument returns the next VFun.
 */
using System;
using System.CodeDom.Compiler;

namespace GuideExp
{
    /// <summary>
    /// Holds no state of its own. Each context call makes a new IntpContext with fresh closures, so
    /// separate interpreters do not share a context object.
    /// </summary>
    public static class InterpreterUtil
    {
        /// <summary>
        /// Interpreter for conditions. Its context has only the entries from CreatePureCtx, so the
        /// command entries added by CreateEffectCtx are not bound in it.
        /// </summary>
        public static Interpreter CreateGuideIntp()
        {
            var ctx = CreatePureCtx ();
            object data4Intp = AllPlayData.instance;
            return new Interpreter (ctx, data4Intp);
        }

        /// <summary>
        /// Uses the same data object as CreateGuideIntp, but its context also holds the command
        /// entries. Scripts run through it can both test state and act on it.
        /// </summary>
        static public Interpreter CreateGuideCmdIntp()
        {
            var ctx = CreateEffectCtx ();
            object data4Intp = AllPlayData.instance;
            return new Interpreter (ctx, data4Intp);
        }

        /// <summary>
        /// Calls CreatePureCtx first so every query stays available, then puts the commands into
        /// that same context object. Bool-typed commands hand back a fixed true or false.
        /// HideBattlePauseButton is the one entry that returns a unit value instead.
        /// </summary>
        static public IntpContext CreateEffectCtx()
        {
            var ctx = CreatePureCtx ();

            // 添加startPlot
            var predFunTyp = FunTypeRep.Create (PrimitiveTypeRep.stringTypeRep, PrimitiveTypeRep.boolTypeRep);
            // The plot ID is cast from SemanticValue to string before PlotPlayMgr.StartPlay runs.
            // The script always receives false from this entry.
            ctx.put ("startPlot", predFunTyp, (object arg) => 
            {
                Func<SemanticValue, SemanticValue> f = (SemanticValue plotID) =>
                {
                    bool b = PlotPlayMgr.instance.StartPlay((string)plotID);
                    return false;
                };
                return VFun.Create (predFunTyp, f);
            });

            // Type int to bool, in FunTypeRep.Create(argument, result) order, as the curried
            // entries below show. It types the three single-int commands that follow and is reused
            // as the inner function type of SetGuideProgress.
            FunTypeRep actionTypeRep = FunTypeRep.Create (PrimitiveTypeRep.intTypeRep, PrimitiveTypeRep.boolTypeRep);
            ctx.put("FullCharacterEnergyMe", actionTypeRep, (object arg)=>{
                Func<SemanticValue, SemanticValue> f1 = (SemanticValue modelId)=>{
                    // Fills energy for the given model ID on the player camp side only. The script
                    // gets false.
                    bool b = battle.BattlePlotUtil.FullCharacterEnergy((int)modelId, BattleCommon.ePlayerCamp.ePCamp_Player);
                    return false;
                };
                return VFun.Create(actionTypeRep, f1);
            });
            ctx.put("giveItem", actionTypeRep, (object arg)=>{
                Func<SemanticValue, SemanticValue> f2 = (SemanticValue giveActionId)=>{
                    CONFIG_Guidance.GuidanceNet.GiveItem((int)giveActionId);
                    return false;
                };
                return VFun.Create (actionTypeRep, f2);
            });
            ctx.put("ShowGuidePic", actionTypeRep, (object arg)=>{
                Func<SemanticValue, SemanticValue> f3 = (SemanticValue typeId)=>{
                    GuideView.GuidePicView.Show((int)typeId);
                    return false;
                };
                return VFun.Create (actionTypeRep, f3);
            });
            // Function from void to bool for commands that take no real input. The script still
            // applies them to a void value, and each lambda ignores that argument (voidObj).
            FunTypeRep voidFunTyp = FunTypeRep.Create(PrimitiveTypeRep.voidTypeRep, PrimitiveTypeRep.boolTypeRep);
            ctx.put("FullMagicEnergy", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    bool b = battle.BattlePlotUtil.FullMagicEnergy();
                    return false;
                };
                return VFun.Create (voidFunTyp, f);
            });
            // JumpBackFromBattle, ShowMainView and ShowMainViewSmallGrid are the commands here
            // that return true. The other bool commands return false, so a script branching on a
            // command's result sees true only from these three.
            ctx.put("JumpBackFromBattle", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    MainCityOpenWindow.BackMainSceenNoRecoverView(null);
                    return true;
                };
                return VFun.Create (voidFunTyp, f);
            });
            ctx.put("ShowMainView", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.Normal);
                    return true;
                };
                return VFun.Create (voidFunTyp, f);
            });
            // Calls the same ShowMainView as the entry above and differs only in the open state
            // passed: OpenSmallGrid instead of Normal.
            ctx.put("ShowMainViewSmallGrid", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.OpenSmallGrid);
                    return true;
                };
                return VFun.Create (voidFunTyp, f);
            });
            ctx.put("HitTarget", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    AllPlayData.instance.HitTarget();
                    return false;
                };
                return VFun.Create (voidFunTyp, f);
            });

            // Void to void type. Its result type matches the VUnit.Create() value the lambda
            // returns, rather than the bool the other commands produce.
            FunTypeRep voidVoidFunType = FunTypeRep.Create(PrimitiveTypeRep.voidTypeRep, PrimitiveTypeRep.voidTypeRep);
            ctx.put("HideBattlePauseButton", voidVoidFunType, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    battle.UIBattleMgr.instance.HidePauseButton();
                    return VUnit.Create();
                };
                return VFun.Create (voidVoidFunType, f);
            });
            ctx.put("ContinueBattling", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    battle.UIBattleMgr.instance.RecoverGame();
                    return false;
                };
                return VFun.Create (voidFunTyp, f);
            });
            ctx.put("OpenMapReward", voidFunTyp, (object arg)=>{
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    MainCopyLogic.OpenChapterRewardWhenPlot();
                    return false;
                };
                return VFun.Create (voidFunTyp, f);
            });
            // Curried int to (int to bool). Applying SetGuideProgress to guide 3 runs f1, which
            // captures guideID and returns an actionTypeRep VFun. Applying that to 5 runs f2,
            // which calls Guidance.updateProgress(3, 5) and yields false. No progress is written
            // until both arguments have been supplied.
            FunTypeRep predTowIntTyp = FunTypeRep.Create(PrimitiveTypeRep.intTypeRep, actionTypeRep);
            ctx.put("SetGuideProgress", predTowIntTyp, (object arg) => 
            {
                Func<SemanticValue, SemanticValue> f1 = (SemanticValue guideID) =>
                {
                    Func<SemanticValue, SemanticValue> f2 = (SemanticValue progress) =>
                    {
                        bool b = CONFIG_Guidance.Guidance.updateProgress((int)guideID, (int)progress);
                        return false;
                    };
                    return VFun.Create (actionTypeRep, f2);
                };
                return VFun.Create (predTowIntTyp, f1);
            });

            FunTypeRep predTowStrTyp = FunTypeRep.Create(PrimitiveTypeRep.stringTypeRep, predFunTyp);
            // Two-step like SetGuideProgress: the guide ID comes first and the action ID second.
            // Both are cast to int before updateProgressByActId is called.
            ctx.put("UpdateProgressByActId", predTowStrTyp, (object arg) => 
                {
                    Func<SemanticValue, SemanticValue> f1 = (SemanticValue guideID) =>
                    {
                        Func<SemanticValue, SemanticValue> f2 = (SemanticValue actId) =>
                        {
                            bool b = CONFIG_Guidance.Guidance.updateProgressByActId((int)guideID, (int)actId);
                            return false;
                        };
                        return VFun.Create (predFunTyp, f2);
                    };
                    return VFun.Create (predTowStrTyp, f1);
                });

            // 添加机器人
            ctx.put("AddTeamBattleRobot", voidFunTyp, (object arg) =>
            {
                // Typed voidFunTyp, so a script applies it to a void value. Nothing from that
                // value reaches GuildAddRobot.
                Func<SemanticValue, SemanticValue> f = (SemanticValue voidObj) =>
                {
                    TBTeamItemHolder.Instance.GuildAddRobot();
                    return false;
                };
                return VFun.Create(voidFunTyp, f);
            });

            // The returned context holds both the pure entries and the commands, since both were
            // put into this one object.
            return ctx;
        }

		/// <summary>
		/// Builds a new context holding queries over player and game state plus the if_then_else
		/// combinator. Entries share a few FunTypeRep shapes, among them string to bool predicates,
		/// void to bool flags, string to int and int to int getters, and curried two-argument forms
		/// made by nesting one VFun inside another.
		/// </summary>
		static public IntpContext CreatePureCtx()
		{
			var ctx = new IntpContext ();

			// The instance is read once here and captured by the closures that use playerData, so
			// those entries keep querying this object. Entries that call AllPlayData.instance
			// directly re-read the property on every call.
			AllPlayData playerData = AllPlayData.instance;
			ObjectTypeRep playerDataType = ObjectTypeRep.Create (playerData.GetType ());
			// Binds player to the whole data object, typed by its runtime class through
			// ObjectTypeRep, rather than to a function. The factory ignores its arg and wraps the
			// same captured object every time.
			ctx.put ("player", playerDataType, (object arg) => { return VObject.Create (playerDataType, playerData); });

			// Types are composed inside out. lazyVoidFunType is lazy to void, lazyLazyVoidFunType
			// is lazy to (lazy to void), and ifthanelseFunType is bool to that. This gives
			// if_then_else the argument order condition, then-branch, else-branch.
			FunTypeRep lazyVoidFunType = FunTypeRep.Create (LazyTypeRep.instance, PrimitiveTypeRep.voidTypeRep);
			FunTypeRep lazyLazyVoidFunType = FunTypeRep.Create (LazyTypeRep.instance, lazyVoidFunType);
			FunTypeRep ifthanelseFunType = FunTypeRep.Create (PrimitiveTypeRep.boolTypeRep, lazyLazyVoidFunType);
			ctx.put ("if_then_else", ifthanelseFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue boolVal) =>
					{
						// The condition is converted once, when the first argument is applied. The
						// inner closures then use this captured bool.
						bool cond = (bool)boolVal;
						Func<SemanticValue, SemanticValue> f1 = (SemanticValue trueBranch) =>
						{
							Func<SemanticValue, SemanticValue> f2 = (SemanticValue falseBranch) =>
							{
								SemanticValue res;
								// Branches arrive as lazy values, and only the selected one is
								// forced with getValue; the other is not touched here. The forced
								// value is returned as is, under the declared void result.
								if (cond)
									res = (trueBranch.getValue ());
								else
									res = (falseBranch.getValue ());
								return res;
							};
							return VFun.Create (lazyVoidFunType, f2);
						};
						return VFun.Create (lazyLazyVoidFunType, f1);
					};
					return VFun.Create (ifthanelseFunType, f);
				});

			// 添加预定义谓词，是否有指定道具
			var predFunTyp = FunTypeRep.Create (PrimitiveTypeRep.stringTypeRep, PrimitiveTypeRep.boolTypeRep);
			// Each string predicate follows one pattern. The factory returns a VFun over
			// predFunTyp whose body casts the SemanticValue to string, calls the matching query
			// and returns its bool as the SemanticValue result.
			ctx.put ("hasMagicItem", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue magicItemModelID) =>
					{
						return playerData.hasMagicItem((string)magicItemModelID);
					};
					return VFun.Create (predFunTyp, f);
				});
			ctx.put ("hasItem", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue itemModelID) =>
					{
						return playerData.hasItem((string)itemModelID);
					};
					return VFun.Create (predFunTyp, f);
				});
			//添加预定义谓词，英雄是否全穿戴
			ctx.put("isAllWear", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue roleID) =>
					{
						return playerData.isAllWear((string)roleID);
					};
					return VFun.Create(predFunTyp, f);
				});
			//指定剧情播放完毕
			ctx.put("isPlotComplete", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue plotID) =>
					{
						return playerData.isPlotComplete((string)plotID);
					};
					return VFun.Create(predFunTyp, f);
				});
			//指定任务已经完成
			ctx.put("isTaskComplete", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue taskID) =>
					{
						return playerData.isTaskComplete((string)taskID);
					};
					return VFun.Create(predFunTyp, f);
				});
			//指定引导已经完成
			ctx.put("isGuideComplete", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue guideID) =>
					{
						return playerData.isGuideComplete((string)guideID);
					};
					return VFun.Create(predFunTyp, f);
				});

			ctx.put("isCheckpointComplete", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue copyID) =>
					{
						return playerData.isCheckpointComplete((string)copyID);
					};
					return VFun.Create(predFunTyp, f);
				});

			// The only string predicate here that asks GuideSupporter rather than the player data.
			ctx.put("IsVisible", predFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue viewID) =>
					{
						return GuideSupporter.Instance.IsVisible((string)viewID);
					};
					return VFun.Create(predFunTyp, f);
				});

			// Void to bool flags. The script applies them to a void value, which the lambdas (vv)
			// ignore. Each one reads AllPlayData.instance at call time rather than the captured
			// playerData.
			FunTypeRep voidBoolFunTyp = FunTypeRep.Create(PrimitiveTypeRep.voidTypeRep, PrimitiveTypeRep.boolTypeRep);
			ctx.put("isEliteOpen", voidBoolFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue vv) =>
					{
						return AllPlayData.instance.isEliteOpen();
					};
					return VFun.Create(voidBoolFunTyp, f);
				});
			ctx.put("isNormalAutoBattle", voidBoolFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue vv) =>
					{
						return AllPlayData.instance.isNormalAutoBattle();
					};
					return VFun.Create(voidBoolFunTyp, f);
				});
			ctx.put("isBossDie", voidBoolFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue vv) =>
					{
						return AllPlayData.instance.IsBossDie();
					};
					return VFun.Create(voidBoolFunTyp, f);
				});
			ctx.put("isCareerSelected", voidBoolFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue vv) =>
					{
						return AllPlayData.instance.isCareerSelected();
					};
					return VFun.Create(voidBoolFunTyp, f);
				});
			ctx.put("isEliteMap", voidBoolFunTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue vv) =>
					{
						return AllPlayData.instance.isEliteMap();
					};
					return VFun.Create(voidBoolFunTyp, f);
				});
			ctx.put("isBattling", voidBoolFunTyp, (object arg)=>
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue vv) =>
					{
						return AllPlayData.instance.isBattling();
					};
					return VFun.Create(voidBoolFunTyp, f);
				});

			// 特定道具的个数
			FunTypeRep str2IntFunType = FunTypeRep.Create (PrimitiveTypeRep.stringTypeRep, PrimitiveTypeRep.intTypeRep);
			// String to int getters. The ID string is passed through unchanged, and the int result
			// comes back as the SemanticValue.
			ctx.put ("getItemCount", str2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue modelId) =>
					{
						return AllPlayData.instance.getItemCount((string)modelId);
					};
					return VFun.Create (str2IntFunType, f);
				});
			// 特定英雄的灵魂个数
			ctx.put ("getSoulCount", str2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue heroTemplateId) =>
					{
						return AllPlayData.instance.getSoulCount((string)heroTemplateId);
					};
					return VFun.Create (str2IntFunType, f);
				});

			// 指定副本的状态
			ctx.put("getBattleState", str2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue copyId) =>
					{
						return AllPlayData.instance.getBattleState((string)copyId);
					};
					return VFun.Create (str2IntFunType, f);
				});

			// 指定副本的星级
			ctx.put("getCheckpointStarNum", str2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue copyId) =>
					{
						return AllPlayData.instance.getCheckpointStarNum((string)copyId);
					};
					return VFun.Create(str2IntFunType, f);
				});

			// 特定英雄的等级
			ctx.put("getHeroLevel", str2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue modelId) =>
					{
						return AllPlayData.instance.getHeroLevel((string)modelId);
					};
					return VFun.Create(str2IntFunType, f);
				});
			// 特定引导序列的进度
			FunTypeRep int2IntFunType = FunTypeRep.Create (PrimitiveTypeRep.intTypeRep, PrimitiveTypeRep.intTypeRep);
			// Typed int to int, so the argument is cast with (int) rather than (string) before
			// reaching playerData.
			ctx.put("getGuideProgress", int2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue guideID) =>
					{
						return playerData.getGuideProgress((int)guideID);
					};
					return VFun.Create(int2IntFunType, f);
				});
			// 指定穿戴的类型，如首饰，衣服，武器
			ctx.put("getFixNormalEquip", int2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue guideID) =>
					{
						return playerData.getFixNormalEquip((int)guideID);
					};
					return VFun.Create(int2IntFunType, f);
				});
            // 角色品质
            ctx.put("GetRoleQuality", int2IntFunType, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f = (SemanticValue roleID) =>
					{
						// Reads AllPlayData.instance at call time, unlike the two int getters
						// above, which use the captured playerData.
						return AllPlayData.instance.GetRoleQuality((int)roleID);
					};
					return VFun.Create(int2IntFunType, f);
				});

			// 指定角色是否装备着某个装备
			FunTypeRep predTowStrTyp = FunTypeRep.Create (PrimitiveTypeRep.stringTypeRep, predFunTyp);
			// Curried string to (string to bool). Applying isEquipWith to a role ID returns a
			// predicate over equipment IDs. Applying that to an equipment ID calls
			// isEquipWith(roleID, equipID). The role ID stays captured in the inner closure, so
			// one partial application can be applied to several equipment IDs.
			ctx.put ("isEquipWith", predTowStrTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f1 = (SemanticValue roleID) =>
					{
						Func<SemanticValue, SemanticValue> f2 = (SemanticValue equipID) =>
						{
							return playerData.isEquipWith((string)roleID, (string)equipID);
						};
						return VFun.Create (predFunTyp, f2);
					};
					return VFun.Create (predTowStrTyp, f1);
				});
			// 技能等级
			FunTypeRep StrStrIntTyp = FunTypeRep.Create (PrimitiveTypeRep.stringTypeRep, str2IntFunType);
			// Same currying, but the inner function is str2IntFunType. The final result is
			// therefore an int skill level for the captured role and the given skill.
			ctx.put ("getSkillLevel", StrStrIntTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f1 = (SemanticValue roleID) =>
					{
						Func<SemanticValue, SemanticValue> f2 = (SemanticValue skillID) =>
						{
							return playerData.getSkillLevel((string)roleID, (string)skillID);
						};
						return VFun.Create (str2IntFunType, f2);
					};
					return VFun.Create (StrStrIntTyp, f1);
				});
			// 指定角色是否可以穿戴某个装备
			ctx.put ("canWearEquip", predTowStrTyp, (object arg) => 
				{
					Func<SemanticValue, SemanticValue> f1 = (SemanticValue roleID) =>
					{
						Func<SemanticValue, SemanticValue> f2 = (SemanticValue equipID) =>
						{
							return playerData.canWearEquip((string)roleID, (string)equipID);
						};
						return VFun.Create (predFunTyp, f2);
					};
					return VFun.Create (predTowStrTyp, f1);
				});
			// 是否是当前地图关卡
			ctx.put ("isCurrentCheckpoint", predTowStrTyp, (object arg) => 
				{ 
					// Takes copyID first and the difficulty level second. Both are passed on as
					// strings.
					Func<SemanticValue, SemanticValue> f1 = (SemanticValue copyID) =>
					{
						Func<SemanticValue, SemanticValue> f2 = (SemanticValue difficultLevel) =>
						{
							return playerData.isCurrentCheckpoint((string)copyID, (string)difficultLevel);
						};
						return VFun.Create (predFunTyp, f2);
					};
					return VFun.Create (predTowStrTyp, f1);
				});
			// 指定剧情是否有指定触发点
			ctx.put ("isPlotTrigger", predTowStrTyp, (object arg) => {
				Func<SemanticValue, SemanticValue> f1 = (SemanticValue plotID) =>
				{
					Func<SemanticValue, SemanticValue> f2 = (SemanticValue indexStr) =>
					{
						return playerData.isPlotTrigger((string)plotID, (string)indexStr);
					};
					return VFun.Create(predFunTyp, f2);
				};
				return VFun.Create(predTowStrTyp, f1);
			});
			// 是否处于关卡战斗中
			ctx.put("isInBattle", predTowStrTyp, (object arg) => {
				Func<SemanticValue, SemanticValue> f1 = (SemanticValue modelName) =>
				{
					Func<SemanticValue, SemanticValue> f2 = (SemanticValue battleType) =>
					{
						return AllPlayData.instance.isInBattle((string)modelName, (string)battleType);
					};
					return VFun.Create(predFunTyp, f2);
				};
				return VFun.Create(predTowStrTyp, f1);
			});
			// 是否拥有指定单位
			ctx.put("hasHero", predTowStrTyp, (object arg) => {
				Func<SemanticValue, SemanticValue> f1 = (SemanticValue modelIDStr) =>
				{
					Func<SemanticValue, SemanticValue> f2 = (SemanticValue battleType) =>
					{
						return AllPlayData.instance.hasHero((string)modelIDStr, (string)battleType);
					};
					return VFun.Create(predFunTyp, f2);
				};
				return VFun.Create(predTowStrTyp, f1);
			});

			// 副本战斗是否输了
			ctx.put("isBattleLose", predFunTyp, (object arg)=>{
				Func<SemanticValue, SemanticValue> f = (SemanticValue copyId)=>{
					return playerData.isBattleLose((string)copyId);
				};
				return VFun.Create(predFunTyp, f);
			});
			// 副本战斗是否赢了
			ctx.put("isBattleWin", predFunTyp, (object arg)=>{
				Func<SemanticValue, SemanticValue> f = (SemanticValue copyId)=>{
					return playerData.isBattleWin((string)copyId);
				};
				return VFun.Create(predFunTyp, f);
			});
			// 英雄试炼战斗中是否有布阵
			FunTypeRep intFunType = FunTypeRep.Create (PrimitiveTypeRep.intTypeRep, PrimitiveTypeRep.boolTypeRep);
			// Int to bool predicate. The team index is cast to int before reaching
			// isPeakArenaHasTeamInfo.
			ctx.put("isPeakArenaHasTeamInfo", intFunType, (object arg)=>{
				Func<SemanticValue, SemanticValue> f = (SemanticValue teamIndex)=>{
					return playerData.isPeakArenaHasTeamInfo((int)teamIndex);
				};
				return VFun.Create(intFunType, f);
			});
			// 指定时间点是否处于活动期间（指在本周中经过的分钟数）
			FunTypeRep predTowIntTyp = FunTypeRep.Create (PrimitiveTypeRep.intTypeRep, intFunType);
			// Curried int to (int to bool). isInAPeriodOfTime 600 1200 first captures
			// startDayMinute 600 in f1 and returns an intFunType VFun. Applying that to 1200 calls
			// playerData.isInAPeriodOfTime(600, 1200). This predTowIntTyp is local to this method
			// and separate from the same-named one in CreateEffectCtx.
			ctx.put("isInAPeriodOfTime", predTowIntTyp, (object arg)=>{
				Func<SemanticValue, SemanticValue> f1 = (SemanticValue startDayMinute)=>{
					Func<SemanticValue, SemanticValue> f2 = (SemanticValue endDayMinute)=>{
						return playerData.isInAPeriodOfTime((int)startDayMinute, (int)endDayMinute);
					};
					return VFun.Create(intFunType, f2);
				};
				return VFun.Create(predTowIntTyp, f1);
			});
            // Returned without command entries. CreateEffectCtx extends this same object with
            // them.
            return ctx;
		}
    }
}
