/*
 * Drives the floating HUD above one character: a bubble text, a second highlight text and an
 * optional health bar, each set to follow the character's "bind_hp" bone. The constructor wires
 * all three objects, and OnUpdate then ticks the health bar each frame. ShowHpBar opens a 1.2
 * second window in which the front slider tracks the owner's HP percent and the back slider eases
 * down toward it; after that the bar hides itself. Disable and Enable share a flag that stops the
 * bar from ticking or reappearing and switch the text objects off and on. The show calls also go
 * through canShowUI, which checks the battle UI switch and the owner's visibility.
 */
using UnityEngine;


namespace battle
{
    /// <summary>
    /// 士兵的一的吧UI
    /// </summary>
    public class UIUnit
    {
        /// <summary>
        /// 拥有者
        /// </summary>
        private Character m_Owner = null;

        /// <summary>
        /// 气泡文本
        /// </summary>
        private HUDText m_BubbleText = null;
        /// <summary>
        /// 特效文字
        /// </summary>
        private HUDText m_HeartBeatText = null;

        /// <summary>
        /// 气泡文本游戏对象
        /// </summary>
        private GameObject m_BubbleTxtObject = null;
        /// <summary>
        /// 特效文本游戏对象
        /// </summary>
        private GameObject m_HeartBeatTexObject = null;

        /// <summary>
        /// 生命条
        /// </summary>
        private GameObject m_HpBar = null;

        private GameObject m_HpBindPoint = null;

        /// <summary>
        /// 生命条的UI
        /// </summary>
        private UISlider m_HpSlider = null;

        /// <summary>
        /// 生命条的背景UI
        /// </summary>
        private UISlider m_HpBackSlider = null;

        /// <summary>
        /// 生命条的显示时间
        /// </summary>
        private float m_HpDisplayTime = 0.0f;

        /// <summary>
        /// 生命条的显示计数
        /// </summary>
        private float m_HpShowCount = 0.0f;

        /// <summary>
        /// True while a ShowHpBar window is running; updateHpBar does nothing while it is false.
        /// </summary>
        private bool m_IsShowingHp = false;

        /// <summary>
        /// 禁用UI的显示
        /// </summary>
        private bool m_IsDisableUI = false;

        /// <summary>
        /// flowUI and criticalUI are used without null checks during setup, and the owner must have
        /// a "bind_hp" bone; hpBar may be null, in which case no health bar is ever shown.
        /// </summary>
        public UIUnit(Character owner, GameObject flowUI, GameObject criticalUI, GameObject hpBar)
        {
            m_Owner = owner;
            m_BubbleTxtObject = flowUI;
            m_HeartBeatTexObject = criticalUI;
            m_HpBar = hpBar;
            m_IsDisableUI = false;
            // Runs after the fields are assigned because both init methods read m_Owner and the
            // three objects.
            initUnitFlowHpTxt(owner);
            initHpBar();
        }

        public void OnUpdate()
        {
            updateHpBar();
        }

        /// <summary>
        /// 初始化飘血
        /// </summary>
        private void initUnitFlowHpTxt(Character ch)
        {
            // 气泡文本
            m_BubbleTxtObject.name = "BubbleText";
            m_BubbleText = m_BubbleTxtObject.GetComponent<HUDText>();
            UIFollowTarget follow1 = m_BubbleTxtObject.AddComponent<UIFollowTarget>();
            // The bubble text follows the bone itself.
            follow1.target = m_Owner.UnitInfo.FindBoneByName("bind_hp");
            // 特效文本
            m_HeartBeatTexObject.name = "HeartBeatText";
            m_HeartBeatText = m_HeartBeatTexObject.GetComponent<HUDText>();
            UIFollowTarget follow2 = m_HeartBeatTexObject.AddComponent<UIFollowTarget>();
            Transform bindTrans = m_Owner.UnitInfo.FindBoneByName("bind_hp");
            // The highlight text gets its own anchor: a copy of the bone's object, placed under
            // the same parent, so it moves with the character at a fixed offset from the bubble
            // text.
            GameObject obj = GameObject.Instantiate(bindTrans.gameObject);
            obj.name = "Bind_HeartBeatPiovt";
            obj.transform.parent = bindTrans.parent;
            Vector3 pos = bindTrans.position;
            // The offset is in world space and is applied after parenting: for a bone at y = 2.0
            // the anchor lands at y = 1.3.
            obj.transform.position = new Vector3(pos.x, pos.y - 0.7f, pos.z);
            obj.transform.localScale = bindTrans.localScale;
            obj.transform.localRotation = bindTrans.localRotation;
            follow2.target = obj.transform;
        }

        /// <summary>
        /// 初始化生命条
        /// </summary>
        private void initHpBar()
        {
            // With no bar the sliders stay null; updateHpBar and ShowHpBar both return early on a
            // null bar, so they are never touched.
            if (m_HpBar == null)
                return;
            
            // UI的名字等于模型ID
            m_HpBar.name = "hp_" + m_Owner.ModelId;
            // 添加Follow
            UIFollowTarget follow = m_HpBar.AddComponent<UIFollowTarget> ();
            follow.target = m_Owner.UnitInfo.FindBoneByName ("bind_hp");
            // Slider
            m_HpSlider = m_HpBar.transform.Find ("UIBar").GetComponent<UISlider> ();
            m_HpBackSlider = m_HpBar.transform.Find("UIBar/UIBackBar").GetComponent<UISlider>();
            m_IsShowingHp = false;
            // Length in seconds of one display window, counted by m_HpShowCount in updateHpBar.
            m_HpDisplayTime = 1.2f;
            m_HpShowCount = 0f;
            // The bar starts hidden and only appears through ShowHpBar.
            m_HpBar.SetActive (false);
            //根据角色当前的正常血量来显示
            float value = m_Owner.fightForceControl.Data.HpPercent;
            // Both sliders start at the same value, so no trailing gap shows until HP changes.
            m_HpBackSlider.value = value;
            m_HpSlider.value = value;
        }

