/*
 * A single selectable challenge slot. bindElement caches child widgets by fixed hierarchy paths
 * and hooks the button click. UpdateItem fills the slot from a key of the form guanqia_nandu plus
 * a fight value. A click looks up the same key to open the embattle view. bindElement must run
 * before UpdateItem, hideView or any click, since each of them uses the cached references. The
 * canSelect flag set by UpdateItem decides whether a click enters the dungeon or only shows a tip.
 */
using UnityEngine;

public class MagicFamDekaronChallageItem : MonoBehaviour {
    UISprite difficulty;
    UISprite btnBackground;
    UILabel starNum;
    UILabel integralNum;
    UILabel fightValue;
    BoxCollider collider;
    Transform me;
    Transform part1;
    Transform part2;
    Transform part3;
    Transform part4;
    int guanqia;//关卡
    int nandu;//难度
    UILabel starDes;
    GameObject star;
    bool canSelect = false;
    UIButton button;
    UIButtonScale btnScale;

	/// <summary>
	/// Every Find path is relative to this object, so a prefab without one of these children fails
	/// here. part1 to part4 group the four visible sections that showView and hideView switch
	/// together.
	/// </summary>
	public void bindElement () {
        me = transform;
        button = me.Find("Btn_Dekaron").GetComponent<UIButton>();
        btnScale = me.Find("Btn_Dekaron").GetComponent<UIButtonScale>();
        difficulty = me.Find("Btn_Dekaron/value").GetComponent<UISprite>();
        btnBackground = me.Find("Btn_Dekaron/background").GetComponent<UISprite>();
        collider = me.Find("Btn_Dekaron").GetComponent<BoxCollider>();
        starNum = me.Find("Star/Label").GetComponent<UILabel>();
        starDes = me.Find("Star/des").GetComponent<UILabel>();
        star = me.Find("Star/icon").gameObject;
        integralNum = me.Find("Integral").GetComponent<UILabel>();
        fightValue = me.Find("zhanli").GetComponent<UILabel>();

        part1 = me.Find("Btn_Dekaron");
        part2 = me.Find("Star");
        part3 = integralNum.transform;
        part4 = fightValue.transform;

        UIEventListener.Get(collider.gameObject).onClick = OnClickChallage;
	}


    void OnClickChallage(GameObject obj)
    {
        // UpdateItem enables the collider in both of its branches, so unselectable slots still
        // receive clicks, and this guard is what turns such a click into a tip.
        if (!canSelect)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1014").Text);
            return;
        }
        // Rebuilds the key UpdateItem parsed; for example, guanqia 23 and nandu 2 give "23_2".
        string keyValue = guanqia + "_" + nandu;
        DungeonsDataCfg dungeonData = DungeonDataCfgHelper.instance.GetCfg(keyValue);
        if (dungeonData != null)
        {
            // A CopyId of 0 is only logged: no view opens and the static entry fields on
            // UnendingWarLogic keep their previous values.
            if (dungeonData.CopyId == 0)
            {
                Debug.Log("dungeonData key :" + keyValue + "   ,copyid is 0");
            }
            else
            {
                MagicFamEmbattleLogic.ShowView(CopyCfgHelper.Instance.GetCopyCfg(dungeonData.CopyId));
                UnendingWarLogic.entryDungeon = guanqia;
                UnendingWarLogic.dungeonDifficulty = nandu;
            }
            return;
        }
        // Reached only when the key has no row in the dungeon config.
        GameDebug.LogError("dungeonData中不存在key为" + keyValue + "的数据！！！！！");
    }

    public void UpdateItem(bool selected,string dungeonId,int fightvalue,bool showDifficulty = true)
    {
        canSelect = selected;
        showView();

        // dungeonId must contain '_' with an integer on each side, otherwise indexing or int.Parse
        // throws, after showView has already run.
        string[] str = dungeonId.Split('_');
        guanqia = int.Parse(str[0]);
        nandu = int.Parse(str[1]);

        // dc is used below without a null check, so the key must exist in the dungeon config.
        DungeonsDataCfg dc = DungeonDataCfgHelper.instance.GetCfg(dungeonId);

        // Any nandu outside 1 to 3 falls back to the same sprite as 1.
        switch (nandu)
        {
            case 1:
                difficulty.spriteName = "ZT_jiandan";
                break;
            case 2:
                difficulty.spriteName = "ZT_putong";
                break;
            case 3:
                difficulty.spriteName = "ZT_kunnan";
                break;
            default:
                difficulty.spriteName = "ZT_jiandan";
                break;
        }
        starNum.text = dc.StarReward.ToString();
        integralNum.text = dc.Score.ToString();
        fightValue.text = fightvalue.ToString();

        // Any TweenColor on the background is switched off first, so it cannot overwrite the
        // colour set just below.
        TweenColor tc = btnBackground.GetComponent<TweenColor>();
        if ((bool)tc)
        {
            tc.enabled = false;
        }
        
        // The two branches differ only in the white or magenta tint and whether the press-scale
        // effect is on; the collider stays enabled either way.
        if (selected)
        {
            btnBackground.color = Color.white;
            collider.enabled = true;
            button.hover = Color.white;
            button.pressed = Color.white;
            button.disabledColor = Color.magenta;
            btnScale.enabled = true;

        }
        else
        {
            btnBackground.color = Color.magenta;
            collider.enabled = true;
            button.hover = Color.magenta;
            button.pressed = Color.magenta;
            button.disabledColor = Color.magenta;
            btnScale.enabled = false;

        }

        if (showDifficulty)
        {
            difficulty.gameObject.SetActive(true);
        }
        else
        {
            difficulty.gameObject.SetActive(false);
        }
      
        // Only the last digit of guanqia is compared; for example, guanqia 38 gives 8. On a match
        // the star count and icon are hidden and the description uses entry 1015 instead of 1016.
        int guanka = guanqia % 10;
        if (guanka == UnendingWarLogic.LASTSTAGE)
        {
            starNum.gameObject.SetActive(false);
            star.SetActive(false);
            starDes.text = CodeChineseHelper.instance.GetCfg("1015").Text;
        }
        else
        {
            starNum.gameObject.SetActive(true);
            star.SetActive(true);
            starDes.text = CodeChineseHelper.instance.GetCfg("1016").Text;
        }

    }

    void showView()
    {
        part1.gameObject.SetActive(true);
        part2.gameObject.SetActive(true);
        part3.gameObject.SetActive(true);
        part4.gameObject.SetActive(true);
        AllPlayData.instance.Update();
    }
    public void hideView()
    {
        part1.gameObject.SetActive(false);
        part2.gameObject.SetActive(false);
        part3.gameObject.SetActive(false);
        part4.gameObject.SetActive(false);
    }
}
