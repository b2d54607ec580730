/*
 * Drives the team-battle HUD: the battle clock, the round counter, the player's team, the enemy
 * team, and friend invites to teammates. UpdateView is the refresh entry point: it fills labels
 * and icons, rebuilds heroPos so slot keys 1 to 3 map to role ids, and asks the server for the
 * friend list. Clicking a teammate icon sets selectIndex, and UpdateFriendState then shows and
 * styles that slot's invite button. Clicking that button runs CheckFriendState against friendsInfo
 * and heroInviteState. Battle events registered on first start record deaths and report an
 * interrupted battle, and Update ticks the battle manager on every frame the view is shown.
 */
using UnityEngine;
using NSGameData;
using GameFramework;
using FriendService;
using teamBattle;
using System;
using System.Collections.Generic;

namespace battle
{
	public class TeamBattleFightView : UIBaseView, IBattleView
	{
		private BattleDownView _downView;

		private UILabel _currentTime;

		/// <summary>
		/// Last whole-second value written to _currentTime. SetBattleTime compares against it, so
		/// the label text is only rewritten when the displayed second changes.
		/// </summary>
		private int _time;

		/* @cpp: 缓存当前选中单位在列表中的下标,方便通知更新UI */
		private int selectIndex;

		/* @cpp: 缓存我方单位的按钮物体,方便更新屏蔽显示状态 */
		private List<GameObject> heroBtns = new List<GameObject> ();

		/* @cpp: 缓存我方单位需要请求的后台数据 */
		private Dictionary<int, string> heroPos = new Dictionary<int, string> ();

		/* @cpp: 缓存发送邀请信件的状态,由本地维护,屏蔽按钮 */
		private Dictionary<string, bool> heroInviteState = new Dictionary<string, bool> ();

		/* @cpp: 保存当前的好友数据到本地,方便匹配显示 */
		private List<FriendInfo> friendsInfo = new List<FriendInfo> ();

		private static Action cxt;

		/* @test: 构造函数只负责初始化成员，不能用来初始化可能是空指针的对象引用 */
		public TeamBattleFightView() :
			base()
		{
			// _downView exists from construction but is only bound to scene objects in
			// OnViewFirstStartFinish, so calls that reach its widgets depend on that first start
			// having happened.
			_downView = new BattleDownView();
		}

		/* @note: 静态方法,用来展示当前面板 */
		public static TeamBattleFightView ShowView()
		{
			UIManager.Instance.ShowView<TeamBattleFightView>(ViewID.UI_Battle_TeamBattle, null, null);
			// The as-cast yields null if the view registered under this id is not a
			// TeamBattleFightView.
			return uiManager.GetView(ViewID.UI_Battle_TeamBattle) as TeamBattleFightView;
		}

		protected override void OnBindViewElements()
		{
			_currentTime = this.gameObject.FindCom("Round/time_bg/time").GetComponent<UILabel>();
			UIEventListener.Get(this.gameObject.FindCom("Round/pause")).onClick = (obj) => {
				OnClickPause();
			};

			/* @note: 初始化得到两队队员的现在的关系,绑定点击事件 */
			this.heroBtns.Clear();
			GameObject firstBtn = this.gameObject.FindCom("Round/Red/Head/friendFunc");
			GameObject secondBtn = this.gameObject.FindCom("Round/Red/OurTeam/one/friendFunc");
			GameObject thirdBtn = this.gameObject.FindCom("Round/Red/OurTeam/two/friendFunc");
			// The order of heroBtns matters: UpdateFriendState treats list index i as slot
			// selectIndex i + 1, so the head button must come first, then "one", then "two".
			this.heroBtns.Add(firstBtn);
			this.heroBtns.Add(secondBtn);
			this.heroBtns.Add(thirdBtn);
			// None of the three buttons passes its own slot. Each one acts on the current
			// selectIndex, which is set by the icon clicks bound below.
			UIEventListener.Get(firstBtn).onClick = (obj) => {
				ClickFirstBtn();
			};
			UIEventListener.Get(secondBtn).onClick = (obj) => {
				ClickSecondBtn();
			};
			UIEventListener.Get(thirdBtn).onClick = (obj) => {
				ClickThirdBtn();
			};
			UIEventListener.Get(this.gameObject.FindCom("Round/Red/Head/icon")).onClick = (obj) => {
				ClickFirstIcon();
			};
			UIEventListener.Get(this.gameObject.FindCom("Round/Red/OurTeam/one/Icon")).onClick = (obj) => {
				ClickSecondIcon();
			};
			UIEventListener.Get(this.gameObject.FindCom("Round/Red/OurTeam/two/Icon")).onClick = (obj) => {
				ClickThirdIcon();
			};
			// A click on the blank collider clears the selection, and UpdateFriendState then hides
			// every invite button.
			UIEventListener.Get(this.gameObject.FindCom("Round/blankCollider")).onClick = (obj) => {
				ClickBlankEvent();
			};
		}

