/*
 * Holds a city type's speech config, looked up by the type's integer value as a string key, and
 * derives the bubble's timing and text from it.
 */
using System;

using UnityEngine;


public class UIMainCitySpeakVo
{
    public readonly eCityType cityType;
    public readonly CONFIG_mainCity.citySpeak speakCfg;
    public readonly int hideDelayTime;



    public UIMainCitySpeakVo(eCityType mCityType)
    {
        cityType = mCityType;
        speakCfg = CONFIG_mainCity.citySpeak.GetByKey(((int)cityType).ToString());
        // The shown duration is fixed at construction, while nextDelayTime is re-randomized on
        // each read.
        hideDelayTime = speakCfg.continueTime;
    }

    public string Content
    {
        get
        {
            CONFIG_mainCity.citySpeakContent content = MainCitySpeakContentCfgHelper.GetRandomCfg(cityType);

            // Each read picks a new random line; with no line config, the result is an empty
            // string.
            return content != null ? content.content : string.Empty;
        }
    }

    /// <summary>
    /// The integer Random.Range excludes the max: min 2 and max 5 give 2, 3 or 4.
    /// </summary>
    public int nextDelayTime { get { return UnityEngine.Random.Range(speakCfg.minSpeedTime, speakCfg.maxSpeedTime); } }
}
