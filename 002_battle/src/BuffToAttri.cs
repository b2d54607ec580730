/*
 * Turns a buff's configured ability string into a table of attribute changes keyed by eAttrIdDef.
 * parseDataToAttri looks up the buff config by id and level, splits its AbilityChange text on
 * commas into name:value pairs, and keeps only pairs whose value parses as a float. It hands those
 * pairs to changeAbility, which maps each name through swichBuffAttrToEnum, drops names it does
 * not recognise, and can flip the sign of every value. The class is reached through a shared
 * instance that is created on first use.
 */
using System.Collections.Generic;
using battle;

public class BuffToAttri
{
	//所有 name:value 类型的数据的 key 种类
	protected const string attrib_attack 	= "att";
	protected const string attrib_phy_def 	= "pdef";
	protected const string attrib_mag_def 	= "mdef";
	protected const string attrib_hp 		= "hp";
	protected const string attrib_energy 	= "energy";
	protected const string attrib_attVamp 	= "attVamp";
	protected const string attrib_cri 		= "cri";
	protected const string attrib_criHurt 	= "criHurt";
	protected const string attrib_tough 	= "tough";
	protected const string attrib_hpReive 	= "hpReive";
	protected const string attrib_energyRece = "energyRece";
	protected const string attrib_energyTran = "energyTran";
	protected const string attrib_attEnerngy = "attEnerngy";
	protected const string attrib_struckEnengy = "struckEnengy";
	protected const string attrib_attDis 	= "attDis";
	protected const string attrib_attSpeed 	= "attSpeed";
	protected const string attrib_moveSpeed = "moveSpeed";
	protected const string attrib_hpGrow 	= "hpGrow";
	protected const string attrib_attGrow 	= "attGrow";
	protected const string attrib_adefGrow 	= "adefGrow";
	protected const string attrib_mdefGrow 	= "mdefGrow";
	protected const string attrib_addHurt 	= "addHurt";
	protected const string attrib_cutHurt 	= "cutHurt";
	protected const string attrib_cutCriHurt = "cutCriHurt";
	protected const string attrib_resist 	= "resist";
	protected const string attrib_peratt 	= "peratt";
	protected const string attrib_perpdef 	= "perpdef";
	protected const string attrib_permdef 	= "permdef";
	protected const string attrib_perhp 	= "perhp";

