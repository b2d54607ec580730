using System;
using System.Linq;
using GameFramework;
using NSGameData;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The magic-weapon, Taoist-magic, sprite-attach and attribute-sync jobs in the running game, from the
    /// main city: each screen opened as the main view's button opens it, the role's data pushed as the server
    /// syncs it, and the requests answered by the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class MagicGameTests
    {
        static UnityEngine.Transform ViewChild(ViewID id, string path)
        {
            return UIManager.Instance.GetView(id).transform.Find(path);
        }

        static string Label(ViewID id, string path)
        {
            return ViewChild(id, path).GetComponent<UILabel>().text;
        }

        // Magic weapons: the main view's magic button (MainViewNewCommand "OnClickBtnMagic") opens the
        // magic view on the weapon the role carries: its type on the left with the carried weapon (marked in
        // battle) and the one in the bag, its power on the right from the fighting tables. The smelt tab
        // shows the smelting cost of its aptitude against the role's coin; smelting sends a MAGIC_WEAPON
        // DESTORY request of its id, and the reply's success plays the smelt effect, which ends on the fail
        // sign when the aptitude did not rise.
        [Fact]
        public void MagicViewListsTheSyncedWeaponsAndSmeltsTheCarriedOne()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"m2\",\"modelId\":602002,\"count\":1}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000 && GameData.Instance.GetItemCountByModelId(602002) == 1);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnMagic");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicNew));
                UnityEngine.Transform type = ViewChild(ViewID.UI_MagicNew, "offset/LeftButtonList/Scroll View/Table/Part_MagicButton_0");
                Assert.Equal("Sword", type.Find("Button/Label").GetComponent<UILabel>().text);
                UnityEngine.Transform grid = type.Find("Grid");
                Assert.Equal(2, grid.Cast<UnityEngine.Transform>().Count(t => t.gameObject.activeSelf));
                Assert.True(grid.Find("Part_MagicButton_0/info/Fight").gameObject.activeSelf);
                Assert.False(grid.Find("Part_MagicButton_1/info/Fight").gameObject.activeSelf);
                Assert.Equal("Power: 700", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/MagicInfo/Fighting"));
                // A whole weapon (magicType 2): its cost row is its level's strengthen materials.
                Assert.Equal("5000/100", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/Goods/Scroll View/Grid/GoodsHead_0/Label"));

                s.Steps(2);
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/TopButtonList/BtnMelting").gameObject));
                // The coin cost row counts the role's coin, as the click's check does.
                Assert.Equal("5000/1000", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Melting/BottemPanel/Table/item_0/Num"));

                MagicService.MsgMagicResponse smelted = new MagicService.MsgMagicResponse();
                smelted.eMagicResultType = MagicService.eMagicResultType.SUCCESS;
                s.Reply(MsgDef.Command.MAGIC_WEAPON, smelted);
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/RightViewRoot/Melting/BottemPanel/BtnMelting").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.MAGIC_WEAPON) == 1);
                MagicService.MsgMagicRequest sent = s.Request<MagicService.MsgMagicRequest>(MsgDef.Command.MAGIC_WEAPON);
                Assert.Equal(MagicService.eMagicType.Magic_Smelt, sent.MagicType);
                Assert.Equal("m-player1", sent.id);

                UnityEngine.Transform sign = ViewChild(ViewID.UI_MagicNew, "offset").Cast<UnityEngine.Transform>()
                    .Single(t => t.name.StartsWith("part_magicsuccess", StringComparison.OrdinalIgnoreCase)).Find("Sign");
                s.StepUntil(() => sign.gameObject.activeInHierarchy, 30, true, false);
                Assert.Equal("MagicMeltingFail", sign.GetComponent<UISprite>().spriteName);
            }
        }

        // A whole weapon synced without its aptitude and level attributes is at its config's first aptitude (the
        // Sword's 10) and at level 1: the magic view shows that level, its power and its smelting cost.
        [Fact]
        public void WeaponWithoutAnAptitudeIsAtItsFirstAptitude()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                    "{\"id\":\"m-player1\",\"modelId\":602001,\"allExtendAttr\":{}}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000
                    && GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.Magic_Aptitude) == null
                    && GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.Magic_Level) == null);

                OpenSmeltTab(s);
                Assert.Equal("Lv.1", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/MagicInfo/Level"));
                Assert.Equal("Power: 700", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/MagicInfo/Fighting"));
                Assert.Equal("5000/1000", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Melting/BottemPanel/Table/item_0/Num"));
            }
        }

        static TaoistMagic.TaoistResponse TaoistReply(int level)
        {
            TaoistMagic.TaoistResponse reply = new TaoistMagic.TaoistResponse();
            reply.taoistInfoList.Add(TaoistMagic.TaoistInfo.Create(1, level));
            return reply;
        }

        // Taoist magic: the main view's Taoist button (MainViewNewCommand "OnClickBtnTaoist", for a role with a
        // career) asks the server for the skill levels and opens the Taoist view on the first page's first
        // skill at the server's level, capped by the role's level and the consume table, with the next
        // level's coin cost. The practice button levels it up one step and sends a Taoist update request of
        // the skill and the step count; the reply's level is what the view shows.
        [Fact]
        public void TaoistViewShowsTheServersLevelAndPracticesOneStep()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000 && GameData.MainRole.Career != 0);

                s.Reply(MsgDef.Command.Taoist, TaoistReply(2));
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnTaoist");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.TaosistView));
                Assert.Equal(TaoistMagic.TaoistRequestType.TaoistType_GetList, s.Request<TaoistMagic.TaoistRequest>(MsgDef.Command.Taoist).reqType);
                Assert.Equal("Sharp Edge", Label(ViewID.TaosistView, "offset/bg_details/Label_Explain"));
                Assert.Equal("2", Label(ViewID.TaosistView, "offset/PracticeLevel/Level2"));
                Assert.Equal("5", Label(ViewID.TaosistView, "offset/LevelCap/Level1"));
                Assert.Equal("200", Label(ViewID.TaosistView, "offset/PracticeCost/moneyLabel"));

                s.Reply(MsgDef.Command.Taoist, TaoistReply(3));
                Assert.True(UICamera.Click(ViewChild(ViewID.TaosistView, "offset/Btn_Practice").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.Taoist) == 2);
                TaoistMagic.TaoistRequest sent = s.Request<TaoistMagic.TaoistRequest>(MsgDef.Command.Taoist);
                Assert.Equal(TaoistMagic.TaoistRequestType.TaoistType_UpdateTaoist, sent.reqType);
                Assert.Equal(1, sent.taoistId);
                Assert.Equal(1, sent.upgradeCount);
                s.StepUntil(() => Label(ViewID.TaosistView, "offset/PracticeLevel/Level2") == "3" && Label(ViewID.TaosistView, "offset/PracticeCost/moneyLabel") == "300");
            }
        }

        static void SyncSprite(GameSession s, int level, int exp)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SPIRITS_ATTACH, DataSyn.eSynOpType.UPDATE,
                "{\"ownerId\":\"r-player1\",\"items\":[{\"spriteAttachId\":1,\"level\":" + level + ",\"exp\":" + exp + "}]}"));
            s.StepUntil(() => SpriteAttachHolder.Instance.HasSpriteAttachItemUnlock("r-player1", 1) && SpriteAttachHolder.Instance.GetSpriteAttachItem("r-player1", 1).Level == level);
        }

        // Sprite attach: a sprite the server has synced as unlocked (SPIRITS_ATTACH) shows in the
        // strengthen view at its level, with its level's attributes from the indexed attribute table and its
        // experience against the level's cost row. Its upgrade button opens the upgrade view over the bag's
        // experience items; one attach stone (100 exp) costs its experience at each level's coin rate, and the
        // confirmed upgrade sends a SpriteAttach upgrade request of the role's model, the sprite and the
        // material. The reply with the server's new level shows the next level's attributes.
        [Fact]
        public void UnlockedSpriteShowsItsAttributesAndUpgradesWithAStone()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"i9\",\"modelId\":801101,\"count\":3}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000 && GameData.Instance.GetItemCountByModelId(801101) == 3 && GameData.MainRole.QualityId == "1_1");
                SyncSprite(s, 1, 30);

                SpriteAttachMainLogic.Instance.ShowView(null);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_SpriteAttach));
                UILabel[] labels = UIManager.Instance.GetView(ViewID.UI_SpriteAttach).GetComponentsInChildren<UILabel>(true);
                Assert.Equal("30/120", labels.First(label => label.name == "num" && label.transform.parent.name == "Progress").text);
                Assert.Equal(new[] { "Attack [25ae00]+10[-]" },
                    labels.Where(label => label.name == "Att" && label.gameObject.activeInHierarchy).Select(label => label.text));

                UnityEngine.Transform full = labels.First(label => label.name == "num" && label.transform.parent.name == "Progress").transform.parent.parent.parent;
                Assert.True(UICamera.Click(full.Find("BtnSpiritOf").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_SpriteAttachUpgrade));
                UIEventSystem.UIEventMgr.Raise(SpriteAttachToLogicEvent.AddOne.ToString(), 801101);
                // 90 exp to finish level 1 at 10 coin each, the other 10 at level 2's 20.
                Assert.Equal("1100", Label(ViewID.UI_SpriteAttachUpgrade, "offset/Spend/num"));

                SpriteAttach.SpriteAttachResponse upgraded = new SpriteAttach.SpriteAttachResponse();
                upgraded.reslutType = SpriteAttach.eSpriteAttachResultType.Success;
                s.Socket.SetReply(MsgDef.Command.SpriteAttach, req =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SPIRITS_ATTACH, DataSyn.eSynOpType.UPDATE,
                        "{\"ownerId\":\"r-player1\",\"items\":[{\"spriteAttachId\":1,\"level\":2,\"exp\":10}]}"));
                    return upgraded;
                });
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_SpriteAttachUpgrade, "offset/Button/BtnSpiritOf").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.True(UICamera.Click(ViewChild(ViewID.UIMsgBox, "offset/RightButton").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.SpriteAttach) == 1);
                SpriteAttach.SpriteAttachRequest sent = s.Request<SpriteAttach.SpriteAttachRequest>(MsgDef.Command.SpriteAttach);
                Assert.Equal(SpriteAttach.eSpriteAttachRequestType.Upgrade, sent.requestType);
                Assert.Equal(1001, sent.heroModelId);
                Assert.Equal(1, sent.spriteAttachId);
                Assert.Equal(801101, sent.materials.Single().itemModelId);
                Assert.Equal(1, sent.materials.Single().count);

                s.StepUntil(() => labels.Where(label => label.name == "Att" && label.gameObject.activeInHierarchy).Select(label => label.text)
                    .SequenceEqual(new[] { "Attack [25ae00]+25[-]" }));
            }
        }

        static void SyncAttributes(GameSession s, int baseAttack, int totalAttack, int fighting)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UPDATE,
                "{\"heroId\":\"r-player1\",\"roleBaseTotalData\":{\"physiqueAttack\":" + baseAttack + "},\"totalData\":{\"physiqueAttack\":"
                + totalAttack + "},\"fighting\":" + fighting + "}"));
            s.StepUntil(() => GameData.MainRole.Attack == baseAttack);
        }

        // Attributes: the role's attributes as the server syncs them (RoleAttrData) are what the role
        // view's attribute button (opened by the hero menu's way, GotoUtil TO_HERO) shows, the base value with
        // the bonus of the total over it; after a later sync the reopened view shows the new values. The
        // attribute push (PLAYER_SYNC, SyncAttri) for the role is taken and posts the role's update notice
        // (its handler applies no values itself).
        [Fact]
        public void AttributeSyncChangesWhatTheRolesAttributesShow()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.Comm_USER_FIGHT_INFO, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"fightingTeam\":500,\"fightingAll\":500,\"startAll\":1,\"openCardEvaluation\":false}"));
                s.StepUntil(() => GameData.MainRole.QualityId == "1_1" && FSUserHeroGlobalDataHolder.Instance.Get() != null);
                SyncAttributes(s, 120, 150, 500);

                GotoUtil.GoToView(GoToType.TO_HERO);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
                Assert.True(UICamera.Click(ViewChild(ViewID.Role, "offset/attr/attr").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_HeroAttr));
                UnityEngine.Transform table = ViewChild(ViewID.UI_HeroAttr, "offset/table/BaseAttr/Scroll/Table");
                Assert.Equal(new[] { "Attack", "120 [00ff00]+30[-]" }, table.GetChild(0).GetComponentsInChildren<UILabel>(true).Select(l => l.text));

                int roleUpdates = 0;
                NotificationCenter.ObserverDelegate counted = () => roleUpdates++;
                NotificationCenter.AddObserver(eNotification.Update_Role, counted);
                s.Socket.Push(MsgDef.Command.PLAYER_SYNC, new SyncAttri.MsgSyncAttriResponse { roleId = "r-player1" });
                s.StepUntil(() => roleUpdates == 1);
                NotificationCenter.RemoveObserver(eNotification.Update_Role, counted);

                SyncAttributes(s, 140, 200, 650);
                Assert.Equal(140, GameData.MainRole.Attack);
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_HeroAttr, "offset/Btn_close").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_HeroAttr));
                Assert.True(UICamera.Click(ViewChild(ViewID.Role, "offset/attr/attr").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_HeroAttr));
                Assert.Equal(new[] { "Attack", "140 [00ff00]+60[-]" }, table.GetChild(0).GetComponentsInChildren<UILabel>(true).Select(l => l.text));
            }
        }

        static string TipText()
        {
            return UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text;
        }

        static void OpenSmeltTab(GameSession s)
        {
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnMagic");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicNew));
            s.Steps(2);
            Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/TopButtonList/BtnMelting").gameObject));
        }

        // Smelting rules: with less coin than the smelt cost the click shows the materials-short text and
        // sends nothing; a smelt the server refuses shows the server's text and plays no effect.
        [Fact]
        public void SmeltIsRefusedForWantOfCoinAndByTheServer()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":999,\"gold\":0}"));
                s.StepUntil(() => GameData.MainRole.Coin == 999);
                OpenSmeltTab(s);
                UnityEngine.GameObject smelt = ViewChild(ViewID.UI_MagicNew, "offset/RightViewRoot/Melting/BottemPanel/BtnMelting").gameObject;
                Assert.True(UICamera.Click(smelt));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Not enough smelting materials", TipText());
                s.Steps(2);
                Assert.Equal(0, s.Count(MsgDef.Command.MAGIC_WEAPON));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":1000,\"gold\":0}"));
                s.StepUntil(() => GameData.MainRole.Coin == 1000);
                MagicService.MsgMagicResponse refused = new MagicService.MsgMagicResponse();
                refused.eMagicResultType = MagicService.eMagicResultType.FAIL;
                refused.resultTip = "The furnace is cold";
                s.Reply(MsgDef.Command.MAGIC_WEAPON, refused);
                Assert.True(UICamera.Click(smelt));
                s.StepUntil(() => s.Count(MsgDef.Command.MAGIC_WEAPON) == 1 && UIManager.Instance.IsOnShowing(ViewID.MsgTips) && TipText() == "The furnace is cold");
                s.Steps(5);
                Assert.DoesNotContain(ViewChild(ViewID.UI_MagicNew, "offset").Cast<UnityEngine.Transform>(),
                    t => t.name.StartsWith("part_magicsuccess", StringComparison.OrdinalIgnoreCase) && t.gameObject.activeSelf);
            }
        }

        // Taoist rule: a skill at its cap (the consume table's highest level, under the role's level) is not
        // practised: the click sends no update and the level stays.
        [Fact]
        public void TaoistPracticeStopsAtTheLevelCap()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000 && GameData.MainRole.Career != 0);
                s.Reply(MsgDef.Command.Taoist, TaoistReply(5));
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnTaoist");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.TaosistView));
                Assert.Equal("5", Label(ViewID.TaosistView, "offset/PracticeLevel/Level2"));

                Assert.True(UICamera.Click(ViewChild(ViewID.TaosistView, "offset/Btn_Practice").gameObject));
                s.Steps(10);
                Assert.Equal(1, s.Count(MsgDef.Command.Taoist));
                Assert.Equal("5", Label(ViewID.TaosistView, "offset/PracticeLevel/Level2"));
            }
        }
    
        // Magic weapon handbook: the magic view's picture button (BtnPicture) opens the handbook on the
        // sword type: its type tabs on the left with the sword one lit, and every sword weapon of the item
        // table on the right by name, marked collected when the role holds one.
        [Fact]
        public void HandbookOpensFromTheMagicViewOnTheSwordsWithTheCollectedMark()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnMagic");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicNew));
                s.Steps(2);
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/BtnPicture").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicHandbook));

                UnityEngine.Transform tab = ViewChild(ViewID.UI_MagicHandbook, "offset/LeftTabel/Part_MagicItem_0");
                Assert.Equal("Sword", tab.Find("Label").GetComponent<UILabel>().text);
                Assert.True(tab.Find("Light").gameObject.activeSelf);
                UnityEngine.Transform card = ViewChild(ViewID.UI_MagicHandbook, "offset/RightPanel/Scroll View/Grid/Part_MagicItem_0");
                Assert.Equal("Sword", card.Find("MagicInfo/MagicName").GetComponent<UILabel>().text);
                Assert.Equal("MagicColl", card.Find("MagicInfo/Collect").GetComponent<UISprite>().spriteName);
                card = ViewChild(ViewID.UI_MagicHandbook, "offset/RightPanel/Scroll View/Grid/Part_MagicItem_1");
                Assert.Equal("Fan", card.Find("MagicInfo/MagicName").GetComponent<UILabel>().text);
                Assert.Equal("MagicUnColl", card.Find("MagicInfo/Collect").GetComponent<UISprite>().spriteName);
            }
        }

        // Magic weapon inherit: the bag Fan at level 3, picked from the magic view's left list (its level's power);
        // its inherit tab's add button opens the inherit select view on the role's lower-level weapons; picking the
        // carried level-2 Sword shows it as the target, raised to the level the Fan's experience buys (3, the table's last
        // row), at that level's coin cost. The inherit button sends a MAGIC_WEAPON INHERIT request of the source and
        // the target; the server syncs both weapons' new levels before its success reply, which ends on the inherit sign.
        [Fact]
        public void InheritPicksALowerWeaponAndSendsTheInheritRequest()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                    "{\"id\":\"m-player1\",\"modelId\":602001,\"allExtendAttr\":{\"2\":\"2\",\"8\":\"10\"}}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"m2\",\"modelId\":602002,\"count\":1,\"allExtendAttr\":{\"2\":\"3\",\"8\":\"10\"}}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000 && GameData.Instance.GetItemCountByModelId(602002) == 1
                    && GameData.MainRole.GetMagic().GetLevel() == 2);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnMagic");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicNew));
                s.Steps(2);
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/LeftButtonList/Scroll View/Table/Part_MagicButton_0/Grid/Part_MagicButton_1/info/Bg").gameObject));
                s.Steps(1);
                // The level-3 Fan's power at aptitude 10, from its level's fighting row.
                Assert.Equal("Power: 1300", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/MagicInfo/Fighting"));
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/TopButtonList/BtnInherit").gameObject));
                s.Steps(1);
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/RightViewRoot/Inherit/After/Add").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicInheritSelect));
                UnityEngine.Transform row = ViewChild(ViewID.UI_MagicInheritSelect, "offset/Scroll View/Table/Part_MagicItem_0");
                Assert.Equal("Lv.2", row.Find("Level").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(row.gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_MagicInheritSelect));
                Assert.Equal("Sword", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Inherit/After/Info/Name"));
                Assert.Equal("3", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Inherit/After/Info/LevelPanel/AfterLevel"));
                Assert.Equal("[FFBB00]300", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Inherit/Speed/number"));

                MagicService.MsgMagicResponse done = new MagicService.MsgMagicResponse();
                done.eMagicResultType = MagicService.eMagicResultType.SUCCESS;
                s.Socket.SetReply(MsgDef.Command.MAGIC_WEAPON, req =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"m2\",\"modelId\":602002,\"count\":1,\"allExtendAttr\":{\"2\":\"1\",\"8\":\"10\"}}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                        "{\"id\":\"m-player1\",\"modelId\":602001,\"allExtendAttr\":{\"2\":\"3\",\"8\":\"10\"}}"));
                    return done;
                });
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/RightViewRoot/Inherit/Speed/BtnInherit").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.MAGIC_WEAPON) == 1);
                MagicService.MsgMagicRequest sent = s.Request<MagicService.MsgMagicRequest>(MsgDef.Command.MAGIC_WEAPON);
                Assert.Equal(MagicService.eMagicType.Magic_Inherit, sent.MagicType);
                Assert.Equal("m2", sent.inheritReqMsg.id);
                Assert.Equal("m-player1", sent.inheritReqMsg.toId);
                UnityEngine.Transform sign = ViewChild(ViewID.UI_MagicNew, "offset").Cast<UnityEngine.Transform>()
                    .Single(t => t.name.StartsWith("part_magicsuccess", StringComparison.OrdinalIgnoreCase)).Find("Sign");
                s.StepUntil(() => sign.gameObject.activeInHierarchy, 30, true, false);
                Assert.Equal("MagicInheritSucc", sign.GetComponent<UISprite>().spriteName);
            }
        }

        // The inherit factor table's cost: from a level-3 source into a level-1 target, the level table's costs of the
        // levels gained (2 and 3: 200 + 300 coin), scaled by the factor row (15000, i.e. 1.5).
        [Fact]
        public void InheritFactorCostScalesTheGainedLevelsCosts()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic["MagicInheritFactor.csv"] =
                    "key,Remarks,factor,moneyType,Cost\r\n1,one and a half,15000,1,0\r\n";
                try
                {
                    MagicInheritFactorCfgHelper.instance.ReLoad();
                    TagItemInfo cost = MagicInheritFactorCfgHelper.instance.GetMagicInheritCost(3, 1);
                    Assert.Equal(1, cost.itemID);
                    Assert.Equal(750, cost.itemNum);
                }
                finally
                {
                    Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.Remove("MagicInheritFactor.csv");
                    MagicInheritFactorCfgHelper.instance.ReLoad();
                }
            }
        }

        // Magic weapon forge: in the new magic view a weapon picked from the left list is forged
        // (strengthened) on its upgrade tab, which shows its model: the cost row shows its level's materials from the MagicExp table against the role's coin; with the role above
        // the weapon's level and the coin in the purse, the strengthen button sends a MAGIC_WEAPON EVOLUTION
        // request of its id, and the reply's success (after the server's sync of the spent coin and the Fan at level 3) plays the strengthen
        // effect, which ends on the upgrade sign over the view redrawn at level 3, with its skill's level-3 row.
        [Fact]
        public void ForgeStrengthensTheBagWeaponAtItsLevelsCost()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"m2\",\"modelId\":602002,\"count\":1,\"allExtendAttr\":{\"2\":\"2\",\"8\":\"10\"}}"));
                s.StepUntil(() => GameData.MainRole.Coin == 5000 && GameData.Instance.GetItemCountByModelId(602002) == 1);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnMagic");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicNew));
                s.Steps(2);
                int errors = UnityEngine.Debug.ErrorCount;
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/LeftButtonList/Scroll View/Table/Part_MagicButton_0/Grid/Part_MagicButton_1/info/Bg").gameObject));
                s.Steps(1);
                // The Fan's model loads from its prefab, with no error (the coin cost icon's missing art was logged with the Sword's cost row).
                Assert.Equal(errors, UnityEngine.Debug.ErrorCount);
                Assert.Equal("5000/200", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/Goods/Scroll View/Grid/GoodsHead_0/Label"));

                MagicService.MsgMagicResponse done = new MagicService.MsgMagicResponse();
                done.eMagicResultType = MagicService.eMagicResultType.SUCCESS;
                s.Socket.SetReply(MsgDef.Command.MAGIC_WEAPON, req =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                        "{\"id\":\"r-player1\",\"coin\":4800,\"gold\":0}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"m2\",\"modelId\":602002,\"count\":1,\"allExtendAttr\":{\"2\":\"3\",\"8\":\"0\"}}"));
                    return done;
                });
                Assert.True(UICamera.Click(ViewChild(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/Goods/BtnStrong").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.MAGIC_WEAPON) == 1);
                MagicService.MsgMagicRequest sent = s.Request<MagicService.MsgMagicRequest>(MsgDef.Command.MAGIC_WEAPON);
                Assert.Equal(MagicService.eMagicType.Magic_Evolution, sent.MagicType);
                Assert.Equal("m2", sent.id);
                s.StepUntil(() => ViewChild(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/CenterPanel/fx_qianghua_01").gameObject.activeSelf);
                UnityEngine.Transform sign = ViewChild(ViewID.UI_MagicNew, "offset").Cast<UnityEngine.Transform>()
                    .Single(t => t.name.StartsWith("part_magicsuccess", StringComparison.OrdinalIgnoreCase)).Find("Sign");
                s.StepUntil(() => sign.gameObject.activeInHierarchy, 30, true, false);
                Assert.Equal("MagicUpdateSucc", sign.GetComponent<UISprite>().spriteName);
                Assert.Equal("4800/300", Label(ViewID.UI_MagicNew, "offset/RightViewRoot/Upgrade/RightPanel/Goods/Scroll View/Grid/GoodsHead_0/Label"));
            }
        }
}
}
