/*
 * Lazily created singleton that stores a random seed and turns one magic item's tagItemData into a
 * flat object array for display. ParseTagItemData combines the item's extended attributes with the
 * item, experience, skill and property configs, each fetched by id or level.
 */
using DataSyn;
using NSGameData;
using UnityEngine;

class MagicDataMgr
{

    private static MagicDataMgr instance = null;

    private MagicDataMgr()
    {
    }

    public int RandomSeed { get; private set; }
    public void SetRandomSeed(int seed)
    {
        RandomSeed = seed;
    }

    public static MagicDataMgr GetInstance()
    {
        if( instance == null)
        {
            instance = new MagicDataMgr();
        }
        return instance;
    }


    //解析法宝数据
    public object[] ParseTagItemData(tagItemData itemData)
    {
        //成长上限
        int QualityLimit = 0;
        // TryParse leaves 0 when the attribute is missing or not a number, so an unparsable growth
        // cap shows as 0.
        int.TryParse( itemData.getExtendAttr( tagItemData.EItemAttributeType_MagicWeaponQualityLimit ), out QualityLimit );


        //法宝
        BaseItemCfg baseItemCfg = ItemCfgHelper.instance.GetConfig( itemData.modelId );
        MagicCfg magicCfg = baseItemCfg as MagicCfg;
        if (magicCfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,"failed to get magicCfg,modelId={0},rawCfgType:{1}", itemData.modelId, baseItemCfg?.GetType());
        }


        //法宝等级
        // A missing or unparsable level is level 1.
        int magicLevel = itemData.GetLevel();
        MagicExpCfg MagicExpCfg = ItemCfgHelper.instance.getMagicExpCfg( magicLevel );


        //法宝经验
        int magicExp = 0;
        int.TryParse( itemData.getExtendAttr( tagItemData.EItemAttributeType_MagicWeaponCurrentExploit ), out magicExp );


        //技能Id
        int skillId = magicCfg.skillId;
        string skillDes = string.Empty;
        if (skillId>0)
        {
            // Skill rows are keyed by skill id and magic level, e.g. skill 301 at level 4 reads
            // "301_4". A skillId of 0 or less leaves the description empty.
            SkillCfg skillCfg = SkillCfgHelper.instance.GetCfg(skillId + "_" + magicLevel);
            skillDes = skillCfg.attrDesc;
        }

        


        //属性描述，教表Id
        int propertyType = magicCfg.property;
       

        MagicPropertyCfg propertyCfg = ItemCfgHelper.instance.GetMagicPropertyCfg(propertyType);


        int level = NSGameData.GameData.MainRole.Level;
        bool showPanel = false;
        bool limitExp = true;

        
        // Positional result of 18 entries: inserting or reordering one shifts every later index.
        // The slot marked as unlock level carries the main role's current level. The progress slot
        // divides as floats, so 150 of 600 exp gives "150/600" and 0.25; an exp requirement of 0
        // yields Infinity or NaN instead of throwing.
        return new object[] {
            magicCfg.id,                        //Id
            magicCfg.icon,                      //图标
            QualityLimit,                       //成长上限
            magicCfg.name,                      //名字
            level.ToString(),         //解锁等级
            magicLevel,                         //当前法宝等级
            magicExp.ToString()+"/"+MagicExpCfg.exp.ToString(),   //经验
            magicCfg.description,               //技能描述
            skillDes,                           //技能属性
            "JiaoBiao_" + propertyType,         //属性描述，第二个为教表对应的标示符
            propertyCfg.name,                   //教表名字
            (float)magicExp/MagicExpCfg.exp,    //进度条显示
            null,
            null,
            showPanel,                          //显示炼化面板
            limitExp,                            //可炼化
            magicExp,
            MagicExpCfg.exp
        };
    }
}
