


/*
 * A settings row whose fields carry their own comments. Only the countdown times, the CD cost, the
 * buff purchase limit and the id are exposed. cdInSecond has a field default of 30.
 * WBSettingCfgHelper.ReLoad loads the rows from ConfigMgr's m_WBSettingCfg path.
 */
#region cfgClass
public class WBSettingCfg
{
	private int id;
    private int bossInitLevel;
    private int quickKillTime;//在此时间内击杀boss可额外奖励
    private int quickKillMax;//额外奖励最多次数
    private int survialMax;//抢救boss最多次数
    private string cdCost;//清除CD的货币数量
    private int beforeBattleCountTime;//战斗前提示倒计时时间
    private int cdInSecond= 30;//默认递增30秒的CD
    private float countDownTime;//战斗界面倒计时时间
    private int buyBuffLimit;//世界boss购买buff上限

    public float CountDownTime { get { return countDownTime; } }
    public int BeforeBattleCountTime { get { return beforeBattleCountTime; } }
    public string CdCost { get { return cdCost; } }
    public int BuyBuffLimit { get { return buyBuffLimit; } }
    public int Id { get { return id; } }
}
#endregion
#region cfgConfigHelper
public class WBSettingCfgHelper : ICfgHelper<WBSettingCfgHelper,WBSettingCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_WBSettingCfg);
        
	}
}		
#endregion
