/*
 * MonoBehaviour that holds a prefab path, a shared static instance and label and icon fields. Its
 * Show only stores the given callback in a static field.
 */
using UnityEngine;
using UIWidgets;
using System;

public class GroupCopyOtherFighterLogic : MonoBehaviour
{

    const string OTHER_FIGNTER_PATH = @"Assets/UIPrefab/Maincity/groupcopy/UI_GroupCopyPrepare.prefab";

    static GroupCopyOtherFighterLogic otherLogic = new GroupCopyOtherFighterLogic();
    static Action<GroupCopyOtherFighterLogic> initFunc;
    UILabel m_Ready;
    GameObject m_HeadIcon;
    UILabel m_Name;

    void Show(Action<GroupCopyOtherFighterLogic> initFunP)
    {
        initFunc = initFunP;
    }
}
