/*
 * Plain record of one enemy spawn: its monster id, the integer x and z positions from the wave
 * row, the monster config and a drop dictionary that starts empty.
 */
using UnityEngine;
using CONFIG_role;
using System.Collections.Generic;
using GameFramework;

namespace battle
{
	public class BattleMonsterData
    {
        public string id;
        public int xPosition;
        public int zPosition;
        public Monster monster;

		public Dictionary<int, int> dropItemList;

        public BattleMonsterData(string id, int posX, int poxZ, Monster cfg)
        {
            this.id = id;
            this.xPosition = posX;
            this.zPosition = poxZ;
            this.monster = cfg;

            dropItemList = new Dictionary<int, int>();
        }
    }
}
