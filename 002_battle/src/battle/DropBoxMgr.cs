/*
 * A lazily created singleton that assigns stage items to monsters and turns drops into reward
 * boxes. RandDropItem spreads BattleInfo's item list over the monster groups: part goes by weight
 * through dropBoxRull, the rest to random monsters, and all of it is written into each monster's
 * dropItemList. AddDrop spawns DropBox objects for a unit, OnUpdate advances them each frame and
 * removes the expired ones. The FINISH battle event credits every unclaimed box through
 * ResultAllDropItem, and ReduceDrop subtracts rewards from the result data and the UI counters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using battle;
using CONFIG_battle;
using GameFramework;
namespace battle
{
    public class DropBoxMgr
    {
        /// <summary>
        /// Created on the first read of instance; its constructor registers the FINISH handler, so
        /// that happens once per created instance.
        /// </summary>
        protected static DropBoxMgr _instance;

        List<DropBox> m_DropBoxList = new List<DropBox>();
        List<DropBox> boxRemovedList = new List<DropBox>();
        /// <summary>
        /// Drop lists keyed by unit UUID; AddDropItems replaces any earlier list for the same UUID,
        /// and AddDrop(Character) consumes the entry and removes it.
        /// </summary>
        Dictionary<string, Dictionary<int, int>> _dropItemDic = new Dictionary<string, Dictionary<int, int>>();

        List<TagItemInfo> m_DropItemList = new List<TagItemInfo>();

        DropBoxMgr()
        {
            BattleEventRegisterControl.NotCancelRegister(((BattleEvent)BattleEvent.FINISH).ToString(), 
            (arg1, arg2) =>
            {
                // 战斗结束，未拾取掉落到英雄身上
                ResultAllDropItem();
            });
        }

        public static DropBoxMgr instance
        {
            get {
                if (_instance == null)
                {
                    _instance = new DropBoxMgr();
                }
            
                return _instance;
            }
        }

        public void AddDropItems(string uuid, Dictionary<int, int> dropItemList)
        {
            _dropItemDic[uuid] = dropItemList;
        }

        public int GetDropItemsCount(string uuid)
        {
            if (string.IsNullOrEmpty(uuid))
                return 0;

            if (_dropItemDic.ContainsKey(uuid))
            {
                return _dropItemDic[uuid].Count;
            }

            return 0;
        }

        /// <summary>
        /// Spawns one box per entry in the unit's list, each built with type 0, id 0 and count 1; a
        /// list of 3 entries gives 3 boxes, each told dropCount 3.
        /// </summary>
        public void AddDrop(Character unit)
        {
            if (!_dropItemDic.ContainsKey(unit.UUID))
                return;

            string fxPath = "Assets/Effect/Prefab/Common/fx_Boss_die.prefab";
            GameObject go = Pools.CreateFromBattlePool(fxPath);
            go.transform.position = unit.UnitInfo.FindBoneByName("hit").position;

            for (int i = 0; i < _dropItemDic[unit.UUID].Count; ++i)
            {
                Dictionary<int, int> itemList = _dropItemDic[unit.UUID];

                DropBox box = new DropBox();
                box.Init(unit, itemList.Count, 0, 1);
                m_DropBoxList.Add(box);
            }

            _dropItemDic.Remove(unit.UUID);
        }

        /// <summary>
        /// dropItem has the form weight|boxCount|itemId|itemCount, and the first part is passed as
        /// the type. "2|3|1001|5" creates three type-2 boxes, each crediting 5 of item 1001 with
        /// dropCount 3. A missing or non-integer part throws.
        /// </summary>
        public void AddDrop(Character unit, string dropItem)
        {
            if (string.IsNullOrEmpty(dropItem))
                return;

            string[] list = dropItem.Split('|');
            int weight = int.Parse(list[0]);
            int boxCount = int.Parse(list[1]);
            int itemId = int.Parse(list[2]);
            int itemCount = int.Parse(list[3]);

            for (int i = 0; i < boxCount; ++i)
            {
                AddDrop(unit, weight, itemId, itemCount, boxCount);
            }
        }

        public void AddDrop(Character unit, int type, int id, int count, int dropCount = 1)
        {
            DropInfo info = new DropInfo(type, id, count);

            DropBox box = new DropBox();
            box.Init(unit, info, dropCount);
            m_DropBoxList.Add(box);
        }

        /// <summary>
        /// Passes the negated count so the same AddDropItemData call removes rewards; coin and item
        /// receive what ReduceDropCount then applies to the UI.
        /// </summary>
        public void ReduceDrop(int type, int id, int count)
        {
            int coin = 0;
            int item = 0;
            ResultDataControl.GetMode().AddDropItemData(id, -count, ref coin, ref item);
            UIBattleMgr.instance.ReduceDropCount(coin, item);
        }

        /// <summary>
        /// Same as the count overload, but passes a negated fraction to the float overload of
        /// AddDropItemData.
        /// </summary>
        public void ReduceDrop(int type, int id, float percent)
        {
            int coin = 0;
            int item = 0;
            ResultDataControl.GetMode().AddDropItemData(id, -percent, ref coin, ref item);
            UIBattleMgr.instance.ReduceDropCount(coin, item);
        }

        /// <summary>
        /// 掉落道具的分配
        /// </summary>
        /// <param name="battleMonsterList"></param>
        public void RandDropItem(ref Dictionary<int, List<BattleMonsterData>> battleMonsterList)
        {
            // The item list is taken from BattleInfo even when there are no monsters to give it
            // to.
            m_DropItemList = BattleInfo.Instance.m_ItemList;

            if (battleMonsterList == null || battleMonsterList.Count == 0)
            {
                return;
            }

            // The proportion comes from the first monster under key 0; a missing key 0 or an empty
            // first list throws.
            BattleMonsterData firstMonster = battleMonsterList[0][0];

            // boxMin is proportion times item count rounded up: 0.3 with 10 items gives 3 items
            // dealt by weight. Items from index boxMin onward go to random monsters.
            if (firstMonster != null)
            {
                //按比例计算按权重分配的宝箱数
                int boxMin = (int)Math.Ceiling((double)firstMonster.monster.proportion * m_DropItemList.Count);

                //先按权重分配给怪物，剩余的再随机掉落
                if (boxMin > 0)
                {
                    dropBoxRull(battleMonsterList, boxMin);
                }

                //剩余的怪物随机掉落
                for (int i = 0, len = m_DropItemList.Count - boxMin; i < len; i++)
                {
                    if (m_DropItemList.Count < boxMin + i)
                        continue;

                    TagItemInfo twi = m_DropItemList[boxMin + i];

                    // Keys are used as indexes 0 to Count-1, so the groups must be keyed
                    // contiguously from 0; the int Random.Range excludes its upper bound.
                    int bmIndex = UnityEngine.Random.Range(0, battleMonsterList.Keys.Count);
                    int i2 = UnityEngine.Random.Range(0, battleMonsterList[bmIndex].Count);
                    BattleMonsterData fMonster = battleMonsterList[bmIndex][i2];
                    boxAddForMonster(fMonster, twi);
                }
            }
        }

        /// <summary>
        /// 按权重分配宝箱，权重越高，分得越多
        /// </summary>
        /// <param name="battleMonsterList"></param>
        /// <param name="boxNum"></param>
        private void dropBoxRull(Dictionary<int, List<BattleMonsterData>> battleMonsterList, int boxNum)
        {
            // wNul ends as the highest positive weight and wNum as the sum of positive weights;
            // monsters whose weight is 0 or below take no part.
            int wNul = 0;

            int wNum = 0;

            List<BattleMonsterData> l = new List<BattleMonsterData>();

            foreach (KeyValuePair<int, List<BattleMonsterData>> kvp in battleMonsterList)
            {
                for (int i = 0; i < kvp.Value.Count; ++i)
                {
                    BattleMonsterData monsterData = kvp.Value[i];
                    if (monsterData.monster.weight > 0)
                    {
                        //最大值
                        if (monsterData.monster.weight > wNul)
                        {
                            wNul = monsterData.monster.weight;
                        }

                        l.Add(monsterData);

                        //权重总值
                        wNum += monsterData.monster.weight;
                    }
                }
            }

            if (l.Count <= 0)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "copyId:{0},iproportion >0,but weight=0,why?", BattleInfo.Instance.CopyID);
                return;
            }


            int rul = 0;
            int bNum;
            int j = 0;

            List<BattleMonsterData> mArr = new List<BattleMonsterData>();

            // Each weighted monster takes floor(weight / total * boxNum) items in list order, with
            // j running through the list across monsters. Weights 3 and 1 with boxNum 3 give
            // floor(2.25)=2 and floor(0.75)=0, so rul=2 and 1 remains.
            for (int i = 0; i < l.Count; i++)
            {
                var monster = l[i];

                if (monster.monster.weight == wNul)
                {
                    mArr.Add(monster);
                }

                //计算每个怪物掉落的宝箱数
                bNum = (int)Math.Floor((double)monster.monster.weight / wNum * boxNum);

                rul += bNum;

                for (int k = 0; k < bNum; k++)
                {
                    if (m_DropItemList.Count < j)
                        continue;

                    TagItemInfo twi = m_DropItemList[j];
                    boxAddForMonster(monster, twi);
                    j++;
                }
            }

            //带权重的怪物掉落的宝箱小于总数，多余的给权重最高的怪物
            if (rul < boxNum)
            {
                //计算可以给每个权重最高的怪一样多
                bNum = (boxNum - rul) / mArr.Count;

                // bNum is now the remainder split evenly among the top-weight monsters and dealt
                // round-robin: remainder 4 with 2 top monsters gives 2 each. A remainder smaller
                // than their count gives 0, and the else branch hands all of it to one random top
                // monster.
                if (bNum > 0)
                {
                    for (int i = 0; i < mArr.Count * bNum; ++i)
                    {
                        if (m_DropItemList.Count < j)
                            continue;

                        TagItemInfo dropItem = m_DropItemList[j];
                        boxAddForMonster(mArr[i % mArr.Count], dropItem);
                        j++;
                    }
                }
                else
                {
                    int randomMonsterIndex = UnityEngine.Random.Range(0, mArr.Count);
                    BattleMonsterData monster = mArr[randomMonsterIndex];

                    for (int i = 0, len = boxNum - rul; i < len; i++)
                    {
                        if (m_DropItemList.Count < j + i)
                            continue;

                        TagItemInfo twi = m_DropItemList[i+j];
                        boxAddForMonster(monster, twi);
                    }
                }
            }
        }

        //把掉落物品加到怪物身上
        private void boxAddForMonster(BattleMonsterData battleMonster, TagItemInfo item)
        {
            // Counts for the same item id are summed: two assignments of item 1001 with 1 each
            // leave 1001 at 2.
            if (!battleMonster.dropItemList.ContainsKey(item.itemID))
            {
                battleMonster.dropItemList.Add(item.itemID, item.itemNum);
            }
            else
            {
                int itemTemp = battleMonster.dropItemList[item.itemID];
                itemTemp += item.itemNum;
                battleMonster.dropItemList[item.itemID] = itemTemp;
            }
        }

        //处理宝箱下落弹起动画
        public void OnUpdate()
        {
            // Expired boxes are collected during the loop and removed afterwards, so the list is
            // not changed while it is being indexed. Hidden boxes are skipped, expiry included.
            for (int i = 0; i < m_DropBoxList.Count; i++)
            {
                DropBox box = m_DropBoxList[i];
                if (box.IsHide)
                    continue;

                if (box.IsExpired)
                {
                    boxRemovedList.Add(box);
                    box.OnDestroy();
                }
                else
                {
                    box.OnUpdate();
                }
            }
			
            if (boxRemovedList.Count > 0)
            {
                for (int i = 0; i < boxRemovedList.Count; i++)
                {
                    m_DropBoxList.Remove(boxRemovedList[i]);
                }

                boxRemovedList.Clear();
            }
		}

        /// <summary>
        /// Releases each box's pooled objects but keeps the boxes in the list; the next OnUpdate
        /// sees IsExpired, calls OnDestroy and removes them.
        /// </summary>
        public void DestroyAllBox()
        {
            for (int i = 0; i < m_DropBoxList.Count; ++i)
            {
                m_DropBoxList[i].ForceDestroy();
            }
        }

        /// <summary>
        /// Each box's m_IsResult flag keeps a box that was already collected from being credited a
        /// second time.
        /// </summary>
        private void ResultAllDropItem()
        {
            for (int i = 0; i < m_DropBoxList.Count; ++i)
            {
                m_DropBoxList[i].ResultDropItem();
            }
        }
    }
}
