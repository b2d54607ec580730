/*
 * Lazily creates one BaseQualityInfo per QualityInfoType and caches it, so every
 * BaseQualityInfo.Instance call for the same type gets the same object. The factory itself is a
 * SingletonPool singleton.
 */
using System.Collections.Generic;

public class QualityInfoFactory
{
    private Dictionary<QualityInfoType, BaseQualityInfo> qualityDict = new Dictionary<QualityInfoType, BaseQualityInfo>();

    public static QualityInfoFactory Instance
    {
        get
        {
            return SingletonPool.Get<QualityInfoFactory>();
        }
    }

    public BaseQualityInfo GetQualityInfoInstance(QualityInfoType qualityInfoType)
    {
        // A cache hit returns the existing object without resetting its color config.
        if (qualityDict.ContainsKey(qualityInfoType))
        {
            return qualityDict[qualityInfoType];
        }
        var instance = (BaseQualityInfo)null;
        switch (qualityInfoType)
        {
            case QualityInfoType.COMMON:
                instance = new BaseQualityInfo();
                break;
            case QualityInfoType.CIRCLE:
                instance = new CircleQualityInfo();
                break;
            case QualityInfoType.MAGIC_LITTLE:
                instance = new MagicLittleQuality();
                break;
            // Unknown types get the common behavior and are still cached under their own key.
            default:
                instance = new BaseQualityInfo();
                break;
        }
        qualityDict[qualityInfoType] = instance;
        return instance;
    }
}
