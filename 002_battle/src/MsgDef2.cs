/// <summary>
/// Message ids: members without a value count up from 101, so GAME_MSG_LOGIN_REQ is 102 and
/// GAME_MSG_CHOOES_ROLE_RET is 112, while heart beat is fixed at 120 and GAME_MSG_ID_MAX at 6000.
/// </summary>
public enum MsgDef2
{
    GAME_CLIENT_MSG_BEGIN = 101,

    GAME_MSG_LOGIN_REQ,
    GAME_MSG_LOGIN_RES,

    GAME_MSG_QUICK_LOGIN,

    GAME_MSG_GET_ROLE_LIST_REQ,
    GAME_MSG_GET_ROLE_LIST_RES,

    GAME_MSG_CREATE_ROLE_REQ,
    GAME_MSG_CREATE_ROLE_RES,

    GAME_MSG_DEL_ROLE_REQ,      // 删除角色
    GAME_MSG_DEL_ROLE_RES,

    GAME_MSG_CHOOES_ROLE,       // 选择角色进入游戏
    GAME_MSG_CHOOES_ROLE_RET,

    GAME_MSG_HEART_BEAT = 120,

    GAME_MSG_ID_MAX = 6000,
}
