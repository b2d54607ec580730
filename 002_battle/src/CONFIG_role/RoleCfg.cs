/*
 * Holds one row of the role table as an immutable record and keeps a lazily loaded, process-wide
 * dictionary of those records, keyed by each row's first column. Rows arrive either as CsvReader
 * records, read by column position, or as Adapter objects, read by the header names in Headers.
 * Both paths use the same column indices, so a name in Headers and its matching constructor line
 * must move together. The CSV path runs CreateByMeta → CustomLoader → CreateByLine, which calls a
 * per-row callback that builds the record and adds it under csv[0]. Load fills cfgdict once.
 * GetByKey, Get, Keys and Values call Load first, so the first lookup reads the file, and UnLoad
 * clears cfgdict so the next lookup reads it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using ConfigHelper;

namespace CONFIG_role
{
	/// <summary>
	/// Each instance is one parsed row. Every column is a readonly field assigned only in the two
	/// row constructors, so a record cannot change after it is built.
	/// </summary>
	public class RoleCfg : Common.MachineBase
	{
	#region 表和字段名称
		/// <summary>
		/// Resource name that the CreateByMeta overload without a name passes on, and which
		/// Create() and Load() use. Changing it changes where every lazy load reads from.
		/// </summary>
		public const string cfgfilename = "Assets/Config/role/RoleCfg.csv";


		/// <summary>
		/// 英雄ID
		/// </summary>
		public readonly string roleId;

		/// <summary>
		/// 下阶英雄ID
		/// </summary>
		public readonly string nextRoleId;

		/// <summary>
		/// 类型:怪物:3,英雄:1
		/// </summary>
		public readonly int roleType;

		/// <summary>
		/// 性别: 1.男 2.女
		/// </summary>
		public readonly int sex;

		/// <summary>
		/// 模型
		/// </summary>
		public readonly int modelId;

		/// <summary>
		/// 阵营
		/// </summary>
		public readonly int camp;

		/// <summary>
		/// 名字
		/// </summary>
		public readonly string name;

		/// <summary>
		/// 图片ID
		/// </summary>
		public readonly string imageId;

		public readonly string atlas;

		/// <summary>
		/// 战斗小头像
		/// </summary>
		public readonly string battleIcon;

		/// <summary>
		/// 英雄的称号
		/// </summary>
		public readonly string heroTitle;

		/// <summary>
		/// 女英雄名字，
		/// </summary>
		public readonly string herName;

		/// <summary>
		/// 定位类型：前排：1，后排 ：2
		/// </summary>
		public readonly int positionType;

		/// <summary>
		/// 职业类型：1、近战，2、远程
		/// </summary>
		public readonly int careerType;

		/// <summary>
		/// 灵魂石
		/// </summary>
		public readonly int soulStoneId;

		/// <summary>
		/// 体积半径
		/// </summary>
		public readonly float volumeRadius;

		/// <summary>
		/// 擅长 
		/// </summary>
		public readonly string goodAt;

		/// <summary>
		/// 头像立绘
		/// </summary>
		public readonly string bustImage;

		/// <summary>
		/// 是否可以召唤。召唤标记：1：可以召唤的，2：提升（碎片召唤）
		/// </summary>
		public readonly int summonFlag;

		/// <summary>
		/// 该碎片所对应的数量
		/// </summary>
		public readonly int summonNumber;

		/// <summary>
		/// 英雄召唤消耗碎片
		/// </summary>
		public readonly int risingNumber;

		/// <summary>
		/// 英雄文档称号 备用
		/// </summary>
		public readonly string title;

		/// <summary>
		/// 英雄称号文档标志
		/// </summary>
		public readonly string titleIcon;

		/// <summary>
		/// 一转英雄
		/// </summary>
		public readonly int transform;

		public readonly string heroDesc;

		public readonly string heroIllustrate;

		/// <summary>
		/// 英雄排序
		/// </summary>
		public readonly int order;

		/// <summary>
		/// 英雄分组ID
		/// </summary>
		public readonly int group;

		/// <summary>
		/// 星级 1级星级 2级星级 3级星级 4级星级 5级星级
		/// </summary>
		public readonly int starLevel;

		/// <summary>
		/// 精力
		/// </summary>
		public readonly int energy;

		/// <summary>
		/// 生命
		/// </summary>
		public readonly int life;

		/// <summary>
		/// 智力
		/// </summary>
		public readonly int intelligence;

		/// <summary>
		/// Parsed from column 34 like the other integer columns. The capitalised name must match
		/// Headers[34] exactly for the Adapter path, while GetByFieldName matches it in any case.
		/// </summary>
		public readonly int HeroRating;

		/// <summary>
		/// 普通攻击力
		/// </summary>
		public readonly int attack;

		/// <summary>
		/// 物理防御：能抵御物理伤害的程度
		/// </summary>
		public readonly int physiqueDef;

		/// <summary>
		/// 法术防御：能抵御法术伤害的程度 
		/// </summary>
		public readonly int spiritDef;

		/// <summary>
		/// 防止敌方的物理穿透伤害
		/// </summary>
		public readonly int exemptPhysiqueDef;

		/// <summary>
		/// 防止敌方的法术穿透伤害
		/// </summary>
		public readonly int exemptSpiritDef;

		/// <summary>
		/// 命中 – 包含技能命中/普通攻击命中。智星6会增加该属性，不可以影响其他属性
		/// </summary>
		public readonly int hit;

		/// <summary>
		/// 闪避 – 包含技能闪避/普通攻击闪避智星7会增加该属性，不可以影响其他属性
		/// </summary>
		public readonly int dodge;

		/// <summary>
		/// 暴击触发的概率
		/// </summary>
		public readonly int critical;

		/// <summary>
		/// 免爆击：抵御敌方暴击触发的概率
		/// </summary>
		public readonly int toughness;

		/// <summary>
		/// 生命恢复
		/// </summary>
		public readonly int lifeReceive;

		/// <summary>
		/// 精力恢复
		/// </summary>
		public readonly int energyReceive;

		/// <summary>
		/// 物理吸血
		/// </summary>
		public readonly int attackVampire;

		/// <summary>
		/// 暴击杀伤
		/// </summary>
		public readonly int criticalHurt;

		/// <summary>
		/// 专注  每2秒获得3精力
		/// </summary>
		public readonly int energyPerSecond;

		/// <summary>
		/// 理智
		/// </summary>
		public readonly int energyTrans;

		/// <summary>
		/// 理智转换系数
		/// </summary>
		public readonly string energyTransFactor;

		/// <summary>
		/// 弓矢  普攻5强化加成
		/// </summary>
		public readonly int attackEnergy;

		/// <summary>
		/// 铁壁  受击恢复3
		/// </summary>
		public readonly int beatenEnergy;

		public readonly int struckEnergy;

		/// <summary>
		/// 攻击距离
		/// </summary>
		public readonly float attackDistance;

		/// <summary>
		/// 攻速
		/// </summary>
		public readonly int attackSpeed;

		/// <summary>
		/// 移动速度
		/// </summary>
		public readonly float moveSpeed;

		/// <summary>
		/// 视野范围
		/// </summary>
		public readonly float viewRange;

		/// <summary>
		/// 生命成长(每级生命值上涨的平均值)
		/// </summary>
		public readonly int lifeGrowUp;

		/// <summary>
		/// 普通攻击成长(每级普通攻击力上涨的平均值)
		/// </summary>
		public readonly int attackGrowUp;

		/// <summary>
		/// 物理防御成长(每级物理防御力上涨的平均值)
		/// </summary>
		public readonly int physicqueDefGrowUp;

		/// <summary>
		/// 法术防御成长(每级法术防御力上涨的平均值)
		/// </summary>
		public readonly int spiritDefGrowUp;

		/// <summary>
		/// 攻击方式类型 1:近战类 2:远程类 3:辅助类
		/// </summary>
		public readonly int attackType;

		/// <summary>
		/// 属性数统计
		/// </summary>
		public readonly string attrData;

		/// <summary>
		/// 百分比属性数统计
		/// </summary>
		public readonly string precentAttrData;

		/// <summary>
		/// 成长曲线
		/// </summary>
		public readonly string growUp;

		/// <summary>
		/// 属性描述
		/// </summary>
		public readonly string attrDesc;

		/// <summary>
		/// Kept as the raw text of column 67, like the skill id columns after it. No parsing or
		/// check is done here.
		/// </summary>
		public readonly string attackId;

		/// <summary>
		/// 技能Id1(被替换的Skillid1 )
		/// </summary>
		public readonly string skillId01;

		/// <summary>
		/// 技能Id2(被替换的Skillid2 )
		/// </summary>
		public readonly string skillId02;

		/// <summary>
		/// 技能Id3(被替换的Skillid3 )
		/// </summary>
		public readonly string skillId03;

		/// <summary>
		/// 技能Id4(被替换的Skillid4 )
		/// </summary>
		public readonly string skillId04;

		/// <summary>
		/// 技能Id5(被替换的Skillid5 )
		/// </summary>
		public readonly string skillId05;

		public readonly string dieSkillId;

		/// <summary>
		/// 品质 N R B P G Y
		/// </summary>
		public readonly string qualityId;

		/// <summary>
		/// 头像素材
		/// </summary>
		public readonly string nameIcon;

		/// <summary>
		/// 英雄升星所金币用量
		/// </summary>
		public readonly int upNeedCoin;

		/// <summary>
		/// 语音ID
		/// </summary>
		public readonly string voice;

		/// <summary>
		/// 设置出手速度是否快主要影响pvp里面英雄最早切换姿态时间
		/// </summary>
		public readonly float reactionTime;

		/// <summary>
		/// Integer columns 79 to 84 are read in header order, and a blank or non-numeric cell
		/// leaves 0.
		/// </summary>
		public readonly int attackHurt;

		public readonly int cutHurt;

		public readonly int cutCritHurt;

		public readonly int resist;

		public readonly int addCure;

		public readonly int cutCure;

		/// <summary>
		/// Float column 85 is parsed with the invariant culture, so "0.5" reads as 0.5 on any
		/// device locale. GetByFieldName returns it boxed as a float, so it must be read with T =
		/// float or object.
		/// </summary>
		public readonly float doHurt;

		public readonly float hardStraight;

		/// <summary>
		/// 关联角色动作
		/// </summary>
		public readonly string actionName;

		/// <summary>
		/// 关联角色语音
		/// </summary>
		public readonly string soundName;

		/// <summary>
		/// 是否显示[0不显示1显示2暂时不显示]
		/// </summary>
		public readonly int canShow;

		/// <summary>
		/// 英雄出身描述信息，排序号
		/// </summary>
		public readonly string statInfo;

		/// <summary>
		/// 排序
		/// </summary>
		public readonly int sortNum;

		/// <summary>
		/// 总攻击时间
		/// </summary>
		public readonly float totalTimePerNormAtk;

		/// <summary>
		/// 治疗系数
		/// </summary>
		public readonly int treatStrengthen;

		/// <summary>
		/// 初始怒气
		/// </summary>
		public readonly int initEnergy;

		/// <summary>
		/// 释放技能后的怒气
		/// </summary>
		public readonly int energyAfterRelease;

	#endregion

		/// <summary>
		/// Reads by column position: csv[i] holds the column whose name is Headers[i], so csv[2] is
		/// roleId and csv[17] is volumeRadius. Columns 0 and 1 (key and Remarks), 93 to 96, and 100
		/// to 101 are not stored. A failed TryParse leaves the field at 0, so an empty or malformed
		/// numeric cell becomes 0 instead of throwing. String columns keep the raw cell text.
		/// </summary>
		private RoleCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			roleId = csv[2];
			nextRoleId = csv[3];
			int.TryParse(csv[4], out roleType);
			int.TryParse(csv[5], out sex);
			int.TryParse(csv[6], out modelId);
			int.TryParse(csv[7], out camp);
			name = csv[8];
			imageId = csv[9];
			atlas = csv[10];
			battleIcon = csv[11];
			heroTitle = csv[12];
			herName = csv[13];
			int.TryParse(csv[14], out positionType);
			int.TryParse(csv[15], out careerType);
			int.TryParse(csv[16], out soulStoneId);
			// Floats use NumberStyles.Float with the invariant culture, so the decimal mark is
			// always '.'. The int.TryParse calls use the default integer style of the current
			// culture, which allows a sign and surrounding spaces but no separators, so "1,000"
			// gives 0.
			float.TryParse(csv[17], NumberStyles.Float, CultureInfo.InvariantCulture, out volumeRadius);
			goodAt = csv[18];
			bustImage = csv[19];
			int.TryParse(csv[20], out summonFlag);
			int.TryParse(csv[21], out summonNumber);
			int.TryParse(csv[22], out risingNumber);
			title = csv[23];
			titleIcon = csv[24];
			int.TryParse(csv[25], out transform);
			heroDesc = csv[26];
			heroIllustrate = csv[27];
			int.TryParse(csv[28], out order);
			int.TryParse(csv[29], out group);
			int.TryParse(csv[30], out starLevel);
			int.TryParse(csv[31], out energy);
			int.TryParse(csv[32], out life);
			int.TryParse(csv[33], out intelligence);
			int.TryParse(csv[34], out HeroRating);
			int.TryParse(csv[35], out attack);
			int.TryParse(csv[36], out physiqueDef);
			int.TryParse(csv[37], out spiritDef);
			int.TryParse(csv[38], out exemptPhysiqueDef);
			int.TryParse(csv[39], out exemptSpiritDef);
			int.TryParse(csv[40], out hit);
			int.TryParse(csv[41], out dodge);
			int.TryParse(csv[42], out critical);
			int.TryParse(csv[43], out toughness);
			int.TryParse(csv[44], out lifeReceive);
			int.TryParse(csv[45], out energyReceive);
			int.TryParse(csv[46], out attackVampire);
			int.TryParse(csv[47], out criticalHurt);
			int.TryParse(csv[48], out energyPerSecond);
			int.TryParse(csv[49], out energyTrans);
			energyTransFactor = csv[50];
			int.TryParse(csv[51], out attackEnergy);
			int.TryParse(csv[52], out beatenEnergy);
			int.TryParse(csv[53], out struckEnergy);
			float.TryParse(csv[54], NumberStyles.Float, CultureInfo.InvariantCulture, out attackDistance);
			int.TryParse(csv[55], out attackSpeed);
			float.TryParse(csv[56], NumberStyles.Float, CultureInfo.InvariantCulture, out moveSpeed);
			float.TryParse(csv[57], NumberStyles.Float, CultureInfo.InvariantCulture, out viewRange);
			int.TryParse(csv[58], out lifeGrowUp);
			int.TryParse(csv[59], out attackGrowUp);
			int.TryParse(csv[60], out physicqueDefGrowUp);
			int.TryParse(csv[61], out spiritDefGrowUp);
			int.TryParse(csv[62], out attackType);
			attrData = csv[63];
			precentAttrData = csv[64];
			growUp = csv[65];
			attrDesc = csv[66];
			attackId = csv[67];
			skillId01 = csv[68];
			skillId02 = csv[69];
			skillId03 = csv[70];
			skillId04 = csv[71];
			skillId05 = csv[72];
			dieSkillId = csv[73];
			qualityId = csv[74];
			nameIcon = csv[75];
			int.TryParse(csv[76], out upNeedCoin);
			voice = csv[77];
			float.TryParse(csv[78], NumberStyles.Float, CultureInfo.InvariantCulture, out reactionTime);
			int.TryParse(csv[79], out attackHurt);
			int.TryParse(csv[80], out cutHurt);
			int.TryParse(csv[81], out cutCritHurt);
			int.TryParse(csv[82], out resist);
			int.TryParse(csv[83], out addCure);
			int.TryParse(csv[84], out cutCure);
			float.TryParse(csv[85], NumberStyles.Float, CultureInfo.InvariantCulture, out doHurt);
			float.TryParse(csv[86], NumberStyles.Float, CultureInfo.InvariantCulture, out hardStraight);
			actionName = csv[87];
			soundName = csv[88];
			int.TryParse(csv[89], out canShow);
			statInfo = csv[90];
			int.TryParse(csv[91], out sortNum);
			float.TryParse(csv[92], NumberStyles.Float, CultureInfo.InvariantCulture, out totalTimePerNormAtk);
			// The index jumps from 92 to 97, passing over physiqueAttack, spiritAttack,
			// pAttackGrowUp and sAttackGrowUp. The Adapter constructor passes over the same four
			// headers.
			int.TryParse(csv[97], out treatStrengthen);
			int.TryParse(csv[98], out initEnergy);
			int.TryParse(csv[99], out energyAfterRelease);

			// Runs after every field is assigned, so it sees a fully populated record.
			WhenConstructed();

		}

		/// <summary>
		/// Builds the same record from an Adapter by looking each column up by its header name
		/// instead of its position. headers[i] here uses the same index as csv[i] in the CSV
		/// constructor, so both paths fill identical fields.
		/// </summary>
		public RoleCfg(Adapter adapter)
		#region 构造函数参数赋值
		{
			// Headers builds a new array on every read, so it is fetched once into a local instead
			// of once per column.
			var headers = Headers;
			roleId = adapter.getFieldValue(headers[2]);
			nextRoleId = adapter.getFieldValue(headers[3]);
			// tryGetFieldValue is called with int or float out arguments matching each field's
			// type. Its result is not checked, so whatever it leaves in the field is kept.
			adapter.tryGetFieldValue(headers[4], out roleType);
			adapter.tryGetFieldValue(headers[5], out sex);
			adapter.tryGetFieldValue(headers[6], out modelId);
			adapter.tryGetFieldValue(headers[7], out camp);
			name = adapter.getFieldValue(headers[8]);
			imageId = adapter.getFieldValue(headers[9]);
			atlas = adapter.getFieldValue(headers[10]);
			battleIcon = adapter.getFieldValue(headers[11]);
			heroTitle = adapter.getFieldValue(headers[12]);
			herName = adapter.getFieldValue(headers[13]);
			adapter.tryGetFieldValue(headers[14], out positionType);
			adapter.tryGetFieldValue(headers[15], out careerType);
			adapter.tryGetFieldValue(headers[16], out soulStoneId);
			adapter.tryGetFieldValue(headers[17], out volumeRadius);
			goodAt = adapter.getFieldValue(headers[18]);
			bustImage = adapter.getFieldValue(headers[19]);
			adapter.tryGetFieldValue(headers[20], out summonFlag);
			adapter.tryGetFieldValue(headers[21], out summonNumber);
			adapter.tryGetFieldValue(headers[22], out risingNumber);
			title = adapter.getFieldValue(headers[23]);
			titleIcon = adapter.getFieldValue(headers[24]);
			adapter.tryGetFieldValue(headers[25], out transform);
			heroDesc = adapter.getFieldValue(headers[26]);
			heroIllustrate = adapter.getFieldValue(headers[27]);
			adapter.tryGetFieldValue(headers[28], out order);
			adapter.tryGetFieldValue(headers[29], out group);
			adapter.tryGetFieldValue(headers[30], out starLevel);
			adapter.tryGetFieldValue(headers[31], out energy);
			adapter.tryGetFieldValue(headers[32], out life);
			adapter.tryGetFieldValue(headers[33], out intelligence);
			adapter.tryGetFieldValue(headers[34], out HeroRating);
			adapter.tryGetFieldValue(headers[35], out attack);
			adapter.tryGetFieldValue(headers[36], out physiqueDef);
			adapter.tryGetFieldValue(headers[37], out spiritDef);
			adapter.tryGetFieldValue(headers[38], out exemptPhysiqueDef);
			adapter.tryGetFieldValue(headers[39], out exemptSpiritDef);
			adapter.tryGetFieldValue(headers[40], out hit);
			adapter.tryGetFieldValue(headers[41], out dodge);
			adapter.tryGetFieldValue(headers[42], out critical);
			adapter.tryGetFieldValue(headers[43], out toughness);
			adapter.tryGetFieldValue(headers[44], out lifeReceive);
			adapter.tryGetFieldValue(headers[45], out energyReceive);
			adapter.tryGetFieldValue(headers[46], out attackVampire);
			adapter.tryGetFieldValue(headers[47], out criticalHurt);
			adapter.tryGetFieldValue(headers[48], out energyPerSecond);
			adapter.tryGetFieldValue(headers[49], out energyTrans);
			energyTransFactor = adapter.getFieldValue(headers[50]);
			adapter.tryGetFieldValue(headers[51], out attackEnergy);
			adapter.tryGetFieldValue(headers[52], out beatenEnergy);
			adapter.tryGetFieldValue(headers[53], out struckEnergy);
			adapter.tryGetFieldValue(headers[54], out attackDistance);
			adapter.tryGetFieldValue(headers[55], out attackSpeed);
			adapter.tryGetFieldValue(headers[56], out moveSpeed);
			adapter.tryGetFieldValue(headers[57], out viewRange);
			adapter.tryGetFieldValue(headers[58], out lifeGrowUp);
			adapter.tryGetFieldValue(headers[59], out attackGrowUp);
			adapter.tryGetFieldValue(headers[60], out physicqueDefGrowUp);
			adapter.tryGetFieldValue(headers[61], out spiritDefGrowUp);
			adapter.tryGetFieldValue(headers[62], out attackType);
			attrData = adapter.getFieldValue(headers[63]);
			precentAttrData = adapter.getFieldValue(headers[64]);
			growUp = adapter.getFieldValue(headers[65]);
			attrDesc = adapter.getFieldValue(headers[66]);
			attackId = adapter.getFieldValue(headers[67]);
			skillId01 = adapter.getFieldValue(headers[68]);
			skillId02 = adapter.getFieldValue(headers[69]);
			skillId03 = adapter.getFieldValue(headers[70]);
			skillId04 = adapter.getFieldValue(headers[71]);
			skillId05 = adapter.getFieldValue(headers[72]);
			dieSkillId = adapter.getFieldValue(headers[73]);
			qualityId = adapter.getFieldValue(headers[74]);
			nameIcon = adapter.getFieldValue(headers[75]);
			adapter.tryGetFieldValue(headers[76], out upNeedCoin);
			voice = adapter.getFieldValue(headers[77]);
			adapter.tryGetFieldValue(headers[78], out reactionTime);
			adapter.tryGetFieldValue(headers[79], out attackHurt);
			adapter.tryGetFieldValue(headers[80], out cutHurt);
			adapter.tryGetFieldValue(headers[81], out cutCritHurt);
			adapter.tryGetFieldValue(headers[82], out resist);
			adapter.tryGetFieldValue(headers[83], out addCure);
			adapter.tryGetFieldValue(headers[84], out cutCure);
			adapter.tryGetFieldValue(headers[85], out doHurt);
			adapter.tryGetFieldValue(headers[86], out hardStraight);
			actionName = adapter.getFieldValue(headers[87]);
			soundName = adapter.getFieldValue(headers[88]);
			adapter.tryGetFieldValue(headers[89], out canShow);
			statInfo = adapter.getFieldValue(headers[90]);
			adapter.tryGetFieldValue(headers[91], out sortNum);
			adapter.tryGetFieldValue(headers[92], out totalTimePerNormAtk);
			adapter.tryGetFieldValue(headers[97], out treatStrengthen);
			adapter.tryGetFieldValue(headers[98], out initEnergy);
			adapter.tryGetFieldValue(headers[99], out energyAfterRelease);

			WhenConstructed();
		}
		#endregion

		/// <summary>
		/// Leaves every field at its default, with null strings and 0 numbers. No row data is read
		/// and WhenConstructed is not called.
		/// </summary>
		public RoleCfg() { }

		static RoleCfg() { }

		/// <summary>
		/// Shared cache for the static API, where null means not loaded. Each Load overload assigns
		/// it only while it is null, and UnLoad sets it back to null.
		/// </summary>
		private static Dictionary<string, RoleCfg> cfgdict = null;
		
		public static string[] Headers
			{ get {
				// Column names in file order. Index 0 is the row key and index 1 a remarks column.
				// The Adapter constructor reads through this array by index, and the Adapter-based
				// Create reads the key by the literal "key", which matches index 0.
				return new string[] {"key", "Remarks", "roleId", "nextRoleId", "roleType", "sex", "modelId", "camp", "name", "imageId", "atlas", "battleIcon", "heroTitle", "herName", "positionType", "careerType", "soulStoneId", "volumeRadius", "goodAt", "bustImage", "summonFlag", "summonNumber", "risingNumber", "title", "titleIcon", "transform", "heroDesc", "heroIllustrate", "order", "group", "starLevel", "energy", "life", "intelligence", "HeroRating", "attack", "physiqueDef", "spiritDef", "exemptPhysiqueDef", "exemptSpiritDef", "hit", "dodge", "critical", "toughness", "lifeReceive", "energyReceive", "attackVampire", "criticalHurt", "energyPerSecond", "energyTrans", "energyTransFactor", "attackEnergy", "beatenEnergy", "struckEnergy", "attackDistance", "attackSpeed", "moveSpeed", "viewRange", "lifeGrowUp", "attackGrowUp", "physicqueDefGrowUp", "spiritDefGrowUp", "attackType", "attrData", "precentAttrData", "growUp", "attrDesc", "attackId", "skillId01", "skillId02", "skillId03", "skillId04", "skillId05", "dieSkillId", "qualityId", "nameIcon", "upNeedCoin", "voice", "reactionTime", "attackHurt", "cutHurt", "cutCritHurt", "resist", "addCure", "cutCure", "doHurt", "hardStraight", "actionName", "soundName", "canShow", "statInfo", "sortNum", "totalTimePerNormAtk", "physiqueAttack", "spiritAttack", "pAttackGrowUp", "sAttackGrowUp", "treatStrengthen", "initEnergy", "energyAfterRelease", "ff1", "ff2"};
			}}

	#region 两种类型的加载

        /// <summary>
        /// Builds the cache from the adapters on the first call only. Later calls ignore sources,
        /// even if they differ.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources)
        {
            if (cfgdict == null)
            {
                // If Create throws, for example on a duplicate key, cfgdict stays null and the
                // DoOnceNull call is skipped, so a later Load can try again.
                cfgdict = Create(sources);
                DelegateExtension.DoOnceNull(OnDictionaryCreated);
            }
        }

		/// <summary>
		/// 创建一次性的字典对象，不保存到静态变量中
		/// </summary>
		/// <param name="sources"></param>
		/// <returns></returns>
		public static Dictionary<string, RoleCfg> Create(IEnumerable<Adapter> sources)
        {
			Dictionary<string, RoleCfg> data = new Dictionary<string, RoleCfg>();

			foreach (Adapter adapter in sources)
			{
                string key = adapter.getFieldValue("key");
                // Dictionary.Add throws on a repeated key and nothing here catches it, so two
                // adapters with the same key abort the whole build. The CSV paths instead log the
                // second row and skip it.
                data.Add(key, new RoleCfg(adapter));
            }

	        return data;
		}

		/// <summary>
		/// 根据字段名取得一个行中对应的值
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object answer;
			var succ = true;
			// Names are compared ignoring case, so "ROLEID" and "roleid" both select roleId. The
			// field value is boxed into answer and cast back to T at the end.
			if (string.Compare(fieldName, "roleId", true) == 0)
			{
				answer = roleId;
			}
else if (string.Compare(fieldName, "nextRoleId", true) == 0)
			{
				answer = nextRoleId;
			}
else if (string.Compare(fieldName, "roleType", true) == 0)
			{
				answer = roleType;
			}
else if (string.Compare(fieldName, "sex", true) == 0)
			{
				answer = sex;
			}
else if (string.Compare(fieldName, "modelId", true) == 0)
			{
				answer = modelId;
			}
else if (string.Compare(fieldName, "camp", true) == 0)
			{
				answer = camp;
			}
else if (string.Compare(fieldName, "name", true) == 0)
			{
				answer = name;
			}
else if (string.Compare(fieldName, "imageId", true) == 0)
			{
				answer = imageId;
			}
else if (string.Compare(fieldName, "atlas", true) == 0)
			{
				answer = atlas;
			}
else if (string.Compare(fieldName, "battleIcon", true) == 0)
			{
				answer = battleIcon;
			}
else if (string.Compare(fieldName, "heroTitle", true) == 0)
			{
				answer = heroTitle;
			}
else if (string.Compare(fieldName, "herName", true) == 0)
			{
				answer = herName;
			}
else if (string.Compare(fieldName, "positionType", true) == 0)
			{
				answer = positionType;
			}
else if (string.Compare(fieldName, "careerType", true) == 0)
			{
				answer = careerType;
			}
else if (string.Compare(fieldName, "soulStoneId", true) == 0)
			{
				answer = soulStoneId;
			}
else if (string.Compare(fieldName, "volumeRadius", true) == 0)
			{
				answer = volumeRadius;
			}
else if (string.Compare(fieldName, "goodAt", true) == 0)
			{
				answer = goodAt;
			}
else if (string.Compare(fieldName, "bustImage", true) == 0)
			{
				answer = bustImage;
			}
else if (string.Compare(fieldName, "summonFlag", true) == 0)
			{
				answer = summonFlag;
			}
else if (string.Compare(fieldName, "summonNumber", true) == 0)
			{
				answer = summonNumber;
			}
else if (string.Compare(fieldName, "risingNumber", true) == 0)
			{
				answer = risingNumber;
			}
else if (string.Compare(fieldName, "title", true) == 0)
			{
				answer = title;
			}
else if (string.Compare(fieldName, "titleIcon", true) == 0)
			{
				answer = titleIcon;
			}
else if (string.Compare(fieldName, "transform", true) == 0)
			{
				answer = transform;
			}
else if (string.Compare(fieldName, "heroDesc", true) == 0)
			{
				answer = heroDesc;
			}
else if (string.Compare(fieldName, "heroIllustrate", true) == 0)
			{
				answer = heroIllustrate;
			}
else if (string.Compare(fieldName, "order", true) == 0)
			{
				answer = order;
			}
else if (string.Compare(fieldName, "group", true) == 0)
			{
				answer = group;
			}
else if (string.Compare(fieldName, "starLevel", true) == 0)
			{
				answer = starLevel;
			}
else if (string.Compare(fieldName, "energy", true) == 0)
			{
				answer = energy;
			}
else if (string.Compare(fieldName, "life", true) == 0)
			{
				answer = life;
			}
else if (string.Compare(fieldName, "intelligence", true) == 0)
			{
				answer = intelligence;
			}
else if (string.Compare(fieldName, "HeroRating", true) == 0)
			{
				answer = HeroRating;
			}
else if (string.Compare(fieldName, "attack", true) == 0)
			{
				answer = attack;
			}
else if (string.Compare(fieldName, "physiqueDef", true) == 0)
			{
				answer = physiqueDef;
			}
else if (string.Compare(fieldName, "spiritDef", true) == 0)
			{
				answer = spiritDef;
			}
else if (string.Compare(fieldName, "exemptPhysiqueDef", true) == 0)
			{
				answer = exemptPhysiqueDef;
			}
else if (string.Compare(fieldName, "exemptSpiritDef", true) == 0)
			{
				answer = exemptSpiritDef;
			}
else if (string.Compare(fieldName, "hit", true) == 0)
			{
				answer = hit;
			}
else if (string.Compare(fieldName, "dodge", true) == 0)
			{
				answer = dodge;
			}
else if (string.Compare(fieldName, "critical", true) == 0)
			{
				answer = critical;
			}
else if (string.Compare(fieldName, "toughness", true) == 0)
			{
				answer = toughness;
			}
else if (string.Compare(fieldName, "lifeReceive", true) == 0)
			{
				answer = lifeReceive;
			}
else if (string.Compare(fieldName, "energyReceive", true) == 0)
			{
				answer = energyReceive;
			}
else if (string.Compare(fieldName, "attackVampire", true) == 0)
			{
				answer = attackVampire;
			}
else if (string.Compare(fieldName, "criticalHurt", true) == 0)
			{
				answer = criticalHurt;
			}
else if (string.Compare(fieldName, "energyPerSecond", true) == 0)
			{
				answer = energyPerSecond;
			}
else if (string.Compare(fieldName, "energyTrans", true) == 0)
			{
				answer = energyTrans;
			}
else if (string.Compare(fieldName, "energyTransFactor", true) == 0)
			{
				answer = energyTransFactor;
			}
else if (string.Compare(fieldName, "attackEnergy", true) == 0)
			{
				answer = attackEnergy;
			}
else if (string.Compare(fieldName, "beatenEnergy", true) == 0)
			{
				answer = beatenEnergy;
			}
else if (string.Compare(fieldName, "struckEnergy", true) == 0)
			{
				answer = struckEnergy;
			}
else if (string.Compare(fieldName, "attackDistance", true) == 0)
			{
				answer = attackDistance;
			}
else if (string.Compare(fieldName, "attackSpeed", true) == 0)
			{
				answer = attackSpeed;
			}
else if (string.Compare(fieldName, "moveSpeed", true) == 0)
			{
				answer = moveSpeed;
			}
else if (string.Compare(fieldName, "viewRange", true) == 0)
			{
				answer = viewRange;
			}
else if (string.Compare(fieldName, "lifeGrowUp", true) == 0)
			{
				answer = lifeGrowUp;
			}
else if (string.Compare(fieldName, "attackGrowUp", true) == 0)
			{
				answer = attackGrowUp;
			}
else if (string.Compare(fieldName, "physicqueDefGrowUp", true) == 0)
			{
				answer = physicqueDefGrowUp;
			}
else if (string.Compare(fieldName, "spiritDefGrowUp", true) == 0)
			{
				answer = spiritDefGrowUp;
			}
else if (string.Compare(fieldName, "attackType", true) == 0)
			{
				answer = attackType;
			}
else if (string.Compare(fieldName, "attrData", true) == 0)
			{
				answer = attrData;
			}
else if (string.Compare(fieldName, "precentAttrData", true) == 0)
			{
				answer = precentAttrData;
			}
else if (string.Compare(fieldName, "growUp", true) == 0)
			{
				answer = growUp;
			}
else if (string.Compare(fieldName, "attrDesc", true) == 0)
			{
				answer = attrDesc;
			}
else if (string.Compare(fieldName, "attackId", true) == 0)
			{
				answer = attackId;
			}
else if (string.Compare(fieldName, "skillId01", true) == 0)
			{
				answer = skillId01;
			}
else if (string.Compare(fieldName, "skillId02", true) == 0)
			{
				answer = skillId02;
			}
else if (string.Compare(fieldName, "skillId03", true) == 0)
			{
				answer = skillId03;
			}
else if (string.Compare(fieldName, "skillId04", true) == 0)
			{
				answer = skillId04;
			}
else if (string.Compare(fieldName, "skillId05", true) == 0)
			{
				answer = skillId05;
			}
else if (string.Compare(fieldName, "dieSkillId", true) == 0)
			{
				answer = dieSkillId;
			}
else if (string.Compare(fieldName, "qualityId", true) == 0)
			{
				answer = qualityId;
			}
else if (string.Compare(fieldName, "nameIcon", true) == 0)
			{
				answer = nameIcon;
			}
else if (string.Compare(fieldName, "upNeedCoin", true) == 0)
			{
				answer = upNeedCoin;
			}
else if (string.Compare(fieldName, "voice", true) == 0)
			{
				answer = voice;
			}
else if (string.Compare(fieldName, "reactionTime", true) == 0)
			{
				answer = reactionTime;
			}
else if (string.Compare(fieldName, "attackHurt", true) == 0)
			{
				answer = attackHurt;
			}
else if (string.Compare(fieldName, "cutHurt", true) == 0)
			{
				answer = cutHurt;
			}
else if (string.Compare(fieldName, "cutCritHurt", true) == 0)
			{
				answer = cutCritHurt;
			}
else if (string.Compare(fieldName, "resist", true) == 0)
			{
				answer = resist;
			}
else if (string.Compare(fieldName, "addCure", true) == 0)
			{
				answer = addCure;
			}
else if (string.Compare(fieldName, "cutCure", true) == 0)
			{
				answer = cutCure;
			}
else if (string.Compare(fieldName, "doHurt", true) == 0)
			{
				answer = doHurt;
			}
else if (string.Compare(fieldName, "hardStraight", true) == 0)
			{
				answer = hardStraight;
			}
else if (string.Compare(fieldName, "actionName", true) == 0)
			{
				answer = actionName;
			}
else if (string.Compare(fieldName, "soundName", true) == 0)
			{
				answer = soundName;
			}
else if (string.Compare(fieldName, "canShow", true) == 0)
			{
				answer = canShow;
			}
else if (string.Compare(fieldName, "statInfo", true) == 0)
			{
				answer = statInfo;
			}
else if (string.Compare(fieldName, "sortNum", true) == 0)
			{
				answer = sortNum;
			}
else if (string.Compare(fieldName, "totalTimePerNormAtk", true) == 0)
			{
				answer = totalTimePerNormAtk;
			}
else if (string.Compare(fieldName, "treatStrengthen", true) == 0)
			{
				answer = treatStrengthen;
			}
else if (string.Compare(fieldName, "initEnergy", true) == 0)
			{
				answer = initEnergy;
			}
else if (string.Compare(fieldName, "energyAfterRelease", true) == 0)
			{
				answer = energyAfterRelease;
			}
			else
			{
				// Unknown names land here, including key, Remarks and the four unread attack
				// columns. value becomes default(T) and the method returns false.
				answer = default(T);
				succ = false;
			}

			try
			{
				// The cast unboxes, which needs T to be the stored type or object. Reading life as
				// int returns true, but reading it as long or float throws InvalidCastException,
				// lands in the catch, and returns false with default(T). A null string field cast
				// to string still succeeds.
				value = (T) answer;
			}
			catch (Exception)
			{
				value = default(T);
				succ = false;
			}
			return succ;
		}

		///<summary>
		/// 根据csv 行创建对应的数据对象
		/// </summary>
		/// <param name="csv"></param>
		/// <returns></returns>
		private static RoleCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			// Single point where a CSV row becomes a record. Create(), Create(reader) and
			// CreateOneLine all build through here.
			return new RoleCfg(csv);
		}

		/// <summary>
		/// Drives the row loop for one open reader. Each row goes to oneLine with the header array
		/// and a 1-based row count that excludes the header line.
		/// </summary>
		private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			int line = 0;
			// Rows with fewer cells than headers yield empty strings for the missing cells instead
			// of an exception, so those cells become 0 or empty text in the record.
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				line++;
				// Each row is isolated. If oneLine throws, for example on a duplicate key in
				// Dictionary.Add, the exception is logged and reading moves on to the next row. If
				// the third data row throws, the log shows line = 3 and that row's first cell as
				// the key name.
				try
				{
					oneLine(headers, csv, line);
				}
				catch (Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", line, csv[0]);
				}
			}
		}

		public static void CreateByMeta(String configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			// A null callback returns before the resource is opened.
			if (oneLine == null)
				return;
			// UseResouce is given a lambda that receives a TextReader for configName and runs the
			// shared CustomLoader over it.
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => CustomLoader(reader, oneLine));
		}

		public static void CreateByMeta(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}

		/// <summary>
		/// 集中流程管理,TextReader,CsvReader 使用 using 在外层保证质量
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="oneLine"></param>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			// Errors outside the per-row handler, such as a failure while reading the header line,
			// end the whole load. They are logged and not rethrown, so callers keep whatever rows
			// were added before the failure.
			try
			{
				// The true argument tells CsvReader that the first line is a header row, so data
				// rows start after it and csv[i] indexes by column position. The using block
				// disposes the CsvReader when reading ends or fails.
				using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true))
				{
					csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
            }
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}

		public static Dictionary<string, RoleCfg> Create(System.IO.TextReader reader)
		{
            // 371 is only the starting capacity. More rows still fit, and fewer rows leave spare
            // slots.
            Dictionary<string, RoleCfg> result = new Dictionary<string, RoleCfg>(371);

			CustomLoader(reader, (headers, csv, rowCount) =>
				{
                    string key = csv[0];
                    // The key is the raw first cell. A second row with the same key throws inside
                    // Add, which CreateByLine logs, so the first row with that key is the one
                    // kept.
                    result.Add(key, CreateFrom(csv));
				});

			// Because CustomLoader catches errors, the returned dictionary may be empty or partial
			// instead of the call throwing.
			return result;
		}

		public static void Load(System.IO.TextReader reader)
		{
            if (cfgdict == null)
				{
                // Create(reader) does not throw on bad input, so cfgdict is set even to an empty
                // dictionary. Later Load calls then do not reload until UnLoad runs.
                cfgdict = Create(reader);
                DelegateExtension.DoOnceNull(OnDictionaryCreated);
				}
		}
    #endregion

	#region 指定Filter的加载
		/// <summary>
		/// 创建filter所产出的对象进入dict
		/// </summary>
		/// <param name="csv"></param>
		/// <param name="keyPred"></param>
		/// <param name="linePred"></param>
        private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, RoleCfg> dict, Predicate<string> keyPred, Predicate<RoleCfg> linePred = null)
		{
			// The key predicate runs on the raw first cell before the row is parsed, so rows it
			// rejects cost no construction. linePred then sees the fully built record, and a null
			// predicate counts as passing.
			string key = csv[0];
			if (keyPred != null && !keyPred(key))
				return;

			var c = CreateFrom(csv);
			if (linePred != null && !linePred(c))
				return;

			// Add throws on a repeated key. That exception reaches CreateByLine, which logs it and
			// continues with the next row.
			dict.Add(key, c);
		}

		/// <summary>
		/// Returns null when neither predicate is given. Otherwise it reads the whole resource
		/// named by cfgfilename into a new dictionary that holds only the rows passing the given
		/// predicates, and cfgdict is left untouched.
		/// </summary>
		private static Dictionary<string, RoleCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, RoleCfg> dict, Predicate<string> keyPred, Predicate<RoleCfg> linePred = null)
		{
			// 一个filter都没有指定，不加载
			if (keyPred == null && linePred == null)
				return null;

			var new_dict = new Dictionary<string, RoleCfg>();
			CreateByMeta((headers, lineCsv, rowCount) =>
				{
					CreateOneLine(lineCsv, new_dict, keyPred, linePred);
				});
			return new_dict;
		}
    #endregion

	#region 异步加载并在加载过程调用相应处理 保持原进度
        /// <summary>
        /// 使用csv resource 全部字段一次加载, csvReader不需要指定类型, string[].Select 使用 ref 参数 LumenWorks.Framework.IO.Csv.CsvReader
        /// </summary>
        public static Dictionary<string, RoleCfg> Create()
        {
            // Reads every row of cfgfilename into a fresh dictionary. The result is not stored, so
            // each call re-reads the resource.
            Dictionary<string, RoleCfg> result = new Dictionary<string, RoleCfg>(371);

            CreateByMeta((headers, csv, rowCount) =>
            {
                string key = csv[0];
                result.Add(key, CreateFrom(csv));
            });

            return result;
		}

        /// <summary>
        /// Parameterless load used by every accessor. The first call reads cfgfilename through
        /// Create() and calls DoOnceNull with OnDictionaryCreated. Later calls return at once while
        /// cfgdict is set.
        /// </summary>
        public static void Load()
        {
            if (cfgdict == null)
            {
                cfgdict = Create();
                DelegateExtension.DoOnceNull(OnDictionaryCreated);
            }
        }
	#endregion

	#region 静态管理 API 含 无字符串key 使用索引，推荐使用

		/// <summary>
		/// 卸载，静态管理的对象全部释放
		/// </summary>
		/// <returns>卸载完成的旧词典</returns>
		public static Dictionary<string, RoleCfg> UnLoad()
		{
			// The old dictionary is returned rather than cleared, so records and collections
			// already handed out stay valid. The next accessor call reloads from the resource.
			var old = cfgdict;
			cfgdict = null;
			return old;
		}

		/// <summary>
		/// Cached delegate, so repeated LoadAsyn calls pass the same Action instead of allocating a
		/// new one each time.
		/// </summary>
		private static Action loadAction;

		/// <summary>
		/// 异常信息进入log，使用回调报告异常或完成
		/// </summary>
		/// <param name="act"></param>
		public static void LoadAsyn(Action act)
		{
			if (loadAction == null)
				loadAction = new Action(() => {Load();});

			// Load runs through RunNonUITask. The completion handler logs whatever exception ex
			// carries and then calls act when it is not null. If cfgdict is already set, the
			// task's Load returns at once.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (ex) =>
				{
					ex.doIfSomething((arg) => GameDebug.LogException(arg));
					if (act != null) act();
				});
		}

		#endregion

	#region 常用的安全访问方法 使用try catch包裹
		/// <summary>
		/// 返回指定关键字的对象，发生异常返回null
		/// </summary>
		/// <param name="key">关键字，对于不同的表，可能项目取定也可作为int使用</param>
		/// <returns>指定对象，线程阻塞可能给返回null</returns>
		public static RoleCfg GetByKey(string key)
		{
			// Load does nothing once cfgdict is set, so only the first lookup pays for reading the
			// file.
			Load();
			try
			{
				// Checked before TryGetValue because Dictionary throws ArgumentNullException on a
				// null key. An absent key also returns null, so the result alone cannot tell a
				// missing row from a null key.
				if (key == null)
					return null;

				RoleCfg ret = null;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		/// <summary>
		/// 按条件筛选字典的项，发生异常返回null
		/// </summary>
		/// <returns>IEnumerable{KeyValuePair{String, RoleCfg}}</returns>
		public static IEnumerable<KeyValuePair<string, RoleCfg>> Get(Predicate<KeyValuePair<string, RoleCfg>> match)
		{
			Load();
			try
			{
				// match is handed to the Filter extension on cfgdict. Only exceptions raised
				// during that call are caught and logged.
				return cfgdict.Filter(match);
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		/// <summary>
		/// 遍历字典的Key，发生异常返回null
		/// </summary>
		/// <returns>IEnumerable{String}</returns>
		public static IEnumerable<string> Keys()
		{
			Load();
			try
			{
				// Returns the dictionary's live key collection, which is tied to the current
				// cfgdict. After UnLoad it still lists the old dictionary's keys.
				return cfgdict.Keys;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		/// <summary>
		/// 遍历字典的值，发生异常返回null
		/// </summary>
		/// <returns>IEnumerable{RoleCfg}</returns>
		public static IEnumerable<RoleCfg> Values()
		{
			Load();
			try
			{
				// Returns the live value collection of the current cfgdict. Like Keys, it keeps
				// pointing at the old dictionary after UnLoad.
				return cfgdict.Values;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
	#endregion
	}
}
