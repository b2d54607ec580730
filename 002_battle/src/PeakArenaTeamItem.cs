/*
 * A team card in the peak arena. UpdateWithData shows the team's index sprite, its magic and one
 * head icon per hero, and records the team ID. ShowDefault, ShowSwitchBtn and ShowSelectState
 * switch the card between display modes by moving TeamGO between two marker positions, toggling
 * the two buttons and fading the card. ShowSelectState compares against the team ID stored by the
 * latest UpdateWithData.
 */
using UnityEngine;

public class PeakArenaTeamItem : MonoBehaviour
{
    UISprite teamSprite;
    /// <summary>
    /// Local positions of the State1 and State2 markers, captured in Awake; TeamGO is moved to one
    /// or the other.
    /// </summary>
    Vector3 defaultPos;
    Vector3 switchPos;
    UITable table;
    GameObject teamGO;
    GameObject heroGO;
    GameObject magicGO;
    UIWidget widget;

    /// <summary>
    /// t0 gets the SellectedCallback handler and t1 gets the ConfirmCallback handler.
    /// </summary>
    UIButton t0;
    UIButton t1;
    int teamID;
    static string path = "Assets/UIPrefab/MainCity/PeakArena/Part_TeamMessageItem.prefab";
    public static string GetPrefab()
    {
        return path;
    }
    void Awake()
    {
        GameObject gameObj = gameObject;
        teamSprite = GameObjectExtension.FindThenScript<UISprite>(gameObj, "Array");
        defaultPos = gameObj.FindCom("State1").transform.localPosition;
        switchPos = gameObj.FindCom("State2").transform.localPosition;
        table = GameObjectExtension.FindThenScript<UITable>(gameObj, "TeamGO/Table");
        teamGO = gameObj.FindCom("TeamGO");
        heroGO = gameObj.FindCom("hero");
        magicGO = gameObj.FindCom("TeamGO/Magic");
        widget = GameObjectExtension.FindThenScript<UIWidget>(gameObj, string.Empty);
        t0 = GameObjectExtension.FindThenScript<UIButton>(gameObj, "Btn_Switch1");
        t1 = GameObjectExtension.FindThenScript<UIButton>(gameObj, "Btn_Switch2");
    }
    public EventDelegate.Callback SellectedCallback
    {
        set
        {
            // Unity's bool check skips assignment when the button was not found or is destroyed.
            if (t0)
                GameFramework.UIUtility.SetButtonEventDelegate(t0, value);
        }
    }

    public EventDelegate.Callback ConfirmCallback
    {
        set
        {
            if (t1)
                GameFramework.UIUtility.SetButtonEventDelegate(t1, value);
        }
    }

    public void UpdateWithData(PeakArenaService.TeamInfo info, int teamIdx)
    {
        teamID = info.teamId;
        teamSprite.gameObject.SetActive(true);
        // The sprite suffix is the 1-based index: teamIdx 0 gives "ect_ChuZhan_01" and teamIdx 2
        // gives "ect_ChuZhan_03".
        teamSprite.spriteName = "ect_ChuZhan_0" + (teamIdx + 1);
        teamGO.transform.localPosition = defaultPos;
        t0.gameObject.SetActive(false);
        t1.gameObject.SetActive(false);
        tagMagicData md = NSGameData.GameData.Instance.GetMagicByItemID(info.magicId);
        Magic.MagicPart.UpdateMagicPartWithMagicItem(md, magicGO, "icon", "GeZi_Kuang", "Level");

        string itemName = "Part_RoleHeadIcon_{0}";
        GameObject itemPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab", typeof(GameObject)) as GameObject;
        for (int i = 0; i < info.heroIds.Count; i++)
        {
            // Slots are named by index, so icons from an earlier call are reused.
            string goName = string.Format(itemName, i);
            GameObject item = table.gameObject.FindCom(goName);

            if (null == item)
            {
                item = GameObject.Instantiate(itemPrefab);
                item.transform.parent = table.transform;
                item.name = goName;
                item.transform.localPosition = Vector3.zero;
                item.transform.localRotation = Quaternion.identity;
                item.transform.localScale = Vector3.one * 0.6f;
                item.layer = table.gameObject.layer;
            }
            // Reactivated because an earlier call with more heroes may have hidden this slot.
            item.SetActive(true);
            PartRoleHeadIcon icon = item.ReuseOrAdd<PartRoleHeadIcon>();
            icon.SetData(NSGameData.GameData.Instance.GetHeroByUUId(info.heroIds[i]));
        }

        //隐藏
        int cnt = table.transform.childCount;
        // Example: the table has 5 named slots and the team has 3 heroes, so slots 3 and 4 are
        // hidden. Children without a matching name give null and are skipped.
        for (int i = info.heroIds.Count; i < cnt; i++)
        {
            string goName = string.Format(itemName, i);
            GameObject item = table.gameObject.FindCom(goName);
            if (null != item)
            {
                item.SetActive(false);
            }
        }

        table.enabled = true;
        table.repositionNow = true;

        SetAlpha(1f);
    }

    /// <summary>
    /// Maps UUIDs to hero data, dropping any UUID the game data does not resolve; a null list
    /// yields an empty list.
    /// </summary>
    System.Collections.Generic.IEnumerable<IHeroData> GetHeros(System.Collections.Generic.List<string> uuidList)
    {
        int cnt = uuidList == null ? 0 : uuidList.Count;
        var gameData = NSGameData.GameData.Instance;
        var heros = new System.Collections.Generic.List<IHeroData>(cnt);
        if (uuidList != null)
        {
            foreach (var uuid in uuidList)
            {
                var hero = gameData.GetHeroByUUId(uuid);
                if (hero != null)
                    heros.Add(hero);
            }
        }
        return heros;
    }

    public void ShowDefault()
    {
        teamSprite.gameObject.SetActive(true);
        teamGO.transform.localPosition = defaultPos;
        t0.gameObject.SetActive(false);
        t1.gameObject.SetActive(false);
        SetAlpha(1f);
    }

    public void ShowSwitchBtn()
    {
        teamSprite.gameObject.SetActive(false);
        teamGO.transform.localPosition = switchPos;
        t0.gameObject.SetActive(true);
        t1.gameObject.SetActive(false);
    }

    /// <summary>
    /// The parameter shadows the field. The matching card stays fully opaque with t1 hidden, and
    /// every other card drops to 0.5 alpha and shows t1.
    /// </summary>
    public void ShowSelectState(int teamID)
    {
        t0.gameObject.SetActive(false);
        bool sellected = teamID == this.teamID;
        t1.gameObject.SetActive(!sellected);
        float alpha = sellected ? 1f : 0.5f;
        SetAlpha(alpha);
    }

    /// <summary>
    /// Does nothing when Awake found no widget.
    /// </summary>
    void SetAlpha(float alpha)
    {
        if (widget != null)
        {
            widget.alpha = alpha;
        }
    }
}
