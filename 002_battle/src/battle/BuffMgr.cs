/*******************************
**    Buffer控制，所有BUFFER的创建和销毁，这里是入口
********************************/
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// Owns every buff on one character, keyed by Buffer handles. It decides admission (immunity,
    /// then stacking rules), creates buffs through BuffFactory, and removes finished buffs during
    /// OnUpdate.
    /// </summary>
    public class BuffMgr 
    {
        /// <summary>
        /// Incremented per created handle, so two buffs with the same config id are still different
        /// keys. Buffer does not override Equals, so map lookups use reference identity anyway.
        /// </summary>
        private long _uuid;
        private Character _owner;
        private BuffCalculateControl _calculateControl;
        private DictionaryNoLeak <Buffer, BaseBuff> _bufferMap;
        /// <summary>
        /// Holds handles of invalid buffs found during Foreach so they are destroyed and removed
        /// only after the walk over the map ends.
        /// </summary>
        private List<Buffer> _tmpList = new List<Buffer>();
        public BuffMgr(Character parent) 
        {
            _owner = parent;
            _calculateControl = new BuffCalculateControl();
            _bufferMap = new DictionaryNoLeak<Buffer, BaseBuff>();
           
        }

        public BuffCalculateControl CalculateControl
        {
            get { return _calculateControl; }
        }

        /*
         * 添加BUFF，这里是入口，需要根据buffCfg工厂创建出不同类型的buff，并且处理buff的叠加，还有buff的过滤机制
         */
        public void AddBuffer(Character grantor, int bufferId, int level)
        {
            // Steps run in order: both configs must exist, then the type is resolved, an old
            // transform is cleared, the immunity filter runs, and the stacking rules decide. Only
            // then is a buff built, initialised and stored under a new handle.
            BufferEffect bufferEffectCfg = BuffCfgMgr.instance.GetBuffEffectById(bufferId);
            if (bufferEffectCfg == null) {
                UnityEngine.Debug.LogError(string.Format("[添加BUFF失败，BufferEffect配置不存在，请检查配置！BufferId = {0}]", bufferId));
                return;
            }
            
            BufferCfg bufferCfg = BuffCfgMgr.instance.GetBuffCfgById(bufferId, level);
            if (bufferCfg == null) {
                UnityEngine.Debug.LogError(string.Format("[添加BUFF失败，BufferCfg配置不存在，请检查配置！BufferId = {0}_{1}]", bufferId, level));
                return;
            }
            
            // Any integer converts, even one outside eBuffType; such a value reaches the factory,
            // which falls back to DEFAULT.
            eBuffType bufferType = (eBuffType)(int)System.Enum.ToObject(typeof(eBuffType), bufferCfg.Type);
            
            //Buffer转换技能前，取消旧技能
            if (bufferType == eBuffType.TRANSFORM)
            {
                // This runs before the immunity and stacking checks, so an existing transform is
                // cleared even when the new buff is then rejected.
                _owner.m_BuffMgr.DisableTransformBuffer();
            }
            
            //如果该BUFF属于角色免疫的状态（职业免疫），则不添加该BUFF
            if (HandlerBuffStatus(bufferCfg))
                return;

            //BUFF和BUFF叠加处理机制，如果本次添加BUFF不允许添加则退出
            if (HandlerBuffOverlapping(bufferCfg))
                return;
            
            //创建不同类型的BUFF对象
            BaseBuff baseBuff = BuffFactory.instance.BufferFactory(bufferType);

            if (baseBuff == null)
                return;
            
            baseBuff.Init(grantor, _owner, bufferCfg, bufferEffectCfg, level, bufferType);

            _bufferMap.AddKeyValue(CreateBuffer(bufferCfg.Id), baseBuff);
        }

        //移除指定的BUFF，还要处理BUFF叠加数量
        public void RemoveBuffer(Buffer buffer, BufferCfg buffCfg)
        {
            // An ADDING buff with more than one stack loses one stack and stays. Otherwise the
            // buff is disabled, but its entry leaves the map only when OnUpdate finds it invalid.
            if (!_bufferMap.ContainsKey(buffer)) {
                return;
            }

            // An out-of-range stacking type logs and leaves the buff untouched.
            if (buffCfg.OverlappingType >= (int)eBuffOverlappingType.MAX) {
                UnityEngine.Debug.LogError(string.Format("[不存在该BUFF叠加类型！叠加类型 = {0}, BuffID = {1}]", buffCfg.OverlappingType, buffCfg.Id));
                return;
            }

            eBuffOverlappingType overlappingType = (eBuffOverlappingType)buffCfg.OverlappingType;

            if (overlappingType == eBuffOverlappingType.ADDING && _bufferMap.GetValueByKey(buffer).GetAddingOverlappingCount() > 1) {
                _bufferMap.GetValueByKey(buffer).RemoveOverlapping();
                return;
            }
            _bufferMap.GetValueByKey(buffer).DisableBuffer();
        }

        //重置BUFF
        public void ResetBuffer(Buffer buffer) {
            if (!_bufferMap.ContainsKey(buffer)) {
                return;
            }
            _bufferMap.GetValueByKey(buffer).ResetTime();
        }

        //创建BUFF对象，会保存该BUFF的相关信息
        private Buffer CreateBuffer(string buffId)
        {
            Buffer buffer = new Buffer(buffId, _uuid);
            _uuid++;
            return buffer;
        }

        /**
         * BUFF叠加类型处理，并且返回BUFF添加过滤机制
         */
        private bool HandlerBuffOverlapping(BufferCfg buffCfg) {
             // A true result blocks the new instance. Example with max 3: INDEPENDENT blocks at 3
             // existing and allows at 2. ADDING never adds a second instance but stacks onto the
             // first, passing whether the cap is already reached. REPLACE disables every existing
             // copy and then allows the new one. Any other in-range type is allowed.
             if (buffCfg.OverlappingType >= (int)eBuffOverlappingType.MAX) {
                UnityEngine.Debug.LogError(string.Format("[不存在该BUFF叠加类型！叠加类型 = {0}, BuffID = {1}]", buffCfg.OverlappingType, buffCfg.Id));
                return true;
            }

            //当前BUFF所属的叠加类型
            eBuffOverlappingType overlappingType = (eBuffOverlappingType)buffCfg.OverlappingType;

            //当前存在的同类型BUFF的信息
            BufferOutput bufferOutput;
            // bufferOutput is filled on every call, even when the count is zero.
            int overlappingCount = GetBufferOverlappingCount(out bufferOutput, buffCfg);

            //如果该类型BUFF不存在
            if (overlappingCount <= 0)
                return false;

            //不可叠加
            if (overlappingType == eBuffOverlappingType.NONE) 
                return true;

            //独立叠加
            if (overlappingType == eBuffOverlappingType.INDEPENDENT) {

                //对象叠加数量超出限制
                if (overlappingCount >= buffCfg.OverlappingMaxCount)
                    return true;
                return false;
            }

            //叠加
            if (overlappingType == eBuffOverlappingType.ADDING) {
                // ADDING keeps one instance per id, so the first match carries the whole stack.
                Buffer preBuffer = bufferOutput.buffers[0];
                //超出最大叠加数量，不需要玩家的属性进行修改相关的计算
                bool overlappingMaxCount = overlappingCount >= buffCfg.OverlappingMaxCount;
                
                _bufferMap.GetValueByKey(preBuffer).AddingOverlapping(overlappingMaxCount);
                return true;
            }

            //覆盖
            if (overlappingType == eBuffOverlappingType.REPLACE) {
                for (int i = 0; i < bufferOutput.buffers.Count; i++) {
                    //销毁BUFF
                    DisableBuffer(bufferOutput.buffers[i]);
                }
                return false;
            }
            return false;
        }

        //获取指定BUFFER的叠加数量
        public int GetBufferOverlappingCount(out BufferOutput output, BufferCfg bufferCfg) {
            
            // For ADDING the result is the first instance's stack count; for all other types it is
            // the number of map entries with this id. Entries still in the map are counted
            // whatever their state, including disabled ones not yet removed by OnUpdate.
            output = GetBufferWithId(bufferCfg.Id);  
        
            eBuffOverlappingType overlappingType = (eBuffOverlappingType)bufferCfg.OverlappingType;


            //如果该BUFF类型为叠加，实际叠加数量为buffer.AddingOverlappingCount
            if (overlappingType == eBuffOverlappingType.ADDING && output.buffers.Count > 0) {
                Buffer preBuffer = output.buffers[0];
                return _bufferMap.GetValueByKey(preBuffer).GetAddingOverlappingCount();
            }
            
            return output.buffers.Count;
        }

        //获取指定ID的BUFFER，返回BUFF的信息
        public BufferOutput GetBufferWithId(string buffId) {
            // A linear scan over all buffs on this character; the result list is empty when
            // nothing matches.
            BufferOutput output = new BufferOutput();

            output.buffers = new List<Buffer>();

            _bufferMap.Foreach((key, value) => {

                if (buffId.Equals(key.GetBufferId()))
                {
                    output.buffers.Add(key);
                }
            });

            return output;
        }

        //过滤机制，主要是过滤该角色受到的BUFF
        private bool HandlerBuffStatus(BufferCfg buffCfg)
        {
            // Each GROUP_IMMUNE status carries a bitmask as a string. Any shared bit with the
            // buff's Group makes it immune: param "6" and group 2 give 6 & 2 = 2, so immune. An
            // unparsable param becomes 0 and never matches.
            bool isImmune = false;
         
            if (_owner.statusControl.IsGroupImmune())
            {
                List<RoleStatus> immuneList = _owner.statusControl.GetStatusList(RoleStatusEnum.GROUP_IMMUNE);
                for (int i = 0; i < immuneList.Count; i++)
                {
                    int groupValue = 0;
                    int.TryParse((string)immuneList[i].Param, out groupValue);
                    if((groupValue & buffCfg.Group) > 0)
                    {
                        isImmune = true;
                    }
                }
            }
            
            return isImmune;
        }

        //更新BUFF，BUFFER的逻辑在Update里面
        public void OnUpdate()
        {
            
            // Invalid buffs are only collected here and get no update. They are destroyed and
            // removed after the walk, and the scratch list is cleared so it can be reused next
            // tick.
            _bufferMap.Foreach((key, value) => {
                if (value.IsInvalid())
                {
                    _tmpList.Add(key);
                    return;
                }
                value.OnUpdate();
                
            });
            for (int i = 0; i < _tmpList.Count; i++)
            {
                Buffer buffer = _tmpList[i];
                _bufferMap.GetValueByKey(buffer).OnDestroy();
                _bufferMap.RemoveKeyValue(buffer);
            }
            _tmpList.Clear();

        }

        //是否有BUFF
        public bool IsEmpty()
        {
            return _bufferMap.Count == 0;
        }

        //禁用该角色身上所有BUFF
        public void DisableAllBuffers() {
            // Disabling does not remove entries; they leave the map on a later OnUpdate.
            _bufferMap.Foreach((key, value) => {
                value.DisableBuffer();
            });
        }

        //解除驱散的BUFFER
        public void DisableDispelBuffers()
        {
            _bufferMap.Foreach((key, value) => {
                // A nonzero IsCancel marks a buff as removable by dispel.
                if (value.GetBufferCfg().IsCancel != 0)
                {
                    value.DisableBuffer();
                }
            });
        }

        //解除群组类型的BUFFER
        public void DisableGroupBuffers(int group)
        {
            _bufferMap.Foreach((key, value) => {
                // Bitmask match as in HandlerBuffStatus: any shared bit disables the buff.
                if ((group & value.GetBufferCfg().Group) > 0)
                {
                    value.DisableBuffer();
                }
            });
        }

        //解除指定的BUFF
        public void DisableBuffer(Buffer buffer) {
            if (!_bufferMap.ContainsKey(buffer)) {
                return;
            }
            _bufferMap.GetValueByKey(buffer).DisableBuffer();
        }

        //变身BUFFER需要销毁之前的变身BUFF
        public void DisableTransformBuffer()
        {
            // If several transform buffs exist, only the last one visited is cleared, and through
            // ClearBuffer rather than DisableBuffer.
            BaseBuff bufffind = null;
            _bufferMap.Foreach((buffer, basebuff) =>
            {
                eBuffType bufferType = basebuff.GetBuffType();
                if (bufferType == eBuffType.TRANSFORM)
                {
                    bufffind = basebuff;
                }
            });

            if (bufffind != null)
            {
                bufffind.ClearBuffer();
            }
        }
        
    }

}