		private void OnClickPause()
		{
			UIBattleMgr.instance.PauseGame();
			// The battle is paused before the pause panel opens, and RecoverGame is handed to that
			// panel as its continue action so the battle resumes from there.
			UIBattlePauseView.Show().SetContinueBtnEvent(UIBattleMgr.instance.RecoverGame);
		}

		public void SwitchUI()
		{
			this._downView.SwitchUI();
		}

		public void UpdateView(TeamBattleBattleViewData info)
		{
			if (info == null)
				return;
			// Order matters: SetSelfRoleInfo clears heroPos and hides the invite buttons before
			// refilling the team. SetInviteData only starts an asynchronous friend-list request,
			// so friendsInfo may still hold the previous list until the response arrives.
			SetBattleTime(BattleInfo.Instance.BattleTime);
			SetRoundInfo(BattleInfo.Instance.CurrentRound);
			SetSelfRoleInfo(this.gameObject.FindCom("Round/Red"), info.OwnerArmy);
			SetEnermyRoleInfo(this.gameObject.FindCom("Round/blue"), info.OpponentArmy);
			SetInviteData();
		}
				
		protected override void OnViewFirstStartFinish()
		{
			base.OnViewFirstStartFinish();
			// The down view is bound here, once, on first start. Handlers for death, round start,
			// time-up and interruption events are registered at the same point.
			_downView.OnBindViewElements(this.gameObject, ViewID.UI_Battle_TeamBattle);
			BattleEventRegisterControl.Register(BattleEvent.MEMBER_DEAD.ToString(), CharacterDead);
			BattleEventRegisterControl.Register(BattleEvent.ROUND_BEGIN.ToString(), RoundBeginEvent);
			BattleEventRegisterControl.Register(BattleEvent.TIME_UP.ToString(), RoundTimeUp);
			BattleEventRegisterControl.Register(BattleEvent.INTERRUPT_BATTLE.ToString(), BattleInterrupt);
		}

		/* @note: 设置每次显示,都会刷新UI */
		protected override void OnShowView()
		{
			base.OnShowView();
			_downView.Show(true);
		}

		protected override void OnHideView(Action callbackAction)
		{
			base.OnHideView(callbackAction);
			_downView.Show(false);
		}

		protected override void ViewWillDestroy()
		{
			base.ViewWillDestroy();
		}

		/* @note: 战斗中途退出 */
		void BattleInterrupt(string type, object arg)
		{
			if (type.Equals(BattleEvent.INTERRUPT_BATTLE.ToString()))
			{
				int interruptType = (int)arg;
				// Only interrupt type 8 sends a finish request. Any other value is ignored.
				if (interruptType == 8)
				{
					TeamBattleReqMsg req = new TeamBattleReqMsg();
					req.reqType = TBRequestType.TBT_Req_Finish;
					// The finish request carries fightResult 0, and its ids and wave are copied
					// from the current team-battle module data.
					req.fightResult = 0;
					TeamBattleModulesData data = TeamBattleModulesData.Instance().GetCurData();
					req.hardID = data.HardID;
					req.teamID = data.TeamID;
					req.loopID = data.MonsterID;
					req.battleTime = data.CurWave;
					NetMsg_TeamBatlle.SendBattleFinish(req, () => {
						GameDebug.Log("战斗中途退出，告诉服务器 success。。。。");
					});
				}
			}
		}

