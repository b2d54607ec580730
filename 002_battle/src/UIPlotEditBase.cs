/*
 * Binds the widgets of an NGUI editing panel laid out under a fixed child hierarchy and builds the
 * lookup tables that tie each command kind to the panel rows it uses. OnAwake does all of the
 * work: it resolves every input, toggle, label and popup list by path, registers row GameObjects
 * in goList and battleOrderList, then fills activeItemList with goList keys per eActionType and
 * battleOrderItemList with battleOrderList keys per eBattleOrder. Finding the rows for a command
 * is a two-step lookup: enum value to key list, then each key to its row GameObject. The fields
 * are protected and the three hooks virtual, so a subclass can reach and extend all of it.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

/// <summary>
/// Every widget field is null until OnAwake runs, while the four dictionaries and plotCfgList are
/// created empty when the component is constructed.
/// </summary>
public class UIPlotEditBase : MonoBehaviour
{
    /// <summary>
    /// Root "Content" child; every path used in OnAwake lies beneath it, including those resolved
    /// relative to battleSayEditorObj and assistEnterAnimationObj.
    /// </summary>
    protected GameObject _Content;
    /// <summary>
    /// UITable on the Grid object that is the parent of all the rows registered in goList and
    /// battleOrderList.
    /// </summary>
    protected UITable table;
    protected UILabel _FileNameLabel;
    /// <summary>
    /// Input under the AddOrderButton row.
    /// </summary>
    protected UIInput _AddInsertLabel;
    /// <summary>
    /// Input under the SaveOrderButton row.
    /// </summary>
    protected UIInput _RemoveInsertLabel;
    protected UIInput _deleteModelID;
    /// <summary>
    /// Lives inside the DeleteModelID row, so that row holds both the ID and the mark input.
    /// </summary>
    protected UIInput _deleteModelMark;
    protected UILabel _OrderIDLabel;
    protected UIInput _DelayTimeLabel    ;
    protected UIInput _GuideIdLabel    ;
    protected UIInput _ModelIDLabel      ;
    protected UIInput _ModelMarkLabel      ;
    protected UIInput _ModelNameLabel      ;
    protected UIInput _PosIDLabel        ;
    protected UIInput _SayTextLabel      ;
    protected UIInput _SayTimeLabel      ;
    protected UIInput _SoundNameLabel    ;
    protected UIInput _ActionNameLabel   ;
    protected UIInput _EffectNameLabel   ;
    protected UIInput _EeffectDisappearTimeLabel;
    protected UIInput _EffectPostionLabel;
    protected UIInput _EffectBindLabel   ;
    protected UIInput _SkillNameLabel    ;
    protected UIInput _MovedesPosIdLabel ;
    protected UIInput _PlayAngleLabel    ;
    /// <summary>
    /// Toggle in the IsShowSkip row, registered in goList as ePlotItem.IsShowSkip.
    /// </summary>
    protected UIToggle _IsShowSkipToggle;
    protected UIInput _CameraPXLabel;
    /// <summary>
    /// CameraPY and CameraPZ sit inside the CameraPX row, and CameraRY and CameraRZ inside the
    /// CameraRX row, so the single goList entries CameraPX and CameraRX each stand for a row of
    /// three inputs.
    /// </summary>
    protected UIInput _CameraPYLabel;
    protected UIInput _CameraPZLabel;
    protected UIInput _CameraRXLabel;
    protected UIInput _CameraRYLabel;
    protected UIInput _CameraRZLabel;
    protected UIInput _CameraTweenTimeLabel;
    protected UIInput _ShowChangeTimeLabel;
    protected UIInput _ContinueTimeLabel;
    protected UIInput _HideChangeTimeLabel;
    /// <summary>
    /// OrderTypeRoot, OrderTypeButton and OrderTypeName all come from the OrderType row; the button
    /// and mOrderTypeList are components on the same PopupList object, and the label is its child.
    /// </summary>
    protected GameObject OrderTypeRoot;
    protected UIButton OrderTypeButton;
    protected UILabel OrderTypeName;
    protected UIInput _CameraAnimationLabel;
    protected UIInput _CameraAnimationTimeLabel;
    protected UIToggle use3DMode;
    /// <summary>
    /// Bound to the FixIsInstant row, which goList files under ePlotItem.IsInstant.
    /// </summary>
    protected UIToggle isInstantAction;
    /// <summary>
    /// Toggle in the IsStopLastFrame row.
    /// </summary>
    protected UIToggle _IsStopLastFrame;
    /// <summary>
    /// Bound to the IsBattleModel row, which goList files under ePlotItem.RoleModelIsInBattle.
    /// </summary>
    protected UIToggle roleModelIsInBattle;
    protected UIInput cameraSize;
    protected UICustomPopupList mOrderList;
    protected UICustomPopupList mOrderTypeList;
    protected UICustomPopupList mModelTypeList;
    protected UICustomPopupList mModelCampList;
    protected UICustomPopupList mBattleOrderList;
    protected UICustomPopupList mSayDictionaryList;
    protected UICustomPopupList mModelDictionaryList;
    protected UICustomPopupList battleResultList;
    protected UICustomPopupList soundTypeList;

    //特写
    protected UIInput sModelIDLabel;
    /// <summary>
    /// S-prefixed fields belong to the S-prefixed rows, which goList files under the ePlotItem.S_
    /// keys.
    /// </summary>
    protected UICustomPopupList sModelTypeList;
    protected UIInput sModelMarkLabel;
    protected UIInput sModelNameLabel;
    protected UIInput sActionNameLabel;
    protected UIToggle sUse3DMode;
    protected UIInput sCameraSize;
    protected UICustomPopupList sSayDictionaryList;
    
    protected UIInput _EmptyTimeLabel;
    protected UIInput _AnimationLabel;
    /// <summary>
    /// OnAwake does not assign this, so it stays null until something sets it.
    /// </summary>
    protected PlotCfg curPlotCfg;
    
    /// <summary>
    /// Maps each ePlotItem to its row GameObject under the Grid; every key in every activeItemList
    /// list is also a key here, so those lists can be resolved through this dictionary without a
    /// missing key.
    /// </summary>
    protected Dictionary<ePlotItem, GameObject> goList = new Dictionary<ePlotItem, GameObject>();
    /// <summary>
    /// A second key-to-row map for battle orders; it shares most row objects with goList, so the
    /// same GameObject can be reached through either dictionary.
    /// </summary>
    protected Dictionary<ePlotItem, GameObject> battleOrderList = new Dictionary<ePlotItem, GameObject>();
    /// <summary>
    /// For each eActionType, the goList keys of the rows that action uses.
    /// </summary>
    protected Dictionary<eActionType, List<ePlotItem>> activeItemList = new Dictionary<eActionType, List<ePlotItem>>();
    /// <summary>
    /// For each eBattleOrder, the battleOrderList keys of the rows that order uses; every key
    /// listed is present in battleOrderList.
    /// </summary>
    protected Dictionary<eBattleOrder, List<ePlotItem>> battleOrderItemList = new Dictionary<eBattleOrder, List<ePlotItem>>();

    /// <summary>
    /// maxOrder returns this list's count.
    /// </summary>
    protected List<PlotCfg> plotCfgList = new List<PlotCfg>();
    /// <summary>
    /// Keyed by int; OnAwake leaves both this and plotCfgList empty.
    /// </summary>
    protected Dictionary<int, PlotCfg> plotCfgDictionary = new Dictionary<int, PlotCfg>();
    //动态文字相关
    private GameObject battleSayEditorObj;
    /// <summary>
    /// These inputs are found relative to battleSayEditorObj, not to the component's own transform.
    /// </summary>
    protected UIInput fontStyleInput;
    protected UIInput fontSizeInput;
    protected UIInput fontColorInput;
    protected UIInput showCharCountInput;
    protected UIInput paddingInput;
    protected UIInput showTimeInput;

    protected UIToggle isBossModelToggle;

    /// <summary>
    /// Left and right speaker groups mirror each other: model id input, model type popup and say
    /// text input under SayInfo/Left and SayInfo/Right.
    /// </summary>
    protected UIInput leftModelIdInput;
    protected UIInput leftSayTextInput;
    protected UICustomPopupList leftModelType;

    protected UIInput rightModelIdInput;
    protected UIInput rightSayTextInput;
    protected UICustomPopupList rightModelType;

    /// <summary>
    /// canNotSkip has a field but no goList entry; noneStopGame is filed under
    /// ePlotItem.NoneStopGame.
    /// </summary>
    protected UIToggle canNotSkip;
    protected UIToggle noneStopGame;

    /// <summary>
    /// isBgSoundToggle has no goList entry; the SoundMan and SoundWoman rows are filed under
    /// SoundManPath and SoundWomanPath.
    /// </summary>
    protected UIToggle isBgSoundToggle;
    protected UIInput soundManInput;
    protected UIInput soundWomanInput;

    //助战剧情
    protected GameObject assistEnterAnimationObj;
    /// <summary>
    /// Found relative to assistEnterAnimationObj, which goList files under
    /// ePlotItem.AssistEnterAnimation.
    /// </summary>
    protected UIInput assistHeadPicInput;
    protected UIInput assistNamePicInput;

    /// <summary>
    /// Unity calls Awake by name but not OnAwake, so this runs only when called explicitly. It must
    /// run once per instance: a second run would make Dictionary.Add throw ArgumentException on the
    /// first key already present. If a path is absent, Transform.Find returns null and the chained
    /// .gameObject or .GetComponent throws NullReferenceException, leaving every later field unset;
    /// a present object lacking the component only leaves that one field null.
    /// </summary>
    protected virtual void OnAwake()
    {
        // Each popup list sits on a PopupList child of its row; most of those rows are also
        // registered in goList under the matching key.
        mOrderList = transform.Find("Content/Scroll View/Grid/OrderList/PopupList").GetComponent<UICustomPopupList>();
        mOrderTypeList = transform.Find("Content/Scroll View/Grid/OrderType/PopupList").GetComponent<UICustomPopupList>();
        mModelTypeList = transform.Find("Content/Scroll View/Grid/ModelType/PopupList").GetComponent<UICustomPopupList>();
        mModelCampList = transform.Find("Content/Scroll View/Grid/ModelCamp/PopupList").GetComponent<UICustomPopupList>();
        mBattleOrderList = transform.Find("Content/Scroll View/Grid/BattleOrder/PopupList").GetComponent<UICustomPopupList>();
        mSayDictionaryList = transform.Find("Content/Scroll View/Grid/SayDirection/PopupList").GetComponent<UICustomPopupList>();
        mModelDictionaryList = transform.Find("Content/Scroll View/Grid/ModelDirection/PopupList").GetComponent<UICustomPopupList>();
        sModelTypeList = transform.Find("Content/Scroll View/Grid/SModelType/PopupList").GetComponent<UICustomPopupList>();
        sSayDictionaryList = transform.Find("Content/Scroll View/Grid/SSayDirection/PopupList").GetComponent<UICustomPopupList>();
        battleResultList = transform.Find("Content/Scroll View/Grid/BattleResultType/PopupList").GetComponent<UICustomPopupList>();
        soundTypeList = transform.Find("Content/Scroll View/Grid/SoundType/PopupList").GetComponent<UICustomPopupList>();
        
        // Content itself is kept as a GameObject, not a component.
        _Content = transform.Find("Content").gameObject;
        table = transform.Find("Content/Scroll View/Grid").GetComponent<UITable>();
        _FileNameLabel = transform.Find("Content/FileName/Label").GetComponent<UILabel>();
        _AddInsertLabel = transform.Find("Content/Scroll View/Grid/AddOrderButton/InsertInput").GetComponent<UIInput>();
        // The "Remove" field is read from the SaveOrderButton row, as the path shows.
        _RemoveInsertLabel = transform.Find("Content/Scroll View/Grid/SaveOrderButton/InsertInput").GetComponent<UIInput>();
        _deleteModelID = transform.Find("Content/Scroll View/Grid/DeleteModelID/Input").GetComponent<UIInput>();
        _deleteModelMark = transform.Find("Content/Scroll View/Grid/DeleteModelID/DeleteModelMark/Input").GetComponent<UIInput>();
        _OrderIDLabel = transform.Find("Content/Scroll View/Grid/OrderID/Label").GetComponent<UILabel>();
        canNotSkip = transform.Find("Content/Scroll View/Grid/CanNotSkip/CheckBox").GetComponent<UIToggle>();
        _DelayTimeLabel = transform.Find("Content/Scroll View/Grid/DelayTime/Input").GetComponent<UIInput>();
        _GuideIdLabel = transform.Find("Content/Scroll View/Grid/GuideId/Input").GetComponent<UIInput>();
        _ModelIDLabel = transform.Find("Content/Scroll View/Grid/ModelID/Input").GetComponent<UIInput>();
        _ModelMarkLabel = transform.Find("Content/Scroll View/Grid/ModelMark/Input").GetComponent<UIInput>();
        _ModelNameLabel = transform.Find("Content/Scroll View/Grid/ModelName/Input").GetComponent<UIInput>();
        _PosIDLabel = transform.Find("Content/Scroll View/Grid/PosID/Input").GetComponent<UIInput>();
        _SayTextLabel = transform.Find("Content/Scroll View/Grid/SayText/Input").GetComponent<UIInput>();
        _SayTimeLabel = transform.Find("Content/Scroll View/Grid/SayTime/Input").GetComponent<UIInput>();
        _SoundNameLabel = transform.Find("Content/Scroll View/Grid/SoundName/Input").GetComponent<UIInput>();
        _ActionNameLabel = transform.Find("Content/Scroll View/Grid/ActionName/Input").GetComponent<UIInput>();
        _EffectNameLabel = transform.Find("Content/Scroll View/Grid/EffectName/Input").GetComponent<UIInput>();
        _EeffectDisappearTimeLabel = transform.Find("Content/Scroll View/Grid/EeffectDisappearTime/Input").GetComponent<UIInput>();
        _EffectPostionLabel = transform.Find("Content/Scroll View/Grid/EffectPostion/Input").GetComponent<UIInput>();
        _EffectBindLabel = transform.Find("Content/Scroll View/Grid/EffectBind/Input").GetComponent<UIInput>();
        _SkillNameLabel = transform.Find("Content/Scroll View/Grid/SkillName/Input").GetComponent<UIInput>();
        _MovedesPosIdLabel = transform.Find("Content/Scroll View/Grid/MovedesPosId/Input").GetComponent<UIInput>();
        _PlayAngleLabel = transform.Find("Content/Scroll View/Grid/PlayAngle/Input").GetComponent<UIInput>();
        _IsShowSkipToggle = transform.Find("Content/Scroll View/Grid/IsShowSkip/CheckBox").GetComponent<UIToggle>();
        _CameraPXLabel = transform.Find("Content/Scroll View/Grid/CameraPX/Input").GetComponent<UIInput>();
        // Y and Z are looked up inside the X row, matching the nesting that lets goList treat
        // CameraPX and CameraRX as single rows.
        _CameraPYLabel = transform.Find("Content/Scroll View/Grid/CameraPX/CameraPY/Input").GetComponent<UIInput>();
        _CameraPZLabel = transform.Find("Content/Scroll View/Grid/CameraPX/CameraPZ/Input").GetComponent<UIInput>();
        _CameraRXLabel = transform.Find("Content/Scroll View/Grid/CameraRX/Input").GetComponent<UIInput>();
        _CameraRYLabel = transform.Find("Content/Scroll View/Grid/CameraRX/CameraRY/Input").GetComponent<UIInput>();
        _CameraRZLabel = transform.Find("Content/Scroll View/Grid/CameraRX/CameraRZ/Input").GetComponent<UIInput>();
        _CameraTweenTimeLabel = transform.Find("Content/Scroll View/Grid/CameraTweenTime/Input").GetComponent<UIInput>();
        _ShowChangeTimeLabel = transform.Find("Content/Scroll View/Grid/ShowChangeTime/Input").GetComponent<UIInput>();
        _ContinueTimeLabel = transform.Find("Content/Scroll View/Grid/ContinueTime/Input").GetComponent<UIInput>();
        _HideChangeTimeLabel = transform.Find("Content/Scroll View/Grid/HideChangeTime/Input").GetComponent<UIInput>();
        _EmptyTimeLabel = transform.Find("Content/Scroll View/Grid/EmptyTime/Input").GetComponent<UIInput>();
        _AnimationLabel = transform.Find("Content/Scroll View/Grid/AnimationFile/Input").GetComponent<UIInput>();
        _IsStopLastFrame = transform.Find("Content/Scroll View/Grid/IsStopLastFrame/CheckBox").GetComponent<UIToggle>();
        OrderTypeRoot = transform.Find("Content/Scroll View/Grid/OrderType").gameObject;
        OrderTypeButton = transform.Find("Content/Scroll View/Grid/OrderType/PopupList").GetComponent<UIButton>();
        // From here some bindings use FindThenScript on the GameObject instead of transform.Find
        // plus GetComponent; both take the same kind of path from this object.
        OrderTypeName = gameObject.FindThenScript<UILabel>("Content/Scroll View/Grid/OrderType/PopupList/Label");
        _CameraAnimationLabel = transform.Find("Content/Scroll View/Grid/CameraAnimation/Input").GetComponent<UIInput>();
        _CameraAnimationTimeLabel = transform.Find("Content/Scroll View/Grid/CameraAnimationTime/Input").GetComponent<UIInput>();
        use3DMode = gameObject.FindThenScript<UIToggle>("Content/Scroll View/Grid/Use3DMode/CheckBox");
        isInstantAction = gameObject.FindThenScript<UIToggle>("Content/Scroll View/Grid/FixIsInstant/CheckBox");
        roleModelIsInBattle = gameObject.FindThenScript<UIToggle>("Content/Scroll View/Grid/IsBattleModel/CheckBox");
        cameraSize = gameObject.FindThenScript<UIInput>("Content/Scroll View/Grid/CameraSize/Input");
        //特写
        sModelIDLabel = transform.Find("Content/Scroll View/Grid/SModelID/Input").GetComponent<UIInput>();
        sModelMarkLabel = transform.Find("Content/Scroll View/Grid/SModelMark/Input").GetComponent<UIInput>();
        sModelNameLabel = transform.Find("Content/Scroll View/Grid/SModelName/Input").GetComponent<UIInput>();
        sCameraSize = gameObject.FindThenScript<UIInput>("Content/Scroll View/Grid/SCameraSize/Input");
        sUse3DMode = gameObject.FindThenScript<UIToggle>("Content/Scroll View/Grid/SUse3DMode/CheckBox");
        sActionNameLabel = transform.Find("Content/Scroll View/Grid/SActionName/Input").GetComponent<UIInput>();
        //动态文字
        battleSayEditorObj = transform.Find("Content/Scroll View/Grid/BattleSayEditor").gameObject;
        fontStyleInput = battleSayEditorObj.transform.Find("FontInfo/Font").GetComponent<UIInput>();
        fontSizeInput = battleSayEditorObj.transform.Find("FontInfo/FontSize/Input").GetComponent<UIInput>();
        fontColorInput = battleSayEditorObj.transform.Find("FontInfo/FontColor/Input").GetComponent<UIInput>();
        showCharCountInput = battleSayEditorObj.transform.Find("PerSecondChar/Input").GetComponent<UIInput>();
        paddingInput = battleSayEditorObj.transform.Find("Padding/Input").GetComponent<UIInput>();
        showTimeInput = battleSayEditorObj.transform.Find("ContinueTime/Input").GetComponent<UIInput>();
        isBossModelToggle = battleSayEditorObj.transform.Find("IsBossMode/CheckBox").GetComponent<UIToggle>();
        leftModelIdInput = battleSayEditorObj.transform.Find("SayInfo/Left/RoleInfo/Input").GetComponent<UIInput>();
        leftModelType = battleSayEditorObj.transform.Find("SayInfo/Left/ModelType/PopupList").GetComponent<UICustomPopupList>();
        leftSayTextInput = battleSayEditorObj.transform.Find("SayInfo/Left/SayText/Input").GetComponent<UIInput>();
        rightModelIdInput = battleSayEditorObj.transform.Find("SayInfo/Right/RoleInfo/Input").GetComponent<UIInput>();
        rightModelType = battleSayEditorObj.transform.Find("SayInfo/Right/ModelType/PopupList").GetComponent<UICustomPopupList>();
        rightSayTextInput = battleSayEditorObj.transform.Find("SayInfo/Right/SayText/Input").GetComponent<UIInput>();
        noneStopGame = transform.Find("Content/Scroll View/Grid/NoneStopGame/CheckBox").GetComponent<UIToggle>();
        isBgSoundToggle = transform.Find("Content/Scroll View/Grid/IsBgSound/CheckBox").GetComponent<UIToggle>();
        soundManInput = transform.Find("Content/Scroll View/Grid/SoundMan/SoundPath").GetComponent<UIInput>();
        soundWomanInput = transform.Find("Content/Scroll View/Grid/SoundWoman/SoundPath").GetComponent<UIInput>();


        //助战剧情
        assistEnterAnimationObj = transform.Find("Content/Scroll View/Grid/AssistEnterPlot").gameObject;
        assistHeadPicInput = assistEnterAnimationObj.transform.Find("RoleHeadPic/Input").GetComponent<UIInput>();
        assistNamePicInput = assistEnterAnimationObj.transform.Find("NamePic/Input").GetComponent<UIInput>();

        // Each key is added once; a duplicate key here would throw ArgumentException and stop
        // OnAwake partway through.
        goList.Add(ePlotItem.ModelDirection, transform.Find("Content/Scroll View/Grid/ModelDirection").gameObject);
        goList.Add(ePlotItem.ModelId, transform.Find("Content/Scroll View/Grid/ModelID").gameObject);
        goList.Add(ePlotItem.ModelType, transform.Find("Content/Scroll View/Grid/ModelType").gameObject);
        goList.Add(ePlotItem.ModelMark, transform.Find("Content/Scroll View/Grid/ModelMark").gameObject);
        goList.Add(ePlotItem.ModelName, transform.Find("Content/Scroll View/Grid/ModelName").gameObject);
        goList.Add(ePlotItem.SayDirection, transform.Find("Content/Scroll View/Grid/SayDirection").gameObject);
        goList.Add(ePlotItem.PosID, transform.Find("Content/Scroll View/Grid/PosID").gameObject);
        goList.Add(ePlotItem.SayText, transform.Find("Content/Scroll View/Grid/SayText").gameObject);
        goList.Add(ePlotItem.SayTime, transform.Find("Content/Scroll View/Grid/SayTime").gameObject);
        goList.Add(ePlotItem.SoundName, transform.Find("Content/Scroll View/Grid/SoundName").gameObject);
        goList.Add(ePlotItem.EmptyTime, transform.Find("Content/Scroll View/Grid/EmptyTime").gameObject);
        goList.Add(ePlotItem.Animation, transform.Find("Content/Scroll View/Grid/AnimationFile").gameObject);
        goList.Add(ePlotItem.ActionName, transform.Find("Content/Scroll View/Grid/ActionName").gameObject);
        goList.Add(ePlotItem.EffectName, transform.Find("Content/Scroll View/Grid/EffectName").gameObject);
        goList.Add(ePlotItem.EffectBind, transform.Find("Content/Scroll View/Grid/EffectBind").gameObject);
        goList.Add(ePlotItem.EeffectDisappearTime, transform.Find("Content/Scroll View/Grid/EeffectDisappearTime").gameObject);
        goList.Add(ePlotItem.EffectPostion, transform.Find("Content/Scroll View/Grid/EffectPostion").gameObject);
        goList.Add(ePlotItem.SkillName, transform.Find("Content/Scroll View/Grid/SkillName").gameObject);
        goList.Add(ePlotItem.MovedesPosId, transform.Find("Content/Scroll View/Grid/MovedesPosId").gameObject);
        goList.Add(ePlotItem.PlayAngle, transform.Find("Content/Scroll View/Grid/PlayAngle").gameObject);
        // The CameraLabel row has no widget field; it is only shown or hidden through this entry.
        goList.Add(ePlotItem.CameraLabel, transform.Find("Content/Scroll View/Grid/CameraLabel").gameObject);
        goList.Add(ePlotItem.CameraPX, transform.Find("Content/Scroll View/Grid/CameraPX").gameObject);
        goList.Add(ePlotItem.CameraRX, transform.Find("Content/Scroll View/Grid/CameraRX").gameObject);
        goList.Add(ePlotItem.CameraTweenTime, transform.Find("Content/Scroll View/Grid/CameraTweenTime").gameObject);
        goList.Add(ePlotItem.ShowChangeTime, transform.Find("Content/Scroll View/Grid/ShowChangeTime").gameObject);
        goList.Add(ePlotItem.ContinueTime, transform.Find("Content/Scroll View/Grid/ContinueTime").gameObject);
        goList.Add(ePlotItem.HideChangeTime, transform.Find("Content/Scroll View/Grid/HideChangeTime").gameObject);
        goList.Add(ePlotItem.GuideId, transform.Find("Content/Scroll View/Grid/GuideId").gameObject);
        goList.Add(ePlotItem.ModelCamp, transform.Find("Content/Scroll View/Grid/ModelCamp").gameObject);
        goList.Add(ePlotItem.BattleOrder, transform.Find("Content/Scroll View/Grid/BattleOrder").gameObject);
        goList.Add(ePlotItem.IsShowSkip, transform.Find("Content/Scroll View/Grid/IsShowSkip").gameObject);
        goList.Add(ePlotItem.CameraAnimationName, transform.Find("Content/Scroll View/Grid/CameraAnimation").gameObject);
        goList.Add(ePlotItem.CameraAnimationTime, transform.Find("Content/Scroll View/Grid/CameraAnimationTime").gameObject);
        goList.Add(ePlotItem.IsUse3DMode, transform.Find("Content/Scroll View/Grid/Use3DMode").gameObject);
        // The key IsInstant points at the FixIsInstant row, the one holding isInstantAction.
        goList.Add(ePlotItem.IsInstant, transform.Find("Content/Scroll View/Grid/FixIsInstant").gameObject);
        goList.Add(ePlotItem.RoleModelIsInBattle, transform.Find("Content/Scroll View/Grid/IsBattleModel").gameObject);
        goList.Add(ePlotItem.CameraSize, transform.Find("Content/Scroll View/Grid/CameraSize").gameObject);
        // S_Tip and S_CameraLabel rows, like CameraLabel, have no widget field.
        goList.Add(ePlotItem.S_Tip, transform.Find("Content/Scroll View/Grid/STip").gameObject);
        goList.Add(ePlotItem.S_ModelType, transform.Find("Content/Scroll View/Grid/SModelType").gameObject);
        goList.Add(ePlotItem.S_ModelId, transform.Find("Content/Scroll View/Grid/SModelID").gameObject);
        goList.Add(ePlotItem.S_ModelMark, transform.Find("Content/Scroll View/Grid/SModelMark").gameObject);
        goList.Add(ePlotItem.S_ModelName, transform.Find("Content/Scroll View/Grid/SModelName").gameObject);
        goList.Add(ePlotItem.S_SayDirection, transform.Find("Content/Scroll View/Grid/SSayDirection").gameObject);
        goList.Add(ePlotItem.S_ActionName, transform.Find("Content/Scroll View/Grid/SActionName").gameObject);
        goList.Add(ePlotItem.S_CameraLabel, transform.Find("Content/Scroll View/Grid/SCameraLabel").gameObject);
        goList.Add(ePlotItem.S_CameraSize, transform.Find("Content/Scroll View/Grid/SCameraSize").gameObject);
        goList.Add(ePlotItem.S_Use3DMode, transform.Find("Content/Scroll View/Grid/SUse3DMode").gameObject);
        // Reuses the object already found instead of a second Find on the same path.
        goList.Add(ePlotItem.BattleSayEditor, battleSayEditorObj);
        goList.Add(ePlotItem.NoneStopGame, transform.Find("Content/Scroll View/Grid/NoneStopGame").gameObject);
        goList.Add(ePlotItem.BattleResult, transform.Find("Content/Scroll View/Grid/BattleResultType").gameObject);
        goList.Add(ePlotItem.AssistEnterAnimation, assistEnterAnimationObj);
        goList.Add(ePlotItem.SoundType, transform.Find("Content/Scroll View/Grid/SoundType").gameObject);
        goList.Add(ePlotItem.SoundManPath, transform.Find("Content/Scroll View/Grid/SoundMan").gameObject);
        goList.Add(ePlotItem.SoundWomanPath, transform.Find("Content/Scroll View/Grid/SoundWoman").gameObject);

        // Tracing eActionType.Move: the list holds ModelId, ModelMark, MovedesPosId and IsInstant,
        // which goList turns into the ModelID, ModelMark, MovedesPosId and FixIsInstant rows, the
        // ones holding _ModelIDLabel, _ModelMarkLabel, _MovedesPosIdLabel and isInstantAction.
        activeItemList.Add(eActionType.Speak, new List<ePlotItem>());
        activeItemList[eActionType.Speak].Add(ePlotItem.ModelId);
        activeItemList[eActionType.Speak].Add(ePlotItem.ModelMark);
        activeItemList[eActionType.Speak].Add(ePlotItem.SayDirection);
        activeItemList[eActionType.Speak].Add(ePlotItem.SayText);
        activeItemList[eActionType.Speak].Add(ePlotItem.SayTime);
        // Collection initializers and the Add-then-index style build the same kind of list; the
        // two are mixed throughout.
        activeItemList.Add(eActionType.PlaySound, new List<ePlotItem> {
            ePlotItem.ModelType,
            ePlotItem.SoundType,
            ePlotItem.SoundManPath,
            ePlotItem.SoundWomanPath
        });
        activeItemList.Add(eActionType.PlayAction, new List<ePlotItem>());
        activeItemList[eActionType.PlayAction].Add(ePlotItem.ModelId);
        activeItemList[eActionType.PlayAction].Add(ePlotItem.ModelMark);
        activeItemList[eActionType.PlayAction].Add(ePlotItem.ActionName);
        activeItemList.Add(eActionType.Move, new List<ePlotItem>());
        activeItemList[eActionType.Move].Add(ePlotItem.ModelId);
        activeItemList[eActionType.Move].Add(ePlotItem.ModelMark);
        activeItemList[eActionType.Move].Add(ePlotItem.MovedesPosId);
        // IsInstant recurs in many action types, so one FixIsInstant row serves all of them.
        activeItemList[eActionType.Move].Add(ePlotItem.IsInstant);

        activeItemList.Add(eActionType.PlayEffect, new List<ePlotItem>());
        activeItemList[eActionType.PlayEffect].Add(ePlotItem.EffectName);
        activeItemList[eActionType.PlayEffect].Add(ePlotItem.EffectBind);
        // Effects reuse the camera position and rotation rows for their placement.
        activeItemList[eActionType.PlayEffect].Add(ePlotItem.CameraPX);
        activeItemList[eActionType.PlayEffect].Add(ePlotItem.CameraRX);
        activeItemList[eActionType.PlayEffect].Add(ePlotItem.EeffectDisappearTime);
        activeItemList[eActionType.PlayEffect].Add(ePlotItem.IsInstant);



        // EmptyTime and Animation each use a single row plus, for Animation, the IsInstant row.
        activeItemList.Add(eActionType.EmptyTime, new List<ePlotItem>());
        activeItemList[eActionType.EmptyTime].Add(ePlotItem.EmptyTime);
        activeItemList.Add(eActionType.Animation, new List<ePlotItem>());
        activeItemList[eActionType.Animation].Add(ePlotItem.Animation);
        activeItemList[eActionType.Animation].Add(ePlotItem.IsInstant);
        activeItemList.Add(eActionType.Idle, new List<ePlotItem>());
        activeItemList[eActionType.Idle].Add(ePlotItem.ModelId);
        activeItemList[eActionType.Idle].Add(ePlotItem.ModelMark);

        // CreateRole's list is the only one here that pairs ModelCamp with CameraPX, CameraRX and
        // ActionName.
        activeItemList.Add(eActionType.CreateRole, new List<ePlotItem>());
        activeItemList[eActionType.CreateRole].Add(ePlotItem.ModelId);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.ModelMark);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.ModelType);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.ModelCamp);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.CameraPX);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.CameraRX);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.RoleModelIsInBattle);
        activeItemList[eActionType.CreateRole].Add(ePlotItem.ActionName);
        
        activeItemList.Add(eActionType.DeleteRole, new List<ePlotItem> {
            ePlotItem.ModelId,
            ePlotItem.ModelMark,
            ePlotItem.ModelCamp,
            ePlotItem.RoleModelIsInBattle
        });

        // An empty list still gives the type an entry, so the Dictionary indexer returns no rows
        // for EndPlot instead of throwing KeyNotFoundException.
        activeItemList.Add(eActionType.EndPlot, new List<ePlotItem>());

        activeItemList.Add(eActionType.Rotate, new List<ePlotItem>());
        activeItemList[eActionType.Rotate].Add(ePlotItem.ModelId);
        activeItemList[eActionType.Rotate].Add(ePlotItem.ModelMark);
        activeItemList[eActionType.Rotate].Add(ePlotItem.PlayAngle);

        activeItemList.Add(eActionType.MoveCamera, new List<ePlotItem>());
        activeItemList[eActionType.MoveCamera].Add(ePlotItem.CameraLabel);
        activeItemList[eActionType.MoveCamera].Add(ePlotItem.CameraPX);
        activeItemList[eActionType.MoveCamera].Add(ePlotItem.CameraRX);

        activeItemList.Add(eActionType.TweenCamera, new List<ePlotItem>());
        activeItemList[eActionType.TweenCamera].Add(ePlotItem.CameraLabel);
        activeItemList[eActionType.TweenCamera].Add(ePlotItem.CameraPX);
        activeItemList[eActionType.TweenCamera].Add(ePlotItem.CameraRX);
        activeItemList[eActionType.TweenCamera].Add(ePlotItem.CameraTweenTime);
        activeItemList[eActionType.TweenCamera].Add(ePlotItem.IsInstant);

        activeItemList.Add(eActionType.BlackScreen, new List<ePlotItem>());
        activeItemList[eActionType.BlackScreen].Add(ePlotItem.ShowChangeTime);
        activeItemList[eActionType.BlackScreen].Add(ePlotItem.ContinueTime);
        activeItemList[eActionType.BlackScreen].Add(ePlotItem.HideChangeTime);
        activeItemList[eActionType.BlackScreen].Add(ePlotItem.IsInstant);

        activeItemList.Add(eActionType.Explain, new List<ePlotItem>());
        activeItemList[eActionType.Explain].Add(ePlotItem.SayText);
        activeItemList[eActionType.Explain].Add(ePlotItem.ShowChangeTime);
        activeItemList[eActionType.Explain].Add(ePlotItem.ContinueTime);
        activeItemList[eActionType.Explain].Add(ePlotItem.HideChangeTime);
        activeItemList[eActionType.Explain].Add(ePlotItem.IsInstant);

        // ShowBattle, ShowOnlyBattle and HideBattle likewise use no rows.
        activeItemList.Add(eActionType.ShowBattle, new List<ePlotItem>());
        activeItemList.Add(eActionType.ShowOnlyBattle, new List<ePlotItem>());
        activeItemList.Add(eActionType.HideBattle, new List<ePlotItem>());

        // PopupSay has the longest list, 23 keys: 11 main rows, the 10 S_ rows, then the two sound
        // path rows shared with PlaySound.
        activeItemList.Add(eActionType.PopupSay, new List<ePlotItem>() { 
            ePlotItem.ModelId,
            ePlotItem.ModelMark,
            ePlotItem.ModelName,
            ePlotItem.ModelType,
            ePlotItem.SayDirection,
            ePlotItem.SayText,
            ePlotItem.ActionName,
            ePlotItem.IsUse3DMode,
            ePlotItem.CameraPX,
            ePlotItem.CameraRX,
            ePlotItem.CameraSize,
            //特写
            ePlotItem.S_Tip,
            ePlotItem.S_ModelType,
            ePlotItem.S_ModelId,
            ePlotItem.S_ModelMark,
            ePlotItem.S_ModelName,
            ePlotItem.S_SayDirection,
            ePlotItem.S_ActionName,
            ePlotItem.S_Use3DMode,
            ePlotItem.S_CameraLabel,
            ePlotItem.S_CameraSize,
            //音效
            ePlotItem.SoundManPath,
            ePlotItem.SoundWomanPath
        });
        activeItemList.Add(eActionType.ShowBattleUI, new List<ePlotItem>());
        activeItemList.Add(eActionType.HideBattleUI, new List<ePlotItem>());
        // TriggleGuide combines the GuideId row with the NoneStopGame row.
        activeItemList.Add(eActionType.TriggleGuide, new List<ePlotItem>());
        activeItemList[eActionType.TriggleGuide].Add(ePlotItem.GuideId);
        activeItemList[eActionType.TriggleGuide].Add(ePlotItem.NoneStopGame);
        // The BattleOrder row holds mBattleOrderList; battleOrderItemList supplies the further
        // rows for each order kind.
        activeItemList.Add(eActionType.BattleOrder, new List<ePlotItem>());
        activeItemList[eActionType.BattleOrder].Add(ePlotItem.BattleOrder);
        activeItemList.Add(eActionType.IsShowSkip, new List<ePlotItem>());
        activeItemList[eActionType.IsShowSkip].Add(ePlotItem.IsShowSkip);
        activeItemList.Add(eActionType.CameraAnimation, new List<ePlotItem>());
        activeItemList[eActionType.CameraAnimation].Add(ePlotItem.CameraAnimationName);
        activeItemList[eActionType.CameraAnimation].Add(ePlotItem.CameraAnimationTime);
        activeItemList[eActionType.CameraAnimation].Add(ePlotItem.IsInstant);

        // DynamicText has an entry with no rows; BattleSay uses the whole BattleSayEditor block as
        // one row plus IsInstant.
        activeItemList.Add(eActionType.DynamicText, new List<ePlotItem>());
        activeItemList.Add(eActionType.BattleSay, new List<ePlotItem> { ePlotItem.BattleSayEditor, ePlotItem.IsInstant });
        // AssistEnter shares the ContinueTime row with BlackScreen and Explain.
        activeItemList.Add(eActionType.AssistEnter, new List<ePlotItem> { ePlotItem.ContinueTime, ePlotItem.AssistEnterAnimation });

        // These rows are found again by path, so they are the same GameObjects goList holds under
        // these keys, with ActionName the exception below.
        battleOrderList.Add(ePlotItem.ModelCamp, transform.Find("Content/Scroll View/Grid/ModelCamp").gameObject);
        battleOrderList.Add(ePlotItem.ModelId, transform.Find("Content/Scroll View/Grid/ModelID").gameObject);
        battleOrderList.Add(ePlotItem.SkillName, transform.Find("Content/Scroll View/Grid/SkillName").gameObject);
        battleOrderList.Add(ePlotItem.ModelMark, transform.Find("Content/Scroll View/Grid/ModelMark").gameObject);
        battleOrderList.Add(ePlotItem.ModelType, transform.Find("Content/Scroll View/Grid/ModelType").gameObject);
        battleOrderList.Add(ePlotItem.CameraPX, transform.Find("Content/Scroll View/Grid/CameraPX").gameObject);
        battleOrderList.Add(ePlotItem.CameraRX, transform.Find("Content/Scroll View/Grid/CameraRX").gameObject);
        battleOrderList.Add(ePlotItem.RoleModelIsInBattle, transform.Find("Content/Scroll View/Grid/IsBattleModel").gameObject);
        // Here ActionName resolves to the SActionName row, whereas goList maps the same key to the
        // ActionName row, so the two dictionaries give different rows for ActionName.
        battleOrderList.Add(ePlotItem.ActionName, transform.Find("Content/Scroll View/Grid/SActionName").gameObject);
        //战斗结果单独处理
        battleOrderList.Add(ePlotItem.BattleResult, transform.Find("Content/Scroll View/Grid/BattleResultType").gameObject);


        // Tracing eBattleOrder.PlaySkill: ModelCamp, ModelId and SkillName resolve through
        // battleOrderList to the ModelCamp, ModelID and SkillName rows, which hold mModelCampList,
        // _ModelIDLabel and _SkillNameLabel.
        battleOrderItemList.Add(eBattleOrder.EnergyFull, new List<ePlotItem>());
        battleOrderItemList[eBattleOrder.EnergyFull].Add(ePlotItem.ModelCamp);
        battleOrderItemList[eBattleOrder.EnergyFull].Add(ePlotItem.ModelId);
        // MagicFull, SwitchCamera and None_Skip get empty lists, so lookups for them succeed and
        // yield no rows.
        battleOrderItemList.Add(eBattleOrder.MagicFull, new List<ePlotItem>());
        battleOrderItemList.Add(eBattleOrder.PlaySkill, new List<ePlotItem>());
        battleOrderItemList[eBattleOrder.PlaySkill].Add(ePlotItem.ModelCamp);
        battleOrderItemList[eBattleOrder.PlaySkill].Add(ePlotItem.ModelId);
        battleOrderItemList[eBattleOrder.PlaySkill].Add(ePlotItem.SkillName);
        battleOrderItemList.Add(eBattleOrder.SwitchCamera, new List<ePlotItem>());
        // AssistHeroIn and AssistHeroOut each get their own list, both holding ModelId and
        // ModelMark.
        battleOrderItemList.Add(eBattleOrder.AssistHeroIn, new List<ePlotItem> { ePlotItem.ModelId,ePlotItem.ModelMark});
        battleOrderItemList.Add(eBattleOrder.AssistHeroOut, new List<ePlotItem> { ePlotItem.ModelId,ePlotItem.ModelMark});

        battleOrderItemList.Add(eBattleOrder.None_Skip, new List<ePlotItem>());
        battleOrderItemList.Add(eBattleOrder.ShowBattleCalcView, new List<ePlotItem>{ePlotItem.BattleResult});
    }

    /// <summary>
    /// Empty virtual hook; like OnAwake, Unity does not call it by name.
    /// </summary>
    protected virtual void OnStart()
    {
       
    }

    /// <summary>
    /// Empty virtual hook, run only when called explicitly.
    /// </summary>
    protected virtual void OnUpdate()
    {
    }


    /// <summary>
    /// Entry count of plotCfgList, 0 while the list is empty; it has no setter and follows the list
    /// as it changes.
    /// </summary>
    protected int maxOrder
    {
        get { return plotCfgList.Count; }
    }
}
