/*
 * Drives one attachment slot icon: the level label, icon, selection frame, lock overlay, light and
 * up arrow. InitComponent finds the children by name and must run before UpdateItem or
 * DoUnlockEffect. A click raises SelectSpriteAttachItem with the slot's id. DoUnlockEffect plays
 * the lock clip, and 1.5 seconds later it raises SendUnlock, which SpriteAttachMainLogic turns
 * into a server request.
 */
using UnityEngine;
using GameFramework;
using UIEventSystem;

public class SpriteAttachItemDisplay : MonoBehaviour
{
    private GameObject selectedGO;
    private GameObject lightGO;
    private UITexture texIcon;
    private UILabel labelLv;
    private GameObject lockGO;
    /// <summary>
    /// Set by UpdateItem. OnSelected, DoUnlockEffect and SendUnlock read its id, so UpdateItem has
    /// to run first.
    /// </summary>
    private SpriteAttachItem attachItem;
    private Animator lockAnimator;
    private string animLock = "lock";
    private string animUnlock = "unlock";
    public GameObject upgradeEffect;
    public GameObject upArrow;

    public void InitComponent()
    {
        selectedGO = gameObject.FindCom("Select");
        lightGO = gameObject.FindCom("Light");
        texIcon = gameObject.FindCom("icon").GetComponent<UITexture>();
        labelLv = gameObject.FindCom("Level").GetComponent<UILabel>();
        lockGO = gameObject.FindCom("Lock");
        lockAnimator = lockGO.GetComponent<Animator>();
        upgradeEffect = gameObject.FindCom("effect");
        upArrow = gameObject.FindCom("Arrow");
        upArrow.SetActive(false);
        UIEventListener.Get(gameObject).onClick = OnSelected;
    }

    public void UpdateItem(SpriteAttachItem attachItem, bool isSelected, bool isOpen, bool showUpArrow = false)
    {
        this.attachItem = attachItem;
        SpriteAttachCfg cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(attachItem.SpriteAttachId.ToString());
        labelLv.text = string.Format("Lv.{0}", attachItem.Level);
        GameUtil.LoadHeadIcon(texIcon, cfg.IconId);
        selectedGO.SetActive(isSelected);
        lockGO.SetActive(!isOpen);
        lightGO.SetActive(isOpen);
        // Locked slots are drawn at half alpha with their level hidden; open slots are drawn at
        // full alpha.
        texIcon.alpha = isOpen ? 1f : 0.5f;
        labelLv.gameObject.SetActive(isOpen);
        upArrow.SetActive(showUpArrow);
        // The unlock clip is replayed from its start only for a locked slot whose lock is visible
        // and whose animator is already enabled. DoUnlockEffect is what enables the animator.
        if (!isOpen && lockGO.activeInHierarchy && lockAnimator.enabled)
        {
            lockAnimator.Play(animUnlock, -1, 0);
        }
    }

    private void OnSelected(GameObject sender)
    {
        UIEventMgr.Raise(SpriteAttachToLogicEvent.SelectSpriteAttachItem.ToString(), attachItem.SpriteAttachId);
    }

    public void DoUnlockEffect()
    {
        SpriteAttachCfg cfg = ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>.instance.GetCfg(attachItem.SpriteAttachId.ToString());
        if (lockAnimator)
        {
            lockAnimator.enabled = true;
            lockAnimator.Play(animLock, -1, 0);
        }
        // The delay gives the lock animation time to play before the unlock event goes out.
        Invoke("SendUnlock", 1.5f);
    }

    private void SendUnlock()
    {
        UIEventMgr.Raise(SpriteAttachToLogicEvent.SendUnlock.ToString(), attachItem.SpriteAttachId);
    }

    public void HideLevelLabel()
    {
        labelLv.gameObject.SetActive(false);
    }
}
