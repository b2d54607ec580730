/*
 * Drives the smelt screen for magic weapons: a left grid of weapons, a right grid of selected
 * weapons, and quality, auto-select, smelt and close buttons. The caller supplies behaviour
 * through the Set...Action methods and pushes lists through SetLeftMagicData and
 * SetRightMagicData. Tile clicks report the weapon id back through leftMagicClick or
 * rightMagicClick. A left tile shows its gray overlay while its id is on the right, and
 * SetRightMagicData and RemoveRightMagic keep this in step. Both grids reuse pooled PART_MAGIC
 * tiles across calls and are emptied only when the close button's close completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

class  UIMagicWeaponSmeltView : UIBaseView {

  UIButton ds_BtnQualityA;
  UIButton ds_BtnQualityB;
  UIButton ds_BtnQualityC;

  UISprite ds_BtnQualityABg;
  UISprite ds_BtnQualityBBg;
  UISprite ds_BtnQualityCBg;


  UIScrollView ds_AllMagicScrollView;
  UIGrid ds_AllMagicGrid;

  UISlider ds_ProgressBar;
  UISprite ds_ProgressBarForgeBg;
  UILabel dh_NoMagicLabel;


  UIScrollView ds_SelectMagicScrollView;
  UIGrid ds_SelectMagicGrid;

  UILabel dh_NoSelectMagicLabel;

  UILabel ds_NeedMagicLabel;
  UILabel ds_NeedMoney;

  UIButton ds_AutoSelectBtn;
  UIButton ds_SmeltBtn;

  UIButton ds_CloseBtn;

  Action <string> leftMagicClick;
  Action <string> rightMagicClick;

  string PART_MAGIC = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/PART_Fabao.prefab";

  public UIMagicWeaponSmeltView () {
  }

  protected override void OnBindViewElements () {
    // Field letters and node names are offset: field A binds node BtnQualityS, B binds BtnQualityA
    // and C binds BtnQualityB.
    ds_BtnQualityA = GameObjectExtension.FindThenScript <UIButton> (gameObject, "offset/BtnQualityS");
    ds_BtnQualityB = GameObjectExtension.FindThenScript <UIButton> (gameObject, "offset/BtnQualityA");
    ds_BtnQualityC = GameObjectExtension.FindThenScript <UIButton> (gameObject, "offset/BtnQualityB");

    ds_AllMagicScrollView = GameObjectExtension.FindThenScript <UIScrollView> (
      gameObject,
      "offset/part_01/ScrollView"
    );
    ds_AllMagicGrid = GameObjectExtension.FindThenScript <UIGrid> (
      gameObject,
      "offset/part_01/ScrollView/Grid"
    );

    ds_ProgressBar = GameObjectExtension.FindThenScript <UISlider> (
      gameObject,
      "offset/part_01/HuaDongTiao"
    );
    ds_ProgressBarForgeBg = GameObjectExtension.FindThenScript <UISprite> (
      gameObject,
      "offset/part_01/HuaDongTiao/ForeGround"
    );
    dh_NoMagicLabel = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/LabelNoMagic"
    );

    ds_SelectMagicScrollView = GameObjectExtension.FindThenScript <UIScrollView> (
      gameObject,
      "offset/part_02/ScrollView"
    );
    ds_SelectMagicGrid = GameObjectExtension.FindThenScript <UIGrid> (
      gameObject,
      "offset/part_02/ScrollView/Grid"
    );
    dh_NoSelectMagicLabel = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/LabelMagicTipsRight"
    );


    ds_NeedMagicLabel = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/LblCount"
    );
    ds_NeedMoney = GameObjectExtension.FindThenScript <UILabel> (
      gameObject,
      "offset/LblMoney"
    );

    ds_AutoSelectBtn = GameObjectExtension.FindThenScript <UIButton> (
      gameObject,
      "offset/BtnAutoSmelt"
    );
    ds_SmeltBtn = GameObjectExtension.FindThenScript <UIButton> (
      gameObject,
      "offset/BtnSmelt"
    );
    ds_CloseBtn = GameObjectExtension.FindThenScript <UIButton> (
      gameObject,
      "offset/CloseBtn"
    );

    // hideInactive keeps deactivated tiles out of each grid's layout, so hidden or removed tiles
    // leave no gaps.
    ds_AllMagicGrid.hideInactive = true;
    ds_SelectMagicGrid.hideInactive = true;
  }

  public void SetBtnQualityABg (string imgBg) {
    ds_BtnQualityA.normalSprite = imgBg;
  }

  public void SetBtnQualityBBg (string imgBg) {
    ds_BtnQualityB.normalSprite = imgBg;
  }

  public void SetBtnQualityCBg (string imgBg) {
    ds_BtnQualityC.normalSprite = imgBg;
  }

  public void SetNoMagicLabelShow (bool show) {
    dh_NoMagicLabel.gameObject.SetActive (show);
  }

  public void SetNoSelectMagicLabelShow (bool show) {
    dh_NoSelectMagicLabel.gameObject.SetActive (show);
  }

  public void SetNoSelectMagicLabel (string tip) {
    dh_NoSelectMagicLabel.text = tip;
  }

  public void SetNeedMagicLabel (string needMagicLabel) {
    ds_NeedMagicLabel.text = needMagicLabel;
  }

  public void SetNeedMoneyLabel (string needMoney) {
    ds_NeedMoney.text = needMoney;
  }


  public void SetAutoSelectBtnDis (bool dis) {
    GameUtil.DisableButton (ds_AutoSelectBtn.gameObject, dis);
  }

  public void SetSmeltBtnDis (bool dis) {
    GameUtil.DisableButton (ds_SmeltBtn.gameObject, dis);
  }

  /// <summary>
  /// Each button wrapper calls the supplied action directly, so the action must not be null when
  /// the button is pressed.
  /// </summary>
  public void SetQualityABtnAction (Action action) {
    UIUtility.SetButtonEventDelegate (ds_BtnQualityA, () => { action (); }, true);

  }

  public void SetQualityBBtnAction (Action action) {
    UIUtility.SetButtonEventDelegate (ds_BtnQualityB, () => { action (); }, true);
  }

  public void SetQualityCBtnAction (Action action) {
    UIUtility.SetButtonEventDelegate (ds_BtnQualityC, () => { action (); }, true);
  }

  public void SetAutoSelectBtnAction (Action action) {
    UIUtility.SetButtonEventDelegate (ds_AutoSelectBtn, () => { action (); }, true);
  }

  public void SetSmeltBtnAction (Action action) {
    UIUtility.SetButtonEventDelegate (ds_SmeltBtn, () => { action (); }, true);
  }

  /// <summary>
  /// Closes the view through the UI manager. Once the close completes, both grids are emptied and
  /// the callback is passed to DelegateExtension.DoOnceNull.
  /// </summary>
  public void SetCloseBtnAction (Action callback) {
    UIUtility.SetButtonEventDelegate (
      ds_CloseBtn,
      delegate () { uiManager.CloseView (ID, () => {
          DestroyAllGridChildOnHide ();
          DelegateExtension.DoOnceNull (callback);
        });
      },
      true
    );
  }



  /// <summary>
  /// Both fields must be set before any tile is tapped, because the tile handlers call them
  /// directly with the tile's weapon id.
  /// </summary>
  public void SetLeftMagicClickAction (Action <string> action) {
    leftMagicClick = action;
  }

  public void SetRigheMagicClickAction (Action <string> action) {
    rightMagicClick = action;
  }


  /// <summary>
  /// Uses the same two passes as the right grid: children are bound by position to list entries and
  /// extra children are hidden, then new PART_MAGIC tiles are pooled for entries whose id was not
  /// bound. For example, 4 children and 2 weapons rebind children 0 and 1, hide children 2 and 3,
  /// and create none.
  /// </summary>
  public void SetLeftMagicData (List <tagItemData> showMagicDataList) {
    int showMagicCount = showMagicDataList.Count;
    List<string> lastIds = new List<string> ();
    Transform parent = ds_AllMagicGrid.transform;

    int objChildCount = parent.childCount;
    for (int i = 0; i < objChildCount; i++) {
      GameObject objChild = parent.GetChild (i).gameObject;
      if (i > showMagicCount - 1) {
        objChild.SetActive (false);
      } else {
        objChild.SetActive (true);
        tagItemData magicData = showMagicDataList[i];
        var id = magicData.id;
        MagicItem.SetData (objChild, magicData);
        UIUtility.SetButtonEventDelegate (
          objChild.GetComponent<UIButton> () , 
          () => {
            leftMagicClick (id);
          },
          true
        );

        lastIds.Add (id);
      }
    }

    int itemCount = lastIds.Count;
    if (showMagicCount > itemCount) {
      for (int i = 0; i < showMagicCount; i++) {
        tagItemData magicData = showMagicDataList[i];
        if (lastIds.Contains (magicData.id)) {
          continue;
        }

        var id = magicData.id;

        GameObject objChild = UIPoolManager.Instance.GetUIPrefab (
          PART_MAGIC, ViewID.UIMagicWeaponSmelt
        );
        UIUtility.AddChildToTarget (ds_AllMagicGrid.gameObject, objChild, false);
        MagicItem.SetData (objChild, magicData);
        UIUtility.SetButtonEventDelegate (
          objChild.GetComponent<UIButton> () , 
          () => {
            leftMagicClick (id);
          },
          true
        );
      }
    }

    ds_AllMagicGrid.repositionNow = true;
    ds_AllMagicScrollView.ResetPosition ();
  }

  /// <summary>
  /// Rebuilds the right grid the way SetLeftMagicData rebuilds the left one, collecting every shown
  /// id in lastIds. It then sets the gray overlay on each left tile: active when the tile's id is
  /// on the right, inactive otherwise. With left a, b, c and right b, only b is grayed.
  /// </summary>
  public void SetRightMagicData (List <tagItemData> selectMagicDataList) {
    List<string> lastIds = new List<string> ();

    int showMagicCount = selectMagicDataList.Count;
    List<string> showIds = new List<string> ();
    Transform parent = ds_SelectMagicGrid.transform;

    int objChildCount = parent.childCount;
    for (int i = 0; i < objChildCount; i++) {
      GameObject objChild = parent.GetChild (i).gameObject;
      if (i > showMagicCount - 1) {
        objChild.SetActive (false);
      } else {
        tagItemData magicData = selectMagicDataList[i];
        objChild.SetActive (true);
        var id = magicData.id;
        MagicItem.SetData (objChild, magicData);
        UIUtility.SetButtonEventDelegate (
          objChild.GetComponent<UIButton> () , 
          () => {
            rightMagicClick (id);
          },
          true
        );

        showIds.Add (id);
        lastIds.Add (id);
      }
    }

    int itemCount = showIds.Count;
    if (showMagicCount > itemCount) {
      for (int i = 0; i < showMagicCount; i++) {
        tagItemData magicData = selectMagicDataList[i];
        // showIds holds only the ids bound in the first pass, so entries are matched by id, and a
        // duplicate of an already reused id gets no new tile.
        if (showIds.Contains (magicData.id)) {
          continue;
        }

        var id = magicData.id;

        GameObject objChild = UIPoolManager.Instance.GetUIPrefab (
          PART_MAGIC, ViewID.UIMagicWeaponSmelt
        );
        UIUtility.AddChildToTarget (ds_SelectMagicGrid.gameObject, objChild, false);
        MagicItem.SetData (objChild, magicData);
        UIUtility.SetButtonEventDelegate (
          objChild.GetComponent<UIButton> () , 
          () => {
            rightMagicClick (id);
          },
          true
        );

        lastIds.Add (id);
      }
    }

    ds_SelectMagicGrid.repositionNow = true;
    ds_SelectMagicScrollView.ResetPosition ();

    Transform leftParent = ds_AllMagicGrid.transform;
    int objLeftChildCount = leftParent.childCount;
    // Walks every left child, hidden ones included. Each must have a tagUserData whose m_objValue
    // is a tagItemData, and a child named gray.
    for (int i = 0; i < objLeftChildCount; i++) {
      GameObject objChild = leftParent.GetChild (i).gameObject;
      tagItemData magicData = objChild.GetComponent <tagUserData> ()
        .m_objValue as tagItemData;
      string id = magicData.id;

      var gray = GameObjectExtension.FindCom (objChild, "gray");
      if (lastIds.Contains (id)) {
        gray.SetActive (true);
      } else {
        gray.SetActive (false);
      }
    }
  }

  /// <summary>
  /// Hides, but does not destroy, each right tile with this id, so the next SetRightMagicData can
  /// reuse it by position. It then clears the gray overlay on the matching left tiles and leaves
  /// other overlays unchanged.
  /// </summary>
  public void RemoveRightMagic (string itemId) {
    Transform parent = ds_SelectMagicGrid.transform;
    int objChildCount = parent.childCount;
    for (int i = 0; i < objChildCount; i++) {
      GameObject objChild = parent.GetChild (i).gameObject;
      tagItemData magicData = objChild.GetComponent <tagUserData> ()
        .m_objValue as tagItemData;
      string id = magicData.id;
      if (id == itemId) {
        objChild.SetActive (false);
      }
    }

    ds_SelectMagicGrid.repositionNow = true;
    ds_SelectMagicScrollView.ResetPosition ();


    Transform leftParent = ds_AllMagicGrid.transform;
    int objLeftChildCount = leftParent.childCount;
    for (int i = 0; i < objLeftChildCount; i++) {
      GameObject objChild = leftParent.GetChild (i).gameObject;
      tagItemData magicData = objChild.GetComponent <tagUserData> ()
        .m_objValue as tagItemData;
      string id = magicData.id;

      var gray = GameObjectExtension.FindCom (objChild, "gray");
      if (id == itemId) {
        gray.SetActive (false);
      }
    }
  }

  /// <summary>
  /// Empties both grids, so the next data calls create every tile from the pool again.
  /// </summary>
  void DestroyAllGridChildOnHide () {
    GameUtil.DeleteAllChild (ds_AllMagicGrid.transform);
    GameUtil.DeleteAllChild (ds_SelectMagicGrid.transform);
  }
}
