/// <summary>
/// The kind before the colon of a notice's gotoType ("kind:arg"), numbered as the notice screen
/// reads it (NoticeMainLogic.ClickSureBtnEvent): 1 leads to an activity, the arg its key.
/// </summary>
public enum eGoToType
{
    Activity = 1,
}
