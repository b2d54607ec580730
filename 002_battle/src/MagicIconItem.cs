/*
 * Fills a magic item's icon texture, quality sprite and level label. Each method finds its child
 * by a path relative to this object; the methods are virtual so derived items can override them.
 */
using UnityEngine;

public class MagicIconItem : MonoBehaviour {

    public virtual void SetMagicIcon(string iconInPrefabPath , string iconName)
    {
        GameUtil.LoadHeadIcon(gameObject.FindCom(iconInPrefabPath).GetComponent<UITexture>(), iconName, ViewID.Invaild);
    }

    public virtual void SetMagicQuality(string qualityInPrefabPath , string qualityName)
    {
        gameObject.FindCom(qualityInPrefabPath).GetComponent<UISprite>().spriteName = qualityName;
    }

    public virtual void SetMagicLevel(string levelInPrefabPath , string str)
    {
        gameObject.FindCom(levelInPrefabPath).GetComponent<UILabel>().text = str;
    }
}
