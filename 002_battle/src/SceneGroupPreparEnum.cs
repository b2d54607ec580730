/// <summary>
/// Scene group commands from Move at 0: members, models, pop text, click move and gray camera.
/// </summary>
public enum SceneGroupPreparEnum
{
    Move = 0,
    AddMember,
    RefreshNewMember,
    DeleteMember,
    ShowOrHideSceneRoot,
    AddModelItem,
    DeleteModelItem,
    AddPopSayContent,
    CanSenceClickMove,
    GrayCamera,
}
