/*
 * Loads the magic aptitude table and computes a skill's magic value from it. GetSkillPlus looks up
 * the row keyed by the skill's effect id and the aptitude points, reads a flat and a percent
 * growth per level from its growUp text, and adds both to the base value parsed from the skill's
 * attrDesc.
 */
using System;
public class MagicAptitudeHelper : ICfgHelper<MagicAptitudeHelper, MagicAptitude>
{
    public MagicAptitudeHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/MagicNew/MagicAptitude.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/MagicAptitude.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }

    /// <summary>
    /// 计算魔法值
    /// </summary>
    /// <param name="skill">技能</param>
    /// <param name="aptitude">天赋点</param>
    /// <param name="level">等级</param>
    /// <returns></returns>
    public int GetSkillPlus(SkillCfg skill, int aptitude, int level)
    {
        int growUpValue = 0;//数值增长
        int growUpPost = 0;//百分比增长
        int magicPlus = 0;//输出的魔法值

        //根据魔法ID以及潜力点去获取魔法成长
        MagicAptitude magicAptitude = GetCfgBySkillID(int.Parse(skill.skillEffectId), aptitude);
        if (magicAptitude != null)
        {
            // growUp is read as two parts split by '|', each split by '_' with only the number
            // after '_' used; any other shape adds nothing.
            string[] growUp = magicAptitude.growUp.Split(new char[] { '|' });
            if (growUp.Length == 2)
            {
                if (!string.IsNullOrEmpty(growUp[0]))
                {
                    string[] growUp_Temp = growUp[0].Split(new char[] { '_' });
                    if (growUp_Temp.Length == 2)
                    {
                        growUpValue += int.Parse(growUp_Temp[1]) * level;
                    }
                }

                if (!string.IsNullOrEmpty(growUp[1]))
                {
                    string[] growUp_Temp = growUp[1].Split(new char[] { '_' });
                    if (growUp_Temp.Length == 2)
                    {
                        growUpPost += int.Parse(growUp_Temp[1]) * level;
                    }
                }
            }
        }
        else
        {
            // With no row both growths stay 0, so the result is the base value alone.
            GameDebug.LogError(string.Format("魔法{0}-{1}天赋不存在", skill.skillEffectId, aptitude));
        }

        //魔法的基础值
        int skillValue = int.Parse(skill.attrDesc);
        //计算魔法的值
        magicPlus = skillValue + growUpValue + (int)(skillValue * (growUpPost / 100.0f));
        return magicPlus;
    }

    /// <summary>
    /// 根据魔法id以及潜力点获取MagicAptitude
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="aptitude"></param>
    /// <returns></returns>
	public MagicAptitude GetCfgBySkillID(int skillId,int aptitude)
	{
        // Rows are keyed "skillId_aptitude", so skill 1001 at aptitude 5 looks up "1001_5".
        MagicAptitude retCfg = GetCfg(string.Format("{0}_{1}", skillId, aptitude));
        if (retCfg == null)
        {
            GameDebug.LogError(string.Format("{0}没有配置{1}", "MagicAptitude", skillId));
        }
        return retCfg;
    }

	public int GetHighestAptitude()
	{
		return 30;
	}
}
