/*
 * Client-side copy of one unit's battle damage record, with converters to and from the
 * ArenaService.HurtValue message. heroId maps to roleId and startlevel to starlevel. Neither
 * direction copies uuid, and icon is always set to an empty string.
 */
using ArenaService;

public class HurtValue
{
	public string roleId;

	public string uuid;

	public float value;

	public string icon;

	public int starlevel;

	public int level;

	public string quality;

	public bool isDead;

	public BattleCommon.ePlayerType m_PlayerType;

	public BattleCommon.ePlayerCamp m_Camp;

	public float Hp;

	public float Sp;

	public HurtValue()
	{
	}

	/// <summary>
	/// quality is copied only when the service flags it as specified; otherwise it stays null.
	/// </summary>
	public static HurtValue createWithServiceData(global::ArenaService.HurtValue data)
	{
		HurtValue hurtValue = new HurtValue();
		hurtValue.roleId = data.heroId;
		hurtValue.value = data.value;
		hurtValue.icon = string.Empty;
		hurtValue.starlevel = data.startlevel;
		hurtValue.level = data.level;
		hurtValue.isDead = data.isDead;
		hurtValue.m_PlayerType = data.playerType;
		hurtValue.m_Camp = data.camp;
		hurtValue.Hp = data.Hp;
		hurtValue.Sp = data.Sp;
		if (data.qualitySpecified)
		{
			hurtValue.quality = data.quality;
		}
		return hurtValue;
	}

	/// <summary>
	/// Unlike the reverse converter, quality is assigned unconditionally, so a null quality is
	/// passed on as is.
	/// </summary>
	public static global::ArenaService.HurtValue createServiceHurtValue(HurtValue valueObj)
	{
		global::ArenaService.HurtValue hurtValue = new global::ArenaService.HurtValue();
		hurtValue.heroId = valueObj.roleId;
		hurtValue.value = valueObj.value;
		hurtValue.icon = string.Empty;
		hurtValue.startlevel = valueObj.starlevel;
		hurtValue.level = valueObj.level;
		hurtValue.isDead = valueObj.isDead;
		hurtValue.playerType = valueObj.m_PlayerType;
		hurtValue.camp = valueObj.m_Camp;
		hurtValue.Hp = valueObj.Hp;
		hurtValue.Sp = valueObj.Sp;
		hurtValue.quality = valueObj.quality;
		return hurtValue;
	}
}
