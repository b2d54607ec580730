/*
 * Opens the emoticon and item picker. Unless a Lua function of the same name is registered, the
 * single static instance shows the view and binds its tab buttons to four shared provider objects.
 * isShow is true from the end of the enter animation until the quit animation completes, and the
 * hide handler uses it to decide whether to reset the animation.
 */
using UnityEngine;
using GameFramework;

class EmoOrItemChatLogic
{
    public const string Identity = "Part_EmoCellContainer";

    private bool isShow = false;

    private EmoOrItemChatLogic()
	{
	}

    public static void ShowEmoOrItemView()
    {
        // A registered Lua function takes over entirely, and the C# path is skipped.
        if (CSharpFunctionToLua.Check("EmoOrItemChatLogic", "ShowEmoOrItemView"))
        {
            CSharpFunctionToLua.CallLuaFunction("EmoOrItemChatLogic", "ShowEmoOrItemView");
            return;
        }
        logic.Show();
    }

    private void Show()
    {
        UIManager.Instance.ShowView<UIEmoOrItemChatView>(ViewID.UI_Chat_EmoOrItem);
        var view = UIManager.Instance.GetView(ViewID.UI_Chat_EmoOrItem) as UIEmoOrItemChatView;
        if (!view)
        {
            return;
        }
        //绑定事件
        view.SetEmoBtnAction(()=>
        {
            view.UpdateView(emoView);
        });
        view.SetItemBtnAction(() =>
        {
            view.UpdateView(itemView);
        });
        view.SetMagicBtnAction(() =>
        {
            view.UpdateView(magicView);
        });
        view.SetHeroBtnAction(() =>
        {
            view.UpdateView(heroView);
        });
        view.EnterAnimation(new EventDelegate.Callback(()=>
        {
            isShow = true;
        }));
        view.SetCloseBtnAction(() =>
        {
            view.QuitAnimation(new EventDelegate.Callback(()=>
            {
                isShow = false;
                UIManager.Instance.CloseView(view);
            }));
        });
        view.SetOnHideViewAction(() =>
        {
            // This is still true only when the view is hidden without the close button's quit
            // animation completing. In that case the animation is reset before the flag is
            // cleared.
            if (isShow)
            {
                view.ResetAnimation();
            }
            ResetViewData();
        });
    }

    private void ResetViewData()
    {
        isShow = false;
    }

    private readonly static EmoOrItemChatLogic logic = new EmoOrItemChatLogic();
    private readonly static ChatEmoView emoView = new ChatEmoView();
    private readonly static ChatItemView itemView = new ChatItemView();
    private readonly static ChatMagicView magicView = new ChatMagicView();
    private readonly static ChatHeroView heroView = new ChatHeroView();
}
