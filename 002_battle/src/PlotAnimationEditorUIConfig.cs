/// <summary>
/// Plot animation editor UI config.  编辑器的配置
/// </summary>
public class PlotAnimationEditorUIConfig { 
	/// <summary>
	/// Every editor prefab is loaded from this folder; UIBaseUGUIManager.ShowUI appends one of the
	/// names below plus ".prefab".
	/// </summary>
	public const string UIRootPath = "Assets/Editor/PlotAnimation/Prefab/";
	/// <summary>
	/// Each name below is both a prefab file name and the key that UIBaseUGUIManager caches the
	/// loaded view under, so it must match the asset on disk.
	/// </summary>
	public const string UIPlotAnimationEditor = "UIPlotAnimationEditor";
	public const string EventsEditorUI = "EventsEditorUI";
	public const string EventsTypeChooesUI = "EventsTypeChooesUI";
	public const string EventAddActorUI = "EventAddActorUI";
	public const string EventMotionChangeUI = "EventMotionChangeUI";
	public const string EventActorDeleteUI = "EventActorDeleteUI";
	public const string EventAddCameraUI = "EventAddCameraUI";
	public const string UISliderForTest = "UISliderForTest";
	public const string EventChangeCameraUI = "EventChangeCameraUI";
	public const string EventShowHideObjUI = "EventShowHideObjUI";
	public const string EventAddFXUI = "EventAddFXUI";
	public const string EventEndPlotAnimationUI = "EventEndPlotAnimationUI";
	public const string EventAddSoundUI = "EventAddSoundUI";
}
