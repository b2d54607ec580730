/*
 * Handles hero links in chat. Encode records the owned hero's level, quality, star and fighting
 * power as a key:value string. Decode turns the id and that string into url markup named after the
 * hero, and a click parses the string back to show a tips view. Decode and Encode return null when
 * the role config is missing; Encode also returns null when no role data exists for that model.
 */
using System;
using System.Text;
using ChatService;
using NSGameData;
using UnityEngine;

class HeroHyperLink : IHyperLink
{
    private const string levelKey = "0";
    private const string qualityKey = "1";
    private const string starKey = "2";
    private const string fightKey = "3";

    public string Decode(string id, string extraInfo, out string name)
    {
        name = string.Empty;
        var heroInfo = CONFIG_role.RoleCfg.GetByKey(id);
        if (heroInfo == null)
        {
            return null;
        }

        name = string.Format("[{0}]", heroInfo.name);

        return string.Format(HyperLinkConst.HyperLinkFormat, id, (int)eAttachItemType.Hero, extraInfo, name);
    }

    public ExtraInfo Encode(string id)
    {
        var heroInfo = CONFIG_role.RoleCfg.GetByKey(id);

        if (heroInfo == null)
        {
            return null;
        }
        
        tagRoleData roleData = GameData.Instance.GetRoleDataByModelId(heroInfo.modelId);
        if (roleData == null)
        {
            return null;
        }
        RoleAttrData attrData = GameData.GetAttrDatabyDataHolder(roleData.UUID);
        StringBuilder sb = new StringBuilder();
        // Produces e.g. "0:30;1:5;2:3;3:12000" for level 30, quality 5, star 3 and power 12000;
        // OnClickHandler splits on the same separators.
        sb.Append(levelKey).Append(':').Append(roleData.Level).Append(';');
        sb.Append(qualityKey).Append(':').Append(roleData.QualityId).Append(';');
        sb.Append(starKey).Append(':').Append(roleData.Star).Append(';');
        sb.Append(fightKey).Append(':').Append(attrData.Fighting);

        var info = new ExtraInfo();
        info.Id = id;
        info.Value = sb.ToString();
        return info;
    }

    public void OnClickHandler(string id, string extraInfo)
    {
        if (extraInfo == null)
        {
            return;
        }

        var heroInfo = CONFIG_role.RoleCfg.GetByKey(id);

        if (heroInfo == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(extraInfo))
        {
            return;
        }

        int level = 0;
        string qualityValue = string.Empty;
        int star = 0;
        int fight = 0;
        string[] valueArr = extraInfo.Split(new[] { ';' });
        foreach (string value in valueArr)
        {
            string[] keyvalue = value.Split(new[] { ':' });
            // Keys may come in any order; absent keys keep their defaults of 0 or empty.
            if (keyvalue[0].Equals(qualityKey))
            {
                qualityValue = keyvalue[1];
            }
            else if (keyvalue[0].Equals(levelKey))
            {
                int tempLv = 0;
                int.TryParse(keyvalue[1], out tempLv);
                // A level, star or power that is zero, negative or not a number cancels the whole
                // click, so no tips view opens.
                if (tempLv <= 0)
                {
                    return;
                }
                level = tempLv;
            }
            else if (keyvalue[0].Equals(starKey))
            {
                int tempStar = 0;
                int.TryParse(keyvalue[1], out tempStar);
                if (tempStar <= 0)
                {
                    return;
                }
                star = tempStar;
            }
            else if (keyvalue[0].Equals(fightKey))
            {
                int tempFight = 0;
                int.TryParse(keyvalue[1], out tempFight);
                if (tempFight <= 0)
                {
                    return;
                }
                fight = tempFight;
            }
        }

        // The tips view receives the config's model id, not the link id.
        CommonTipsLogic.ShowHyperCommonTipsView(heroInfo.modelId.ToString(), level, qualityValue, star, fight);
    }
}
