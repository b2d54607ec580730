using UnityEngine;

/// <summary>
///  Statue.csv
/// </summary>
public class StatuePositionCfg
{
    public int career;
	public double px ;//P X轴
	public double py ;//P Y轴
	public double pz ;//P Z轴
	public double rx ;//R X轴
	public double ry ;//R Y轴
	public double rz ;//R Z轴
	public double sx ;//S X轴
	public double sy ;//S Y轴
	public double sz ;//S Z轴
    
    /// <summary>
    /// A direct cast: an unknown career number turns into an unnamed enum value without any error.
    /// </summary>
    public eCareerType careerType
    {
        get { return (eCareerType)career; }
    }

    public Vector3 position
    {
        get
        {
            // The config holds doubles, which are narrowed to float here, so very precise values
            // lose digits.
            return new Vector3 { x = (float)px, y = (float)py, z = (float)pz };
        }
    }

    public Vector3 rotation
    {
        get
        {
            // These numbers are taken as raw x, y and z components. What they mean as a rotation
            // is up to the caller.
            return new Vector3 { x = (float)rx, y = (float)ry, z = (float)rz };
        }
    }

    public Vector3 scale
    {
        get
        {
            return new Vector3 { x = (float)sx, y = (float)sy, z = (float)sz };
        }
    }
}

public class StatuePositionCfgHelper : ICfgHelper<StatuePositionCfgHelper, StatuePositionCfg>
{
    public StatuePositionCfgHelper()
	{
		LoadByPath(ConfigMgr.instance.m_StatuePositionCfg, null);
	}
}
