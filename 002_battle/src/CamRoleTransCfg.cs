/*
 * Gives named camera and hero placements as Vector3 values read from a table of x, y, z rows whose
 * keys are the numbers 1 to 16 as strings. CamRoleTransCfgHelper loads that table through
 * LoadByPath when it is constructed and reads rows through instance.GetCfg. A missing row yields
 * Vector3.zero instead of an error. Only the three camera positions go through func, which
 * overrides z on 3:2 screens, and rHeroPos combines two rows.
 */
using UnityEngine;
using ConfigHelper;
/// <summary>
/// One table row. Its fields are doubles, and vec narrows them to float.
/// </summary>
public class CamRoleTransCfg
{
    public double x;
    public double y;
    public double z;


    public CamRoleTransCfg() { }

    public Vector3 vec
    {
        get
        {
            return new Vector3((float)x,(float)y,(float)z);
        }
    }
}

public class CamRoleTransCfgHelper : ICfgHelper<CamRoleTransCfgHelper, CamRoleTransCfg>
{
    public CamRoleTransCfgHelper()
    {
        // The source path comes from ConfigMgr.instance.m_CamRoleTransCfg.
        LoadByPath(ConfigMgr.instance.m_CamRoleTransCfg, null);
    }

    /// <summary>
    /// For example, row (1, 2, 10) gives (1, 2, 15.5) on a 3:2 screen and stays (1, 2, 10) on other
    /// ratios; null gives zero.
    /// </summary>
    static Vector3 func(CamRoleTransCfg cfg)
    {
        if (cfg == null)
        {
            return Vector3.zero;
        }

        Vector3 pos = cfg.vec;
        if (DeviceInfo.LocalScreenScale == DeviceInfo.eScreenScale.Scale_3v2)
        {
            pos.z = 15.5f;
        }
        return pos;
    }

    public static Vector3 lCameraPos
    {
        get
        {
            // Rows 1 to 3 are the left, middle and right camera positions.
            CamRoleTransCfg cfg = instance.GetCfg(1.ToString());
            return func(cfg);
        }
    }

    public static Vector3 mCameraPos
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(2.ToString());
            return func(cfg);
        }
    }

    public static Vector3 rCameraPos
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(3.ToString());
            return func(cfg);
        }
    }

    public static Vector3 lCameraRot
    {
        get
        {
            // Rotations are not screen-adjusted.
            CamRoleTransCfg cfg = instance.GetCfg(4.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 mCameraRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(5.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 rCameraRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(6.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 lHeroPos
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(7.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 mHeroPos
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(8.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 rHeroPos
    {
        get
        {
            // Only x comes from row 9, while y and z come from row 8 through mHeroPos. For
            // example, row 8 (0, 1, 2) and row 9 (5, 7, 9) give (5, 1, 2).
            CamRoleTransCfg cfg = instance.GetCfg(9.ToString());
            Vector3 other = cfg != null ? cfg.vec : Vector3.zero;

            Vector3 hpos = mHeroPos;
            hpos.x = other.x;
            return hpos;
        }
    }

    public static Vector3 lHeroRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(10.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 mHeroRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(11.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 rHeroRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(12.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 SecretPos
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(13.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 SecretRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(14.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 BlackmarkPos
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(15.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }

    public static Vector3 BlackmarkRot
    {
        get
        {
            CamRoleTransCfg cfg = instance.GetCfg(16.ToString());
            return cfg != null ? cfg.vec : Vector3.zero;
        }
    }
}
