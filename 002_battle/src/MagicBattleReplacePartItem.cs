/*
 * Candidate row in the replace list that adds a replace button. Clicking it passes the magic last
 * given to ShowItem to MagicBattleReplaceLogic.
 */
using UnityEngine;
using GameFramework;

public class MagicBattleReplacePartItem : MagicBattleReplacePartBase
{
    private GameObject m_MagicTackBtn;

    protected override void BindElement()
    {
        base.BindElement();
        var tf = gameObject;
        m_MagicTackBtn = tf.FindCom("BtnReplace");
        UIEventListener.Get(m_MagicTackBtn).onClick = (GameObject g) =>
        {
            ClickTackBtnEvent();
        };
    }

    private void ClickTackBtnEvent()
    {
        // m_CurMagic is still null if the button is clicked before any ShowItem.
        MagicBattleReplaceLogic.Instance().ClickReplaceBtnEvent(m_CurMagic);
    }

    protected override int GetModelDepth()
    {
        return 200;
    }

}