		/* @note:得到战斗时钟时间到了事件 */
		void RoundTimeUp(string type, object arg)
		{
			int round = (int)arg;
		}
		void RoundBeginEvent(string type, object arg)
		{
			int round = (int)arg;
			GameDebug.Log(this);
		}

		/* @note: 角色死亡事件回调,将Character改为UUID标示 */
		void CharacterDead(string type, object arg)
		{
			// A camp-0 death is recorded as one of ours and a camp-1 death as an enemy's, by UUID.
			// Deaths in any other camp are not recorded.
			Character character = (Character)arg;
			if (character.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER_CAMP_0)
			{
				TeamBattleBattleViewData.Instance().AddDeadSelf(character.UUID);

			}
			else if (character.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER_CAMP_1)
			{
				TeamBattleBattleViewData.Instance().AddDeadEnermy(character.UUID);
			}
		}

		private void Update()
		{
			// Unity calls this every frame. While the view is hidden, neither the down view nor
			// the battle manager is advanced from here.
			if (!IsOnShowing)
				return;
			_downView.Update();
			UIBattleMgr.instance.UpdateBattle();
		}

		/* @note: 设置当前的回合数(此回合数只供表现显示) */
		private void SetRoundInfo(int roundCount)
		{
			UILabel round = this.gameObject.FindCom("Round/CurrentTimes/Label").GetComponent<UILabel>();
			round.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("29").Text, roundCount);
		}

