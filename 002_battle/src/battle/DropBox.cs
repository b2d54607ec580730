/*
 * Drives one dropped reward box from spawn to collection. Init reads the Drop config for the drop
 * type, places or finds the box model, and starts a ParabolaMove whose finish callback plays the
 * open animation and schedules PickupBox 1.5 seconds later. PickupBox spawns a fly effect in UI
 * space that tweens to the chest icon. OnPickupFinished then marks the box expired, credits the
 * reward once through ResultDropItem and shows the gain effect. The manager calls OnUpdate each
 * frame until IsExpired is true, then OnDestroy, while ForceDestroy releases every pooled object
 * at once; DropInfo carries the type, id and count of one drop.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using CONFIG_battle;
using System;

namespace battle
{
    /// <summary>
    /// isGain and IsExpired only ever go from false to true after InitData, so the pickup step and
    /// the finish step each run at most once per box.
    /// </summary>
    public class DropBox
    {
		public string BoxPath;
		public string BoxEffectPath;
		public string FlyEffectPath;
		public string GainEffectPath;

		GameObject m_Box;
        GameObject m_BoxFlyEffect;
        GameObject endEffect;
        ParabolaMove m_ParabolaMove;
        float m_AutoGainCount = 0f;
        float m_GainDuration;
        float m_Duration;
        bool isGain = false;
        bool isStartFly = false;
        float m_OpenCount = 0f;
        int m_UnitModelId = 0;
        Vector3 m_targetPosition;
        /// <summary>
        /// True when BoxPath names a prefab: the box then comes from the battle pool and must go
        /// back to it. Otherwise the box is an existing object on the unit and is only hidden.
        /// </summary>
        bool m_canReleaseModelRes;

        private bool m_IsExpired = false;
        public bool IsExpired 
        {
            get { return m_IsExpired; }
            set { m_IsExpired = value; }
        }

        /// <summary>
        /// Keeps ResultDropItem from crediting twice when both OnPickupFinished and the manager's
        /// battle-end pass call it.
        /// </summary>
        private bool m_IsResult = false;

        /// <summary>
        /// While true, the manager's OnUpdate skips this box entirely, including expiry cleanup.
        /// </summary>
        bool m_IsHide;
        public bool IsHide
        {
            get { return m_IsHide; }
            set { m_IsHide = value; }
        }

        DropInfo _dropInfo;
        List<float> _dropRange;

        public void Init(Character unit, DropInfo info, int dropCount)
        {
            _dropInfo = info;

            InitConfig();
            InitData(unit, dropCount);
        }

        /// <summary>
        /// Builds a DropInfo of type 1, so InitConfig reads the Drop row keyed "1".
        /// </summary>
        public void Init(Character unit, int dropCount, int id, int itemCount)
        {
            _dropInfo = new DropInfo(1, id, itemCount);

            InitConfig();
            InitData(unit, dropCount);
        }

        /// <summary>
        /// Looks up the Drop config by the type as a string. cfg.range is a '|'-separated list of
        /// floats, so "1.5|3" becomes [1.5, 3] for ParabolaMove; float.Parse throws on any empty or
        /// non-numeric entry.
        /// </summary>
        void InitConfig()
        {
            string idstr = _dropInfo.type.ToString();
            var cfg = CONFIG_battle.Drop.GetByKey(idstr);
            BoxPath = cfg.modelPath;
            FlyEffectPath = cfg.flyPath;
            GainEffectPath = cfg.gainPath;
            m_GainDuration = cfg.flyDuration;

            _dropRange = new List<float>();
            string[] list = cfg.range.Split('|');
            for (int i = 0; i < list.Length; i++)
            {
                _dropRange.Add(float.Parse(list[i]));
            }
        }

        void InitData(Character unit, int dropCount)
        {
            // The suffix check decides between taking a new pooled instance at the unit's position
            // and using an object found by path on the unit's GameObject.
            m_canReleaseModelRes = (BoxPath.EndsWith(".prefab"));
            if (m_canReleaseModelRes)
            {
                m_Box = Pools.CreateFromBattlePool(BoxPath);
                m_Box.name = unit.ModelId + "_dropbox";
                m_UnitModelId = unit.ModelId;
                m_Box.transform.position = unit.transform.position;
            }
            else {
                m_Box = unit.gameObject.FindCom(BoxPath);
            }

            SoundManager.Instance.PlayEffectSound(ICfgHelper<SoundEffectCfgHelper, SoundEffectPathCfg>.instance.GetPath("10053"));

            // The optional open-effect child is hidden now and enabled when the arc ends; whether
            // it exists also decides whether the open animation is played.
            Transform trOpen = m_Box.transform.FindChild("fx_500013_open");
            if (trOpen)
            {
                trOpen.gameObject.SetActive(false);
            }

            m_AutoGainCount = 0f;
            m_ParabolaMove = new ParabolaMove(6f, 20f, dropCount, _dropRange);
            m_ParabolaMove.Init(unit, m_Box);

            m_ParabolaMove.SetTargetPos(unit, m_Box, unit.UnitInfo.FindBoneByName("hit").position, unit.transform.position.y);
            // Runs when the arc finishes and schedules PickupBox 1.5 seconds later, so the opened
            // box stays visible before it flies to the UI.
            m_ParabolaMove.actionMoveFinish = () => {
                if (trOpen)
                {
                    m_Box.GetComponent<Animator>().Play("open");

                    trOpen.gameObject.SetActive(true);
                }
                float delaytime = 1.5f;
                MultiTasks.AsynUITask.Run(delaytime, () => {
                    PickupBox();
                }, null);
            };

            // Resets the gates so that OnUpdate advances the arc and PickupBox can run.
            IsExpired = false;
            isGain = false;
            isStartFly = true;
            m_OpenCount = 0f;

            IsHide = false;
        }

        /// <summary>
        /// Stops advancing the arc once the box is picked up or expired.
        /// </summary>
        public void OnUpdate()
        {
            if (IsExpired || isGain)
                return;

            if (m_ParabolaMove == null)
                return;

            m_ParabolaMove.OnUpdate();
        }

        /// <summary>
        /// isGain makes a second call, such as the delayed call after a direct pickup, do nothing.
        /// </summary>
        public void PickupBox()
        {
            if (isGain) return;
            isGain = true;
            if (m_Box != null)
            {
                m_BoxFlyEffect = Pools.CreateFromBattlePool(FlyEffectPath);
                UIBattleMgr.instance.AddUIChild(m_BoxFlyEffect);
                m_BoxFlyEffect.name = m_UnitModelId + "_flybox";

                Camera cam = Camera.main;
                if (cam == null)
                    cam = CameraMgr.Instance.GetMainCamera();

                // Projects the box to screen coordinates with the scene camera, then back to world
                // space with the UI camera, so the fly effect starts where the box appears on
                // screen.
                Vector3 screenPosition = cam.WorldToScreenPoint(m_Box.transform.position);
                Vector3 worldPosition = UICamera.currentCamera.ScreenToWorldPoint(screenPosition); ;
                m_BoxFlyEffect.transform.position = worldPosition;

                // Without the drop-box UI item there is no tween, and the pickup finishes at once.
                GameObject go = UIBattleMgr.instance.GetUIItemDropBox();
                if (go)
                {
                    Vector3 vec = go.transform.localPosition + UIUtility.FindDeepChild(go.transform, "icon_chest").localPosition;
                    var tp = TweenPosition.Begin(m_BoxFlyEffect, 0.5f, vec);
                    EventDelegate.Set(tp.onFinished, OnPickupFinished);

                    SoundManager.Instance.PlayEffectSound(ICfgHelper<SoundEffectCfgHelper, SoundEffectPathCfg>.instance.GetPath("10008"));
                }
                else
                    OnPickupFinished();
            }

            // The box model is released to the pool or hidden right away, while the fly effect
            // goes on.
            if (m_Box)
            {
                if (m_canReleaseModelRes)
                {
                    Pools.DeleteFromBattlePool(m_Box);
                    m_Box = null;
                }
                else
                {
                    m_Box.SetActive(false);
                }
			}
        }

        /// <summary>
        /// Setting IsExpired makes this run once, and it also tells the manager to call OnDestroy
        /// and remove the box on its next update.
        /// </summary>
        void OnPickupFinished()
        {
            if (IsExpired) return;

            IsExpired = true;
            ResultDropItem();

            endEffect = Pools.CreateFromBattlePool(GainEffectPath, UIManager.Instance.UIRoot.gameObject, true, true);
            GameObject go = UIBattleMgr.instance.GetUIItemDropBox();
            if (go)
            {
                endEffect.transform.localPosition = go.transform.localPosition + UIUtility.FindDeepChild(go.transform, "icon_chest").localPosition;
            }
        }

        /// <summary>
        /// AddDropItemData fills addCoin and addItem for this id and count, and those amounts
        /// update the battle UI counters.
        /// </summary>
        public void ResultDropItem()
        {
            if (m_IsResult)
                return;
            m_IsResult = true;
        
            int addCoin = 0;
            int addItem = 0;
            ResultDataControl.GetMode().AddDropItemData(_dropInfo.id, _dropInfo.count, ref addCoin, ref addItem);
            UIBattleMgr.instance.AddDropCount(addCoin, addItem);
        }

        /// <summary>
        /// Stops and releases only the fly effect; PickupBox has already released or hidden the box
        /// model.
        /// </summary>
        public void OnDestroy()
        {
			if (GameObjectHelper.notNull(m_BoxFlyEffect))
			{
				if (m_BoxFlyEffect.GetComponent<ParticleSystem>())
					m_BoxFlyEffect.GetComponent<ParticleSystem>().Stop();
			
				Pools.DeleteFromBattlePool(m_BoxFlyEffect);
			}

			m_BoxFlyEffect = null;
        }

		/// <summary>
		/// Sets IsExpired first so that a pending OnPickupFinished does nothing. A box that is not
		/// a prefab never came from the pool, so it is not released here.
		/// </summary>
		public void ForceDestroy()
		{
			IsExpired = true;

			if (GameObjectHelper.notNull(m_Box) && m_canReleaseModelRes)
				Pools.DeleteFromBattlePool(m_Box);

			if (GameObjectHelper.notNull(m_BoxFlyEffect))
				Pools.DeleteFromBattlePool(m_BoxFlyEffect);

			if (GameObjectHelper.notNull(endEffect))
				Pools.DeleteFromBattlePool(endEffect);

			m_Box = null;
			m_BoxFlyEffect = null;
			endEffect = null;
		}
    }

    /// <summary>
    /// type selects the Drop config row; id and count are the reward credited on pickup.
    /// </summary>
    public class DropInfo
    {
        public int type;
        public int id;
        public int count;

        public DropInfo(int type, int id, int count)
        {
            this.type = type;
            this.id = id;
            this.count = count;
        }
    }
}
