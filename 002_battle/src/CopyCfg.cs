/*
 * Plain data for one level entry: map and level IDs, scene, display position, rewards and costs,
 * battle flags, power bounds, box position, model and tip text. It has no behaviour, and every
 * field is public and filled by whatever builds it. WorldMapCfg groups these objects in its list.
 */
using UnityEngine;

/// <summary>
/// 副本配置 
/// </summary>
public partial class CopyCfg
{
    public int mapID;
    /// <summary>
    /// previousLevelID and relevantID hold level IDs, linking this entry to the levels before and
    /// after it by number rather than by reference.
    /// </summary>
    public int previousLevelID;
    public int relevantID; //对应的下一个关卡
    public int levelID;
    public string battleSceneID;
    public string name;
    public int posX;
    public int posY;
    public string storyLevel;
    public int levelType;
    public int subtype;
    public string eliteLevelIcon;   //精英icon
    public string intro;
    public string items;
    public int coin;
    public int playerExp;
    public int heroExp;
    public int succSubPower;
    public int failSubPower;
    public string extraRewards;
    public string extraRewardsNum;

    public int resetNum;

    //内容转换
    public int hidePauseButton;  //隐藏暂停按钮            
    public int forceAutoFight;   //强制自动战斗
    public int canSpeedAdd;      //能否加速
    public int cameraMoveType;   //镜头移动方式
    public int battleType;       //0:普通副本，1:远征，2:第一章巡逻
    public long recommendedPower;//副本战力
    public long minPower;        //最小战力
    public long maxPower;        //最大战力
    public int monsterInfo;      //记录是否显示怪物信息(0:不显示，1:显示)
    public string rewardInfo;    //奖励信息

    public int boxX;             //宝箱坐标X
    public int boxY;             //宝箱坐标Y

    public string modelPrefabPath; //模型路径
    public float modelPlayPeriod;  //动作播放周期

    public string tipsBubble;      //获得几率不为0时显示气泡框内容
    public string tipsUnlock;      //副本解锁Tips
    public string tipsName;        //副本名称
}