		/* @note: 设置己方战斗单位的信息 */
		private void SetSelfRoleInfo(GameObject parent, Dictionary<ArmyInfo, bool> owner)
		{
			//Reset Button
			ResetFriendState();

			//Reset Data
			this.selectIndex = 0;
			this.heroPos.Clear();

			// The team index is converted from 1-based to 0-based. A value at or past the team
			// size logs an error and returns, leaving the buttons hidden and heroPos empty.
			int index = BattleRoleControl.Instance.GetOurTeamIndex() - 1;
			GameDebug.Log("当前己方怪物的下标为 ：" + index);
			if (index >= owner.Count)
			{
				GameDebug.LogError("获得的下标超过了当前队伍列表的长度 ::" + index + "      " + owner.Count);
				return;
			}
			// Keys and Values of the same dictionary enumerate in matching order, so tempBools[i]
			// is the dead flag for tempArmys[i].
			List<ArmyInfo> tempArmys = owner.Keys.ToList();
			List<bool> tempBools = owner.Values.ToList();

			// Both side slots are hidden first, so a team with fewer than three members leaves its
			// unused slots blank.
			parent.FindCom("OurTeam/one/Icon").SetActive(false);
			parent.FindCom("OurTeam/two/Icon").SetActive(false);
			parent.FindCom("OurTeam/one/Level").SetActive(false);
			parent.FindCom("OurTeam/two/Level").SetActive(false);
			parent.FindCom("OurTeam/one/Quality").SetActive(false);
			parent.FindCom("OurTeam/two/Quality").SetActive(false);
			parent.FindCom("OurTeam/one/CareerIcon").SetActive(false);
			parent.FindCom("OurTeam/two/CareerIcon").SetActive(false);
			parent.FindCom("OurTeam/one/Death").SetActive(false);
			parent.FindCom("OurTeam/two/Death").SetActive(false);


			parent.FindCom("name").GetComponent<UILabel>().text = tempArmys[index].PlayerName;
			CONFIG_setting.headCfg config = HeadCfgHelper.GetHeadCfgByImageId(tempArmys[index].PlayerHeadImage);
			Texture2D temp = AssetManager.Instance.LoadRes(config.spriteName + ".png", typeof(Texture2D)) as Texture2D;
			// Slot 1 is the head slot. Its key matches selectIndex 1, which is set by
			// ClickFirstIcon.
			this.heroPos.Add(1, tempArmys [index].Player.RoleBaseInfo.Id);
			parent.FindCom("Head/icon").GetComponent<UITexture>().mainTexture = temp;

			parent.FindThenScript<UILabel>("Head/Name").text = tempArmys [index].PlayerName;
			parent.FindThenScript<UILabel>("Head/Level").text = "Lv." + tempArmys [index].Player.RoleBaseInfo.Level;

			// iIndex places the remaining members into side slots 1 and 2. For example, with three
			// members and index 1, i = 0 fills "one" (heroPos key 2) and i = 2 fills "two" (key
			// 3). Any fourth member falls through both branches and is not shown.
			int iIndex = 1;
			for (int i = 0; i < tempArmys.Count; ++i)
			{
				if (i == index)
					continue;

				if (iIndex == 1)
				{
					parent.FindCom("OurTeam/one/Death").SetActive(tempBools[i]);
					parent.FindCom("OurTeam/one/Icon").SetActive(true);
					parent.FindCom("OurTeam/one/Level").SetActive(true);

					CONFIG_setting.headCfg config1 = HeadCfgHelper.GetHeadCfgByImageId(tempArmys[i].PlayerHeadImage);
					Texture2D temp1 = AssetManager.Instance.LoadRes(config1.spriteName + ".png", typeof(Texture2D)) as Texture2D;
					parent.FindCom("OurTeam/one/Icon").GetComponent<UITexture>().mainTexture = temp1;
					parent.FindCom("OurTeam/one/Level").GetComponent<UILabel>().text = "Lv." +
					tempArmys[i].Player.RoleBaseInfo.Level.ToString();
					parent.FindCom("OurTeam/one/Name").GetComponent<UILabel>().text = tempArmys[i].PlayerName;
					this.heroPos.Add(2, tempArmys[i].Player.RoleBaseInfo.Id);
				}
				else if (iIndex == 2)
				{
					parent.FindCom("OurTeam/two/Death").SetActive(tempBools[i]);
					parent.FindCom("OurTeam/two/Icon").SetActive(true);
					parent.FindCom("OurTeam/two/Level").SetActive(true);
					CONFIG_setting.headCfg config2 = HeadCfgHelper.GetHeadCfgByImageId(tempArmys[i].PlayerHeadImage);
					Texture2D temp2 = AssetManager.Instance.LoadRes(config2.spriteName + ".png", typeof(Texture2D)) as Texture2D;
					parent.FindCom("OurTeam/two/Icon").GetComponent<UITexture>().mainTexture = temp2;
					parent.FindCom("OurTeam/two/Level").GetComponent<UILabel>().text = "Lv." +
					tempArmys[i].Player.RoleBaseInfo.Level.ToString();
					parent.FindCom("OurTeam/two/Name").GetComponent<UILabel>().text = tempArmys[i].PlayerName;
					this.heroPos.Add(3, tempArmys[i].Player.RoleBaseInfo.Id);
				}
				iIndex++;
			}
		}

