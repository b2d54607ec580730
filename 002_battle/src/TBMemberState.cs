using UnityEngine;



/// <summary>
/// Member state in the battle tower. Leave comes first, so it is the default value 0.
/// </summary>
public enum TBMemberState
{
    Leave,  //离开
    Ready,  //等待开战
    Fight,  //战斗中
    Finish, //战斗完成
}
