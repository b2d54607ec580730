/*
 * Shows the popup after a magic weapon advances: two pooled item tiles for the old and new weapon,
 * a level label and at most one new-skill line. OnBindViewElements builds the tiles and caches the
 * labels once. The caller then calls UpdateView with both model ids and the level, which fills the
 * tiles and passes both configs to parseSkill. The close button only calls
 * MagicWeaponForgeLogic.AdvanceViewHideEvent.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameFramework;

class  UIMagicWeaponAdvanceView : UIBaseView {
  const string Color = "[60fb03]";

  UILabel labelLv;
  UIButton closeBtn;

  PartRewardItem oldMagic;
  PartRewardItem newMagic;

  List<UILabel> labels = new List<UILabel>();

  static EventDelegate.Callback fxn;
  string[] qualitys = { "", "C", "B", "A", "S", "S", "S", "S", "S", "S", "S", "S", "S", "S", "S" };

  public UIMagicWeaponAdvanceView () {
  }
  public static UIMagicWeaponAdvanceView Show (ViewData viewData = null) {
    return UIManager.Instance.ShowView <UIMagicWeaponAdvanceView> (ViewID.UI_MagicAdancedSuccess, viewData);
  }

  protected override void OnBindViewElements () {
    SetPopupViewProperty ();

    // Both tiles come from the same pooled prefab under this view's id, and each is scaled to 0.8
    // on every axis after it is attached.
    GameObject objChildOld = GameUtil.AddChild (
      GameObjectExtension.FindCom (
        gameObject, "offset/Container/Grid/mate"
      ),
      UIPoolManager.Instance.GetUIPrefab (
        PartRewardItem.GetPartItemPrefab (),
        ViewID.UI_MagicAdancedSuccess
      )
    );
    oldMagic = objChildOld.AddComponent <PartRewardItem> ();
    objChildOld.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);

    GameObject objChildNew = GameUtil.AddChild (
      GameObjectExtension.FindCom (
        gameObject, "offset/Container/Grid/new"
      ),
      UIPoolManager.Instance.GetUIPrefab (
        PartRewardItem.GetPartItemPrefab (),
        ViewID.UI_MagicAdancedSuccess
      )
    );
    newMagic = objChildNew.AddComponent <PartRewardItem> ();
    objChildNew.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);

    labelLv = GameObjectExtension.FindThenScript <UILabel> (gameObject, "offset/Lablelv/Shuzhi");
    closeBtn = GameObjectExtension.FindThenScript <UIButton> (gameObject, "offset/Button");

    {
      UILabel label;
      // The three attribute labels LabelAttr0 to LabelAttr2 must exist. All start hidden, and only
      // parseSkill shows one.
      for (int i = 0; i < 3; i++) {
        label = GameObjectExtension.FindThenScript <UILabel> (gameObject, "offset/AttrContainer/LabelAttr" + i);
        label.gameObject.SetActive (false);
        labels.Add (label);
      }
    }

    UIUtility.SetButtonEventDelegate (closeBtn, () => { MagicWeaponForgeLogic.AdvanceViewHideEvent (); }, true);
  }

  protected override void InitViewProperty () {
    base.InitViewProperty ();
    SetPopupViewProperty ();
  }

  public void UpdateView (int newModelId, int oldModelId, int magicLevel) {
    // Hides every attribute label first, so a skill line from an earlier call does not stay
    // visible when this advance adds no skill.
    for (var i = 0; i < labels.Count; i++) {
      labels[i].gameObject.SetActive (false);
    }
 
    MagicCfg oldCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig (oldModelId);
    MagicCfg newCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig (newModelId);

    // A missing new config returns here, and the tiles and level label keep whatever they showed
    // before.
    if (newCfg == null) {
      return;
    }

    newMagic.SetData (newModelId, 0, false, false, true, false);
    newMagic.SetItemName (newCfg.name);
    newMagic.SetMagicLevel (magicLevel.ToString ());

    oldMagic.SetStateShow (false);
    oldMagic.SetData (oldModelId, 0, false, false, true, false);
    oldMagic.SetItemName (oldCfg.name);
    oldMagic.SetMagicLevel (magicLevel.ToString ());

    string lvString;
    // A positive uplevel shows the value and then the gain after the Color prefix: new 5 and old 3
    // give "5" + Color + "(+2)". Zero or less shows text config entry "812" instead.
    if (newCfg.uplevel > 0) {
      lvString = newCfg.uplevel + Color + "(+" + (newCfg.uplevel - oldCfg.uplevel) + ")";
    } else {
      lvString = ICfgHelper <CodeChineseHelper, CodeChineseCfg> .instance.GetCfg (
        "812"
      ).Text;
    }
    labelLv.text = lvString;

    parseSkill (oldCfg, newCfg, magicLevel);
  }

  /// <summary>
  /// Collects the ids in the new config's comma-separated passive list that the old list lacks, and
  /// shows the last one. With old "101,102" and new "101,102,105" that is 105, looked up as "105_3"
  /// at level 3. Only labels[0] is used, and a missing skill config leaves it hidden.
  /// </summary>
  void parseSkill (MagicCfg oldCfg, MagicCfg newCfg, int nowLevel) {
    string[] oldSkills = oldCfg.skillId_passive.Split (new char[] {','});
    string[] newSkills = newCfg.skillId_passive.Split (new char[] {','});

    List<string> newSkillIds = new List<string> ();

    foreach (string newSkill in newSkills) {
      if (!oldSkills.Contains (newSkill)) {
        newSkillIds.Add (newSkill);
      }
    }

    if (newSkillIds.Count > 0) {
      SkillCfg skill = ICfgHelper <SkillCfgHelper, SkillCfg> .instance.GetCfg (
        newSkillIds[newSkillIds.Count - 1] + "_" + nowLevel
      );
      if (skill != null) {
        labels[0].gameObject.SetActive (true);
        labels[0].text = skill.desc;
        // The child Shuzhi label gets the skill's attribute text, then the Color prefix, then text
        // config entry "813".
        GameObjectExtension.FindThenScript <UILabel> (labels[0].gameObject, "Shuzhi").text =
          skill.attrDesc + Color + ICfgHelper <CodeChineseHelper, CodeChineseCfg> .instance.GetCfg (
          "813"
          ).Text;
      }
    }
  }

  void reset () {
    foreach (UILabel label in labels) {
      label.gameObject.SetActive (false);
    }
  }
}