        /// <summary>
        /// 禁用UI
        /// </summary>
        public void Disable()
        {
            // Repeated calls do nothing until Enable clears the flag.
            if (m_IsDisableUI)
                return;
            m_IsDisableUI = true;
            if (m_HpBar)
                m_HpBar.SetActive(false);
            if(m_BubbleTxtObject)
                m_BubbleTxtObject.SetActive(false);
            if(m_HeartBeatTexObject)
                m_HeartBeatTexObject.SetActive(false);
        }

        /// <summary>
        /// 激活UI
        /// </summary>
        public void Enable()
        {
            // Enable turns only the texts back on; the health bar stays hidden until the next
            // ShowHpBar.
            if (!m_IsDisableUI)
                return;
            m_IsDisableUI = false;
            if(m_BubbleTxtObject)
                m_BubbleTxtObject.SetActive(true);
            if(m_HeartBeatTexObject)
                m_HeartBeatTexObject.SetActive(true);
        }

        /// <summary>
        /// 更新生命条
        /// </summary>
        private void updateHpBar()
        {
            if (m_IsDisableUI)
                return;
            if (!m_IsShowingHp || m_HpBar == null)
                return;
            // Elapsed time builds up each frame; once it passes 1.2 s the window ends, the counter
            // resets and the bar is hidden.
            m_HpShowCount += TimeHelper.GetSystemDeltaTime ();
            if (m_HpShowCount > m_HpDisplayTime) {
                m_HpShowCount = 0f;
                m_IsShowingHp = false;
                m_HpBar.SetActive (false);
                return;
            }
            // The front slider jumps straight to the current HP percent, and the back slider then
            // follows it.
            m_HpSlider.value = m_Owner.fightForceControl.Data.HpPercent;
            ChangeBackBar();
        }

        private void ChangeBackBar()
        {
            // The back slider closes a fixed share of the gap each call, a tenth while alive and a
            // fifth once dead. With back 0.8 and front 0.5 the gap is 0.3, so back becomes 0.77
            // alive or 0.74 dead, approaching but not reaching the front value.
            if (m_HpBackSlider.value >m_HpSlider.value) {
                if (m_Owner.IsDie()) {
                    m_HpBackSlider.value -= (m_HpBackSlider.value - m_HpSlider.value) / 5f;
                }
                else {
                    m_HpBackSlider.value -= (m_HpBackSlider.value - m_HpSlider.value) / 10f;
                }
            }
            else {
                // When HP rises or is equal, the back slider snaps up at once instead of easing.
                m_HpBackSlider.value = m_HpSlider.value;
            }

        }
        /// <summary>
        /// 显示气泡提示
        /// </summary>
        public void ShowBubbleTips(string tips, Color color)
        {
            if (!canShowUI())
                return;
            if (m_BubbleText == null)
                return;
            m_BubbleText.Add(tips, color, 0f);
        }

        /// <summary>
        /// 显示爆炸特效文字
        /// </summary>
        public void ShowHeartBeatText(string tips, Color color)
        {
            if (!canShowUI())
                return;
            if (m_HeartBeatText == null)
                return;
            m_HeartBeatText.ShowSpecialText(tips, color, 0f);
        }

        /// <summary>
        /// 显示生命条
        /// </summary>
        public void ShowHpBar()
        {
            if (!canShowUI())
                return;
            if (m_HpBar == null)
                return;
            // Resetting the counter means each call restarts the full 1.2 s window from that
            // moment.
            m_IsShowingHp = true;
            m_HpShowCount = 0f;
            // While disabled the window is still armed, but the bar stays inactive and updateHpBar
            // does not advance it.
            if (!m_IsDisableUI) {
                m_HpBar.SetActive (true);
            }
            if (m_HpSlider == null) {
                m_HpSlider = m_HpBar.transform.Find ("UIBar").GetComponent<UISlider> ();
                m_HpBackSlider = m_HpBar.transform.Find("UIBar/UIBackBar").GetComponent<UISlider>();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void OnDestroy()
        {
            // Unity's bool check on the object covers both a null field and an already destroyed
            // bar.
            if (m_HpBar)
                GameObject.Destroy(m_HpBar);
            m_HpBar = null;
            GameObject.Destroy(m_BubbleTxtObject);
            GameObject.Destroy(m_HeartBeatTexObject);
        }

        private bool canShowUI()
        {
            if (!UIBattleMgr.instance.IsUIBattleEnable)
                return false;
            // Uses the owner's bool conversion, so an owner that converts to false blocks every
            // show call.
            if (!m_Owner)
                return false;
            if (m_Owner.IsHide)
                return false;
            return true;
        }
    }
}
