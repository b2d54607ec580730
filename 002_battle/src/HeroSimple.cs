/*
 * Plain data holder for one hero in simplified form: attribute data, skill list, base role info,
 * whether it is the player, and a fighting value. Every property is a direct get/set over its
 * field with no checks. The skill list and other references start null until assigned.
 */
using System.Collections.Generic;

public class HeroSimple {
    private AttrData attrData;
    private List<SkillItem> skillList;
    private RoleBaseInfo roleBaseInfo;
    private bool isPlayer;
    private int fighting;

    public HeroSimple() {
    }

    public AttrData AttrData {
        get {
            return attrData;
        }

        set {
            attrData = value;
        }
    }

    public List<SkillItem> SkillList {
        get {
            return skillList;
        }

        set {
            skillList = value;
        }
    }

    public RoleBaseInfo RoleBaseInfo {
        get {
            return roleBaseInfo;
        }

        set {
            roleBaseInfo = value;
        }
    }

    public bool IsPlayer {
        get {
            return isPlayer;
        }

        set {
            isPlayer = value;
        }
    }

    public int Fighting {
        get {
            return fighting;
        }

        set {
            fighting = value;
        }
    }
}
