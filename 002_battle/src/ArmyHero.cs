/*
 * Mutable data holder that bundles attributes, current attributes, an equipped skill list, base
 * info, a player flag, a fighting value, a camera side and a table offset behind pass-through
 * properties. Only PositionOffset adds logic, by substituting a default vector when no offset was
 * set.
 */
using System.Collections.Generic;

public class ArmyHero
{
    //英雄的属性
    private CurAttrData curAttrData;
    private AttrData attrData;
    //英雄佩戴的技能
    private List<SkillItem> skillList = new List<SkillItem>();
    //英雄的基础信息
    private RoleBaseInfo roleBaseInfo;
    //英雄是否出自玩家
    private bool isPlayer;
    //战斗力
    private int fighting;
    //镜头方位 1：左，2：右
    private int position;
    //桌子模型偏移
    private ArmyVector3 positionOffset;



    public ArmyHero()
    {

    }
    public AttrData AttrData
    {
        get { return attrData; }
        set { attrData = value; }
    }
    public List<SkillItem> SkillList
    {
        get { return skillList; }
        set { skillList = value; }
    }
    public RoleBaseInfo RoleBaseInfo
    {
        get { return roleBaseInfo; }
        set { roleBaseInfo = value; }
    }
    public bool IsPlayer
    {
        get { return isPlayer; }
        set { isPlayer = value; }
    }
    public int Fighting
    {
        get { return fighting; }
        set { fighting = value; }
    }
    public CurAttrData CurAttrData
    {
        get { return curAttrData; }
        set { curAttrData = value; }
    }

    public int Position
    {
        get { return position; }
        set { position = value; }
    }

    public ArmyVector3 PositionOffset {
        // When unset, each get returns a new default ArmyVector3 and leaves the field null, so
        // changes made to that returned object are not kept unless it is assigned back through the
        // setter.
        get { return positionOffset==null?new ArmyVector3(): positionOffset; }
        set { positionOffset = value; } }
}
