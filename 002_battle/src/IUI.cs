/*
 * Common UI contract: per-frame Update, hide and destroy calls, getting and setting depth, a
 * delayed destroy time as a float, a root lookup, and checks for main city UI and visibility.
 */
using UnityEngine;
public interface IUI
{
    void              Update();
    void              OnDestroyMyself();
    void              OnBackToMainCity();
    void              OnOpenNonFixedUI();
    bool              IsMainCityUI();
    void              FindUIRoot();
    void              Hide();
    bool              VisiableControl();
    void              SetDepth(int nDepth);
    string            Name();
    GameObject        MyRoot();
    void              SetDelayDestoryTime(float fDelayDestoryTime);
    int               GetDepth();
    void              DestoryMyself();
}