		/* @note: 设置敌方战斗单位的信息 */
		private void SetEnermyRoleInfo(GameObject parent, List<MonsterInfo> enermyArmy)
		{
			// The enemy side follows the same 1-based index and slot layout as SetSelfRoleInfo. It
			// fills no heroPos entries, because invites are only offered for our own team.
			int index = BattleMonsterControl.Instance.GetMonsterTeamIndex() - 1;
			GameDebug.Log("当前对方怪物的下标为 ：" + index);
			if (index >= enermyArmy.Count)
			{
				GameDebug.LogError("获得的下标超过了当前队伍列表的长度::" + index + "      " + enermyArmy.Count);
				return;
			}
			parent.FindCom("EnemyTeam/one/Icon").SetActive(false);
			parent.FindCom("EnemyTeam/two/Icon").SetActive(false);
			parent.FindCom("EnemyTeam/one/Quality").SetActive(false);
			parent.FindCom("EnemyTeam/two/Quality").SetActive(false);
			parent.FindCom("EnemyTeam/one/Level").SetActive(false);
			parent.FindCom("EnemyTeam/two/Level").SetActive(false);
			parent.FindCom("EnemyTeam/one/CareerIcon").SetActive(false);
			parent.FindCom("EnemyTeam/two/CareerIcon").SetActive(false);
			parent.FindCom("EnemyTeam/one/Death").SetActive(false);
			parent.FindCom("EnemyTeam/two/Death").SetActive(false);

			parent.FindCom("name").GetComponent<UILabel>().text = enermyArmy[index].monsterName;
			
			// Enemy heads load through GameUtil.LoadHeadIcon by image name, whereas our team's
			// heads are resolved through HeadCfgHelper and AssetManager.
			GameUtil.LoadHeadIcon(parent.FindCom("Head/icon").GetComponent<UITexture>(), enermyArmy[index].imageName, ViewID.UI_Battle_TeamBattle);
			parent.FindThenScript<UILabel>("Head/Name").text = enermyArmy[index].monsterName;
			parent.FindThenScript<UILabel>("Head/Level").text = "Lv." + enermyArmy[index].monsterLevel;
			int iIndex = 1;
			for (int i = 0; i < enermyArmy.Count; ++i)
			{
				if (i == index)
					continue;
				if (iIndex == 1)
				{
					parent.FindCom("EnemyTeam/one/Death").SetActive(enermyArmy[i].dead);
					parent.FindCom("EnemyTeam/one/Icon").SetActive(true);
					parent.FindCom("EnemyTeam/one/Level").SetActive(true);
					parent.FindCom("EnemyTeam/one/Quality").SetActive(true);				
					GameUtil.LoadHeadIcon(parent.FindCom("EnemyTeam/one/Icon").GetComponent<UITexture>(), enermyArmy[i].imageName, ViewID.UI_Battle_TeamBattle);
					parent.FindCom("EnemyTeam/one/Level").GetComponent<UILabel>().text = "Lv." +
					enermyArmy[i].monsterLevel.ToString();
					parent.FindCom("EnemyTeam/one/Quality").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(enermyArmy[i].qualityId);
					parent.FindCom("EnemyTeam/one/Name").GetComponent<UILabel>().text = enermyArmy[i].monsterName;
				}
				else if (iIndex == 2)
				{
					parent.FindCom("EnemyTeam/two/Death").SetActive(enermyArmy[i].dead);
					parent.FindCom("EnemyTeam/two/Icon").SetActive(true);
					parent.FindCom("EnemyTeam/two/Level").SetActive(true);
					parent.FindCom("EnemyTeam/two/Quality").SetActive(true);
					GameUtil.LoadHeadIcon(parent.FindCom("EnemyTeam/two/Icon").GetComponent<UITexture>(), enermyArmy[i].imageName, ViewID.UI_Battle_TeamBattle);

					parent.FindCom("EnemyTeam/two/Level").GetComponent<UILabel>().text = "Lv." +
					enermyArmy[i].monsterLevel.ToString();
					parent.FindCom("EnemyTeam/two/Quality").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(enermyArmy[i].qualityId);
					parent.FindCom("EnemyTeam/two/Name").GetComponent<UILabel>().text = enermyArmy[i].monsterName;
				}
				iIndex++;
			}
		}

		/* @note: 对外接口获得当前记录的邀请状态 */
		public Dictionary<string, bool> GetCurInviteState()
		{
			// This returns the live dictionary, not a copy, so callers see later invites and any
			// change they make affects CheckFriendState and UpdateFriendState.
			return this.heroInviteState;
		}

