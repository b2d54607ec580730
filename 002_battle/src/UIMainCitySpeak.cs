/*
 * Creates one pooled speech-bubble object for each configured citySpeak entry, places it under the
 * given root and keys it by city type. The position dictionary decides both visibility and
 * placement. Items whose city type has an entry are shown and moved to that position; the others
 * are hidden. UpdateSpeakItems replaces the dictionary and applies both again, and Clear stops
 * each item's state toggle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 主城小气人聊天气泡类
/// </summary>
public class UIMainCitySpeak
{
    public UIMainCitySpeak(GameObject bubbleRootGO, Dictionary<eCityType,Vector3> _posDic)
    {
        posDic = _posDic;
        cityGo = bubbleRootGO;
        dictionary = new Dictionary<eCityType, UIMainCitySpeakItem>();

        IEnumerable<CONFIG_mainCity.citySpeak> elments = CONFIG_mainCity.citySpeak.Values();
        foreach(CONFIG_mainCity.citySpeak vo in elments)
        {
            GameObject _go = GameFramework.UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Main/PART_SpeakBubble.prefab", ViewID.UI_MainViewNew);
            GameFramework.UIUtility.AddChildToTarget(cityGo, _go, false);
            // Dictionary.Add throws if two config entries share a city type.
            dictionary.Add((eCityType)vo.cityType, new UIMainCitySpeakItem((eCityType)vo.cityType, _go));
        }
        
        UpdateShowState();
        UpdatePosition(posDic);
    }

    public void UpdateSpeakItems(Dictionary<eCityType,Vector3> _posDic)
    {
        posDic = _posDic;
        UpdatePosition(posDic);
        UpdateShowState();
    }

    /// <summary>
    /// 更新文字类小气人显示状态
    /// </summary>
    private void UpdateShowState()
    {
        foreach (UIMainCitySpeakItem item in dictionary.Values)
        {
            // Uses the city type from the item's own config entry, so a city type missing from the
            // position dictionary hides its bubble.
            if(posDic.ContainsKey(item.speakVo.cityType))
                item.ActiveBubble();
            else
                item.DeActiveBubble();
        }
    }

    /// <summary>
    /// 更新位置
    /// </summary>
    public void UpdatePosition(Dictionary<eCityType,Vector3> _posDic)
    {
        posDic =_posDic;
        foreach (UIMainCitySpeakItem item in dictionary.Values)
        {
            // Items with no entry keep their last position while they are hidden.
            if (posDic.ContainsKey(item.speakVo.cityType))
            {
                var pos = posDic[item.speakVo.cityType];
                item.UpdatePosition(pos);
            }
                
        }
    }

    public void Clear()
    {
        foreach (UIMainCitySpeakItem item in dictionary.Values)
        {
            item.StopStateToggle();
        }
    }

    private GameObject cityGo;
    /// <summary>
    /// This initial dictionary is replaced in the constructor.
    /// </summary>
    private Dictionary<eCityType, UIMainCitySpeakItem> dictionary = new Dictionary<eCityType, UIMainCitySpeakItem>();
    private Dictionary<eCityType, Vector3> posDic;
}
