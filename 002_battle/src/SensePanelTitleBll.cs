/// <summary>
/// 称号业务逻辑
/// </summary>
public class SensePanelTitleBll
{

}
