/*
 * Holds one read-only FightingAll value; no code here ever assigns it.
 */
using UnityEngine;
using GameFramework;
using DataSyn;

public class UserTmpGameData {

    private int fightingAll;


    public UserTmpGameData() {

    }

    public int FightingAll {
        get {
            return fightingAll;
        }
    }


}
