/*
 * Declares one operation value, LearnSkillSucceed, for the circular menu namespace.
 */
using UnityEngine;

namespace GM_Client.UI.CircularMenu
{
    enum OperateV
    {
        LearnSkillSucceed,
    }

}
