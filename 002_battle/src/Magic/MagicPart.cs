/*
 * Fills a magic item slot widget under a root GameObject: an icon texture, a quality-based rank
 * sprite and a level label, each found by a child path passed in. The update methods look the item
 * up through ItemCfgHelper as a MagicCfg. When that lookup misses, they either clear the slot or
 * fall back to fixed values. UpdateMagicPartWithMagicItem reads the level from an item record and
 * hands off to UpdateMagicPartWithMagicModelID, which first hides the "bg/QueMark" child that
 * ShowUnknowMagic turns on. The click helpers all end in ClickHandler to bind an NGUI button.
 */
using UnityEngine;
using ItemBag;
using GameFramework;
namespace Magic
{
    public class MagicPart
    {
        /// <summary>
        /// Bad input is replaced by fixed defaults rather than clearing the slot. A null root
        /// returns early. Otherwise the icon comes from the config, or from a fixed icon when no
        /// MagicCfg exists. The rank sprite comes from the quality, and the level label is written
        /// only when levelPath is non-empty and the label exists.
        /// </summary>
        public static void UpdateMagicPartWithDefaultID(int magicModelID, int level, GameObject rootObj, string iconPath = "icon/icon", string rankPath = "GeZi1", string levelPath = "Level")
        {
            if (null == rootObj)
            {
                return;
            }
            if (magicModelID <= 0)
            {
                // Any ID of zero or below becomes a fixed default ID before the config lookup.
                magicModelID = 602101;
            }
			// Level is raised to at least 1, so a level of 0 or -3 later shows as the text of
			// entry "197" followed by "1".
			if(level<=0){
				level = 1;
			}
            // The cast yields null both when no config exists and when the config is not a
            // MagicCfg, and both cases take the fallback branch below.
            MagicCfg cfg = ItemCfgHelper.instance.GetConfig(magicModelID) as MagicCfg;
            string iconName = string.Empty;
            int quality = 0;
            if (cfg == null)
            {
                iconName = "Skill/602005";
                quality = 0;
            }
            else
            {
                iconName = cfg.icon;
                quality = cfg.quality;
            }
            GameUtil.LoadHeadIcon(rootObj.FindCom(iconPath), iconName, ViewID.Invaild);
            // The rank background is chosen from the quality through BaseQualityInfo's common
            // entry; with no config, quality 0 is used.
            rootObj.FindThenScript<UISprite>(rankPath).spriteName = BaseQualityInfo.Instance((int)quality, QualityInfoType.COMMON).GetColortBG();
            // The UILabel is tested through UnityEngine.Object's bool conversion, which is false
            // for a missing or destroyed component, so a slot without a level label is skipped.
            if (!string.IsNullOrEmpty(levelPath) && rootObj.FindThenScript<UILabel>(levelPath))
            {
                rootObj.FindThenScript<UILabel>(levelPath).text = (level <= 0) ? string.Empty : CodeChineseHelper.instance.GetCfg("197").Text+ level.ToString();
            }
        }
		
        /// <summary>
        /// param: magicModelID "狂龙珠"id
        ///        level    "国魂"等级
        ///        rootObj  控件挂载节点
        ///        iconPath rootObj下iconTexture节点路径
        ///        rankPath rootObj下rankTexture节点路径
        ///        levelPath rootObj下levelLabel节点路径
        /// </summary>