		/* @note: 在每次显示之后，都会发获取队员状态的请求，收到服务器的信息，直接存储到本地 */
		private void SetInviteData()
		{
			FriendRequest request = new FriendRequest();
			request.requestType = EFriendRequestType.ERT_GetFriendList;
			// A successful response replaces friendsInfo wholesale. No failure handler is passed,
			// so a failed request leaves the previous list in place.
			Action<int, int, FriendService.FriendResponse> successCallback = (arg1, arg2, recvMsg) => {
				this.friendsInfo.Clear();
				this.friendsInfo.AddRange(recvMsg.list);
			};
			RequestSender.SendMessage<FriendService.FriendRequest, FriendService.FriendResponse>(MsgDef.Command.FRIEND_REQUEST,
				request, successCallback, null);
		}

		/* @desc: 重置当前请求好友的按钮 */
		private void ResetFriendState()
		{
			// All three invite buttons are hidden regardless of selection. Setting selectIndex to
			// 0 followed by UpdateFriendState has the same visible effect.
			for (int i = 0; i < this.heroBtns.Count; ++i)
			{
				this.heroBtns [i].SetActive(false);
			}
		}

		/* @note: 如果战斗单位表现显示,可以调用此函数来进行重置界面显示 */
		private void UpdateFriendState()
		{
			string owner = GameData.MainRole.UserId;

			for (int i = 0; i < this.heroBtns.Count; ++i)
			{
				UIButton button = this.heroBtns [i].GetComponent<UIButton>();
				// Only the button whose list index matches selectIndex - 1 is shown. With
				// selectIndex 0, every button is hidden.
				if (this.selectIndex == i + 1)
				{
					this.heroBtns [i].SetActive(true);
				}
				else
				{
					this.heroBtns [i].SetActive(false);
				}

				string userId = string.Empty;
				// TryGetValue sets userId to null when selectIndex has no entry, for example after
				// a blank click sets it to 0.
				this.heroPos.TryGetValue(this.selectIndex, out userId);
				// Button styling is checked in priority order: our own user, then an existing
				// friend (both grayed, magenta, text 30), then a recorded invite (white, text 31),
				// and finally the default (ungrayed, text 30).
				if (userId == owner)
				{
					GameUtil.GraySprite(this.heroBtns [i].FindThenScript<UISprite>("Background"), true);
					button.defaultColor = Color.magenta;
					button.hover = Color.magenta;
					button.pressed = Color.magenta;
					this.heroBtns [i].FindThenScript<UILabel>("Label").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text;
				}
				else
				{
					bool isFriend = false;
					for (int j = 0; j < this.friendsInfo.Count; ++j)
					{
						if (this.friendsInfo [j].userId == userId)
						{
							GameUtil.GraySprite(this.heroBtns [i].FindThenScript<UISprite>("Background"), true);
							button.defaultColor = Color.magenta;
							button.hover = Color.magenta;
							button.pressed = Color.magenta;
							this.heroBtns [i].FindThenScript<UILabel>("Label").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text;
							isFriend = true;
							break;
						}
					}
					if (isFriend)
						continue;
					
					bool isInvited = false;
					foreach (var pair in this.heroInviteState)
					{
						if (pair.Key == userId && pair.Value)
						{
							GameUtil.GraySprite(this.heroBtns [i].FindThenScript<UISprite>("Background"), false);
							button.defaultColor = Color.white;
							button.hover = Color.white;
							button.pressed = Color.white;
							this.heroBtns [i].FindThenScript<UILabel>("Label").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("31").Text;
							isInvited = true;
							break;
						}
					}
					if (isInvited)
						continue;				

					GameUtil.GraySprite(this.heroBtns [i].FindThenScript<UISprite>("Background"), false);
					button.hover = Color.white;
					button.pressed = Color.white;
					this.heroBtns [i].FindThenScript<UILabel>("Label").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("30").Text;
				}
			}
		}

		/* @note: 当用户真正点击"发送好友申请"的按钮的时候,进行检查状态并作出合适的反应 */
		private void CheckFriendState(string userId)
		{
			string owner = GameData.MainRole.UserId;
			string other = userId;

			// The checks run in order: inviting ourselves, an existing friend, then an earlier
			// invite. Each shows its own tip, hides the buttons and stops before anything is sent.
			if (other == owner)
			{
				UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("32").Text);
				ResetFriendState();
				return;
			}

