/*
 * Holds battle tuning values as private fields behind get-only properties: the wait after
 * spawning, run speed, the ready distance, the spawn distances, the text colors for battle
 * numbers, a camera offset, the summon slow-down pair and two camera effect parameter strings. No
 * code in this class assigns any field, so each property returns whatever its field holds when
 * read, which is 0, or null for the strings, if nothing has set it.
 */
using ConfigHelper;

/// <summary>
///游戏配置 
/// </summary>
[AutoConfig]
public class BattleCfg
{
    /// <summary>
    /// 角色出生后的等待时间
    /// </summary>
    private float waitAfterBorn;

    /// <summary>
    /// 角色跑步的速度
    /// </summary>
    private float runSpeed;

    /// <summary>
    /// 对方角色越过该距离会进入Ready，并触发技能
    /// </summary>
    private float distanceForReady;

    /// <summary>
    /// 角色出生的位置到对方之间的距离
    /// </summary>
    private int distanceToEnemy;

    /// <summary>
    /// 角色出生的位置到己方之间的距离
    /// </summary>
    private int distanceInFront;

    /// <summary>
    /// 角色出生的位置到己方后方之间的距离
    /// </summary>
    private int distanceInBack;

    /// <summary>
    /// 战斗信息——伤害色
    /// </summary>
    private string hurtColor;

    /// <summary>
    /// 战斗信息——暴击色
    /// </summary>
    private string criticalColor;

    /// <summary>
    /// 战斗信息——怒气色
    /// </summary>
    private string spColor;

    /// <summary>
    /// 战斗信息——生命色
    /// </summary>
    private string hpColor;

    /// <summary>
    /// 战斗信息——增益色
    /// </summary>
    private string toneupColor;

    /// <summary>
    /// 战斗信息——减益色
    /// </summary>
    private string tonedownColor;

    /// <summary>
    /// 战斗信息——控制色
    /// </summary>
    private string controlColor;

    /// <summary>
    /// 战斗信息——特殊增益色
    /// </summary>
    private string specialbuffColor;

    /// <summary>
    /// 战斗信息——护盾色
    /// </summary>
    private string shieldColor;

    /// <summary>
    /// 战斗信息——金色
    /// </summary>
    private string goldColor;

    /// <summary>
    /// 1023失败需要偏移的方向
    /// </summary>
    private float battleCameraXOffset;

    /// <summary>
    /// 召唤卡牌使用时间减缓
    /// </summary>
    private float slowDownTime;

    /// <summary>
    /// 召唤卡牌使用时间减缓百分比
    /// </summary>
    private float slowDownRate;

    /// <summary>
    /// CameraZooming Param
    /// </summary>
    private string cameraZoomingParam;

    /// <summary>
    /// RadioBlur Param
    /// </summary>
    private string radioBlurParam;

    /// <summary>
    /// Every property in this class has only a getter, so other code can read these values through
    /// the public members but cannot change them.
    /// </summary>
    public float WaitAfterBorn
    {
        get
        {
            return this.waitAfterBorn;
        }
    }
    public float RunSpeed
    {
        get
        {
            return this.runSpeed;
        }
    }
    public float DistanceForReady
    {
        get
        {
            return this.distanceForReady;
        }
    }
    /// <summary>
    /// DistanceToEnemy, DistanceInFront and DistanceInBack are ints, so these spawn distances come
    /// out in whole units, while RunSpeed, WaitAfterBorn and DistanceForReady keep fractions.
    /// </summary>
    public int DistanceToEnemy
    {
        get
        {
            return this.distanceToEnemy;
        }
    }
    public int DistanceInFront
    {
        get
        {
            return this.distanceInFront;
        }
    }
    public int DistanceInBack
    {
        get
        {
            return this.distanceInBack;
        }
    }
    /// <summary>
    /// The ten color properties from here through GoldColor return the stored strings as they are;
    /// nothing in this class parses them into color values, so their format is whatever the stored
    /// text is.
    /// </summary>
    public string HurtColor
    {
        get
        {
            return this.hurtColor;
        }
    }
    public string CriticalColor
    {
        get
        {
            return this.criticalColor;
        }
    }
    public string SpColor
    {
        get
        {
            return this.spColor;
        }
    }
    public string HpColor
    {
        get
        {
            return this.hpColor;
        }
    }
    public string ToneupColor
    {
        get
        {
            return this.toneupColor;
        }
    }
    public string TonedownColor
    {
        get
        {
            return this.tonedownColor;
        }
    }
    public string ControlColor
    {
        get
        {
            return this.controlColor;
        }
    }
    public string SpecialbuffColor
    {
        get
        {
            return this.specialbuffColor;
        }
    }
    public string ShieldColor
    {
        get
        {
            return this.shieldColor;
        }
    }
    public string GoldColor
    {
        get
        {
            return this.goldColor;
        }
    }
    public float BattleCameraXOffset
    {
        get
        {
            return this.battleCameraXOffset;
        }
    }
    /// <summary>
    /// SlowDownTime and SlowDownRate are returned as a pair of floats for the summon slow-down;
    /// this class applies neither of them.
    /// </summary>
    public float SlowDownTime
    {
        get
        {
            return this.slowDownTime;
        }
    }
    public float SlowDownRate
    {
        get
        {
            return this.slowDownRate;
        }
    }
    /// <summary>
    /// CameraZoomingParam and RadioBlurParam are returned as unparsed strings; no splitting or
    /// conversion into numbers happens here.
    /// </summary>
    public string CameraZoomingParam
    {
        get
        {
            return this.cameraZoomingParam;
        }
    }
    public string RadioBlurParam
    {
        get
        {
            return this.radioBlurParam;
        }
    }
}
