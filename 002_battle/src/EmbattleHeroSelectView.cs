/*
 * Drives the scrolling hero-picking strip of the embattle screen. The constructor caches the NGUI
 * nodes under the given transform and starts all six buttons hidden. UpdateAllRolePanel turns an
 * optional player entry and a hero list into head widgets, keeping one widget per TemplateId
 * across calls, fills each widget's icon, frame, level, stars, bars and flags, hides cached
 * widgets missing from this call, then asks the grid to reposition. The four filter buttons raise
 * m_IsResetPercent, which the next update consumes to scroll the slider back to 0. The L and R
 * buttons step the slider by an amount derived from how many widgets the last update showed, and
 * the ChangeTo methods highlight one filter button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    public class EmbattleHeroSelectView
    {
        /// <summary>
        /// Prefab instantiated for each new head widget, requested from UIPoolManager with
        /// ViewID.EmbattleView.
        /// </summary>
        private const string BIG_HERO_HEAD_PATH = "Assets/UIPrefab/MainCity/Copy/PART_Hero_Head_Big.prefab";

        // 按钮
        private UIButton m_AllHeroBtn;
        private UIButton m_FrontHeroBtn;
        private UIButton m_MiddleHeroBtn;
        private UIButton m_BackHeroBtn;
        private UIButton m_LeftHeroBtn;
        private UIButton m_RightHeroBtn;

        // 界面
        private GameObject m_AllRoleSW;
        private GameObject m_AllRoleTable;
        /// <summary>
        /// Raised by any of the four filter-button handlers and cleared by ResetPositionToLeft, so
        /// the slider jumps back to 0 only on the first update after such a click.
        /// </summary>
        private bool m_IsResetPercent = false;
        /// <summary>
        /// Scroll position of the strip; the L and R handlers subtract or add GetMovePercent to its
        /// value.
        /// </summary>
        private UISlider m_HeroSliderController;

        /// <summary>
        /// Layout values captured once in the constructor from the scroll view and its table as
        /// first laid out.
        /// </summary>
        private Vector3 m_AllRoleTablePos;
        private Vector3 m_AllRoleSWPos;
        private Vector2 m_AllRolePanelOffset;

        /// <summary>
        /// Every head widget ever created, keyed by role TemplateId. Entries are never removed
        /// here, so a hero that leaves the list only has its widget hidden, and the same widget is
        /// reused if the hero returns.
        /// </summary>
        private Dictionary<string, GameObject> m_AllRoleContainer = new Dictionary<string, GameObject>();
        /// <summary>
        /// Widgets shown by the latest UpdateAllRolePanel, player first, then heroes in list order.
        /// Its Count drives GetMovePercent, and a TemplateId that appears twice in one call is
        /// added twice.
        /// </summary>
        private List<GameObject> m_CurrRoleContainer = new List<GameObject>();

        /// <summary>
        /// Needs the full child hierarchy under transform; if a path is missing, Find returns null
        /// and the following GetComponent or gameObject access throws.
        /// </summary>
        public EmbattleHeroSelectView(Transform transform)
        {
            m_AllHeroBtn = transform.Find("Table_AnNiu/QuanBu").GetComponent<UIButton>();
            m_FrontHeroBtn = transform.Find("Table_AnNiu/QianPai").GetComponent<UIButton>();
            m_MiddleHeroBtn = transform.Find("Table_AnNiu/ZhongPai").GetComponent<UIButton>();
            m_BackHeroBtn = transform.Find("Table_AnNiu/HouPai").GetComponent<UIButton>();
            m_LeftHeroBtn = transform.Find("YingXiong/L").GetComponent<UIButton>();
            m_RightHeroBtn = transform.Find("YingXiong/R").GetComponent<UIButton>();

            m_AllRoleSW = transform.Find("YingXiong/Scroll View").gameObject;
            m_AllRoleSWPos = m_AllRoleSW.transform.localPosition;
            // Scroll View must carry a UIPanel, whose clip offset is read here.
            m_AllRolePanelOffset = m_AllRoleSW.GetComponent<UIPanel>().clipOffset;

            m_AllRoleTable = transform.Find("YingXiong/Scroll View/Table").gameObject;
            m_AllRoleTablePos = m_AllRoleTable.transform.localPosition;

            m_HeroSliderController = transform.Find("YingXiong/Scroll View/HeroSlider").GetComponent<UISlider>();

            // All six buttons start inactive; the Set...Callback methods below only wire their
            // clicks.
            m_AllHeroBtn.gameObject.SetActive(false);
            m_FrontHeroBtn.gameObject.SetActive(false);
            m_MiddleHeroBtn.gameObject.SetActive(false);
            m_BackHeroBtn.gameObject.SetActive(false);
            m_LeftHeroBtn.gameObject.SetActive(false);
            m_RightHeroBtn.gameObject.SetActive(false);
        }

        /// <summary>
        /// Rebuilds the visible strip. heroInfoList must not be null, while playerInfo may be, and
        /// when present its roleData must be a tagPlayerData. The clear has to come first: without
        /// it, widgets from the last call would still count as current, would never be hidden, and
        /// would inflate the scroll step.
        /// </summary>
        public void UpdateAllRolePanel(EmbattleRoleInfo playerInfo, List<EmbattleRoleInfo> heroInfoList)
        {
            m_CurrRoleContainer.Clear();

            if (playerInfo != null)
            {
                AddRoleToPanel(playerInfo);
            }
            for (int i = 0; i < heroInfoList.Count; i++)
            {
                AddHeroToPanel(heroInfoList[i]);
            }
            // 设置所有不在当前队伍里的状态
            foreach (var pair in m_AllRoleContainer)
            {
                if (!m_CurrRoleContainer.Contains(pair.Value))
                {
                    SetRoleButtonState(pair.Value, false);
                }
            }
            // Runs last, so any slider reset and the grid reposition see the final set of active
            // widgets.
            ResetPositionToLeft();
        }

        /// <summary>
        /// 将当前按钮设置到最左边
        /// </summary>
        private void ResetPositionToLeft()
        {
            // Only the first update after a filter click scrolls back; other updates keep the
            // slider where the player left it.
            if (m_IsResetPercent)
            {
                m_HeroSliderController.value = 0f;
                m_IsResetPercent = false;
            }
            // Reposition is requested on every update because widgets may have been created,
            // activated or hidden above.
            m_AllRoleTable.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// 设置角色按钮的状态
        /// </summary>
        /// <param name="go"></param>
        /// <param name="active"></param>
        private void SetRoleButtonState(GameObject go, bool active)
        {
            go.SetActive(active);
        }

        /// <summary>
        /// 添加一个玩家到角色面板
        /// </summary>
        /// <param name="roleInfo"></param>
        /// <returns></returns>
        private void AddRoleToPanel(EmbattleRoleInfo roleInfo)
        {
            // Throws InvalidCastException if roleData is not a tagPlayerData; the cast exposes the
            // player's TemplateId, ModelID and stats.
            tagPlayerData playerInfo = (tagPlayerData)roleInfo.roleData;
            GameObject target = null;
            // Lookup or create: the widget is keyed by TemplateId but named after ModelID, as
            // Hero_ followed by the model id.
            if (!m_AllRoleContainer.ContainsKey(playerInfo.TemplateId))
            {
                target = GameFramework.UIUtility.AddChildToTarget(m_AllRoleTable, GameFramework.UIPoolManager.Instance.GetUIPrefab(BIG_HERO_HEAD_PATH, ViewID.EmbattleView));
                target.name = string.Format("Hero_{0}", playerInfo.ModelID);
                m_AllRoleContainer.Add(playerInfo.TemplateId, target);
            }
            else
            {
                target = m_AllRoleContainer[playerInfo.TemplateId];
            }
            SetRoleButtonState(target, true);
            // Must be added before the hide pass in UpdateAllRolePanel, which hides every cached
            // widget not in this list.
            m_CurrRoleContainer.Add(target); // 添加到当前编队中
            // The role config supplies battleIcon and attackType; the other shown values come from
            // the player data.
            CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(playerInfo.TemplateId);
            SetHeadImageAttribute(target, cfg.battleIcon);
            SetQualityAttribute(target, playerInfo.QualityId);
            SetSelectState(target, roleInfo.isSelect);
            SetLevelAttribute(target, playerInfo.Level);
            SetTeamAttribute(target, roleInfo.teamState);
            SetStarAttribute(target, playerInfo.Star);
            // 显示血量 此处特殊处理
            float lifeVal = 1f;
            float energyVal = 0f;
            if (roleInfo.curAttrData != null)
            {//是boss 说明是竞技场回放的界面
                lifeVal = (float)roleInfo.curAttrData.CurLife / (float)playerInfo.Life;
                energyVal = (float)roleInfo.curAttrData.CurEnergy / (float)playerInfo.Energy;
            }
            SetLiftAndEnergyAttribute(target, roleInfo.isShowHP, lifeVal, energyVal);
            SetDeathAttribute(target, roleInfo.isDeath);
            SetSearchingAttribute(target, roleInfo.isSearching);
            // Clicks report the player data, passed as its tagRoleData base type.
            SetTouchHeroCallback(target, playerInfo, roleInfo.callback);
            SetHeroAttackType(target, cfg.attackType);
        }
        /// <summary>
        /// 添加一个英雄到角色面板
        /// </summary>
        /// <param name="roleInfo"></param>
        /// <returns></returns>
        private void AddHeroToPanel(EmbattleRoleInfo roleInfo)
        {
            // Same lookup-or-create and fill flow as AddRoleToPanel, but reads the fields straight
            // from roleData without a cast.
            GameObject target = null;
            tagRoleData roleData = roleInfo.roleData;
            if (!m_AllRoleContainer.ContainsKey(roleData.TemplateId))
            {
                target = GameFramework.UIUtility.AddChildToTarget(m_AllRoleTable, GameFramework.UIPoolManager.Instance.GetUIPrefab(BIG_HERO_HEAD_PATH, ViewID.EmbattleView));
                target.name = string.Format("Hero_{0}", roleData.ModelID);
                m_AllRoleContainer.Add(roleData.TemplateId, target);
            }
            else
            {
                target = m_AllRoleContainer[roleData.TemplateId];
            }
            SetRoleButtonState(target, true);
            m_CurrRoleContainer.Add(target);
            CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleData.TemplateId);
            if (cfg == null)
            {
                Debug.LogError("roleCfg == null  " + roleData.TemplateId);

            }
            SetHeadImageAttribute(target, cfg.battleIcon);
            SetQualityAttribute(target, roleData.QualityId);
            SetSelectState(target, roleInfo.isSelect);
            SetLevelAttribute(target, roleData.Level);
            SetTeamAttribute(target, roleInfo.teamState);
            SetStarAttribute(target, roleData.Star);
            // 显示血量 此处特殊处理
            float lifeVal = 1f;
            float energyVal = 0f;
            // Energy follows the same ratio rule, e.g. CurEnergy 30 of Energy 100 gives 0.3.
            if (roleInfo.curAttrData != null)
            {//是boss 说明是竞技场回放的界面
                lifeVal = (float)roleInfo.curAttrData.CurLife / (float)roleData.Life;
                energyVal = (float)roleInfo.curAttrData.CurEnergy / (float)roleData.Energy;
            }
            SetLiftAndEnergyAttribute(target, roleInfo.isShowHP, lifeVal, energyVal);
            SetDeathAttribute(target, roleInfo.isDeath);
            SetSearchingAttribute(target, roleInfo.isSearching);
            SetTouchHeroCallback(target, roleData, roleInfo.callback);
            SetHeroAttackType(target, cfg.attackType);
        }
        /// <summary>
        /// 设置英雄的战斗类型和战斗类型图片
        /// </summary>
        private void SetHeroAttackType(GameObject target, int type)
        {
            // The sprite name comes from the role config helper's mapping of the attack type, and
            // the icon is switched on in every case.
            UISprite attackTypeBg=target.transform.Find("Head/attackType").GetComponent<UISprite>();
            attackTypeBg.spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetAttackTypeStr(type);
            attackTypeBg.gameObject.SetActive(true);
        }

    /// <summary>
    /// 设置头图
    /// </summary>
    /// <param name="target"></param>
    /// <param name="headName"></param>
    private void SetHeadImageAttribute(GameObject target, string headName)
    {
        // A null headName hides the picture; any other name shows it and loads that icon onto it.
        GameObject headPic = target.transform.Find("Head/HeadPic").gameObject;
        if (headName != null)
        {
            headPic.SetActive(true);
            GameUtil.LoadHeadIcon(headPic.gameObject, headName);
        }
        else
        {
            headPic.SetActive(false);
        }
    }
        private void SetQualityAttribute(GameObject target, string qualityId)
        {
            // The frame sprite is always set. The IconOfPor sprite changes only when a quality
            // config exists for qualityId; otherwise a reused widget keeps the sprite from its
            // earlier fill.
            target.transform.Find("Head/HeadBox").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(qualityId);
            // 设置定位符
            RoleQualityCfg cfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(qualityId);
            if (cfg != null)
            {
                target.transform.Find("IconOfPor").GetComponent<UISprite>().spriteName = cfg.careerIcon;
            }
        }

        private void SetSelectState(GameObject target, bool isSelect)
        {
            target.transform.Find("XuanZhong").gameObject.SetVisible(isSelect);
        }

        private void SetLevelAttribute(GameObject target, int level)
        {
            target.transform.Find("LevelVal").GetComponent<UILabel>().text = level.ToString();
        }

        private void SetTeamAttribute(GameObject target, EmbattleTeamEnum teamState)
        {
            // NO_TEAM maps to null and hides the Dui marker; any other state shows it with a
            // numbered sprite.
            string spriteName = GetTeamSpriteName(teamState);
            GameObject teamTarget = target.transform.Find("Dui").gameObject;
            if (spriteName == null)
            {
                teamTarget.SetActive(false);
            }
            else
            {
                teamTarget.GetComponent<UISprite>().spriteName = spriteName;
                teamTarget.SetActive(true);
            }
        }

        private void SetStarAttribute(GameObject target, int starNum)
        {
            UIGrid starTable = target.FindThenScript<UIGrid>("Star");
            PartStar.UpdateStarShow(starTable, starNum, starNum, EStarSizeType.STAR_MIDDLE);
        }

        private void SetLiftAndEnergyAttribute(GameObject target, bool isShowHP, float liftNum, float energyNum)
        {
            Transform XueTiao = target.transform.Find("XueTiao");
            // The bar node's visibility follows isShowHP, and slider values are written only while
            // it is shown, so a hidden bar keeps its previous values.
            XueTiao.gameObject.SetActive(isShowHP);
            if (isShowHP)
            {
                XueTiao.Find("blood").GetComponent<UISlider>().value = liftNum;
                XueTiao.Find("anger").GetComponent<UISlider>().value = energyNum;
            }
        }

        private void SetDeathAttribute(GameObject target, bool isShow)
        {
            target.transform.Find("Death").gameObject.SetActive(isShow);
        }

        private void SetSearchingAttribute(GameObject target, bool isShow)
        {
            target.transform.Find("Searching").gameObject.SetActive(isShow);
        }

        private string GetTeamSpriteName(EmbattleTeamEnum teamState)
        {
            if (teamState == EmbattleTeamEnum.NO_TEAM)
            {
                return null;
            }
            // The sprite name is the state's integer value appended to ect_ChuZhan_0, e.g. a state
            // whose value is 2 gives ect_ChuZhan_02.
            return string.Format("ect_ChuZhan_0{0}", (int)teamState);
        }



        /// <summary>
        /// 设置触摸某个英雄的回调
        /// </summary>
        /// <param name="heroObject"></param>
        /// <param name="roleData"></param>
        /// <param name="callback"></param>
        private void SetTouchHeroCallback(GameObject heroObject, tagRoleData roleData, EmbattleRoleInfo.TouchHeroDelegate callback)
        {
            // A null callback returns before touching onClick, so a reused widget keeps the
            // handler from an earlier update.
            if (callback == null)
            {
                return;
            }
            // Assigning onClick replaces any previous handler rather than adding one, and the
            // closure captures this update's roleData.
            UIEventListener.Get(heroObject).onClick = delegate (GameObject go)
            {
                callback(roleData);
            };
        }

        private float GetMovePercent()
        {
            // With six or fewer widgets the step is 0, so L and R leave the slider unchanged.
            // Above that the step is 2/(count-6): 10 widgets give 0.5 per click and 8 widgets give
            // 1.
            if (m_CurrRoleContainer.Count <= 6)
            {
                return 0f;
            }
            return 2f / ((float)m_CurrRoleContainer.Count - 6f);
        }
        /// <summary>
        /// 设置点击全部英雄的回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetAllHeroCallback(EventDelegate.Callback callback)
        {
            // Each filter handler raises the reset flag before calling the caller's callback, so
            // if that callback triggers UpdateAllRolePanel, the slider returns to 0.
            GameFramework.UIUtility.SetButtonEventDelegate(m_AllHeroBtn, delegate ()
            {
                m_IsResetPercent = true;
                callback();
            }, true);
        }

        /// <summary>
        /// 设置点击前排的回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetFrontHeroCallback(EventDelegate.Callback callback)
        {
            GameFramework.UIUtility.SetButtonEventDelegate(m_FrontHeroBtn, delegate ()
            {
                m_IsResetPercent = true;
                callback();
            }, true);
        }

        /// <summary>
        /// 设置点击中排的回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetMiddleHeroCallback(EventDelegate.Callback callback)
        {
            GameFramework.UIUtility.SetButtonEventDelegate(m_MiddleHeroBtn, delegate ()
            {
                m_IsResetPercent = true;
                callback();
            }, true);
        }

        /// <summary>
        /// 设置点击后排的回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetBackHeroCallback(EventDelegate.Callback callback)
        {
            GameFramework.UIUtility.SetButtonEventDelegate(m_BackHeroBtn, delegate ()
            {
                m_IsResetPercent = true;
                callback();
            }, true);
        }

        public void SetLeftHeroCallback(EventDelegate.Callback callback)
        {
            GameFramework.UIUtility.SetButtonEventDelegate(m_LeftHeroBtn, delegate ()
            {
                // The slider moves before the callback runs, so the callback sees the new value;
                // no clamping is done here.
                m_HeroSliderController.value -= GetMovePercent();
                callback();
            }, true);
        }

        public void SetRightHeroCallback(EventDelegate.Callback callback)
        {
            GameFramework.UIUtility.SetButtonEventDelegate(m_RightHeroBtn, delegate ()
            {
                // Steps forward by the same amount the L handler steps back.
                m_HeroSliderController.value += GetMovePercent();
                callback();
            }, true);
        }

        private void SetButtonArrowState(UIButton btn, bool isActive)
        {
            // Tolerates a null button; otherwise the JianTou child's active state follows
            // isActive.
            if (btn == null)
            {
                return;
            }
            btn.transform.Find("JianTou").gameObject.SetActive(isActive);
        }

        public void ChangeToAllHeroState()
        {
            // The other three are switched off first and the chosen one on last, both for the
            // button state and for its JianTou arrow; the three ChangeTo methods below repeat this
            // order.
            GameFramework.UIUtility.ChangeButtonState(m_FrontHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_MiddleHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_BackHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_AllHeroBtn, true);
            SetButtonArrowState(m_FrontHeroBtn, false);
            SetButtonArrowState(m_MiddleHeroBtn, false);
            SetButtonArrowState(m_BackHeroBtn, false);
            SetButtonArrowState(m_AllHeroBtn, true);
        }

        public void ChangeToFrontHeroState()
        {
            GameFramework.UIUtility.ChangeButtonState(m_AllHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_MiddleHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_BackHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_FrontHeroBtn, true);
            SetButtonArrowState(m_AllHeroBtn, false);
            SetButtonArrowState(m_MiddleHeroBtn, false);
            SetButtonArrowState(m_BackHeroBtn, false);
            SetButtonArrowState(m_FrontHeroBtn, true);
        }

        public void ChangeToMiddleHeroState()
        {
            GameFramework.UIUtility.ChangeButtonState(m_AllHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_FrontHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_BackHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_MiddleHeroBtn, true);
            SetButtonArrowState(m_AllHeroBtn, false);
            SetButtonArrowState(m_FrontHeroBtn, false);
            SetButtonArrowState(m_BackHeroBtn, false);
            SetButtonArrowState(m_MiddleHeroBtn, true);
        }

        public void ChangeToBackHeroState()
        {
            GameFramework.UIUtility.ChangeButtonState(m_AllHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_FrontHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_MiddleHeroBtn, false);
            GameFramework.UIUtility.ChangeButtonState(m_BackHeroBtn, true);
            SetButtonArrowState(m_AllHeroBtn, false);
            SetButtonArrowState(m_FrontHeroBtn, false);
            SetButtonArrowState(m_MiddleHeroBtn, false);
            SetButtonArrowState(m_BackHeroBtn, true);
        }

}