			for (int i = 0; i < this.friendsInfo.Count; ++i)
			{
				if (this.friendsInfo [i].userId == other)
				{
					UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("33").Text);
					ResetFriendState();
					return;
				}
			}

			foreach (var pair in this.heroInviteState)
			{
				if (pair.Key == other && pair.Value)
				{
					UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("34").Text);
					ResetFriendState();
					return;
				}
			}

			// A robot gets a tip instead of a network invite. Both paths still record the id as
			// invited, so a later click on either one hits the already-invited branch above.
			bool isRobot = TBTeamItemHolder.Instance.CheckRobot(userId);
			if (isRobot)
			{
				UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("35").Text);
			}
			else
			{
				NetMsg_Friend.sendFriendMsg(EFriendRequestType.ERT_SendInvite, userId, string.Empty, null);
			}

			// The indexer adds the id or overwrites its entry. Nothing in this class ever sets an
			// entry back to false.
			heroInviteState [userId] = true;
			ResetFriendState();				
		}

		/* @note: 点击第一个图标需要做的表现,显示在图像的右下角按钮 */
		private void ClickFirstIcon()
		{
			// The three icon handlers only change which slot (1 to 3) is selected. The button
			// itself is revealed and styled by UpdateFriendState.
			selectIndex = 1;
			UpdateFriendState();
		}
	
		private void ClickSecondIcon()
		{
			selectIndex = 2;
			UpdateFriendState();
		}
		private void ClickThirdIcon()
		{
			selectIndex = 3;
			UpdateFriendState();
		}
		

		/* @note: 用户真正点击要发送邀请的图标 */
		private void ClickFirstBtn()
		{
			// heroPos is looked up by the current selectIndex, so the clicked button sends for
			// whichever slot was last selected through its icon.
			this.CheckFriendState(heroPos [this.selectIndex]);
		}
		
		private void ClickSecondBtn()
		{
			this.CheckFriendState(heroPos [this.selectIndex]);
		}

		private void ClickThirdBtn()
		{
			this.CheckFriendState(heroPos [this.selectIndex]);
		}

		/* @note: 重置当前选择的下标,隐藏掉UI */
		private void ClickBlankEvent()
		{
			// A selectIndex of 0 matches no button, so UpdateFriendState hides all of them.
			selectIndex = 0;
			UpdateFriendState();
		}

		public void DisableUI()
		{
			UIUnitMgr.instance.DisableAllUnitUI();
			this._downView.DisableUI();
		}

		public void EnableUI()
		{
			UIUnitMgr.instance.EnableAllUnitUI();
		}

		public int GetLayer()
		{
			return gameObject.layer;
		}

		public void HideView()
		{
			GameFramework.UIManager.Instance.CloseViewOnly(ID, null);
		}

		public BattleDownView GetDownView()
		{
			return _downView;
		}

		public void SetBattleTime(float time)
		{
			// Time is rounded up to whole seconds, so 12.3 shows as 13 and any value in (12, 13]
			// keeps showing 13. Since _time starts at 0, a first value that rounds to 0 leaves the
			// label untouched.
			int t = Mathf.CeilToInt(time);
			if (t == _time)
				return;
			_time = t;
			_currentTime.text = _time.ToString();
		}

		public void AddChildToView(GameObject child)
		{
			UIUtility.AddChildToTarget(gameObject, child, false, ViewID.Invaild);
		}


		#region 废弃
		public void SetDropBoxCount(int count)
		{
		}

		public void AddDropFloatTip(int count)
		{
		}
		public void SetViewMode(BattleViewType type)
		{
		}

		public void SetDropTipState(bool hasDropTip)
		{
		}

		public GameObject GetUIItemDropBox()
		{
			return null;
		}

		public void HidePauseButton()
		{
		}

		public void ShowPauseButton()
		{
		}

		public void UpdateTitleRound(int cur, int total)
		{
		}
		#endregion
	}
}