        public static void UpdateMagicPartWithMagicModelID(int magicModelID, int level, GameObject rootObj, string iconPath = "icon/icon", string rankPath = "GeZi1", string levelPath = "Level")
        {
            // The question-mark child is hidden before any branch. Unlike the default-ID variant,
            // an ID of zero or below clears the slot instead of being replaced by a default.
            HideQueMark(rootObj);
            if (magicModelID <= 0)
            {
                if (null != rootObj)
                {
                    ClearMagicObj(rootObj, iconPath, rankPath, levelPath);
                }
                return;
            }
            // With a config, the icon, its parent, the "Sprite" child and the rank object are made
            // visible, undoing ShowUnknowMagic's hiding. The optional "Label" and "attackType"
            // children are filled only if present.
            MagicCfg cfg = ItemCfgHelper.instance.GetConfig(magicModelID) as MagicCfg;
            if (cfg != null)
            {
                GameObject icon = rootObj.FindCom(iconPath);
                GameUtil.LoadHeadIcon(icon, cfg.icon, ViewID.Invaild);
                icon.FastVisible(true);
                icon.parent().FastVisible(true);
                rootObj.FindCom("Sprite").FastVisible(true);
                UISprite rank = rootObj.FindThenScript<UISprite>(rankPath);
                rank.gameObject.FastVisible(true);
				UILabel txt = rootObj.FindThenScript<UILabel>("Label");
				if(txt != null)
					txt.text = cfg.name;
                UISprite att = rootObj.FindThenScript<UISprite>("attackType");
                if (att != null)
                    att.spriteName = RoleCfgHelper.instance.GetAttackTypeStr(cfg.attackType);
            }
            else
                ClearMagicObj(rootObj, iconPath, rankPath, levelPath);
            // The level label is updated after either branch, so an ID without a config is cleared
            // and then still gets its level text. The label's visibility follows whether levelPath
            // is non-empty.
            UILabel lvLabel = rootObj.FindThenScript<UILabel>(levelPath);
            if (lvLabel != null)
            {
                lvLabel.gameObject.FastVisible(!string.IsNullOrEmpty(levelPath));
                lvLabel.gameObject.parent().FastVisible(true);
                // Level 5 shows as the text of entry "202" followed by "5"; zero or negative
                // levels leave the label empty.
                lvLabel.text = (level <= 0) ? string.Empty : CodeChineseHelper.instance.GetCfg("202").Text + level.ToString();
            }
        }
        /// <summary>
        /// 显示问号
        /// </summary>
        public static void ShowUnknowMagic(GameObject rootObj, string iconPath = "icon/icon", string rankPath = "GeZi1", string levelPath = "Level", string magicBottom = "Sprite")
        {
            // Every direct child of the root is hidden first, then the question mark and its
            // parent are shown; the order matters because that parent may be one of the children
            // just hidden.
            foreach (Transform trans in rootObj.transform)
            {
                trans.gameObject.FastVisible(false);
            }
            GameObject queMark = rootObj.FindCom("bg/QueMark");
            queMark.FastVisible(true);
            queMark.parent().FastVisible(true);
        }
        /// <summary>
        /// 隐藏QueMark
        /// </summary>
        /// <param name="rootObj"></param>
        private static void HideQueMark(GameObject rootObj)
        {
            GameObject queMark = rootObj.FindCom("bg/QueMark");
            queMark.FastVisible(false);
        }
        /// <summary>
        /// 清空控件
        /// </summary>
        /// <param name="rootObj"></param>
        /// <param name="iconPath"></param>
        /// <param name="rankPath"></param>
        /// <param name="levelPath"></param>
        private static void ClearMagicObj(GameObject rootObj, string iconPath = "icon/icon", string rankPath = "GeZi1", string levelPath = "Level")
        {
            // Clearing removes the icon texture and the rank sprite name without changing
            // visibility. The level label is touched only when levelPath is non-empty and the
            // child exists.
            rootObj.FindThenScript<UITexture>(iconPath).mainTexture = null;
            rootObj.FindThenScript<UISprite>(rankPath).spriteName = string.Empty;
            if (!string.IsNullOrEmpty(levelPath) && null != rootObj.FindCom(levelPath))
            {
                rootObj.FindThenScript<UILabel>(levelPath).text = string.Empty;
            }
        }
        /// <summary>
        /// param: magicItem 神兵信息 若为null,则对应控件会被清空 不是null时，控件会显示对应的神兵icon与等级
        ///        rootObj 控件挂载节点
        ///        iconPath "rootObj/Bckground/icon/icon"
        ///        rankPath "rootObj/Bckground/rank"
        ///        levelPath "rootObj/Bckground/level"
        /// </summary>
        public static void UpdateMagicPartWithMagicItem(tagItemData magic, GameObject rootObj, string iconPath = "icon/icon", string rankPath = "GeZi1", string levelPath = "Level")
        {
            // A null item clears the slot; otherwise the level comes from the item's MAGIC_NUM
            // extended attribute.
            if (magic == null)
            {
                ClearMagicObj(rootObj, iconPath, rankPath, levelPath);
                return;
            }
            // int.Parse throws on a null or non-numeric string, so the item must carry a numeric
            // MAGIC_NUM value; for example, "7" becomes level 7.
            string attr=magic.getExtendAttr(EItemAttributeType.MAGIC_NUM);
            UpdateMagicPartWithMagicModelID(magic.modelId, int.Parse(attr), rootObj, iconPath, rankPath, levelPath);
        }
        /// <summary>
        /// 运行点击事件
        /// </summary>
        /// <param name="go"></param>
        /// <param name="childPath"></param>
        /// <param name="callback"></param>
        public static void RunClickEvent(GameObject go, string childPath, EventDelegate.Callback callback)
        {
            // Finds the button by child path and binds the callback through ClickHandler.
            UIButton btn = go.FindThenScript<UIButton>(childPath);
            ClickHandler(btn, callback);
        }

        public static void ClickToShowMagicWeapon(GameObject go, string childName)
        {
            UIButton btn = go.FindThenScript<UIButton>(childName);
            ClickToShowMagicWeapon(btn);
        }

        /// <summary>
        /// 点击显示神兵信息
        /// </summary>
        /// <param name="btn"></param>
        public static void ClickToShowMagicWeapon(UIButton btn)
        {
            // The bound callback opens the magic main view through MagicMainLogic.Show.
            ClickHandler(btn, delegate()
            {
                MagicMainLogic.Show();
            });
        }

        /// <summary>
        /// Every click helper here ends in this one call, so the true flag passed to
        /// SetButtonEventDelegate is shared by all of them.
        /// </summary>
        public static void ClickHandler(UIButton btn, EventDelegate.Callback callback)
        {
            UIUtility.SetButtonEventDelegate(btn, callback, true);
        }
    }
}
