/*
 * Drives the forge screen for a magic weapon: a left panel with icon, name, levels, exp bar and
 * descriptions, and a right scroll grid of material tiles with forge and quick-forge buttons.
 * Display data arrives in InitData as one positional object array. The caller supplies behaviour
 * through the Set...Action methods, which store delegates or bind buttons. SetForgeMaterials
 * builds or reuses one PartRewardItem tile per material and tags it with the material id, which
 * lets RefreshClickMaterialInfo find that tile later. Closing destroys all tiles, so the next open
 * starts from an empty grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

class UIMagicWeaponForgeView : UIBaseView {

  UIScrollView ds_SrollView;
  UIGrid ds_Grid;

  UISprite ds_QualityBox;
  GameObject ds_MagicIcon;
  UILabel ds_MagicName;
  UILabel ds_MagicMaxLevel;
  UILabel ds_MagicLevel;
  UISlider ds_ProgressBar;
  UISprite ds_ForegroundBG;
  UILabel ds_MagicExp;
  UITable ds_IntroTable;
  UILabel ds_MagicDesc;
  UILabel ds_MagicSkillDesc;
  UISprite ds_MagicAttrIcon;
  UILabel ds_MagicAttrName;

  UIButton ds_QuickForgeBtn;
  UIButton ds_ForgeBtn;
  UILabel ds_QuickForgeBtnLabel;

  string partGoodsItem;
  Action <string, bool> clickAction;
  Action <string, bool, bool> pressAction;
  Action updateAction;

  public UIMagicWeaponForgeView () {
  }

  protected override void OnBindViewElements () {
    ds_SrollView = GameObjectExtension.FindThenScript <UIScrollView> (
      gameObject,
      "offset/Right/ScrollView"
    );
    ds_Grid = GameObjectExtension.FindThenScript <UIGrid> (
      gameObject,
      "offset/Right/ScrollView/Grid"
    );
    ds_QualityBox = GameObjectExtension.FindThenScript <UISprite> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/GeZi"
    );
    ds_MagicIcon = GameObjectExtension.FindCom (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/icon"
    );
    ds_MagicName = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/LblMagicWeaponName"
    );
    ds_MagicMaxLevel = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/LblMaxLv"
    );
    ds_MagicLevel = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/LblCurLv"
    );
    ds_ProgressBar = GameObjectExtension.FindThenScript <UISlider> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/Progress Bar"
    );
    ds_ForegroundBG = GameObjectExtension.FindThenScript <UISprite> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/Progress Bar/Foreground"
    );
    ds_MagicExp = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/MagicWeaponItemSmall/Progress Bar/LblCurPercent"
    );
    ds_IntroTable = GameObjectExtension.FindThenScript <UITable> (
      gameObject,
      "offset/Bg/Left/Intro"
    );
    ds_MagicDesc = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/Intro/LblMagicIntro"
    );
    ds_MagicSkillDesc = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/Intro/LblMagicSkillIntro"
    );
    ds_MagicAttrIcon = GameObjectExtension.FindThenScript <UISprite> (
      gameObject,
      "offset/Bg/Left/Intro/LabelProperty/JiaoBiao"
    );
    ds_MagicAttrName = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Bg/Left/Intro/LabelProperty/AttrName"
    );

    ds_QuickForgeBtn = GameObjectExtension.FindThenScript <UIButton> (
      gameObject,
      "offset/Right/BtnQuickForge"
    );
    ds_ForgeBtn = GameObjectExtension.FindThenScript <UIButton> (
      gameObject,
      "offset/Right/BtnForge"
    );
    ds_QuickForgeBtnLabel = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/Right/BtnQuickForge/Label"
    );

    partGoodsItem = PartRewardItem.GetPartItemPrefab ();

    // With hideInactive set, tiles that SetForgeMaterials deactivates are left out of the grid
    // layout instead of leaving gaps.
    ds_Grid.hideInactive = true;
  }

  public void SetForgeBtnClickAction (EventDelegate.Callback callback) {
    UIUtility.SetButtonEventDelegate (ds_ForgeBtn, callback, true);
  }

  public void SetQuickForgeBtnClickAction (EventDelegate.Callback callback) {
    UIUtility.SetButtonEventDelegate (ds_QuickForgeBtn, callback, true);
  }

  /// <summary>
  /// viewData.data must be an object array of at least 16 entries in this fixed order. Index 11
  /// must hold a boxed float and indexes 14 and 15 boxed bools; the casts unbox directly, so any
  /// other type throws InvalidCastException.
  /// </summary>
  protected override void InitData (ViewData viewData) {
    object[] datas = viewData.data as object[];
    SetMagicIcon (datas[0] as UIAtlas, (string)datas[1]);
    SetMagicQualityIcon ((string)datas[2]);
    SetMagicName ((string)datas[3]);
    SetMagicMaxLevel ((string)datas[4]);
    SetMagicLevel ((string)datas[5]);
    SetMagicExp ((string)datas[6]);
    SetMagicDesc ((string)datas[7]);
    SetMagicSkillDesc ((string)datas[8]);
    SetMagicAttrIconName ((string)datas[9]);
    SetMagicAttrName ((string)datas[10]);
    SetProgressValue ((float)datas[11]);
    SetProgressForgeGround ((string)datas[12]);
    SetQuickForgeBtnLabel ((string)datas[13]);
    SetQuickForgeBtnDisable ((bool)datas[14]);
    SetForgeBtnDisable ((bool)datas[15]);
  }

  /// <summary>
  /// The material tile handlers call these stored delegates directly, so both must be set before
  /// any tile can be tapped. The bool argument is true for the item body and false for the reduce
  /// control.
  /// </summary>
  public void SetClickAction (Action <string, bool> action) {
    clickAction = action;
  }

  public void SetPressAction (Action <string, bool, bool> action) {
    pressAction = action;
  }

  /// <summary>
  /// Binds the close button to close this view through the UI manager. Only after that close
  /// completes are the material tiles destroyed and the caller's callback passed to
  /// DelegateExtension.DoOnceNull.
  /// </summary>
  public void SetCloseAction (Action callback) {
    UIButton closeButton = GameObjectExtension.FindThenScript <UIButton> (
      gameObject, "offset/BtnClose"
    );

    UIUtility.SetButtonEventDelegate (
      closeButton,
      delegate () { uiManager.CloseView (ID, () => {
          DestroyAllGridChildOnHide ();
          DelegateExtension.DoOnceNull (callback);
        });
      },
      true
    );
  }

  public void SetUpdateAction (Action action) {
    updateAction = action;
  }

  /// <summary>
  /// Per-frame hook from the base view; it does nothing until SetUpdateAction supplies a delegate.
  /// </summary>
  protected override void OnUpdate () {
    if (updateAction != null) {
      updateAction.Invoke ();
    }
  }

  /// <summary>
  /// Makes the grid show one tile per material, in list order. The first pass reuses existing
  /// children by position and hides any beyond the list length. The second pass fetches new pooled
  /// tiles for entries whose id was not bound in the first pass. For example, with 2 children and 5
  /// materials, children 0 and 1 take materials 0 and 1, and three new tiles are appended for
  /// materials 2 to 4.
  /// </summary>
  public void SetForgeMaterials (List <tagItemData> showMaterialList) {
    int showMaterialCount = showMaterialList.Count;
    List<string> lastIds = new List<string> ();
    Transform parent = ds_Grid.transform;
    int objChildCount = parent.childCount;
    for (int i = 0; i < objChildCount; i++) {
      GameObject objChild = parent.GetChild (i).gameObject;
      if (i > showMaterialCount - 1) {
        objChild.SetActive (false);
      } else {
        tagItemData materialData = showMaterialList[i];
        objChild.SetActive (true);
        var partGoods = objChild.GetComponent <PartRewardItem> ();
        if (partGoods == null) {
          partGoods = objChild.AddComponent <PartRewardItem> ();
        }

        // ViewBindData keeps the material id on the tile, and RefreshClickMaterialInfo matches on
        // it later.
        var viewBind = objChild.GetComponent<ViewBindData>();
        if (viewBind == null)
        {
          viewBind = objChild.AddComponent <ViewBindData>();
        }
        // Each handler below captures this tile's id, so clicks and presses report the material
        // the tile shows.
        var id = materialData.id;
        viewBind.value = id;
        // The reduce control starts hidden; only RefreshClickMaterialInfo turns it on again.
        partGoods.SetReduceShow (false);
        partGoods.SetData (
          materialData.modelId, materialData.count, false, false,
          false, true
        );
        partGoods.SetItemClickHandler (() => {
          clickAction (id, true);
        });
        partGoods.SetReduceClickHandler (() => {
          clickAction (id, false);
        });
        partGoods.SetItemPressHandler ((isPress) => {
          pressAction (id, isPress, true);
        });
        partGoods.SetReducePressHandler ((isPress) => {
          pressAction (id, isPress, false);
        });

        lastIds.Add (materialData.id);
      }
    }

    int itemCount = lastIds.Count;
    if (showMaterialCount > itemCount) {
      // Entries are matched by id, not index, so a later entry that shares an id with a reused
      // tile gets no new tile.
      for (int i = 0; i < showMaterialCount; i++) {
        tagItemData materialData = showMaterialList[i];
        if (lastIds.Contains (materialData.id)) {
          continue;
        }
        GameObject objChild = UIPoolManager.Instance.GetUIPrefab (
          partGoodsItem, ViewID.UIMagicWeaponForge
        );
        UIUtility.AddChildToTarget (ds_Grid.gameObject, objChild, false);
        var partGoods = objChild.GetComponent<PartRewardItem> ();
        if (partGoods == null) {
          partGoods = objChild.AddComponent <PartRewardItem> ();
        }

        var viewBind = objChild.GetComponent<ViewBindData>();
        if (viewBind == null)
        {
          viewBind = objChild.AddComponent <ViewBindData>();
        }
        var id = materialData.id;
        viewBind.value = id;
        partGoods.SetReduceShow (false);
        partGoods.SetData (
          materialData.modelId, materialData.count, false, false,
          false, true
        );
        partGoods.SetItemClickHandler (() => {
          clickAction (id, true);
        });
        partGoods.SetReduceClickHandler (() => {
          clickAction (id, false);
        });
        partGoods.SetItemPressHandler ((isPress) => {
          pressAction (id, isPress, true);
        });
        partGoods.SetReducePressHandler ((isPress) => {
          pressAction (id, isPress, false);
        });
      }
    }
    // Requests a grid relayout and snaps the scroll view back to its start after the set of tiles
    // changes.
    ds_Grid.repositionNow = true;
    ds_SrollView.ResetPosition ();
  }

  /// <summary>
  /// Updates the count text and reduce-control visibility on every tile whose stored id, as a
  /// string, equals itemId. Tiles without a PartRewardItem or ViewBindData are skipped, and if
  /// nothing matches, nothing changes.
  /// </summary>
  public void RefreshClickMaterialInfo (string itemId, string count, bool showCut) {
    List <string> lastIds = new List<string> ();

    Transform parent = ds_Grid.transform;
    int objChildCount = parent.childCount;
    for (int i = 0; i < objChildCount; i++) {
      GameObject objChild = parent.GetChild (i).gameObject;
      var partGoods = objChild.GetComponent <PartRewardItem> ();
      if (partGoods == null) {
        continue;
      }

      ViewBindData viewBind = partGoods.GetComponent<ViewBindData>();
      if (viewBind == null) {
        continue;
      }
      if (viewBind.value.ToString().Equals(itemId)) {
        partGoods.SetReduceShow (showCut);
        partGoods.SetItemCount (count);
      }
    }
  }

  /// <summary>
  /// Removes all material tiles, so the next SetForgeMaterials call creates every tile from the
  /// pool again.
  /// </summary>
  void DestroyAllGridChildOnHide () {
    GameUtil.DeleteAllChild (ds_Grid.transform);
  }

  public void SetMagicName (string magicName) {
    ds_MagicName.text = magicName;
  }

  public void SetMagicMaxLevel (string magicMaxLevel) {
    ds_MagicMaxLevel.text = magicMaxLevel;
  }

  public void SetMagicLevel (string magicLevel) {
    ds_MagicLevel.text = magicLevel;
  }

  public void SetMagicExp (string magicExp) {
    ds_MagicExp.text = magicExp;
  }

  public void SetMagicDesc (string magicDesc) {
    ds_MagicDesc.text = magicDesc;
  }

  public void SetMagicSkillDesc (string magicSkillDesc) {
    ds_MagicSkillDesc.text = magicSkillDesc;
  }

  public void SetQuickForgeBtnLabel (string quickForgeBtnLabel) {
    ds_QuickForgeBtnLabel.text = quickForgeBtnLabel;
  }

  public void SetMagicAttrName (string magicAttrName) {
    ds_MagicAttrName.text = magicAttrName;
  }

  public void SetMagicAttrIconName (string iconName) {
    ds_MagicAttrIcon.spriteName = iconName;
  }

  public void SetMagicQualityIcon (string iconName) {
    ds_QualityBox.spriteName = iconName;
  }

  public void SetMagicIcon (UIAtlas attrAtlas, string iconName) {
    GameUtil.LoadHeadIcon (ds_MagicIcon, iconName, ViewID.Invaild);
  }

  public void SetQuickForgeBtnDisable (bool disable) {
    GameUtil.DisableButton (ds_QuickForgeBtn.gameObject, disable);
  }

  public void SetForgeBtnDisable (bool disable) {
    GameUtil.DisableButton (ds_ForgeBtn.gameObject, disable);
  }

  /// <summary>
  /// A UISlider value is a fraction from 0 to 1.
  /// </summary>
  public void SetProgressValue (float value) {
    ds_ProgressBar.value = value;
  }

  public void SetProgressForgeGround (string bgName) {
    ds_ForegroundBG.spriteName = bgName;
  }
}
