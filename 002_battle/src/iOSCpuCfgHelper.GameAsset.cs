/*
 * Looks up CPU data for a model identifier through IOSCpuCfg.
 */
using CONFIG_iOSCpuCfg;

using UnityEngine;

public class iOSCpuCfgHelper
{
    private static iOSCpuCfgHelper _ins;
    public iOSCpuCfgHelper()
    {
    }

    public static iOSCpuCfgHelper Instance
    {
        get {
            if (_ins == null) {
                _ins = new iOSCpuCfgHelper();
            }
            return _ins;
        }
    }

    /// <summary>
    /// An unknown or null modelId falls back to the "iPhone9,6" row, and the result is null if that
    /// row is also missing.
    /// </summary>
    public static CONFIG_iOSCpuCfg.IOSCpuCfg GetIOSCpuInfo(string modelId)
    {
        IOSCpuCfg cfg = IOSCpuCfg.GetByKey(modelId);

        if (cfg == null) {
            cfg = IOSCpuCfg.GetByKey("iPhone9,6");
        }
        return cfg;
    }

}