	/// <summary>
	/// Created on the first read of instance and reused after that.
	/// </summary>
	private static BuffToAttri m_Instance;
	private eAttrIdDef attriEnum;
	public static BuffToAttri instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new BuffToAttri();
			return m_Instance;
		}
	}
	
	///解析XML里Ability字段
	public Dictionary<eAttrIdDef, float> parseDataToAttri(int buffId, int level = 1){
		// level defaults to 1, so callers that omit it read the level-1 config of the buff.
		BufferCfg buffCfg = battle.BuffCfgMgr.instance.GetBuffCfgById(buffId, level);
		// A missing config gives null rather than an empty dictionary, so callers must check for
		// null before reading the result.
		if(buffCfg == null)
		{
			return null;
		}
		string strAbility = buffCfg.AbilityChange;
		Dictionary<string, float> dict = new Dictionary<string, float>();
		// Example: "att:100,hp:-50" gives the pairs att=100 and hp=-50; an entry such as "att" or
		// "att:x" is skipped without any error.
		string[] strSet = strAbility.Split(',');
		if (strSet.Length > 0) {
			for (int i = 0; i < strSet.Length; i++) {
				string[] nameValue = strSet[i].Split(':');
				// Only entries with exactly one colon are kept, so "a:b:c" is dropped.
				if(nameValue.Length == 2){
					float val = 0;
					if(float.TryParse(nameValue[1], out val)){
						// Dictionary keys must be unique, so a name that appears twice in the
						// string makes Add throw.
						dict.Add(nameValue[0], val);
					}
				}
			}
		}
		// isUp keeps its default of true here, so the values keep the sign written in the config.
		return changeAbility(dict);
	}

	//改变能力值
	protected Dictionary<eAttrIdDef, float> changeAbility(Dictionary<string,float> m_ChangeValue, bool isUp = true){
		// With isUp false every value is negated, so {att:100} becomes {ATTACK:-100}; an empty
		// input gives an empty dictionary, not null.
		Dictionary<eAttrIdDef, float> targetDic = new Dictionary<eAttrIdDef, float>();
		if (m_ChangeValue.Count > 0) {
			foreach (var item in m_ChangeValue) {
				var value = 0f;
				if (isUp) {
					value = item.Value;
				} else {
					value = -item.Value;
				}
				var keyName = swichBuffAttrToEnum (item.Key);
				// Names that match no constant come back as NULL and are left out of the result.
				if(keyName == eAttrIdDef.NULL)
				{
					continue;
				}
				if (targetDic.ContainsKey (keyName)) {
					targetDic [keyName] += value;
				} else {
					targetDic.Add (keyName, value);
				}
			}	
		}

		return targetDic;
	}	


	/// <summary>
	/// The match is exact and case-sensitive: "peratt" gives ATTACK_PERCENT, while "PerAtt" or "
	/// peratt" gives NULL.
	/// </summary>
	private eAttrIdDef swichBuffAttrToEnum(string keyName){
		switch (keyName) {
		case attrib_attack:
			return eAttrIdDef.ATTACK;
		case attrib_phy_def:
			return eAttrIdDef.PHYSIQUE_DEF;
		case attrib_mag_def:
			return eAttrIdDef.SPIRIT_DEF;
		case attrib_hp:
			return eAttrIdDef.LIFE;
		case attrib_energy:
			return eAttrIdDef.ENERGY;
		case attrib_attVamp:
			return eAttrIdDef.ATTACK_VAMPIRE;
		case attrib_cri:
			return eAttrIdDef.CRITICAL;
		case attrib_criHurt:
			return eAttrIdDef.CRITICAL_HURT;
		case attrib_tough:
			return eAttrIdDef.TOUGHNESS;
		case attrib_hpReive:
			return eAttrIdDef.LIFE_RECEIVE;
		case attrib_energyRece:
			return eAttrIdDef.ENERGY_RECEIVE;
		case attrib_energyTran:
			return eAttrIdDef.ENERGY_TRANS;
		case attrib_attEnerngy:
			return eAttrIdDef.ATTACK_ENERGY_RECEIVE;
		case attrib_struckEnengy:
			return eAttrIdDef.STRUCK_ENERGY_RECEIVE;
		case attrib_attDis:
			return eAttrIdDef.ATTACK_DISTANCE;
		case attrib_attSpeed:
			return eAttrIdDef.ATTACK_SPEED;
		case attrib_moveSpeed:
			return eAttrIdDef.MOVE_SPEED;
		case attrib_hpGrow:
			return eAttrIdDef.LIFE_GROWUP;
		case attrib_attGrow:
			return eAttrIdDef.ATTACK_GROWUP;
		case attrib_adefGrow:
			return eAttrIdDef.PHYSICQUE_DEF_GROUUP;
		case attrib_mdefGrow:
			return eAttrIdDef.SPIRIT_DEF_GROWUP;
		case attrib_addHurt:
			return eAttrIdDef.ATTACK_HURT_ADD;
		case attrib_cutHurt:
			return eAttrIdDef.CUT_HURT;
		case attrib_cutCriHurt:
			return eAttrIdDef.CUT_CRIT_HURT;
		case attrib_resist:
			return eAttrIdDef.RESIST;
		case attrib_peratt:
			return eAttrIdDef.ATTACK_PERCENT;
		case attrib_perpdef:
			return eAttrIdDef.PHYSICQUE_DEF_PERCENT;
		case attrib_permdef:
			return eAttrIdDef.SPIRIT_DEF_PERCENT;
		case attrib_perhp:
			return eAttrIdDef.LIFE_PERCENT;
		default:
			return eAttrIdDef.NULL;
		}
	}
}
