/*
 * Internal contract for a main chat panel: Init binds the UIMainChatView, InitView and UpdateView
 * fill a scroll view and table, and the name-info pair fills the private chat grid and reports
 * selections through onNameSelect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

interface IMainChatView
{
    void Init(UIMainChatView view);
    bool ShowPersonalNameList();
    List<PartNameInfo> GetPersonalNameList();
    void InitView(UIScrollView scrollView, UITable table, UILabel timeLabel);
    void UpdateView(UIScrollView scrollView, UITable table,PartNameInfo info = null);
    void InitNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect);
    void UpdateNameInfoView(UIScrollView scrollView, UIGrid privateChatGrid, Action<string> onNameSelect);

}
