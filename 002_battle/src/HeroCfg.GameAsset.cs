/*
 * Holds one hero's data as public mutable fields, with no loading logic or validation here. Fields
 * left unset keep their C# defaults: 0 for numbers and null for strings. Any code holding an
 * instance can change its values.
 */
using UnityEngine;

public class HeroCfg
{
    public string heroId;                   // 英雄ID
    public string nextHeroId;               // 下一英雄ID
    public int modelId;						// 模型id
    public string name;
    public string imageId;
    public int careerType;
    public string heroDesc;
    public string heroIllustrate;
    public int order;
    public int group;
    public int starLevel;
    public int camp;
    public float life;
    public float energy;
    public float attack;
    public float physiqueDef;
    public float spiritDef;
    public float attackVampire;
    public float critical;
    public float criticalHurt;
    public float toughness;
    public float lifeReceive;
    public float energyReceive;
    public float energyTrans;
    public int attackEnergy;
    public int struckEnergy;
    /// <summary>
    /// attackDistance, reactionTime and hardStraight are doubles, while the other numeric stats are
    /// float or int.
    /// </summary>
    public double attackDistance;
    public float attackSpeed;
    public float moveSpeed;
    public float lifeGrowUp;
    public float attackGrowUp;
    public float physicqueDefGrowUp;
    public float spiritDefGrowUp;
    public float dodge;
    public float hit;
    public int attackType;
    /// <summary>
    /// The five skill slots are separate string fields, so a hero with fewer skills leaves the
    /// remaining slots null or empty.
    /// </summary>
    public string skillId01;
    public string skillId02;
    public string skillId03;
    public string skillId04;
    public string skillId05;
    public string battleIcon;
    public string atlas;
    public string title;
    public int soulStoneId;
    public int summonNumber;
    public int risingNumber;
    public int summonFlag;
    public int upNeedCoin;
    public string titleIcon;
    public string voice;
    public string qualityId;
    public double reactionTime;
    public string fullEnergyIcon;
    public float attackHurt;
    public int cutHurt;                     // 伤害减免
    public int cutCritHurt;                 // 暴击伤害减免
    public int resist;
    public int addCure;
    public int cutCure;
    public double hardStraight;
    public string attackId;
    public string soundName;
    public string actionName;
    public int canShow;
}
