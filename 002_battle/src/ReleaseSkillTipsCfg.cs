/*
 * Read-only config row for a skill tip: which level and hero model it belongs to, the tip text, a
 * show delay in seconds passed to the async runner, and a role level range that MainRoleLvCheck
 * tests.
 */
using System;

public class ReleaseSkillTipsCfg
{
    private int levelId;

    private string roleLv;

    private int modelId;

    private string tips;

    private float delay;

    public int LevelId
    {
        get
        {
            return this.levelId;
        }
    }

    public string RoleLv
    {
        get
        {
            return this.roleLv;
        }
    }

    public int ModelId
    {
        get
        {
            return this.modelId;
        }
    }

    public string Tips
    {
        get
        {
            return this.tips;
        }
    }

    public float Delay
    {
        get
        {
            return this.delay;
        }
    }

    public bool MainRoleLvCheck(int mainRoleLv)
    {
        string[] range = this.roleLv.Split(new char[]
        {
            '_'
        });
        // roleLv holds "min_max" and both ends are inclusive, so "10_30" accepts levels 10 through
        // 30. A value with no '_' or with non-numeric parts throws here.
        int minLv = int.Parse(range[0]);
        int maxLv = int.Parse(range[1]);
        return mainRoleLv >= minLv && mainRoleLv <= maxLv;
    }
}
