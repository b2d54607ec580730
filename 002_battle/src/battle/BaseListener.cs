/*
 * Base class for config-driven battle listeners. InitWithCfg stores the config and creation data,
 * parses the accepted trigger types from the config's triggerType string, reads the lifecycle
 * mode, then calls the subclass hook InitData. HandleTriggerDataEvent passes an event to
 * HandleData only when its type is in that parsed list. Update counts time for time-limited
 * listeners. An exception in either hook, or an expired time limit, marks the listener invalid;
 * from then on it ignores events, and IsInvalid reports it so ListenerControl can drop it.
 */
using battle;
using CONFIG_battle;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public abstract class BaseListener
    {
        /// <summary>
        /// Read-only bundle of the owning character, skill id and level given at creation;
        /// subclasses read it through _inputData, for example Level when looking up buff configs.
        /// </summary>
        public class InputData
        {
            private Character _owner;
            private string _skillId;
            private int _level;

            public InputData(Character owner,string skillId,int level)
            {
                _owner = owner;
                _skillId = skillId;
                _level = level;
            }

            public Character Owner
            {
                get
                {
                    return _owner;
                }
            }

            public string SkillId
            {
                get
                {
                    return _skillId;
                }
            }

            public int Level
            {
                get
                {
                    return _level;
                }
            }

        }

        protected ListenerCfg _cfg;
        protected InputData _inputData;
        protected List<eTriggerDataType> _triggerDataTypeList;
        
        private eListenerlifeCycle _lifeCycleType;
        private float _lifeCycleTime;

        /// <summary>
        /// Set by a failing hook or an expired time limit; only InitWithCfg clears it again.
        /// </summary>
        private bool _isInvalid = false;

        

        protected BaseListener()
        {
            
        }
        
        public void InitWithCfg(ListenerCfg cfg, InputData inputData)
        {
            _isInvalid = false;

            _cfg = cfg;
            _inputData = inputData;
            // The trigger-type parse and the lifeCycle cast run before the try block, so an
            // exception here reaches the caller instead of marking the listener invalid.
            _triggerDataTypeList = ListenerUtil.StringParseToEnumList(_cfg.triggerType);
            _lifeCycleType = (eListenerlifeCycle)_cfg.lifeCycle;

            
            try
            {
                InitData();
            }
            catch (Exception e)
            {
                _isInvalid =true;
                Debug.LogError(string.Format("[侦听器初始化数据错误，请检查配置！配置表ID：{0}]\n错误信息：{1}", _cfg.id, e.ToString()));
            }
        }

        public void HandleTriggerDataEvent(TriggerDataEvent dataEvent)
        {
            if(_isInvalid)
            {
                return;
            }

            if (!_triggerDataTypeList.Contains(dataEvent.Type))
            {
                return;
            }

            try
            {
                HandleData(dataEvent);
            }
            catch (Exception e)
            {
                _isInvalid = true;
                Debug.LogError(string.Format("[侦听器派发数据错误，请检查配置！配置表ID：{0}]\n错误信息：{1}", _cfg.id, e.ToString()));
            }
            
        }

        /// <summary>
        /// Only TIME_LIMIT listeners age; FOREVER and any other lifecycle value leave the listener
        /// alone. Example with lifeCycleTime 1.0 and delta 0.4: the total goes 0.4, 0.8, 1.2 over
        /// three calls, and the fourth call sets invalid.
        /// </summary>
        public void Update(float delta)
        {
            if (_lifeCycleType == eListenerlifeCycle.FOREVER)
            {
                return;
            }
            // The limit is checked before delta is added, so expiry is noticed one call after the
            // total passes the limit.
            if (_lifeCycleType == eListenerlifeCycle.TIME_LIMIT)
            {
                if (_lifeCycleTime >= _cfg.lifeCycleTime)
                {
                    _isInvalid = true;
                }
                else
                {
                    _lifeCycleTime += delta;
                }
            }
        }

        public bool IsInvalid()
        {
            return _isInvalid;
        }

        /// <summary>
        /// Hook for parsing _cfg.arguments; an exception here marks the listener invalid.
        /// </summary>
        protected virtual void InitData()
        {

        }

        /// <summary>
        /// Receives only events whose type is in _triggerDataTypeList; an exception here marks the
        /// listener invalid.
        /// </summary>
        protected virtual void HandleData(TriggerDataEvent dataEvent)
        {

        }
    }

 }
