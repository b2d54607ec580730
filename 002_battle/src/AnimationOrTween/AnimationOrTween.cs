/*
 * Enumerations for animation playback. Reverse and Forward share their numbers (-1 and 1) with
 * DisableAfterReverse and DisableAfterForward. EnableCondition and Trigger take implicit values
 * from 0.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        /// <summary>
        /// Toggle is 0, so a Direction field that is never set reads as Toggle.
        /// </summary>
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState,
    }

    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
