/*
 * Builds the random-boss fight end screen. Show either passes the reward to a Lua override or
 * fills the view data from the battle clearing results and the boss config, then opens the view.
 * When the view is ready, its buttons are wired and its UpdateView is bound to the view data and
 * fired once. SetViewData must run before the view callback fires.
 */
using System.Collections.Generic;

public class RBFightEndLogic
    {
        RBFightEndViewData m_ViewData = new RBFightEndViewData();

        public RBFightEndLogic()
        {
        }

        public static RBFightEndLogic Instance()
        {
            return SingletonPool.Get<RBFightEndLogic>();
        }
        public static void Show(RandomBoss.BattleRewardInfo reward)
        {
            // A false Check means no Lua replacement exists, so the C# path runs; otherwise the
            // reward goes to Lua unchanged.
            if(!CSharpFunctionToLua.Check("RBFightEndLogic", "Show"))
            {
				Instance().SetViewData(reward);
				RBFightEndView.show(Instance().InitViewEvent);
			}
			else
			{
				CSharpFunctionToLua.CallLuaFunction("RBFightEndLogic", "Show", new object[] { reward });
			} 
        }

        void InitViewEvent(RBFightEndView view)
        {
            // RBFightEndView.show may pass a null view on its immediate call, and this test skips
            // it. Register builds a new monitor each time, so a second call replaces the binding
            // instead of adding one.
            if (view)
            {
                view.SetHurtEvent(ClickHurtEvent);
                view.SetNextEvent(ClickNextEvent);
                view.SetShowViewEvent(OnShowViewEvent);
                m_ViewData.Register(view.UpdateView);
                m_ViewData.Fire();
            }
        }

        void OnShowViewEvent(RBFightEndView view)
        {
        }

        void OnHideViewEvent(RBFightEndView view)
        {
            GameFramework.UIManager.Instance.CloseView(ViewID.RBFightEndView);
        }
        void ClickHurtEvent()
        {
            HurtInfoLogic.ShowView();
        }
        void ClickNextEvent()
        {
			MainCityOpenWindow.BackMainSceen();
        }
		
        void SetViewData(RandomBoss.BattleRewardInfo reward)
        {
            float hurt = 0.0f;
			float curHurt = 0.0f;
            curHurt = GetTotalHurt(out hurt);
            // The out value is the boss hp from the clearing data; current hurt is the stored
            // remaining blood minus it, e.g. 8000 stored minus 5000 reported gives 3000.
            curHurt = RBModulesData.Instance().BossRemainBlood - hurt;

            Monster bossCfg = battle.MonsterCfgMgr.Instance.GetById(RBModulesData.Instance().BossModelId);

            float totalBlood = (float)bossCfg.life;

            List<TagItemInfo> items = new List<TagItemInfo>();
            // A null reward or empty item list leaves an empty list, so the view hides every
            // reward slot.
            if (reward != null && reward.items != null && reward.items.Count > 0)
            {
                foreach (RandomBoss.ItemInfo rewardTemp in reward.items)
                {
                    TagItemInfo itemInfo = new TagItemInfo();
                    itemInfo.itemID = rewardTemp.itemID;
                    itemInfo.itemNum = rewardTemp.count;
                    items.Add(itemInfo);
                }
            }

            m_ViewData.SetViewData((long)curHurt, (long)hurt, (long)totalBlood, items);
        }

        /// <summary>
        /// Walks the clearing data once. The entry whose roleId is the boss sets the out hp, and
        /// the last such entry wins. Each entry whose uuid is a fighting hero adds its value, so
        /// hits of 100 and 250 return 350. With no data, both results are 0.
        /// </summary>
        public float GetTotalHurt(out float bossRemainBlood)
        {
            var hurtValues = BattleResultLogicMgr.clearingData.hurtValues;
			
            string bossModelID = RBModulesData.Instance().BossModelId;
            List<string> fightHerosID = RBModulesData.Instance().FightHerosID;

            bossRemainBlood = 0.0f;
            float totalHurt = 0.0f;
            if (hurtValues != null)
            {
                foreach (HurtValue itHurt in hurtValues)
                {
                    if (itHurt.roleId == bossModelID)
                    {
                        bossRemainBlood = itHurt.Hp;
                    }
                    else if (fightHerosID.Contains(itHurt.uuid))
                    {
                        totalHurt += itHurt.value;
                    }
                    else
                        continue;
                }
            }

            return totalHurt;
        }
    }
