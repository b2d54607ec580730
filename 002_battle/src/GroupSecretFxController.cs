using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the cloud-and-magnifier search effect; the start and end sequences each keep their own
/// pending callback.
/// </summary>
public class GroupSecretFxController : MonoBehaviour {
    private GameObject forgeBegin;
    private GameObject forgeEnd;
    private GameObject magnifying;
    private GameObject hideAllEvent;

    private Action afterEffect;
    private Action afterEndEffect;

    private void Awake(){
        forgeBegin = gameObject.FindCom("fx_yunwu_begin");
        forgeEnd = gameObject.FindCom("fx_yunwu_end");
        magnifying = gameObject.FindCom("fx_fangdajing");
        hideAllEvent = gameObject.FindCom("Sprite");
    }

    public void MatchStart(Action callback = null){
        // A later start call replaces any start callback not yet fired, so overlapping start calls
        // lose the earlier one.
        afterEffect = callback;
        StartCoroutine(DoMatchStartEffect());
    }

    public void MatchEnd(Action callback = null){
        afterEndEffect = callback;
        StartCoroutine(DoMatchEndEffect());
    }

    IEnumerator DoMatchStartEffect(){
        // Turns on the blocking sprite so input is held for the whole search, until the end effect
        // hides it again.
        hideAllEvent.SetActive(true);
        forgeBegin.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        magnifying.SetActive(true);
        yield return new WaitForSeconds(2f);
        if(afterEffect != null){
            afterEffect();
            // Cleared after firing so a callback runs at most once.
            afterEffect = null;
        }
    }

    public IEnumerator DoMatchEndEffect(){
        forgeEnd.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        forgeBegin.SetActive(false);
        magnifying.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        forgeEnd.SetActive(false);
        if(afterEndEffect != null){
            afterEndEffect();
            afterEndEffect = null;
        }
        // Unblocks input only after the callback, so the callback runs while the screen is still
        // covered.
        hideAllEvent.SetActive(false);
    }
}
